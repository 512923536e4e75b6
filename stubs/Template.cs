// Stand-in for the host program's SDK (namespace OpenForYouyi.Template): the templates that ask a plan
// for each group's bet lines and price them, written from the plans' calls.
using OpenForYouyi.StructY;
using System.Collections.Generic;

namespace OpenForYouyi.Template
{
    /// <summary>A group's bet lines for a period; null means no bet from that group.</summary>
    public delegate List<string> delegateCreateBetContent(Struct_PlanItem planItem, IPlanGroup group);

    /// <summary>Bets each open group on its own.</summary>
    public class Template_GroupAlone
    {
        public delegateCreateBetContent OnCreateBetContent;

        /// <summary>
        /// A line "content$money" carries its own stake; other lines take the plan's GetMoney, asked once
        /// for the group. A stake of -1 ends the loop over the groups.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem, IPlanBet plan)
        {
            List<Struct_UserBet> bets = new List<Struct_UserBet>();
            foreach (IPlanGroup group in plan.R_PlanGroupList)
            {
                if (!group.PlanInfo.S_OpenState || group.PlanInfo.StopNewCreate)
                {
                    continue;
                }
                List<string> lines = OnCreateBetContent(planItem, group);
                if (lines == null)
                {
                    continue;
                }
                double? groupMoney = null;
                foreach (string line in lines)
                {
                    int mark = line.IndexOf('$');
                    if (mark < 0 && groupMoney == null)
                    {
                        groupMoney = plan.GetMoney(planItem, group);
                    }
                    if (mark < 0 && groupMoney == -1)
                    {
                        goto done;
                    }
                    bets.Add(mark < 0
                        ? new Struct_UserBet { Content = line, Money = groupMoney.Value }
                        : new Struct_UserBet { Content = line.Substring(0, mark), Money = double.Parse(line.Substring(mark + 1)) });
                }
            }
        done:
            plan.S_lastBetDataResult = new Dictionary<string, List<Struct_UserBet>> { { plan.S_GameType.ToString(), bets } };
            return plan.S_lastBetDataResult;
        }
    }

    /// <summary>Bets all groups: the same work as Template_GroupAlone.</summary>
    public class Template_AllCut : Template_GroupAlone
    {
    }
}
