/*
 * Builds a betting plan for one game type, CQSSC, in which each group bets on two to five tails at
 * once and stakes one unit per usable combination of the chosen tails. The plan's settings are
 * stored as XML through GetConf and read back through SetConf, which merges groups by name into
 * the existing list. At bet time, GetBetData hands CreateBetContent to a Template_GroupAlone as
 * its content callback, and each group's bet line is built from its betContent and selStyle.
 * GetMoney picks each group's stake per period and caches it in the group, so calls within one
 * period return the same amount.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 尾数复式中投注
{
    /// <summary>
    /// Plan object seen by the host through IPlanBet. The public get/set properties without
    /// XmlIgnore make up the saved configuration, while the R_ properties are fixed identity values
    /// that are left out of the XML.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 用户操作界面
        /// </summary>
        private OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 方案操作界面入口
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Each read creates a new UC_PlanConf and initialises it for CQSSC, so callers never
            // share a control instance, and UC_Control_ only keeps the most recent one.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.CQSSC);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="numberArray"></param>
        /// <param name="count">排列个数</param>
        /// <returns></returns>
        private List<int[]> Permutations(int[] numberArray, int count)
        {
            // A null or empty input returns null rather than an empty list, and any other input
            // returns GetCombination's list unchanged.
            if (numberArray == null || numberArray.Length == 0)
                return null;
            List<int[]> list = PermutationAndCombination<int>.GetCombination(numberArray, count);
            return list;
        }
        /// <summary>
        /// 方案唯一标识
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // Constant identifier for this plan type. It carries XmlIgnore, so it never comes
                // from saved XML.
                return "{B624014A-E2B0-4FD0-81F1-061A01D0AE29}";
            }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "尾数复式中投注"; }
        }
        /// <summary>
        /// 方案样例
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.Template; }
        }
        /// <summary>
        /// 方案版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        #region 方案配置管理(持久化方案配置)

        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取当前方案的配置
        /// </summary>
        /// <returns>配置XML</returns>
        public string GetConf()
        {
            // Serializes the whole object with XmlSerializer rules, so XmlIgnore members and
            // private members such as planMode and Tools_ are absent from the result, while
            // ListGroup and ExpandInfo are written out.
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 设置当前方案的配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            //方案设置
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // When the source has extension info, it is merged into this object's ExpandInfo
            // through SetInfo, and one is created first if needed. A null source ExpandInfo leaves
            // the current one as it is.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            //方案单独设置
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.startMoney = info.startMoney;
            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            // Ensures the target list exists before the merge below adds to it.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by PlanInfo.S_GroupName. A match gets only the listed settings
            // copied in, so its runtime counters such as lostCount, lastMoney, lastGameIndex and
            // betCount are kept. A source group with no match is appended as the same object, and
            // groups that exist only in this list stay.
            foreach (PlanGroup item in info.ListGroup)
            {
                var findItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findItem != null)
                {
                    findItem.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    findItem.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    findItem.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;//监控游戏当前期
                    findItem.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;//从监控游戏窗口（的多少期之后）
                    findItem.betContent = item.betContent;
                    findItem.selStyle = item.selStyle;
                    findItem.Nperiod = item.Nperiod;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 从配置XML加载方案
        /// </summary>
        /// <param name="confXml">配置XML</param>
        /// <param name="Initialize">是否仅初始化</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a fresh PlanInfo and returns that new object in every case, not
            // this. A null from the deserializer is passed straight back.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // In initialize mode the parsed plan is returned as a standalone object and nothing is
            // merged into this instance.
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            // Only after the name check passes are the parsed settings merged into this live plan.
            SetConf(info);
            return info;
        }

        /// <summary>
        /// 方案索引 默认值/方案窗口名称
        /// </summary>
        string S_Index_;
        /// <summary>
        /// 方案索引 默认值/方案窗口名称
        /// </summary>
        public string S_Index
        {
            get
            {
                // An unset or whitespace-only value falls back to the default window name, so
                // readers always get a non-empty string.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案532_K";
                }
                else
                    return S_Index_;
            }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 方案资金控制方式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 1球或2球的分组方案，使用起棋冠
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 获取X金额
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 损失X金额
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 所有组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a fresh copy typed as IPlanGroup, or an empty list when ListGroup is
                // null. Adding to or removing from the result does not change ListGroup.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 组列表(本地子类型的的组列表)
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }


        #endregion

        #region 方案主要业务(计划任务)
        /// <summary>
        /// 监控游戏期号，为发送消息提供信息
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 生成投注的工具套件
        /// </summary>
        [XmlIgnore]
        private OpenForYouyi.GameTools Tools_
        {
            get;
            set;
        }
        /// <summary>
        /// 生成投注的工具套件
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created lazily on first use and then reused for the life of this plan object.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 独立分组投注模板
        /// </summary>
        private Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }

        /// <summary>
        /// 传入参数，获得投注信息。
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once, and CreateBetContent is wired in as its
            // OnCreateBetContent, so the group bet lines the template needs come from that method.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 生成分组投注内容 独立投注时的投注内容生成
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            var betLines = new List<string>();
            string FromName = "创建投注内容";

            #region 取输赢日志
            // The group's current HistoryWinLog is passed by ref together with 1, true and
            // descending order. If the call returns false, an error is logged with the period
            // number and null is returned, so no line is produced for this group.
            List<Struct_WinningLogInfo> logData = itemGroup.PlanInfo.HistoryWinLog;
            //读取开奖历史记录
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo,
                ref logData, 1, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", FromName);
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = logData;//若不赋值本期的赢输日志将为空
            #endregion
            // If selStyle matches none of the four styles, tailCount stays -1 and namebet stays
            // empty, and the -1 is still passed on as the combination size.
            int tailCount = -1;
            string namebet = "";
            // The four checks are separate ifs, but one string equals at most one literal, so at
            // most one sets the pair. For example, 三尾 gives tailCount 3 and namebet 三尾连[中].
            if (itemGroup.selStyle.Equals("二尾"))
            {
                tailCount = 2;
                namebet = "二尾连[中]";
            }
            if (itemGroup.selStyle.Equals("三尾"))
            {
                tailCount = 3;
                namebet = "三尾连[中]";
            }
            if (itemGroup.selStyle.Equals("四尾"))
            {
                tailCount = 4;
                namebet = "四尾连[中]";
            }
            if (itemGroup.selStyle.Equals("五尾"))
            {
                tailCount = 5;
                namebet = "五尾连[中]";
            }

            var betsContentList = new List<string>();
            // The group's betContent is converted by Tu_string.ObjectToListString into one entry
            // per chosen tail, in that order.
            Tu_string.ObjectToListString(itemGroup.betContent).ForEach(a => betsContentList.Add(a));

            // Calls the string overload below, which counts combinations of tailCount entries
            // whose members are all different.
            int combinationCount=Permutations(betsContentList.ToArray(), tailCount);
            // The stake is the combination count times the first CutContent value. For example, 3
            // combinations at a unit of 2 give 6.
            var money = combinationCount*Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.CutContent[0]);
            // Builds a comma-separated list with 尾 after each entry. For example, entries 1, 3 and
            // 5 give 1尾,3尾,5尾. A single entry is handled by the check after the loop, and an empty
            // list leaves tails empty.
            string tails = "";
            if(betsContentList.Count>1)
                tails = betsContentList[0] + "尾";
            for(int i = 1; i < betsContentList.Count; i++)
            {
                tails = tails + ","+betsContentList[i] + "尾";
            }
            if (betsContentList.Count==1)
            {
                tails = betsContentList[0] + "尾";
            }
            // One line per group in the form name, space, tails, $ and stake. For example, 三尾连[中]
            // 1尾,3尾,5尾$2 when one combination is staked at 2.
            betLines.Add(namebet + " "+tails+"$" + money);
            return betLines;
        }

        /// <summary>
        /// 二尾中两个，三尾四尾五尾中三个.中几个中奖就返回几注
        /// </summary>
        /// <param name="numberArray"></param>
        /// <param name="sortCount">排列个数</param>
        /// <returns></returns>
        private int Permutations(string[] numberArray, int sortCount)
        {
            // Null or empty input counts as 0 combinations, which makes the stake in
            // CreateBetContent 0.
            if (numberArray == null || numberArray.Length == 0)
                return 0;
            List<string[]> list = PermutationAndCombination<string>.GetCombination(numberArray, sortCount);

            int count = 0;
            for (int i = 0; i < list.Count; i++)
            {
                List<string> li = list[i].ToList<string>();
                // A combination counts only when its distinct entries number sortCount.
                // Combinations that contain a repeated entry, which can come from repeated values
                // in betContent, are therefore not counted.
                if (li.Distinct().ToList<string>().Count == sortCount)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获得本组应该投注的金额(该方法同一期可能被调用多次)
        /// 中中不中方案
        /// </summary>
        /// <param name="itemGroup_"></param>
        /// <returns></returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            #region 中中不中方法
            // Works per group. The first call in a period computes the amount and caches it in
            // lastMoney and lastGameIndex, and later calls with the same GameIndex return the
            // cached value without touching any counter.
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            double money = 0.0;
            // A further call in the same period gives that period's amount again.
            if (itemGroup.lastGameIndex == planItem.GameIndex)
            {
                return itemGroup.lastMoney;
            }
            // For a group's first bet, or when Nperiod is 0, the amount always comes from
            // BetMoney.GetDisposeLoation using the previous result and the period.
            if (itemGroup.betCount==0)
            {
                money = Tu_string.TryParseDouble(
                    itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));

            }
            else if (itemGroup.Nperiod == 0)
            {
                money = Tu_string.TryParseDouble(
                    itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
            }
            else
            {
                // After a win, lostCount goes up by one and the stake is held at lastMoney until
                // lostCount reaches Nperiod. For example, with Nperiod 3, the first two wins keep
                // the old amount, and the third resets lostCount to 0 and asks BetMoney for a new
                // one.
                if (planItem.LastIsWin)
                {
                    itemGroup.lostCount++;
                    if (itemGroup.lostCount >= itemGroup.Nperiod)
                    {
                        itemGroup.lostCount = 0;
                        money = Tu_string.TryParseDouble(
                            itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                    }
                    else
                    {
                        money = itemGroup.lastMoney;
                    }
                }
                else
                {
                    // Any loss clears the win streak counter and always takes a new amount from
                    // BetMoney.
                    itemGroup.lostCount = 0;
                    money = Tu_string.TryParseDouble(
                        itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                }

            }
            // The period's first call stores the amount and the period, and increases betCount.
            itemGroup.lastMoney = money;
            itemGroup.lastGameIndex = planItem.GameIndex;
            itemGroup.betCount++;
            return money;
            #endregion
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns>帮助信息</returns>
        public string Help()
        {
            // Shows a message box on the UI thread's caller and always returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 当前方案运行状态
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 当前方案由于止盈而停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 最后一次的投注数据(游戏->投注内容列表)
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 产生上次投注数据的期号
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// 当方案由于止盈止损时调用(重置投注位置)
        /// </summary>
        public double ResetBetMoney()
        {
            // Calls ResetContent on every group's BetMoney and always returns 0.0. A null
            // ListGroup is not checked here.
            double money = 0.0;
            foreach (PlanGroup itemGroup in ListGroup)
            {
                itemGroup.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }
        /// <summary>
        /// 计划支持游戏
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            // Returns a new one-item list on each read.
            get { return new List<OpenForYouyi.GameType>() { GameType.CQSSC }; }
        }
        /// <summary>
        /// 本方案所属游戏
        /// </summary>
        public OpenForYouyi.GameType S_GameType
        {
            get;
            set;
        }
        public bool noPair { get; set; }
        public double startMoney { get; set; }
        public double lowMoney { get; set; }
        public double highMoney { get; set; }
        public List<string> lookMoney { get; set; }
        /// <summary>
        /// Private, so XmlSerializer does not write it into the XML produced by GetConf.
        /// </summary>
        private OpenForYouyi.BetPlanMode planMode = default(OpenForYouyi.BetPlanMode);
        public PlanInfo()
        { }
        #endregion
    }
    /// <summary>
    /// Per-group settings and runtime state. Public fields and get/set properties without XmlIgnore
    /// are saved with the plan, including the counters that GetMoney updates.
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {

        /// <summary>
        /// 分组的下标
        /// </summary>
        public int GroupIndex { get; set; }

        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        public bool isOk = false;
        public int sel { get; set; }
        /// <summary>
        /// Raised by GetMoney on each period that follows a win and cleared on a loss or when it
        /// reaches Nperiod, so it counts wins in a row, not losses.
        /// </summary>
        public int lostCount = 0;
        public bool isStop = false;

        public List<int> depLoca { get; set; }

        /// <summary>
        /// 停止组的生成投注内容工作(已有计划数据不受影响)
        /// </summary>
        [XmlIgnore]
        public bool StopCreate
        {
            // Forwards to PlanInfo.StopNewCreate. It reads false and ignores writes while PlanInfo
            // is null.
            get
            {
                if (this.PlanInfo != null)
                {
                    return this.PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (this.PlanInfo != null)
                {
                    this.PlanInfo.StopNewCreate = value;
                }
            }
        }

        public int haveBet = 0;

        public int betNperiod { get; set; }

        public List<int> betNum { get; set; }
        public int nowCount = 0;
        public int allPair = 0;
        [XmlIgnore]
        public OpenForYouyi.AloneBet Alone { get; set; }

        public int lostPeriod = 0;

        public List<string> lastBet { get; set; }

        /// <summary>
        /// Number of periods in which GetMoney has computed an amount. Zero marks the group's first
        /// bet, which always takes a fresh amount.
        /// </summary>
        public int betCount = 0;
        public OpenForYouyi.StructY.Struct_InWinContentCutMode cutMoney { get; set; }

        public string selContent { get; set; }

        /// <summary>
        /// Raw text of the chosen tails, which CreateBetContent splits into entries through
        /// Tu_string.ObjectToListString.
        /// </summary>
        public string betContent { get; set; }

        public string lookContent { get; set; }

        /// <summary>
        /// Expected to be 二尾, 三尾, 四尾 or 五尾, which sets the combination size 2 to 5 and the bet name
        /// in CreateBetContent.
        /// </summary>
        public string selStyle { get; set; }

        public int frontPeriod { get; set; }

        public List<int> betLocation { get; set; }

        public List<int> addNum { get; set; }

        public int noWinPeriod { get; set; }

        public string betStyle { get; set; }

        /// <summary>
        /// Together with lastGameIndex, this forms the per-period cache read by GetMoney, and both
        /// are saved with the group.
        /// </summary>
        public double lastMoney { get; set; }

        public string lastGameIndex { get; set; }

        public List<int> selRank { get; set; }

        public List<int> lookLocation { get; set; }

        public List<int> selPeriod { get; set; }

        public List<int> NumLocation { get; set; }

        public List<int> lookNum { get; set; }

        public int lookPeriod { get; set; }

        public List<int> betLocationRank { get; set; }

        public int statisPeriod { get; set; }

        public int getNumCut { get; set; }

        public int statisDay { get; set; }

        public int statisNum { get; set; }

        public int openCount { get; set; }

        public int sumNum { get; set; }

        public int chase { get; set; }

        public List<int> openNum { get; set; }

        public List<int> betLoca { get; set; }

        public bool noAdd { get; set; }

        public int endPeriod { get; set; }

        /// <summary>
        /// Number of wins in a row after which GetMoney asks BetMoney for a new amount. 0 makes
        /// every period take a new amount.
        /// </summary>
        public int Nperiod { get; set; }

        public bool isFirst { get; set; }

        public bool isSec { get; set; }

        public List<int> selLoca { get; set; }

        public List<int> bigLoca { get; set; }

        public List<int> smaLoca { get; set; }

        public bool isAdd { get; set; }

        public OpenForYouyi.StructY.Struct_InWinContentCutMode NCut { get; set; }

        public int maxLoca { get; set; }

        public bool right { get; set; }

        public int NNum { get; set; }

        public int winCount { get; set; }

        public int nowIndex { get; set; }

        public OpenForYouyi.StructY.Struct_InWinContentCutMode chaseCon { get; set; }

        public int chaseNum { get; set; }

        public bool back { get; set; }

        /// <summary>
        /// List of Content items, each holding its own open state, selection and bet numbers.
        /// </summary>
        public List<Content> openCon { get; set; }

        public List<int> frontLoca { get; set; }

        public List<int> endLoca { get; set; }

        public List<int> havePair { get; set; }

        public List<int> noPair { get; set; }

        public List<int> pairLoa { get; set; }

        public List<int> noLoca { get; set; }

        public List<string> getLoca { get; set; }

        public string groupName { get; set; }

        public bool isHe { get; set; }

        public OpenForYouyi.StructY.Struct_InWinContentCutMode addC { get; set; }

        public bool isSta { get; set; }

        public bool riSel { get; set; }

        public bool leSel { get; set; }

        public int follow { get; set; }

        public bool noRe { get; set; }

        public OpenForYouyi.StructY.Struct_InWinContentCutMode nowMoney { get; set; }
        public OpenForYouyi.StructY.Struct_InWinContentCutMode cutCon { get; set; }
    }
    /// <summary>
    /// Plain data item with public get/set members only, so it serializes through PlanGroup.openCon
    /// along with the group.
    /// </summary>
    public class Content
    {
        public bool openState { get; set; }

        public int openNum { get; set; }

        public List<int> betNum { get; set; }

        public List<string> betCon { get; set; }

        public int sel { get; set; }

        public string selStyle { get; set; }

        public List<int> betloca { get; set; }
    }
}
