using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The host's side: draws for the game server's stand-in, and a period to bet on.</summary>
    static class PlanHelper
    {
        /// <summary>Hands the stand-in the draws of periods 1 to count, each 1,2,...,7 plus its period.</summary>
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

        /// <summary>Each bet of the period as "content@stake".</summary>
        public static List<string> Bets(IPlanBet plan, Struct_PlanItem planItem)
        {
            return plan.GetBetData(planItem)[plan.S_GameType.ToString()].Select(b => b.Content + "@" + b.Money).ToList();
        }
    }
}
