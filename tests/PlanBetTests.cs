using OpenForYouyi;
using System.Collections.Generic;
using Xunit;
using static Tests.PlanHelper;

namespace Tests
{
    public class PlanBetTests
    {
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
            Assert.Equal(new[] { "五不中 1,2,3,4,5,6@12" }, Bets(plan, Period("51")));
        }
    }
}
