using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The host's side: draws for the game server's stand-in, a period to bet on, and plans to bet with.</summary>
    static class PlanHelper
    {
        /// <summary>Hands the stand-in the draws of periods 1 to count, period p drawing p+1 ... p+7.</summary>
        public static void Draws(GameType game, int count)
        {
            for (int period = 1; period <= count; period++)
            {
                GameTools.AddDraw(game, period.ToString(), Enumerable.Range(1, 7).Select(n => n + period).ToList());
            }
        }

        public static Struct_PlanItem Period(string gameIndex, bool lastIsWin = false, int winnNumSum = 0)
        {
            return new Struct_PlanItem { GameIndex = gameIndex, LastIsWin = lastIsWin, WinningReport = new Struct_WinningReport { WinnNumSum = winnNumSum } };
        }

        public static Struct_PlanGroup Group(string name, params string[] cutContent)
        {
            return new Struct_PlanGroup { S_GroupName = name, S_OpenState = true, BetMoney = new Struct_InWinContentCutMode { CutContent = cutContent.ToList() } };
        }

        /// <summary>A plan of the given PlanInfo type with one group of its own PlanGroup type for each of groups.</summary>
        public static IPlanBet NewPlan(Type planType, params Struct_PlanGroup[] groups)
        {
            IPlanBet plan = (IPlanBet)Activator.CreateInstance(planType);
            plan.ExpandInfo = new PlanExpandInfo();
            plan.S_GameType = plan.R_SupportGame[0];
            var listGroup = planType.GetProperty("ListGroup");
            IList list = (IList)Activator.CreateInstance(listGroup.PropertyType);
            foreach (Struct_PlanGroup info in groups)
            {
                IPlanGroup group = (IPlanGroup)Activator.CreateInstance(listGroup.PropertyType.GetGenericArguments()[0]);
                group.PlanInfo = info;
                list.Add(group);
            }
            listGroup.SetValue(plan, list);
            return plan;
        }

        /// <summary>Each bet of the period as "content@stake".</summary>
        public static List<string> Bets(IPlanBet plan, Struct_PlanItem planItem)
        {
            return plan.GetBetData(planItem)[plan.S_GameType.ToString()].Select(b => b.Content + "@" + b.Money).ToList();
        }
    }
}
