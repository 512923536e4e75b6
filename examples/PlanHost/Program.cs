/*
 * Drives one plan DLL from the command line, and Main picks the command by the shape of its
 * arguments. Load finds the first concrete IPlanBet type in the DLL and creates it; when a
 * settings file is named, it replaces that instance with the plan SetConf returns for that XML.
 * Run feeds every draw in a text file to GameTools, asks the plan for the bets of one period and
 * writes GetConf's XML back to the settings file, so the next call loads that state; reset saves
 * in the same way after ResetBetMoney.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PlanHost
{
    /// <summary>Does the host program's part for one plan: loads it, hands it draws, asks it for bets, saves it.</summary>
    static class Program
    {
        const string Usage = @"usage:
  PlanHost run <plan.dll> <conf.xml> <draws.txt> <gameIndex> <win|lose> <winnNumSum>
  PlanHost settings <plan.dll>
  PlanHost help <plan.dll>
  PlanHost reset <plan.dll> <conf.xml>";

        [STAThread]
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            // run needs exactly seven arguments, with args[5] being win or lose; any other shape
            // falls through to the usage text and exit code 1.
            if (command == "run" && args.Length == 7 && (args[5] == "win" || args[5] == "lose"))
            {
                return Run(Load(args[1], args[2]), args[2], args[3], args[4], args[5] == "win", int.Parse(args[6]));
            }
            if (command == "settings" && args.Length == 2)
            {
                IPlanBet plan = Load(args[1], null);
                Form form = new Form { Text = plan.R_PlanName };
                // UC_Control is cast to Control, so a plan whose settings screen is not a Windows
                // Forms control throws here.
                form.Controls.Add((Control)plan.UC_Control);
                Application.Run(form);
                return 0;
            }
            if (command == "help" && args.Length == 2)
            {
                Load(args[1], null).Help();
                return 0;
            }
            if (command == "reset" && args.Length == 3)
            {
                IPlanBet plan = Load(args[1], args[2]);
                plan.ResetBetMoney();
                File.WriteAllText(args[2], plan.GetConf());
                return 0;
            }
            Console.Error.WriteLine(Usage);
            return 1;
        }

        /// <summary>Creates the plan's IPlanBet class, then, given its saved settings, the plan they describe.</summary>
        static IPlanBet Load(string planDll, string confXml)
        {
            // First throws InvalidOperationException when the DLL holds no concrete IPlanBet type;
            // when it holds several, the first one GetTypes lists is used.
            Type type = Assembly.LoadFrom(planDll).GetTypes().First(t => typeof(IPlanBet).IsAssignableFrom(t) && !t.IsAbstract);
            IPlanBet plan = (IPlanBet)Activator.CreateInstance(type);
            if (confXml == null)
            {
                return plan;
            }
            // The plan to keep is the one SetConf returns, not the instance it was called on; a
            // null return is taken to mean the XML was not this plan's.
            plan = plan.SetConf(File.ReadAllText(confXml), true);
            if (plan == null)
            {
                throw new InvalidDataException(confXml + " holds no settings of this plan");
            }
            return plan;
        }

        /// <summary>One draw a line: its period, then its numbers, separated by spaces or commas.</summary>
        static int Run(IPlanBet plan, string confXml, string drawsTxt, string gameIndex, bool lastIsWin, int winnNumSum)
        {
            // Blank lines are skipped, and a line "51 3,8,12" gives period "51" with numbers 3, 8
            // and 12; a number that is not an integer makes int.Parse throw FormatException.
            foreach (string line in File.ReadAllLines(drawsTxt).Where(l => l.Trim().Length > 0))
            {
                string[] fields = line.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                GameTools.AddDraw(plan.S_GameType, fields[0], fields.Skip(1).Select(int.Parse).ToList());
            }
            // A switched-off plan ends with exit code 0, and its settings are not written back.
            if (!plan.S_OpenState)
            {
                Console.WriteLine("the plan is switched off");
                return 0;
            }
            Struct_PlanItem planItem = new Struct_PlanItem { GameIndex = gameIndex, LastIsWin = lastIsWin };
            planItem.WinningReport.WinnNumSum = winnNumSum;
            foreach (var game in plan.GetBetData(planItem))
            {
                foreach (Struct_UserBet bet in game.Value)
                {
                    Console.WriteLine(game.Key + "\t" + bet.Content + "\t" + bet.Money);
                }
            }
            File.WriteAllText(confXml, plan.GetConf());
            return 0;
        }
    }
}
