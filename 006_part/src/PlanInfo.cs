/*
 * Supplies bet lines and stake sizes for this plan. GetBetData creates one Template_AllCut on
 * first use, registers CreateBetContent as its content callback, and passes itself along with the
 * period. GetMoney holds the per-group stake rule. It is keyed on the period index, so repeated
 * calls within one period return the same amount.
 */
namespace 澳六特串投注
{
    using Class_tools;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using OpenForYouyi.Template;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class PlanInfo
    {
        private Template_AllCut TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_AllCut();
                // The callback is wired only when the template is first created, and later calls
                // reuse that same template.
                this.TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            PlanGroup group = (PlanGroup) itemGroup_;
            string playName = "特串";
            List<string> betContent = new List<string>();
            // The group's betContent text is split into items, which are then emitted as one line:
            // the play label, a space, then the items joined by commas.
            Tu_string.ObjectToListString(group.betContent, new string[0]).ForEach(item => betContent.Add(item));
            int combinationCount = this.Permutations(betContent.ToArray(), 1);
            List<string> result = new List<string>();
            result.Add(playName + " " + Tu_string.JoinList(betContent, ","));
            return result;
        }

        private List<int[]> Permutations(int[] numberArray, int count)
        {
            // Null or empty input gives null, not an empty list.
            if ((numberArray == null) || (numberArray.Length == 0))
            {
                return null;
            }
            List<int[]> combination = PermutationAndCombination<int>.GetCombination(numberArray, count);
            return combination;
        }

        private int Permutations(string[] numberArray, int sortCount)
        {
            // Null or empty input gives 0. Otherwise it counts only the size-sortCount
            // combinations whose entries are all distinct.
            if ((numberArray == null) || (numberArray.Length == 0))
            {
                return 0;
            }
            List<string[]> combination = PermutationAndCombination<string>.GetCombination(numberArray, sortCount);
            int count = 0;
            foreach (string[] item in combination)
            {
                if (item.Distinct().Count() == sortCount)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Chooses the stake for a group's period and records it as lastMoney, and increments
        /// betCount, so the first call for a fresh group takes the progression value.
        /// </summary>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            PlanGroup group = (PlanGroup) itemGroup_;
            double money = 0.0;
            // A further call in the same period gives that period's stake again.
            if (group.lastGameIndex == planItem.GameIndex)
            {
                return group.lastMoney;
            }
            // A group's first stake always comes straight from the BetMoney progression. The text
            // it returns is parsed to a double.
            if (group.betCount == 0)
            {
                money = Tu_string.TryParseDouble(group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
            }
            else if (group.Nperiod == 0)
            {
                // With Nperiod zero, every new period takes the next progression value whatever
                // LastIsWin is.
                money = Tu_string.TryParseDouble(group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
            }
            else if (planItem.LastIsWin)
            {
                // With Nperiod 2, the first LastIsWin-true period reuses lastMoney. The second
                // resets lostCount to 0 and takes a new value.
                group.lostCount++;
                if (group.lostCount >= group.Nperiod)
                {
                    group.lostCount = 0;
                    money = Tu_string.TryParseDouble(group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
                }
                else
                {
                    money = group.lastMoney;
                }
            }
            else
            {
                // A false LastIsWin clears the count and takes a new progression value at once.
                group.lostCount = 0;
                money = Tu_string.TryParseDouble(group.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
            }
            // Recording the stake and period here is what lets the early return at the top answer
            // later calls in this period.
            group.lastMoney = money;
            group.lastGameIndex = planItem.GameIndex;
            group.betCount++;
            return money;
        }
    }
}
