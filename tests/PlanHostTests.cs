/*
 * Checks the plan jobs beside betting for each plan type: a settings round trip, a merge of edited
 * settings by group name, a reset of stake progressions, the settings screen, and a period with no
 * earlier draw. Plans come from PlanHelper.NewPlan, which builds them by reflection from a
 * PlanInfo type. Group fields outside IPlanGroup, such as betCount, are also reached by
 * reflection. The last test swaps the static Tu_System.log and puts it back in finally. Parallel
 * tests are off for the assembly, so that swap and the shared draws stay within one test.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Tests.PlanHelper;

namespace Tests
{
    /// <summary>The plan jobs beside betting: settings, reset, the settings screen, and a missing draw history.</summary>
    public class PlanHostTests
    {
        /// <summary>The nine plans' PlanInfo types.</summary>
        public static IEnumerable<object[]> AllPlans()
        {
            // MemberData needs each case as an object array, so each type is wrapped alone.
            return new[]
            {
                typeof(尾数复式中投注.PlanInfo), typeof(澳六二全中拖号码投注.PlanInfo), typeof(澳六选N不中.PlanInfo),
                typeof(六合一肖尾数投注.PlanInfo), typeof(澳六N中N.PlanInfo), typeof(澳六特串投注.PlanInfo),
                typeof(六合开某指定位置投某.PlanInfo), typeof(尾数连中拖内容.PlanInfo), typeof(六合正码投注.PlanInfo),
            }.Select(t => new object[] { t });
        }

        private static object BetCount(IPlanGroup group)
        {
            // GetField(string) finds only public fields, so each group type needs a public
            // betCount; if the field is missing, GetValue is called on null and throws.
            return group.GetType().GetField("betCount").GetValue(group);
        }

        [Theory]
        [MemberData(nameof(AllPlans))]
        public void SavedSettingsLoadAgainAndMergeByGroupName(Type planType)
        {
            IPlanBet plan = NewPlan(planType, Group("a", "1"));
            IPlanGroup running = plan.R_PlanGroupList[0];
            // A count of 5 stands for running state that a settings round trip must carry through.
            running.GetType().GetField("betCount").SetValue(running, 5);
            // With true, the loaded settings replace the groups, and Single checks that exactly
            // one group comes back.
            IPlanGroup loaded = plan.SetConf(plan.GetConf(), true).R_PlanGroupList.Single();
            Assert.Equal("a", loaded.PlanInfo.S_GroupName);
            Assert.Equal(new[] { "1" }, loaded.PlanInfo.BetMoney.CutContent);
            Assert.Equal(5, BetCount(loaded));

            Struct_PlanGroup edited = Group("a", "7");
            edited.S_OpenState = false;
            // With false, incoming groups merge into the running ones by name: "a" is updated in
            // place and "b" is appended.
            plan.SetConf(NewPlan(planType, edited, Group("b", "2")).GetConf(), false);

            Assert.Equal(new[] { "a", "b" }, plan.R_PlanGroupList.Select(g => g.PlanInfo.S_GroupName));
            // Same, not Equal: the running object must survive the merge, which is why its
            // betCount is still 5.
            Assert.Same(running, plan.R_PlanGroupList[0]);
            Assert.Equal(new[] { "7" }, running.PlanInfo.BetMoney.CutContent);
            Assert.False(running.PlanInfo.S_OpenState);
            Assert.Equal(5, BetCount(running));
        }

        /// <summary>A merge gives an existing group the incoming group's setting at path, on the group or, after "PlanInfo.", on its PlanInfo.</summary>
        [Theory]
        [InlineData(typeof(尾数复式中投注.PlanInfo), "Nperiod", 2)]
        [InlineData(typeof(澳六特串投注.PlanInfo), "Nperiod", 2)]
        [InlineData(typeof(尾数连中拖内容.PlanInfo), "Nperiod", 2)]
        [InlineData(typeof(尾数连中拖内容.PlanInfo), "tuoCon", "5")]
        [InlineData(typeof(澳六选N不中.PlanInfo), "PlanInfo.StopNewCreate", true)]
        [InlineData(typeof(六合一肖尾数投注.PlanInfo), "PlanInfo.StopNewCreate", true)]
        [InlineData(typeof(澳六N中N.PlanInfo), "PlanInfo.StopNewCreate", true)]
        [InlineData(typeof(六合开某指定位置投某.PlanInfo), "PlanInfo.StopNewCreate", true)]
        public void MergeGivesAnExistingGroupTheIncomingSettings(Type planType, string path, object value)
        {
            IPlanBet plan = NewPlan(planType, Group("a", "1"));
            IPlanBet edited = NewPlan(planType, Group("a", "1"));
            // "PlanInfo.StopNewCreate" reads from the group's PlanInfo and "Nperiod" from the
            // group itself; the last part of the path is the property name.
            Func<IPlanGroup, object> owner = group => path.StartsWith("PlanInfo.") ? group.PlanInfo : (object)group;
            string name = path.Split('.').Last();
            // Only the edited plan gets the value, so a match on the running plan proves the merge
            // copied it.
            owner(edited.R_PlanGroupList[0]).GetType().GetProperty(name).SetValue(owner(edited.R_PlanGroupList[0]), value);
            plan.SetConf(edited.GetConf(), false);
            IPlanGroup running = plan.R_PlanGroupList[0];
            Assert.Equal(value, owner(running).GetType().GetProperty(name).GetValue(owner(running)));
        }

        [Theory]
        [MemberData(nameof(AllPlans))]
        public void ResetBetMoneyStartsEveryGroupsProgressionAgain(Type planType)
        {
            IPlanBet plan = NewPlan(planType, Group("a", "1", "2"), Group("b", "1", "2"));
            foreach (IPlanGroup group in plan.R_PlanGroupList)
            {
                // With cut content "1","2", the first call takes step "1", so the next returns
                // "2".
                group.PlanInfo.BetMoney.GetDisposeLoation(false, "1");
                Assert.Equal("2", group.PlanInfo.BetMoney.GetDisposeLoation(false, "2"));
            }
            plan.ResetBetMoney();
            // After the reset, the first step "1" comes back even though "3" is passed.
            Assert.All(plan.R_PlanGroupList, group => Assert.Equal("1", group.PlanInfo.BetMoney.GetDisposeLoation(false, "3")));
        }

        [Theory]
        [InlineData(typeof(尾数复式中投注.PlanInfo), GameType.CQSSC)]
        [InlineData(typeof(澳六二全中拖号码投注.PlanInfo), GameType.澳大利亚六合彩)]
        [InlineData(typeof(澳六选N不中.PlanInfo), GameType.澳门六合彩)]
        [InlineData(typeof(六合一肖尾数投注.PlanInfo), GameType.JSSSC)]
        [InlineData(typeof(澳六N中N.PlanInfo), GameType.SixLhc)]
        [InlineData(typeof(澳六特串投注.PlanInfo), GameType.AoMenLiuHeCai)]
        [InlineData(typeof(六合开某指定位置投某.PlanInfo), GameType.TC_LHC)]
        [InlineData(typeof(尾数连中拖内容.PlanInfo), GameType.JSSC)]
        [InlineData(typeof(六合正码投注.PlanInfo), GameType.liuhecai)]
        public void SettingsScreenOpensForThePlansGame(Type planType, GameType game)
        {
            Control screen = (Control)((IPlanBet)Activator.CreateInstance(planType)).UC_Control;
            using (Form form = new Form())
            {
                form.Controls.Add(screen);
                // Visible only reads true once the form is shown; the using block disposes the
                // form and the screen.
                form.Show();
                Assert.True(screen.Visible);
                // The screen's first child control must show the game given for this plan.
                Assert.Equal(game.ToString(), screen.Controls[0].Text);
            }
        }

        [Fact]
        public void WithoutDrawsBeforeThePeriodEachGroupLogsAndMakesNoBet()
        {
            // Only period 1 has a draw, so betting on period "1" finds no draw before it, while
            // period "2" does.
            Draws(GameType.CQSSC, 1);
            var plan = new 尾数复式中投注.PlanInfo
            {
                S_GameType = GameType.CQSSC,
                ExpandInfo = new PlanExpandInfo(),
                ListGroup = new List<尾数复式中投注.PlanGroup>
                {
                    new 尾数复式中投注.PlanGroup { PlanInfo = Group("g1", "2"), betContent = "1,3", selStyle = "二尾" },
                    new 尾数复式中投注.PlanGroup { PlanInfo = Group("g2", "2"), betContent = "5,7", selStyle = "二尾" },
                },
            };
            var logged = new List<string>();
            LogHandler log = Tu_System.log;
            // The handler collects each formatted line, so the test can count the group messages.
            Tu_System.log = (rank, format, args) => logged.Add(string.Format(format, args));
            try
            {
                Assert.Empty(Bets(plan, Period("1")));
            }
            finally
            {
                Tu_System.log = log;
            }
            // One message per group: the plan's two groups give two lines.
            Assert.Equal(2, logged.Count(line => line.Contains("取期号1前")));
            // Each group bets its two tails with the first cut-content stake, 2.
            Assert.Equal(new[] { "二尾连[中] 1尾,3尾@2", "二尾连[中] 5尾,7尾@2" }, Bets(plan, Period("2")));
        }
    }
}
