/*
 * Acts as a betting plan plugin: it reports a fixed identity, saves its settings to XML and merges
 * loaded settings, and supplies per-group bet lines and stake amounts. GetBetData lazily builds a
 * Template_GroupAlone and registers CreateBetContent as its content callback, so the template
 * drives the calls back into this class. CreateBetContent refreshes a group's winning history and
 * turns the group's SelectIndex and betNum into bet lines. GetMoney keeps per-group state in
 * lastMoney and betCount, so each stake depends on the previous one. ExpandInfo must be set before
 * bet content is built, because its UserPort is read there.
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

namespace 六合正码投注
{
    /// <summary>
    /// 方案主类,方案唯一接口
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        
        /// <summary>
        /// 方案配置界面
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 方案配置界面
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Every read creates and initializes a new UC_PlanConf and overwrites the field,
                // so each caller gets a separate control instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.liuhecai);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案唯一标识
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // The identifier is a constant and is marked XmlIgnore, so it never appears in the
            // saved configuration.
            get { return "{A230C0C1-2B53-46AC-A03B-82A789046ABA}"; }
        }
        /// <summary>
        /// 方案名字
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "六合正码投注"; }
        }
        /// <summary>
        /// 方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.NOWIN; }
        }
        /// <summary>
        /// 方案版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }

        }
        /// <summary>
        /// 设置监控游戏
        /// </summary>
        public int S_MonitorGameIndex
        {
            get;
            set;
        }
        /// <summary>
        /// 扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // XmlSerializer writes only public read/write members that are not XmlIgnore, so the
            // plan identity, Tools, MarkMoney, WinningStop, last-bet data and each group's Alone
            // are left out of the XML.
            string Conf = Class_Serialize.XmlSerializeObject(this);
            return Conf;

        }
        /// <summary>
        /// 新设置配置信息
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // This overload merges settings into the current object instead of replacing it, so
            // runtime state that is not copied survives a reload.
            this.S_GameType = info.S_GameType;//投注彩种
            this.S_OpenState = info.S_OpenState;//方案开关
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;//设置监控游戏
            // The incoming ExpandInfo is copied into the existing instance through SetInfo, and an
            // instance is created first if none exists. A null incoming ExpandInfo leaves the
            // current one untouched.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;//模块序号
            this.S_PlanMode = info.S_PlanMode;//投注方案模式
            this.S_QQGconf = info.S_QQGconf;//起起滚配置信息
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.DotAdd = info.DotAdd;
            this.lowMoney = info.lowMoney;
            this.startMoney = info.startMoney;
            // ListGroup can be null after deserializing XML that has no groups, so it is created
            // before the merge. The incoming info.ListGroup must not be null, because the loop
            // below would throw.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Groups are matched on PlanInfo.S_GroupName, and Find returns only the first
                // match. When two groups share a name, only the first one is updated.
                PlanGroup GroNow = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                // A matched group gets only the listed fields, so its lastMoney and betCount keep
                // their stake history. Groups that exist here but not in info are kept, and
                // unmatched incoming groups are added as the same object.
                if (GroNow != null)
                {
                    GroNow.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    GroNow.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    GroNow.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    GroNow.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    GroNow.SelectIndex = item.SelectIndex;
                    // The list reference itself is assigned, so both group objects now share one
                    // betNum list.
                    GroNow.betNum = item.betNum;

                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 配置对象绑定
        /// </summary>
        /// <param name="confXml">xml格式</param>
        /// <param name="Initialize">是否初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            // Deserializes into a new instance, and a null result is returned unchanged to signal
            // a parse failure. With Initialize set, the new object is returned without touching
            // this one.
            PlanInfo infoNew = new PlanInfo();
            infoNew = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, infoNew);
            if (infoNew == null)
            {
                return infoNew;
            }
            if (Initialize) { return infoNew; }
            if (infoNew.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return infoNew;
            }
            // The loaded settings are merged into this object, but the caller gets back the
            // deserialized object, not this one.
            SetConf(infoNew);

            return infoNew;

        }

        #region 方案主配置信息
        /// <summary>
        /// 方案模块的序列号
        /// </summary>
        public string S_Index
        {
            get
            {
                //需要检查字符串是否为null 或者 空
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案898_K";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        private string S_Index_;
        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get;
            set;
        }
        /// <summary>
        /// 起起滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get;
            set;
        }
        /// <summary>
        /// 止盈金额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 止损金额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 方案下面组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    // Each read returns a new list, so adding or removing items on it does not
                    // change ListGroup.
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案下面组列表
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }
        /// <summary>
        /// 工具
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// 工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            // GameTools is created on first access and then reused.
            get { if (this.Tools_ == null) { Tools_ = new GameTools(); } return Tools_; }
        }
        /// <summary>
        /// 标记金额
        /// </summary>
        [XmlIgnore]
        public double MarkMoney
        {
            get;
            set;
        }
        /// <summary>
        /// 是否添加“.”
        /// </summary>
        public bool DotAdd
        {
            get;
            set;
        }
        /// <summary>
        /// 模板方案
        /// </summary>
        private Template_GroupAlone TemplatePlan
        {
            get;
            set;
        }
        /// <summary>
        /// 获取方案投注数据信息
        /// </summary>
        /// <returns></returns>
        public  Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built on the first call only and is given CreateBetContent as its
            // content callback. Later calls reuse the same template, which is private and not
            // serialized.
            if(this.TemplatePlan==null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 计算投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group must be a PlanGroup, or the cast throws.
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betContent = new List<string>();
            int count = itemGroup.SelectIndex.Count();
            List<Struct_WinningLogInfo> history=itemGroup.PlanInfo.HistoryWinLog;
            // Fetches the latest winning log entry for this game index into history by ref. On
            // failure it logs an error and returns null instead of a list.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref history, 1, true, SortOrder.Descending))
            {
                //从游戏指定的位置 取多少期 失败！！
                Tu_System.log(LogRank.ERROR, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + (itemGroup.Follow + itemGroup.Monitor + 1).ToString() + "期失败! ", "");
                return null;
            }
            // The refreshed history is written back so the group's PlanInfo holds the latest log.
            itemGroup.PlanInfo.HistoryWinLog = history;

            string target = itemGroup.SelectIndex;
            // Each betNum entry becomes "<SelectIndex> <value>". For example, SelectIndex "2" with
            // betNum ["5","x"] gives "2 5" and "2 x". Numeric entries are written as the integer
            // TryParseInt returns, not as their original text. betNum must not be null.
            foreach (var item in itemGroup.betNum)
            {
                if (Tu_string.IsNumber_K(item))
                {
                    betContent.Add(target + " " + Tu_string.TryParseInt(item,false));
                }
                else
                {
                    betContent.Add(target + " " + item);
                }
               
            }
            return betContent;
            
        }
        /// <summary>
        /// 获取投注倍数
        /// </summary>
        /// <param name="planItem">方案对象</param>
        /// <param name="group">组</param>
        /// <returns></returns>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            double money = 0;
            PlanGroup itemGroup = (PlanGroup)group;
            // The first stake of a group, with betCount still at its start value of 1, is always
            // startMoney, whatever the results were.
            if (itemGroup.betCount == 1)
            {
                money = this.startMoney;
            }
            else
            {
                // Rules in CutContent have the form "count=+amount" or "count=-amount", and the
                // first rule whose left side equals WinnNumSum is applied to lastMoney. With
                // lastMoney 20, "2=+10" and a win sum of 2, the stake is 30. With "0=-5" and a win
                // sum of 0, it is 15.
                int win = planItem.WinningReport.WinnNumSum;
                foreach (var val in itemGroup.PlanInfo.BetMoney.CutContent)
                {
                    int target = Tu_string.TryParseInt(Tu_string.GetLeft_k(val, "="), false);
                    if (target == win)
                    {
                        string right = Tu_string.GetRight_K(val, "=", false);
                        if (Tu_string.StartsWith_K(right, new string[] { "+" }))
                        {
                            money= itemGroup.lastMoney + Tu_string.TryParseDouble(Tu_string.GetRight_K(right, "+", false), false);
                        }
                        else
                        {
                            money = itemGroup.lastMoney - Tu_string.TryParseDouble(Tu_string.GetRight_K(right, "-", false), false);
                        }
                        break;
                    }
                }
                // When no rule matches, money stays 0, so any floor above 0 resets the stake to the
                // start amount. With lowMoney 5, startMoney 10 and a result of 4, the stake is 10.
                if (money < this.lowMoney)
                {
                    money = this.startMoney;
                }
            }
            // Saving the stake and increasing betCount means the next call adjusts from this
            // amount through the rules.
            itemGroup.lastMoney= money;
            itemGroup.betCount++;
            return money;
        }
        /// <summary>
        /// 筛选跟监期号
        /// </summary>
        /// <param name="itemGroup"></param>
        /// <param name="history"></param>
        /// <returns></returns>
        public List<int> judgeFollMoni(Struct_PlanItem planItem, PlanGroup itemGroup, List<Struct_WinningLogInfo> history)
        {
            // Returns the GameNum of one history entry: the first entry when Follow is 0,
            // otherwise the entry at Follow-1. Monitor does not change the result. With Follow 3,
            // history[2] is used, so history needs at least max(1, Follow) entries.
            if (itemGroup.Monitor == 0 )
            {
                if (itemGroup.Follow == 0)
                {
                    return history[0].GameNum;
                }
                else
                {
                    return history[(itemGroup.Follow - 1)].GameNum;
                }
            }
            else
            {
                if (itemGroup.Follow == 0)
                {
                    return history[0].GameNum;
                }
                else
                {
                    return history[(itemGroup.Follow-1)].GameNum;
                }
            }
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="itemGroup"></param>
        /// <param name="openNums"></param>
        /// <param name="betLocation"></param>
        /// <returns></returns>
        public List<string> CreateContent(PlanGroup itemGroup, List<int> openNums, List<int> betLocation)
        {
            // Returns an empty list whatever the arguments are.
            List<string> betContent = new List<string>();

            
            return betContent;
        }
        /// <summary>
        /// 方案帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 获取当前方案是否可用
        /// </summary>
        public bool S_OpenState
        {
            get;
            set;
        }

        /// <summary>
        /// 中奖终止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }
        /// <summary>
        /// 上次的投注信息
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }
        /// <summary>
        /// 上次投注的期号
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets the BetMoney content of every group and always returns 0. ListGroup must not
            // be null here.
            double need = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            
            return need;
        }

        #endregion

        /// <summary>
        /// 支持的游戏列表
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a new list of four supported games on every read.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.liuhecai);
                list.Add(GameType.AH112X2);
                list.Add(GameType.CQSSc);
                list.Add(GameType.TJSSC);
                return list;
            }
        }

        /// <summary>
        /// 游戏的类型
        /// </summary>
        public GameType S_GameType
        {
            get;
            set;
        }

        /// <summary>
        /// startMoney is the first stake and also the fallback when a computed stake falls below
        /// lowMoney. Both values are serialized and copied by SetConf.
        /// </summary>
        public double startMoney { get; set; }

        public double lowMoney { get; set; }

        public PlanInfo() : base()
        {

        }
        private BetPlanMode planMode = BetPlanMode.NOMAL;
    }
}
