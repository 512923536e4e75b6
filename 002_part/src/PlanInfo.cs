/*
 * Implements the IPlanBet plan for a two-number bet with a "拖" second list. It provides fixed
 * identity values, a configuration that is written to XML and merged back in, bet text for each
 * group, and a stake amount for each group. SetConf(string) parses XML and, unless asked only to
 * parse, checks the plan name and then merges by group name into the current ListGroup. GetBetData
 * hands the work to a Template_GroupAlone, which calls back CreateBetContent for each group.
 * GetMoney relies on each group's betCount and lastMoney, which it updates on every call.
 */
namespace 澳六二全中拖号码投注
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Class_tools;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using System.Windows;
    using OpenForYouyi.Template;
    public partial class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds only the most recent control built by the UC_Control getter.
        /// </summary>
        private I_UC_control UC_Control_;
        #region 基础
        //控制类
        public I_UC_control UC_Control
        {
            get
            {
                // Every read builds and initializes a new UC_PlanConf, so callers should keep the
                // instance they get instead of reading the property again.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.澳大利亚六合彩);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 方案的GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{93595B46-00ED-42F6-8D99-3ADD00C323DB}"; }
        }
        /// <summary>
        /// 方案的名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            // SetConf(string) compares this name with the parsed plan's name to refuse
            // configuration saved by a different plan.
            get { return "澳六二全中拖号码投注"; }
        }
        /// <summary>
        /// 方案的类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.未知; }
        }
        /// <summary>
        /// 方案的支持游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, so changing it does not affect the plan.
                return new List<GameType>() {
                   GameType.澳大利亚六合彩
				};
            }
        }
        /// <summary>
        /// 方案的版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }

        #endregion
        #region 方案全局变量

        /// <summary>
        /// Backing field for S_Index. When it is null, empty or whitespace, the getter returns a
        /// default name instead.
        /// </summary>
        private string S_Index_;
        /// <summary>
        /// 监控的方案的网站序列编号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }

        /// <summary>
        /// 方案扩展设置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取方案配置
        /// </summary>
        public string GetConf()
        {
            // The XML returned here is what SetConf(string, bool) parses back into a PlanInfo.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// Merges settings from another PlanInfo into this one. Groups are matched by S_GroupName.
        /// Matched groups keep their own runtime values, such as lastMoney and betCount, and take
        /// only the copied settings.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // If the source has no ExpandInfo, the current one is left unchanged. Otherwise one is
            // created if needed and filled through SetInfo.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            this.startMoney = info.startMoney;
            // A fresh instance may have no group list yet, so one is created before merging.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Find returns the first group with that name, so duplicate names all merge into
                // that one group.
                var findItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findItem != null)
                {
                    findItem.PlanInfo.SetConf(item.PlanInfo);
                    findItem.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    findItem.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney);
                    findItem.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    findItem.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    findItem.betNum = item.betNum;
                    findItem.selStyle = item.selStyle;
                    findItem.betNum1 = item.betNum1;
                }
                else
                {
                    // An unmatched group is added as the same object, so this plan and the source
                    // share that group instance.
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo newPlan = new PlanInfo();
            newPlan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newPlan);
            // When parsing fails, null is passed straight back to the caller.
            if (newPlan == null)
            {
                return newPlan;
            }
            // With Initialize set, the parsed plan is returned as is, with no name check and no
            // merge into this instance.
            if (Initialize) return newPlan;
            // A configuration from another plan brings up a message and is not merged, but the
            // parsed plan is still returned.
            if (newPlan.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return newPlan;
            }
            SetConf(newPlan);
            return newPlan;
        }

        /// <summary>
        /// 方案的唯一标识符
        /// 1.作为方案的提示
        /// 2.键值存储数据
        /// </summary>
        public string S_Index
        {
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案920_K";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 起起滚设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 终止方案条件赢钱总数
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 终止方案条件输钱总数
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 获取方案组集合
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, or an empty one when ListGroup is null. Adding to
                // the result does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 获取或设置方案组集合
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        /// <summary>
        /// 游戏帮助工具
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get; set; }

        /// <summary>
        /// 游戏帮助工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created the first time it is read, then reused.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 下注标记金额
        /// 下注时异步标记请求的钱数,投注结束时解锁
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }

        #endregion
        #region 获取投注单
        private Template_GroupAlone TemplatePlan
        { get; set; }
        /// <summary>
        /// 获取投注内容
        /// </summary>
        /// <param name="planItem">方案执行项</param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once, and its callback is pointed at CreateBetContent so the
            // template can get the bet text for each group.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 生成投注内容
        /// 返回null 表示不进行投注!
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast requires every group passed in to be a PlanGroup.
            PlanGroup planGroup = (PlanGroup)group;
            List<string> listcontent = new List<string>();
            string name = "创建投注内容";
            // Passed by ref to the history lookup, which may replace it. The result is written
            // back to HistoryWinLog below.
            var logList = planGroup.PlanInfo.HistoryWinLog;
            //获取开奖数据


            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, planGroup.PlanInfo, ref logList, 1, true, SortOrder.Descending))
            {
                // If the draw history cannot be fetched, a warning is logged and null is returned,
                // which means this group does not bet.
                Tu_System.log.Invoke(LogRank.Warn, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", name);
                return null;
            }
            planGroup.PlanInfo.HistoryWinLog = logList;
            string type = "二全中";

            // With sortCount 1, every one-element combination passes the distinct check. The
            // result is therefore the number of combinations GetCombination returns for betNum.
            int zhushu = Permutations(planGroup.betNum.ToArray(), 1);
            double totalMoney;
            // Total = combination count × first CutContent entry read as a number × number of
            // entries in betNum1. For example, 3 × 10 × 4 = 120.
            totalMoney = zhushu * Tu_string.TryParseDouble(planGroup.PlanInfo.BetMoney.CutContent[0]) * planGroup.betNum1.Count;
            // The bet text is the type, a space, the betNum list joined with commas, "拖", the
            // betNum1 list joined with commas, then "$" and the total.
            listcontent.Add(type + " " + Tu_string.JoinList(planGroup.betNum, ",", -1, '0') +
                "拖"+ Tu_string.JoinList(planGroup.betNum1, ",", -1, '0') +  "$" + totalMoney);
            return listcontent;
        }

        /// <summary>
        /// Counts the combinations of sortCount elements whose values are all different. A null or
        /// empty array returns 0.
        /// </summary>
        private int Permutations(int[] numberArray, int sortCount)
        {
            if (numberArray == null || numberArray.Length == 0)
            {
                return 0;
            }
            List<int[]> array = PermutationAndCombination<int>.GetCombination(numberArray, sortCount);
            int count = 0;
            for (int i = 0; i < array.Count; i++)
            {
                List<int> combination = array[i].ToList();
                // Drops combinations with a repeated value, which can only occur when numberArray
                // contains duplicates.
                if (combination.Distinct().ToList().Count == sortCount)
                {
                    count++;
                }
            }
            return count;
        }

        #endregion
        #region 获取下注金钱
        /// <summary>
        /// 获取下注金额
        /// </summary>
        /// <param name="planItem">方案执行项</param>
        /// <returns>-1 会跳出for循环</returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup planGroup = (PlanGroup)group;

            double result = 0;

            // The first call for a group returns startMoney, which is then clamped. Every later
            // call derives the amount from lastMoney.
            if (planGroup.betCount == 1)
            {
                result = startMoney;
            }
            else
            {
                //获取赢钱
                int num = planItem.WinningReport.WinnNumSum;

                // Each rule reads "count=+amount" or "count=-amount". For each rule whose count
                // equals num, the result is lastMoney plus or minus the amount, and a later match
                // overwrites an earlier one. Example: lastMoney 20, num 2, rule "2=+5" gives 25,
                // and "2=-5" gives 15. If no rule matches, the result stays 0 before clamping.
                foreach (var item in planGroup.PlanInfo.BetMoney.CutContent)
                {
                    int target = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "="));
                    if (target == num)
                    {
                        string cutStr = Tu_string.GetRight_K(item, "=");
                        if (Tu_string.StartsWith_K(cutStr, new string[] { "+" }))
                        {
                            result = planGroup.lastMoney + Tu_string.TryParseDouble(Tu_string.GetRight_K(cutStr, "+"));
                        }
                        else
                        {
                            result = planGroup.lastMoney - Tu_string.TryParseDouble(Tu_string.GetRight_K(cutStr, "-"));
                        }
                    }
                }
            }


            // The amount is clamped to [lowMoney, highMoney]. For example, 25 with highMoney 20
            // becomes 20, and 0 with lowMoney 5 becomes 5.
            if (result > highMoney)
            {
                result = highMoney;
            }
            if (result < lowMoney)
            {
                result = lowMoney;
            }

            // The clamped amount is stored as the base for the next call, and betCount is advanced
            // so the next call uses the rules.
            planGroup.lastMoney = result;
            planGroup.betCount++;
            return result;
        }

        /// <summary>
        /// 帮助
        /// </summary>
        public string Help()
        {
            // Only shows a message box, and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion

        private BetPlanMode planMode = BetPlanMode.未知;
    }
}
