/*
 * Implements a betting plan plugin: a set of fixed identity values, and a configuration saved to
 * XML and merged back in. SetConf(string, bool) deserializes into a new PlanInfo and merges it
 * into this instance, matching groups by S_GroupName. GetBetData hands the work to a lazily built
 * Template_GroupAlone, which calls back into CreateBetContent for a group. GetMoney computes a
 * group's stake from startMoney, then from the previous stake and the rules in
 * BetMoney.CutContent, clamped to lowMoney and highMoney. PlanGroup holds per-group state that is
 * serialized with the plan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

namespace 六合一肖尾数投注
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        //方案控制器
        public I_UC_control UC_Control
        {
            // A new UC_PlanConf is built and initialized for JSSSC on every read, replacing the
            // backing field, so each caller gets a different control instance.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.JSSSC);
                return UC_Control_;
            }
        }

        /// <summary>
        /// XmlIgnore keeps these fixed identity values out of the XML produced by GetConf, so only
        /// settings are saved.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{4CDC0E93-FF82-435D-B4F4-9289F6E094D3}"; }  //方案GUID
        }

        [XmlIgnore]//方案名称
        public string R_PlanName
        {
            get { return "六合一肖尾数投注"; }  //方案名称
        }

        [XmlIgnore]//方案类型
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.PlanGroup; }   //方案类型
        }

        [XmlIgnore]//插件版本
        public string R_Versions
        {
            get { return "1.1"; }       //插件版本
        }

        /// <summary>
        /// A new single-entry list is returned on each read, so changing it does not affect later
        /// reads.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> {GameType.JSSSC };
            }
        }

        public GameType S_GameType { get; set; }
        //是否启用
        public bool S_OpenState { get; set; }
        //盯盘号
        public int S_MonitorGameIndex { get; set; }
        //扩展信息
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// XmlSerializer writes the public, non-ignored members, including ListGroup and the stake
        /// limits, and each group's public fields such as betCount and lastMoney.
        /// </summary>
        public string GetConf()
        {
            return Class_tools.Class_Serialize.XmlSerializeObject(this);
        }

        //函数：设置配置
        public void SetConf(PlanInfo info)
        {
            //序列1
            S_GameType = info.S_GameType;
            //1
            S_OpenState = info.S_OpenState;
            //2
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged into the existing instance through SetInfo instead of being
            // replaced; when the source has none, the current value is left as it is.
            if (info.ExpandInfo != null) //3
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            //4 备注
            S_Index = info.S_Index;
            //5 资金模式
            S_PlanMode = info.S_PlanMode;
            //6 起起滚
            S_QQGconf = info.S_QQGconf;
            //7 结束盈亏
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            //8
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            // These three values feed GetMoney: startMoney is the first stake, and lowMoney and
            // highMoney clamp every stake.
            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            this.startMoney = info.startMoney;
            // ListGroup must exist before incoming groups can be searched or appended.
            if (ListGroup == null)  //9
                ListGroup = new List<PlanGroup>();
            //设置各个单元的设置
            foreach (var item in info.ListGroup)
            {
                // Find returns the first group with the same S_GroupName. Groups in this plan with
                // no counterpart in info are left untouched.
                var groupInfo = ListGroup.Find(
                    (PlanGroup a) =>
                    {
                        return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
                    }
                );
                if (groupInfo != null)
                {
                    // Only the listed settings are copied onto a matched group. Its lastMoney and
                    // betCount stay as they were, so the stake sequence it is running continues.
                    groupInfo.PlanInfo.SetConf(item.PlanInfo);
                    groupInfo.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    groupInfo.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    groupInfo.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    groupInfo.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    groupInfo.betCon = item.betCon;
                    groupInfo.sel = item.sel;

                }
                else
                {
                    // An unmatched incoming group is added as the same object reference, not a
                    // copy.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Every path returns the deserialized object, and the result is null when deserialization
        /// yields nothing. When Initialize is true, the parsed plan is returned without touching
        /// this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo temp = new PlanInfo();
            temp = (PlanInfo)(Class_tools.Class_Serialize.XmlDeserialization(confXml, temp));
            if (temp == null)
            {
                return temp;
            }
            if (Initialize)
            {
                return temp;
            }
            //备用项目
            if (temp.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return temp;
            }

            // The merge happens only after parsing succeeded and Initialize is false.
            SetConf(temp);

            return temp;
        }

        private string S_Index_;
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace value reads back as a fixed default label, so
                // S_Index is never blank.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案013_L";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        private BetPlanMode planMode = BetPlanMode.backMoney; //资金管理模式
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // ToList builds a new list on each read. Adding or removing entries there does not
            // change ListGroup, though the group objects are shared.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();  //方案单元列表
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }

        [XmlIgnore]//游戏工具  =》   分享功能
        private OpenForYouyi.GameTools Tools_ { get; set; }
        [XmlIgnore]//游戏工具  =》   分享功能
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Tools is created on first access and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        [XmlIgnore]//标记
        public double MarkMoney { get; set; }

        /// <summary>
        /// Being private, this property is not written by XmlSerializer.
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }
        //获得投注数据
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its CreateBetContent callback are set up once, on the first call,
            // and reused for every later call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
                //设置事件方法
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        //创建投注内容
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupInfo = (PlanGroup)group;
            List<string> betDataList = new List<string>();
            string logName = "创建投注内容";
            List<Struct_WinningLogInfo> historyLog = groupInfo.PlanInfo.HistoryWinLog;  //开奖历史记录
            // The group's winning history is passed by ref and may be replaced. If the lookup
            // fails, an error is logged and null is returned, producing no content for the group.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, groupInfo.PlanInfo, ref historyLog))
            {
                Class_tools.Tu_System.log(LogRank.Error_, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", logName);
                return null;
            }
            // The refreshed history is stored back so the group keeps it for later calls.
            groupInfo.PlanInfo.HistoryWinLog = historyLog;
            // A single entry is produced, made of sel and betCon joined by one space; sel "x" with
            // betCon "3" gives "x 3".
            betDataList.Add(groupInfo.sel + " " + groupInfo.betCon);
            return betDataList;
        }

        /// <summary>
        /// Keeps only the results from GetCombination whose values are all distinct, that is, whose
        /// count of distinct values equals sortCount. Null or empty input returns null, not an
        /// empty list.
        /// </summary>
        private List<int[]> Permutations(int[] numberArray, int sortCount)
        {

            List<int[]> outList = new List<int[]>();
            if (numberArray == null || numberArray.Length == 0)
            {
                return null;
            }

            List<int[]> retTemp = OpenForYouyi.PermutationAndCombination<int>.GetCombination(numberArray, sortCount);
            for (int index = 0; index < retTemp.Count; index++)
            {
                List<int> item = retTemp[index].ToList();
                if (item.Distinct().ToList().Count == sortCount)
                {
                    outList.Add(retTemp[index]);
                }
            }
            return outList;

        }

        /// <summary>
        /// Applies the same distinct-value filter as the int overload, but returns how many results
        /// pass; null or empty input gives 0.
        /// </summary>
        private int Permutations(string[] numberArray, int sortCount)
        {

            if (numberArray == null || numberArray.Length == 0)
            {
                return 0;
            }

            List<string[]> retTemp = OpenForYouyi.PermutationAndCombination<string>.GetCombination(numberArray, sortCount);
            int permCount = 0;
            for (int index = 0; index < retTemp.Count; index++)
            {
                List<string> item = retTemp[index].ToList();
                if (item.Distinct().ToList().Count == sortCount)
                {
                    permCount++;
                }
            }
            return permCount;

        }

        /// <summary>
        /// Each call advances the group's state, updating lastMoney and betCount, so calling it
        /// twice for one bet moves the stake twice.
        /// </summary>
        public double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup groupInfo = (PlanGroup)group;
            double money = 0;
            //正在投注第一期
            if (groupInfo.betCount == 1)
            {

                money = startMoney;
            }

            else
            {
                // Each CutContent rule has the form "sum=+amount" or "sum=-amount". A rule applies
                // when its left side equals WinnNumSum, and if several match, the last one wins.
                // With lastMoney 10 and WinnNumSum 2, the rule "2=+5" gives 15 and "2=-3" gives 7.
                int win = planItem.WinningReport.WinnNumSum;
                foreach (string item in groupInfo.PlanInfo.BetMoney.CutContent)
                {
                    int inputNum = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "="), false);
                    if (inputNum == win)
                    {

                        string value = Tu_string.GetRight_K(item, "=", false);
                        if (Tu_string.StartsWith_K(value, "+"))
                        {
                            money = groupInfo.lastMoney + Tu_string.TryParseDouble(Tu_string.GetRight_K(value, "+", false), false);

                        }
                        else
                        {
                            // Any matched value not starting with "+" is treated as a decrease,
                            // and the text after "-" is parsed.
                            money = groupInfo.lastMoney - Tu_string.TryParseDouble(Tu_string.GetRight_K(value, "-", false), false);
                        }
                    }
                }
            }


            // If no rule matches, money stays 0 and is raised to lowMoney below. highMoney is
            // applied first, so lowMoney prevails if it exceeds highMoney; with highMoney 100, a
            // stake of 120 becomes 100.
            if (money > highMoney)
                money = highMoney;

            if (money < lowMoney)
                money = lowMoney;

            groupInfo.lastMoney = money;
            groupInfo.betCount++;

            return money;
        }
        //帮助
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        public double timeNum { get; set; }

        public bool backbet { get; set; }

        /// <summary>
        /// Resets each group's BetMoney content and always returns 0. It leaves lastMoney and
        /// betCount as they are.
        /// </summary>
        public double ResetBetMoney()
        {
            double retTempNum = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return retTempNum;
        }
        public double startMoney { get; set; }
        public double lowMoney { get; set; }
        public double highMoney { get; set; }
    }


    /// <summary>
    /// Per-group state. XmlSerializer writes its public properties and fields except Alone.
    /// GetMoney reads and updates betCount and lastMoney, and CreateBetContent builds the bet text
    /// from sel and betCon.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public int GroupIndex { get; set; }         //单元编号
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }       //方案单元信息

        public List<int> selLocation { get; set; }
        [XmlIgnore]
        public OpenForYouyi.AloneBet Alone { get; set; }
        public int BetLocation { get; set; }
        public List<int> BetLocationTwo { get; set; }
        public List<int> lastLocation { get; set; }
        public int lost { get; set; }
        public List<int> betNum { get; set; }
        /// <summary>
        /// Holds the stake from the previous GetMoney call, the base that the CutContent rules add
        /// to or subtract from.
        /// </summary>
        public double lastMoney { get; set; }
        public bool right { get; set; }
        public Struct_InWinContentCutMode nowCon { get; set; }
        public int state { get; set; }
        public bool isOk = false;
        public int lostCount = 0;
        /// <summary>
        /// Starting at 1 is what makes GetMoney use startMoney on the first call; each call then
        /// increments it.
        /// </summary>
        public int betCount = 1;

        public int lastNum
        {
            get;
            set;
        }

        public string selStyle
        {
            get;
            set;
        }

        public int Nperiod { get; set; }

        public int chaseNum { get; set; }
        public List<int> lookNum { get; set; }

        public System.Collections.Generic.List<int> selRank
        {
            get;
            set;
        }

        public bool noGuan { get; set; }

        public System.Collections.Generic.List<int> deLoca { get; set; }

        public int startLoca { get; set; }

        /// <summary>
        /// Forms the first part of the bet text, and is copied onto matched groups during SetConf.
        /// </summary>
        public string sel
        {
            get;
            set;
        }

        public bool back { get; set; }

        public int NNum { get; set; }

        public System.Collections.Generic.List<int> openCount
        {
            get;
            set;
        }

        public bool noAdd { get; set; }
        public bool isAdd { get; set; }

        public System.Collections.Generic.List<string> lookCon
        {
            get;
            set;
        }

        public Struct_InWinContentCutMode selCon { get; set; }

        public List<Content> openCon { get; set; }

        public System.Collections.Generic.List<int> betLoca
        {
            get;
            set;
        }

        public List<string> lastBet
        {
            get;
            set;
        }

        public List<int> tuoNum { get; set; }

        public int nowindex { get; set; }
        public int cutIndex { get; set; }

        /// <summary>
        /// Forms the second part of the bet text, after sel and a space, and is copied onto matched
        /// groups during SetConf.
        /// </summary>
        public string betCon { get; set; }
    }

    /// <summary>
    /// Element type of PlanGroup.openCon, serialized with the group.
    /// </summary>
    public class Content
    {
        public bool openState { get; set; }

        public int sel { get; set; }

        public System.Collections.Generic.List<int> selRank
        {
            get;
            set;
        }
    }
}
