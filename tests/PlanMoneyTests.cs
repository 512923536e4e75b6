using OpenForYouyi;
using System.Linq;
using Xunit;
using static Tests.PlanHelper;

namespace Tests
{
    /// <summary>The stake rules that each plan's GetMoney rests on.</summary>
    public class PlanMoneyTests
    {
        /// <summary>GetMoney's stakes for periods with these win counts.</summary>
        private static double[] Stakes(IPlanBet plan, IPlanGroup group, params int[] winnNumSums)
        {
            return winnNumSums.Select(sum => plan.GetMoney(Period("1", false, sum), group)).ToArray();
        }

        /// <summary>Start money first, then "n=+x" and "n=-x" on the last stake, the last matching rule winning, clamped.</summary>
        private static void AssertPlusMinusRules(IPlanBet plan, IPlanGroup group)
        {
            group.PlanInfo = Group("g1", "1=+5", "3=+2", "3=+20", "2=-8");
            Assert.Equal(new double[] { 10, 15, 20, 12, 5, 5 }, Stakes(plan, group, 0, 1, 3, 2, 2, 9));
        }

        [Fact]
        public void PlusMinusRulesAreClampedToLowAndHighMoney()
        {
            AssertPlusMinusRules(new 澳六二全中拖号码投注.PlanInfo { startMoney = 10, lowMoney = 5, highMoney = 20 }, new 澳六二全中拖号码投注.PlanGroup());
            AssertPlusMinusRules(new 澳六选N不中.PlanInfo { startMoney = 10, lowMoney = 5, highMoney = 20 }, new 澳六选N不中.PlanGroup());
            AssertPlusMinusRules(new 六合一肖尾数投注.PlanInfo { startMoney = 10, lowMoney = 5, highMoney = 20 }, new 六合一肖尾数投注.PlanGroup());
            AssertPlusMinusRules(new 澳六N中N.PlanInfo { startMoney = 10, lowMoney = 5, highMoney = 20 }, new 澳六N中N.PlanGroup());
            AssertPlusMinusRules(new 六合开某指定位置投某.PlanInfo { startMoney = 10, lowMoney = 5, highMoney = 20 }, new 六合开某指定位置投某.PlanGroup());
        }

        [Fact]
        public void 正码TakesTheFirstMatchingRuleAndFallsBackToStartMoney()
        {
            var plan = new 六合正码投注.PlanInfo { startMoney = 10, lowMoney = 5 };
            var group = new 六合正码投注.PlanGroup { PlanInfo = Group("g1", "1=+5", "1=+100", "2=-12") };
            Assert.Equal(new double[] { 10, 15, 10, 10 }, Stakes(plan, group, 0, 1, 2, 9));
        }

        /// <summary>Nperiod 2: a group's first stake, here after a win, is the progression's first; after a loss the progression goes on; a win holds the stake until the second win in a row starts it again; a second call in a period gives its stake again.</summary>
        private static void AssertNperiodHold(IPlanBet plan, IPlanGroup group)
        {
            group.PlanInfo = Group("g1", "1", "2", "3");
            double[] stakes = new[] { true, false, false, true, true, false }.Select((win, i) => plan.GetMoney(Period(i.ToString(), win), group)).ToArray();
            Assert.Equal(new double[] { 1, 2, 3, 3, 1, 2 }, stakes);
            Assert.Equal(2, plan.GetMoney(Period("5", false), group));
        }

        [Fact]
        public void WinsHoldTheStakeForNperiod()
        {
            AssertNperiodHold(new 尾数复式中投注.PlanInfo(), new 尾数复式中投注.PlanGroup { Nperiod = 2 });
            AssertNperiodHold(new 澳六特串投注.PlanInfo(), new 澳六特串投注.PlanGroup { Nperiod = 2 });
            AssertNperiodHold(new 尾数连中拖内容.PlanInfo(), new 尾数连中拖内容.PlanGroup { Nperiod = 2 });
        }
    }
}
