/*
 * Implements the IPlanBet plan for 澳门六合彩: it reports fixed identity values, builds its settings
 * control, and round-trips its settings as XML through GetConf and SetConf. SetConf(string, bool)
 * deserializes a fresh PlanInfo and, unless it is only initializing, merges it into this instance,
 * matching groups by S_GroupName. GetBetData hands each group to a Template_GroupAlone wired to
 * CreateBetContent, which refreshes the group's win history, counts the combinations of its chosen
 * numbers for the selected style, and emits one bet line. GetMoney keeps per-group state
 * (lastMoney, betCount) to step the stake between lowMoney and highMoney.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace 澳六选N不中
{
    /// <summary>
    /// [INTERNAL] 有缘1.1 - IPlanBet接口
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds only the most recently created settings control, because the UC_Control getter
        /// replaces it on every read.
        /// </summary>
        private I_UC_control UC_Control_;
        private string S_Index_;
        /// <summary>
        /// 必需项, 获取设置界面的UI控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a new UC_PlanConf, so two reads return two
                // distinct controls.
                this.UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.澳门六合彩);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 必需项, 获取该方案的GUID在有缘系统中的唯一标识
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{791A7755-F30E-4ABB-8BC5-1B2CB384716E}"; }
        }
        /// <summary>
        /// 必需项, 托管管理显示的方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "澳六选N不中"; }
        }
        /// <summary>
        /// 必需项, 托管管理显示的方案版 \n
        /// 分为副统计，趋势监控，法式截盈
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.法式投注;
            }
        }
        /// <summary>
        /// 必需项, 托管管理显示的方案当前版本 \n
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }
        /// <summary> 
        /// 获取或设置当前方案监控的游戏的期号
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// [INTERNAL] 获取或设置用户扩展信息 
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// Serializes the whole instance to an XML string; the XmlIgnore attributes mark the
        /// members meant to stay out of it, while settings such as ListGroup and the money limits
        /// are meant to go in.
        /// </summary>
        public string GetConf()
        {
            string strConf = Class_Serialize.XmlSerializeObject(this);
            return strConf;
        }
        /// <summary>
        /// Merges another instance's settings into this one: scalar settings are copied outright,
        /// and groups are matched by name so that existing group objects and their runtime fields
        /// survive.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            #region 3.3修改弹窗问题
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one untouched; otherwise this
            // instance's object is created if needed and updated in place.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            lowMoney = info.lowMoney;
            highMoney = info.highMoney;
            startMoney = info.startMoney;
            #endregion
            // ListGroup must exist before Find and Add below; info.ListGroup, in contrast, must
            // not be null or the loop cannot run.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // 将方案分组匹配出来
                PlanGroup myGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                // Find returns the first group with the same name, so duplicate names in this list
                // all merge into the first one; groups present here but absent from info are kept.
                if (myGroup != null)
                {
                    // After the struct-level SetConf, the fields below are copied explicitly, so
                    // their values always come from item whatever that call copied.
                    myGroup.PlanInfo.SetConf(item.PlanInfo);
                    #region 修改覆盖关键数据问题
                    myGroup.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    myGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney);
                    myGroup.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    myGroup.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    // Only these four group-level selection fields are taken from the incoming
                    // group; runtime fields such as lastMoney, betCount and lostCount keep their
                    // current values.
                    myGroup.lookNum = item.lookNum;
                    myGroup.sel = item.sel;
                    myGroup.betNum = item.betNum;
                    myGroup.selStyle = item.selStyle;
                    #endregion
                }
                else
                {
                    // Unmatched groups are added as the same object taken from info, not as
                    // copies.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns null when deserialization fails, the parsed object unchanged when Initialize is
        /// true, and otherwise the parsed object after its settings are merged into this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // The result is cast to PlanInfo, so the XML must describe this type.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            if (Initialize)
            {
                return info;
            }

            //同平台方案,不同方案
            if (info.R_PlanName != this.R_PlanName)
            {
                // Rejects the merge with a message box but still returns the parsed object,
                // leaving this instance unchanged.
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            //设置值
            this.SetConf(info);
            return info;
        }

        /// <summary>
        /// 获取或设置方案的标识
        /// </summary>
        public string S_Index
        {
            get
            {
                // Null, empty or whitespace values fall back to a fixed default, so setting
                // S_Index to "" reads back that default rather than "".
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案686_H";
                }
                return this.S_Index_;
            }
            set { this.S_Index_ = value; }
        }
        /// <summary>
        /// 获取或设置方案的投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 获取或设置奇奇官方设置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 获取或设置总止盈
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 获取或设置总止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// 获取方案分组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // ToList builds a new list, so adding to or removing from the returned list does
                // not change ListGroup.
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 获取或设置方案分组列表
        /// 注意: 本属性需方案设计者自己维护
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        /// <summary>
        /// 工具函数集合
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// [INTERNAL] 托管版主页面获取工具函数集合
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public GameTools Tools
        {
            get
            {
                // GameTools is created lazily on first use and then reused for the life of this
                // instance.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 用于存放上次投注金额（默认最低）不可序列化, 由方案内部计算 \n
        /// 例如: 马丁, 上次投注1, 本次投注2; 那么, 此字段将是1
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public double MarkMoney { get; set; }

        /// <summary>
        /// 单独投注方案(模版)
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// [接口内容] 方案的单次投注表
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and bound to CreateBetContent, so every later call
            // reuses the same callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            // Passing this lets the template reach this plan's groups and settings when it calls
            // back into CreateBetContent.
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the win history cannot be fetched, an empty list when no valid
        /// combination exists, and otherwise a single bet line for the group.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string Logs = "创建投注内容";
            PlanGroup myGroup = (PlanGroup)group;
            List<string> betLines = new List<string>();
            #region 获取注单内容
            var listWinningLogInfo = myGroup.PlanInfo.HistoryWinLog;
            // The history list is passed by ref and written back to the group only on success, so
            // a failed fetch leaves HistoryWinLog as it was.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort,planItem, myGroup.PlanInfo, ref listWinningLogInfo, 1, true))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.ERROR, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", Logs);
                return null;
            }
            else
            {
                myGroup.PlanInfo.HistoryWinLog = listWinningLogInfo;
            }
            #endregion
            #region 获取注数
            // Maps the group's style to the combination size N, from 5 for 五不中 to 12 for 十二不中; any
            // other style leaves setCount at 0.
            int setCount = 0;
            if (myGroup.selStyle.Equals("五不中"))
            {
                setCount = 5;
            }
            if (myGroup.selStyle.Equals("六不中"))
            {
                setCount = 6;
            }
            if (myGroup.selStyle.Equals("七不中"))
            {
                setCount = 7;
            }
            if (myGroup.selStyle.Equals("八不中"))
            {
                setCount = 8;
            }
            if (myGroup.selStyle.Equals("九不中"))
            {
                setCount = 9;
            }
            if (myGroup.selStyle.Equals("十不中"))
            {
                setCount = 10;
            }
            if (myGroup.selStyle.Equals("十一不中"))
            {
                setCount = 11;
            }
            if (myGroup.selStyle.Equals("十二不中"))
            {
                setCount = 12;
            }
            // The stake is placed on every valid combination, so this count multiplies the
            // per-combination amount below.
            int combinationCount = Permutations(myGroup.betNum.ToArray(), setCount);
            // Returning an empty list rather than null keeps "nothing to bet" apart from the
            // history failure above.
            if (combinationCount == 0)
            {
                return new List<string>();
            }
            #endregion
            string GameTypeStr = Tu_string.ToTraditionalChinese(myGroup.selStyle);
            // Takes the per-combination stake from the group's BetMoney for the last win state and
            // game index and parses it to a double.
            double myMoney = Tu_string.TryParseDouble(myGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
            // For example, a stake of 2 with 7 combinations gives a line total of 14.
            double totalMoney = myMoney * combinationCount;
            // The line is the style name converted to traditional Chinese, a space, the joined
            // numbers, then "$" and the total amount.
            betLines.Add(GameTypeStr + " " + Tu_string.JoinList(myGroup.betNum) + "$" + totalMoney);
            return betLines;
        }

        /// <summary>
        /// Returns 0 for a null or empty array; otherwise it counts the combinations of sortCount
        /// elements whose values are all different.
        /// </summary>
        private int Permutations(int[] numberArray, int sortCount)
        {
            if (numberArray == null || numberArray.Length == 0)
            {
                return 0;
            }
            List<int[]> newList = PermutationAndCombination<int>.GetCombination(numberArray, sortCount);
            int count = 0;
            for (int i = 0; i < newList.Count; i++)
            {
                List<int> combination = newList[i].ToList<int>();
                // A combination containing a repeated value is not counted: for example, [3,3,5]
                // with sortCount 3 has only 2 distinct values and is skipped.
                if (combination.Distinct().ToList<int>().Count == sortCount)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取投注金额
        /// </summary>
        /// <param name="planItem">计划项 基础信息</param>
        /// <param name="group">投注分组</param>
        /// <returns></returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            var myGroup = (PlanGroup)group;
            double money = 0;
            // betCount starts at 1 and rises on every call, so only the group's first call uses
            // startMoney.
            if (myGroup.betCount == 1)
            {
                money = this.startMoney;
            }
            else
            {
                int winCount = planItem.WinningReport.WinnNumSum;
                // Each rule has the form "k=+x" or "k=-x"; rules whose k equals the win count
                // adjust lastMoney. The loop never stops early, so the last matching rule decides.
                foreach (string rule in myGroup.PlanInfo.BetMoney.CutContent)
                {
                    int num = Tu_string.TryParseInt(Tu_string.GetLeft_k(rule, "="));
                    if (num == winCount)
                    {
                        string Logic = Tu_string.GetRight_K(rule, "=");
                        if (Tu_string.StartsWith_K(Logic, "+"))
                        {
                            // For example, with lastMoney 10, a win count of 2 and the rule
                            // "2=+5", money becomes 15.
                            money = myGroup.lastMoney + Tu_string.TryParseDouble(Tu_string.GetRight_K(Logic, "+"));
                        }
                        else
                        {
                            // Any matched rule that does not start with "+" is treated as a
                            // subtraction of the amount after "-".
                            money = myGroup.lastMoney - Tu_string.TryParseDouble(Tu_string.GetRight_K(Logic, "-"));
                        }
                    }
                }
            }
            // The high limit is applied before the low one, so if lowMoney exceeds highMoney the
            // result is lowMoney; when no rule matches, money stays 0 and is raised to lowMoney.
            if (money > this.highMoney)
            {
                money = this.highMoney;
            }
            if (money < this.lowMoney)
            {
                money = this.lowMoney;
            }
            // Saving the final clamped stake makes the next rule adjust from this bet rather than
            // from the raw rule result.
            myGroup.lastMoney = money;
            myGroup.betCount++;
            return money;
        }

        /// <summary>
        /// [INTERNAL] 有缘1.1.5. - 托管管理左下角帮助按钮点击事件需求
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a fixed message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 获取或设置方案跟单开关
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 方案收到中奖时的停止方案通知
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 保存用户最近三期投注内容
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// [INTERNAL] 设置重置投注金额方法, 返回值定义: 实际退水金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets each group's BetMoney content and always returns 0.
            double returnValue = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return returnValue;
        }
        /// <summary>
        /// 设置可选的进行托管的游戏
        /// </summary>
        public List<GameType> R_SupportGame 
        { 
            get 
            {
                // Builds a new list on each read, containing only 澳门六合彩.
                return new List<GameType>() { GameType.澳门六合彩 };
            } 
        }
        public GameType S_GameType { get; set; }
        #region 设置
        /// <summary>
        /// 延迟时延
        /// </summary>
        public double timeNum { get; set; }
        /// <summary>
        /// 反等时间
        /// </summary>
        public bool backbet { get; set; }
        /// <summary>
        /// 基础投入
        /// </summary>
        public double startMoney { get; set; }
        /// <summary>
        /// 最低金额
        /// </summary>
        public double lowMoney { get; set; }
        /// <summary>
        /// 最高金额
        /// </summary>
        public double highMoney { get; set; }
        /// <summary>
        /// 计划状态
        /// </summary>
        private BetPlanMode planMode = BetPlanMode.真实投注;
        #endregion
    }
    /// <summary>
    /// Per-group settings and runtime state; SetConf on PlanInfo copies only a few of these fields,
    /// so the others persist across merges.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public int GroupIndex { get; set; }
        public Struct_PlanGroup PlanInfo { get; set; }
        public List<int> selLocation { get; set; }
        [System.Xml.Serialization.XmlIgnore()]
        public AloneBet Alone { get; set; }
        public int BetLocation { get; set; }
        public List<int> BetLocationTwo { get; set; }
        public List<int> lastLocation { get; set; }
        public int lost { get; set; }
        /// <summary>
        /// The initial value of 1 is what makes GetMoney's first call use startMoney.
        /// </summary>
        public int betCount = 1;
        /// <summary>
        /// The numbers the group bets on; CreateBetContent combines them and joins them into the
        /// bet line.
        /// </summary>
        public List<int> betNum { get; set; }
        /// <summary>
        /// The last stake returned by GetMoney; later rules add to or subtract from it.
        /// </summary>
        public double lastMoney { get; set; }
        public bool right { get; set; }
        public Struct_InWinContentCutMode nowCon { get; set; }
        public int state { get; set; }
        public int lastNum { get; set; }
        /// <summary>
        /// Matched by exact string in CreateBetContent to choose the combination size.
        /// </summary>
        public string selStyle { get; set; }
        public int Nperiod { get; set; }
        public int chaseNum { get; set; }
        public List<int> lookNum { get; set; }
        public List<int> selRank { get; set; }
        public bool noGuan { get; set; }
        public bool noAdd { get; set; }
        public int startLoca { get; set; }
        public List<string> sel { get; set; }
        public List<int> deLoca { get; set; }
        public bool back { get; set; }
        public int NNum { get; set; }
        public List<int> openCount { get; set; }
        public List<string> lookCon { get; set; }
        public bool isAdd { get; set; }
        public Struct_InWinContentCutMode selCon { get; set; }
        public List<Content> openCon { get; set; }
        public List<int> betLoca { get; set; }
        public List<string> lastBet { get; set; }
        public bool isOk = false;
        public int lostCount = 0;
    }
    public class Content
    {
        public bool openState { get; set; }
        public int sel { get; set; }
        public List<int> selRank { get; set; }
    }
}
