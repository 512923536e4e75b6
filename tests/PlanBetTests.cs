/*
 * Builds each plan in memory from its group settings, calls Draws for the plan's game first in
 * every test but 特串, and compares the lines that Bets gives for one period. Each expected line is
 * the bet content, then "@", then its stake. Where a plan has several groups, their lines are
 * expected in group order. A group with an empty selection is still expected to give a line, at
 * stake 0.
 */
using OpenForYouyi;
using System.Collections.Generic;
using Xunit;
using static Tests.PlanHelper;

namespace Tests
{
    /// <summary>Each plan's bets for a period, through GetBetData and the template as the host joins them.</summary>
    public class PlanBetTests
    {
        [Fact]
        public void 尾数复式中BetsItsTailsAtCombinationsTimesTheStake()
        {
            // Here Draws gets 1 and the bet period is "2"; the tests that pass 50 bet on period
            // "51".
            Draws(GameType.CQSSC, 1);
            var plan = new 尾数复式中投注.PlanInfo
            {
                S_GameType = GameType.CQSSC,
                ExpandInfo = new PlanExpandInfo(),
                ListGroup = new List<尾数复式中投注.PlanGroup>
                {
                    new 尾数复式中投注.PlanGroup { PlanInfo = Group("g1", "2"), betContent = "1,3,5,7", selStyle = "三尾" },
                    new 尾数复式中投注.PlanGroup { PlanInfo = Group("g2", "2"), betContent = "", selStyle = "三尾" },
                },
            };
            // The 8 comes from the four three-tail combinations of 1,3,5,7, times the 2 given to
            // Group. The empty g2 still gives a line, with no tails and stake 0.
            Assert.Equal(new[] { "三尾连[中] 1尾,3尾,5尾,7尾@8", "三尾连[中] @0" }, Bets(plan, Period("2")));
        }

        [Fact]
        public void 二全中拖BetsItsNumbersTimesTheDraggedOnes()
        {
            Draws(GameType.澳大利亚六合彩, 1);
            var plan = new 澳六二全中拖号码投注.PlanInfo
            {
                S_GameType = GameType.澳大利亚六合彩,
                ExpandInfo = new PlanExpandInfo(),
                ListGroup = new List<澳六二全中拖号码投注.PlanGroup>
                {
                    new 澳六二全中拖号码投注.PlanGroup { PlanInfo = Group("g1", "5"), betNum = new List<int> { 1, 2 }, betNum1 = new List<int> { 3, 4, 5 } },
                },
            };
            // The 30 comes from the two numbers each paired with the three dragged ones, 2×3 = 6
            // pairs, times 5.
            Assert.Equal(new[] { "二全中 1,2拖3,4,5@30" }, Bets(plan, Period("2")));
        }

        [Fact]
        public void N不中BetsEveryCombinationAtItsStake()
        {
            Draws(GameType.澳门六合彩, 50);
            var plan = new 澳六选N不中.PlanInfo
            {
                S_GameType = GameType.澳门六合彩,
                ExpandInfo = new PlanExpandInfo(),
                ListGroup = new List<澳六选N不中.PlanGroup>
                {
                    new 澳六选N不中.PlanGroup { PlanInfo = Group("g1", "2"), betNum = new List<int> { 1, 2, 3, 4, 5, 6 }, selStyle = "五不中" },
                },
            };
            // Choosing five of six numbers gives C(6,5) = 6 combinations, and times 2 that makes
            // 12, with all six numbers on one line.
            Assert.Equal(new[] { "五不中 1,2,3,4,5,6@12" }, Bets(plan, Period("51")));
        }

        [Fact]
        public void 一肖尾数BetsItsContentAtTheStartMoney()
        {
            Draws(GameType.JSSSC, 50);
            var plan = new 六合一肖尾数投注.PlanInfo
            {
                S_GameType = GameType.JSSSC,
                ExpandInfo = new PlanExpandInfo(),
                startMoney = 10,
                highMoney = 100,
                ListGroup = new List<六合一肖尾数投注.PlanGroup>
                {
                    new 六合一肖尾数投注.PlanGroup { PlanInfo = Group("g1", "1=+5"), sel = "一肖", betCon = "鼠" },
                },
            };
            // Expects startMoney, 10, as the stake of the first period bet.
            Assert.Equal(new[] { "一肖 鼠@10" }, Bets(plan, Period("51")));
        }

        [Fact]
        public void N中NBetsEachThreeNumbersOnTheirOwnProgression()
        {
            // Group gets two stake values here, 3 and 6, and the two periods below use them in
            // turn.
            Draws(GameType.SixLhc, 1);
            var plan = new 澳六N中N.PlanInfo
            {
                S_GameType = GameType.SixLhc,
                ExpandInfo = new PlanExpandInfo(),
                ListGroup = new List<澳六N中N.PlanGroup>
                {
                    new 澳六N中N.PlanGroup { PlanInfo = Group("g1", "3", "6"), betNum = new List<int> { 1, 2, 3, 4 }, selStyle = "连码" },
                },
            };
            // Four numbers give C(4,3) = 4 lines, and the simplified 连码 comes back as the
            // traditional 連碼.
            Assert.Equal(new[] { "連碼 1,2,3@3", "連碼 1,2,4@3", "連碼 1,3,4@3", "連碼 2,3,4@3" }, Bets(plan, Period("2")));
            // A second period moves every line on to the next stake, 6, so each line's position is
            // kept between calls.
            Assert.Equal(new[] { "連碼 1,2,3@6", "連碼 1,2,4@6", "連碼 1,3,4@6", "連碼 2,3,4@6" }, Bets(plan, Period("3")));
        }

        [Fact]
        public void 特串BetsItsNumbersAtTheProgression()
        {
            var plan = new 澳六特串投注.PlanInfo
            {
                S_GameType = GameType.AoMenLiuHeCai,
                ListGroup = new List<澳六特串投注.PlanGroup>
                {
                    new 澳六特串投注.PlanGroup { PlanInfo = Group("g1", "4"), betContent = "1,2,3" },
                },
            };
            // Seeds no draws and sets no ExpandInfo, yet still expects one bet at the group's 4.
            Assert.Equal(new[] { "特串 1,2,3@4" }, Bets(plan, Period("1")));
        }

        [Fact]
        public void 指定位置BetsWhereTheLatestDrawMatchesByNumberOrSign()
        {
            Draws(GameType.TC_LHC, 50);
            var plan = new 六合开某指定位置投某.PlanInfo
            {
                S_GameType = GameType.TC_LHC,
                ExpandInfo = new PlanExpandInfo(),
                startMoney = 10,
                highMoney = 100,
                ListGroup = new List<六合开某指定位置投某.PlanGroup>
                {
                    // Period 50 drew 51 ... 57: 特码 57 matches "57", not "56".
                    new 六合开某指定位置投某.PlanGroup
                    {
                        PlanInfo = Group("number", "1=+5"), sel = "特码", selStyle = "号码", betLoca = new List<string> { "正1" },
                        openCon = new List<六合开某指定位置投某.Content>
                        {
                            new 六合开某指定位置投某.Content { openState = true, openNum = "57", betNum = new List<string> { "07", "大" } },
                            new 六合开某指定位置投某.Content { openState = true, openNum = "56", betNum = new List<string> { "9" } },
                        },
                    },
                    // 正1 drew 51, and 51 % 12 = 3 is 兔.
                    new 六合开某指定位置投某.PlanGroup
                    {
                        PlanInfo = Group("sign", "1=+5"), sel = "正1特", selStyle = "生肖", betLoca = new List<string> { "正2", "正3" },
                        openCon = new List<六合开某指定位置投某.Content>
                        {
                            new 六合开某指定位置投某.Content { openState = true, openNum = "兔", betNum = new List<string> { "12" } },
                            new 六合开某指定位置投某.Content { openState = false, openNum = "兔", betNum = new List<string> { "13" } },
                        },
                    },
                },
            };
            // Only matched contents that are switched on give bets. "56" and the switched-off "13"
            // give nothing, and the leading zero of "07" is dropped. The sign group bets "12" once
            // at each of its two positions.
            Assert.Equal(new[] { "正1 7@10", "正1 大@10", "正2 12@10", "正3 12@10" }, Bets(plan, Period("51")));
        }

        [Fact]
        public void 尾数连中拖BetsItsTailsDraggingTheOthers()
        {
            Draws(GameType.JSSC, 1);
            var plan = new 尾数连中拖内容.PlanInfo
            {
                S_GameType = GameType.JSSC,
                ExpandInfo = new PlanExpandInfo(),
                ListGroup = new List<尾数连中拖内容.PlanGroup>
                {
                    new 尾数连中拖内容.PlanGroup { PlanInfo = Group("g1", "2"), betContent = "1,2,3", tuoCon = "4,5", selStyle = "三尾" },
                    new 尾数连中拖内容.PlanGroup { PlanInfo = Group("g2", "2"), betContent = "", tuoCon = "4", selStyle = "三尾" },
                    new 尾数连中拖内容.PlanGroup { PlanInfo = Group("g3", "2"), betContent = "1,2", tuoCon = "", selStyle = "三尾" },
                },
            };
            // The 12 is six times the stake 2. A group with no tails, or with nothing dragged,
            // still gives its line at 0, with the empty side left blank around 拖.
            Assert.Equal(new[] { "三尾连[中] 1尾,2尾,3尾拖4尾,5尾@12", "三尾连[中] 拖4尾@0", "三尾连[中] 1尾,2尾拖@0" }, Bets(plan, Period("2")));
        }

        [Fact]
        public void 正码BetsEachNumberAtItsPosition()
        {
            Draws(GameType.liuhecai, 1);
            var plan = new 六合正码投注.PlanInfo
            {
                S_GameType = GameType.liuhecai,
                ExpandInfo = new PlanExpandInfo(),
                startMoney = 10,
                ListGroup = new List<六合正码投注.PlanGroup>
                {
                    new 六合正码投注.PlanGroup { PlanInfo = Group("g1", "1=+5"), SelectIndex = "正码1", betNum = new List<string> { "07", "单" } },
                },
            };
            // As in the 指定位置 test, "07" comes back as 7, and the word 单 passes through unchanged.
            Assert.Equal(new[] { "正码1 7@10", "正码1 单@10" }, Bets(plan, Period("2")));
        }
    }
}
