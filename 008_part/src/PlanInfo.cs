/*
 * Defines a JSSC betting plan that turns each group's chosen tails and drag tails into one
 * tail-combination bet line and decides each group's stake per period. PlanInfo holds the plan
 * settings and a list of PlanGroup items. GetConf and SetConf move these to and from XML, and
 * SetConf merges incoming groups into existing ones by group name. GetBetData lazily builds a
 * Template_GroupAlone whose callback is CreateBetContent, which refreshes the group's win history,
 * reads the tail count from selStyle, counts combinations and prices the line. GetMoney keeps
 * per-group state (lastMoney, lastGameIndex, betCount, lostCount), so repeated calls within one
 * period return the same stake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using OpenForYouyi.Template;

namespace 尾数连中拖内容
{
    /// <summary>
    /// The plan reports one fixed GUID, name, type and version. Properties marked XmlIgnore are
    /// left out of the XML that GetConf writes.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        //-------------------------------------------------------
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {

                // Every read builds and initializes a fresh UC_PlanConf for JSSC and replaces the
                // stored one, so a caller that needs the same control must keep the returned
                // reference.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.JSSC);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{" + "BB13DDAB-787C-41C9-AD09-53FCFAB199B8" + "}"; }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "尾数连中拖内容"; }
        }


        #region 创建方案时候需要删除 *********************************************
        /// <summary>
        ///  方案类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.投注内容分组; }
        }


        /// <summary>
        /// 版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        #endregion

        /// <summary>
        /// 【投注方案】 接受跟随投注的游戏序号,
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 【投注方案】 拓展设置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 【投注方案】 读取配置
        /// </summary> 
        public string GetConf()
        {

            // Serializes the whole plan, including ListGroup and each group's public fields.
            // Per-group runtime counters such as betCount, lostCount, lastMoney and lastGameIndex
            // are written too.
            string result = Class_Serialize.XmlSerializeObject(this);
            return result;
        }

        /// <summary>
        /// 【投注方案】 设置配置
        /// </summary> 
        public void SetConf(PlanInfo info)
        {
            // Merges another plan's settings into this one. Scalar settings are overwritten, while
            // groups are matched by S_GroupName, so existing group objects keep their runtime
            // counters and only chosen fields change.
            this.S_GameType = info.S_GameType;//√
            this.S_OpenState = info.S_OpenState;//√
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged only when the source has one, so a null source leaves the
            // current ExpandInfo untouched. A missing target is created first so SetInfo has an
            // object to fill.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) this.ExpandInfo = new PlanExpandInfo();
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;//√
            this.S_PlanMode = info.S_PlanMode;//√
            this.S_QQGconf = info.S_QQGconf;//√
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            #region 方案配置
            #region 【外站通讯】
            //成长
            this.startMoney = info.startMoney;
            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            #endregion
            #region 投注分组
            // Groups present here but absent from info stay in the list; a merge never removes a
            // group.
            if (this.ListGroup == null) this.ListGroup = new List<PlanGroup>();
            foreach (PlanGroup item in info.ListGroup)
            {
                // Matching is by group name alone, so two incoming groups with the same
                // S_GroupName both update the first matching group here.
                PlanGroup findItem = this.ListGroup.Find(a => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });

                if (findItem != null)
                {
                    findItem.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    // BetMoney is merged through its own SetConf rather than replaced, so the
                    // existing BetMoney instance is kept.
                    findItem.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    findItem.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    findItem.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;

     
                   
                    // Bet content, tail style, drag tails and Nperiod are the inputs that
                    // CreateBetContent and GetMoney read, so a saved change takes effect on the
                    // next period. The counters lastMoney, lastGameIndex, betCount and lostCount
                    // are not copied.
                    findItem.betContent = item.betContent;
                    findItem.selStyle = item.selStyle;
                    findItem.tuoCon = item.tuoCon;
                    findItem.Nperiod = item.Nperiod;
           


                }
                else
                {
                    // An unmatched group is added as the same object taken from info.
                    this.ListGroup.Add(item);
                }
            }
            #endregion
            #endregion
        }

        List<int[]> Permutations(int[] numberArray, int count)
        {
            // Returns null, not an empty list, for a null or empty input.
            if (numberArray == null || numberArray.Length == 0) return null;

            List<int[]> listRes = PermutationAndCombination<int>.GetCombination(numberArray, count);

            return listRes;
        }
        /// <summary>
        /// 【投注方案】 保存配置
        /// </summary> 
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Parses the XML into a new PlanInfo. The method returns that parsed plan, and this
            // instance changes only through the merge below.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null) return info;

            // With Initialize set, the parsed plan is returned as loaded, with no name check and
            // no merge into this instance.
            if (Initialize) return info;


            // A plan saved under another plan name is refused with a message and not merged,
            // though the parsed plan is still returned.
            if (info.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            this.SetConf(info);//把配置读取过来

            return info;
        }
        //------------------------------------------------------配置信息---------------
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // A blank or whitespace stored index reads as the default 方案533_K, so the getter
                // never returns an empty value.
                if (string.IsNullOrWhiteSpace(S_Index_)) return "方案533_K";
                return S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }



        //------------------------------------------------------分组管理---------------
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on each read, so adding to it does not add groups to
                // ListGroup. A null ListGroup yields an empty list.
                if (this.ListGroup == null) return new List<IPlanGroup>();
                List<IPlanGroup> list = this.ListGroup.ToList<IPlanGroup>();
                return list;
            }
        }
        public List<PlanGroup> ListGroup { get; set; }

        #region 投注倍率分组******************************************************
        /// <summary>
        /// 配置数据
        /// </summary>
        [XmlIgnore]
        GameTools Tools_ { get; set; }
        /// <summary>
        /// 用户方案管理类
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 快速方案模板
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem">方案项</param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and given CreateBetContent as the callback that produces
            // a group's bet text. GetBetData then passes this plan to it.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return this.TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            // The cast requires the template to hand over PlanGroup instances; any other
            // IPlanGroup type throws InvalidCastException.
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            List<string> nowCon = new List<string>();
            string printType = "创建投注内容";
            #region 获取开奖结果
            //--------1获取开奖结果
            List<Struct_WinningLogInfo> listLog = itemGroup.PlanInfo.HistoryWinLog;
            // Starts from the group's cached win history, lets GameTools fill it for planItem, and
            // stores the result back so the next call starts from it. On failure a log entry is
            // written and null is returned, unlike the empty list returned for an unknown style.
            if (!this.Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref listLog, 1, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.重要, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", printType);
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = listLog;
            #endregion
            int tailCount = -1;
            string namebet = "";
            // selStyle sets how many tails one combination holds: 二尾 gives 2, 三尾 gives 3 and 四尾
            // gives 4, each with its own bet name. Any other value leaves tailCount at -1.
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
            if (tailCount == -1)
            {
                // An unrecognised style yields an empty list rather than null.
                return nowCon;
            }
            List<string> betContent = new List<string>();
            // betContent is split into tail strings by Tu_string.ObjectToListString, and the same
            // call splits tuoCon below.
            Tu_string.ObjectToListString(itemGroup.betContent).ForEach(a => betContent.Add(a));
            // The chosen tails are combined in groups of tailCount-1, with the drag digit filling the
            // last slot. For example, 三尾 with tails 1,2,3 gives C(3,2)=3 combinations.
            int countT = Permutations(betContent.ToArray(), tailCount - 1);
            // Stake = combinations × first value of BetMoney.CutContent × number of drag tails.
            // For example, 三尾 with tails 1,2,3 (3 combinations), drag tails 5,6 and a first value
            // of 2 gives 3 × 2 × 2 = 12.
            double money = countT * Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.CutContent[0]) * Tu_string.ObjectToListString(itemGroup.tuoCon).Count;


            List<string> betContentS = new List<string>();

            string bets = "";

            // Tails are joined as "1尾,2尾,…"; no tails, or no drag tails, leave the text empty and
            // the stake 0.
            if (betContent.Count > 1)
            {
                bets = betContent[0] + "尾";
                for (int i = 1; i < betContent.Count; i++)
                    bets += "," + betContent[i] + "尾";
            }
            else if (betContent.Count == 1)
                bets = betContent[0] + "尾";
            string tuoma = "";
            if (Tu_string.ObjectToListString(itemGroup.tuoCon).Count > 1)
            {
                tuoma = Tu_string.ObjectToListString(itemGroup.tuoCon)[0] + "尾";
                for (int i = 1; i < Tu_string.ObjectToListString(itemGroup.tuoCon).Count; i++)
                    tuoma += "," + Tu_string.ObjectToListString(itemGroup.tuoCon)[i] + "尾";
            }
            else if (Tu_string.ObjectToListString(itemGroup.tuoCon).Count == 1)
                tuoma = Tu_string.ObjectToListString(itemGroup.tuoCon)[0] + "尾";
            // Each group produces one line: bet name, a space, the tails, 拖, the drag tails, $ and
            // the stake. With the example above this gives 三尾连[中] 1尾,2尾,3尾拖5尾,6尾$12.
            betContentS.Add(namebet + " " + bets + "拖" + tuoma + "$" + money);
            return betContentS;


        }

        /// <summary>
        /// Counts the combinations of sortCount items from numberArray in which all items differ,
        /// so any combination where a value appears twice, from duplicate tails in the input, is
        /// skipped. A null or empty input gives 0.
        /// </summary>
        int Permutations(string[] numberArray, int sortCount)
        {
            if (numberArray == null || numberArray.Length == 0) return 0;


            List<string[]> listRes = PermutationAndCombination<string>.GetCombination(numberArray, sortCount);
            int count = 0;
            for (int i = 0; i < listRes.Count; i++)
            {
                List<string> list = listRes[i].ToList();

                if (list.Distinct().ToList().Count == sortCount)
                {
                    count++;
                }
            }

            return count;
        }
        /// <summary>
        /// Chooses a group's stake for planItem and records it, advancing the group's counters once
        /// per period.
        /// </summary>
        public double GetMoney(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            PlanGroup itemGroup = (PlanGroup)itemGroup_;
            double money_ = 0;
            // A further call in the same period gives that period's stake again.
            if (itemGroup.lastGameIndex == planItem.GameIndex)
            {
                return itemGroup.lastMoney;
            }
            // The first call for a group, or any call for a group with Nperiod 0, takes the amount
            // from BetMoney.GetDisposeLoation for the last result.
            if (itemGroup.betCount == 0)
            {
                money_ = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
            }
            else
            {
                if (itemGroup.Nperiod == 0)
                {
                    money_ = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                }
                else
                {
                    // With Nperiod set, a win in the last period raises lostCount, and the stake
                    // stays at lastMoney until lostCount reaches Nperiod; then lostCount returns
                    // to 0 and a new amount is fetched. A loss resets lostCount and fetches a new
                    // amount at once. With Nperiod 3: the first two wins keep lastMoney, and the
                    // third fetches a new amount.
                    if (planItem.LastIsWin)
                    {
                        itemGroup.lostCount = itemGroup.lostCount + 1;
                        if (itemGroup.lostCount >= itemGroup.Nperiod)
                        {
                            itemGroup.lostCount = 0;
                            money_ = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));
                        }
                        else
                        {
                            money_ = itemGroup.lastMoney;
                        }
                    }
                    else
                    {
                        itemGroup.lostCount = 0;
                        money_ = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));

                    }
                }
            }

            // These updates make a second call in the same period return lastMoney, and they move
            // later calls out of the first-bet branch.
            itemGroup.lastMoney = money_;
            itemGroup.lastGameIndex = planItem.GameIndex;
            itemGroup.betCount = itemGroup.betCount + 1;
            return money_;
        }
        #endregion



        /// <summary>
        /// 帮助
        /// </summary>
        /// <returns></returns>
        public String Help()
        {
            // Shows a message box and always returns an empty string.
            MessageBox.Show("没有帮助");
            #region 帮助
            string Str = "";
            #endregion
            return Str;
        }
        /// <summary>
        /// 投注方案
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 盈利检测
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }
        /// <summary>
        /// 上一个投注的内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 上一个下注的游戏序号
        /// </summary>
        [XmlIgnore]
        string O_LastBetDataResultGameIndex { get; set; }
        /// <summary>
        /// 恢复起始投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Calls ResetContent on each group's BetMoney; the returned value is always 0.
            double money = 0;
            foreach (PlanGroup item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        /// <summary>
        /// 支持的的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // Returns a new list on each read with JSSC as the only game, the same game
                // UC_Control is initialized for.
                return new List<GameType> { GameType.JSSC };
            }
        }


        /// <summary>
        /// 游戏类别
        /// </summary>
        public GameType S_GameType { get; set; }

        public bool noPair { get; set; }

        public double startMoney { get; set; }
        public double lowMoney { get; set; }
        public double highMoney { get; set; }
        public List<string> lookMoney { get; set; }
        private BetPlanMode planMode = BetPlanMode.Multiple;
    }
    /// <summary>
    /// One bet group: it holds the tail selection and drag tails as text, plus runtime counters
    /// that GetMoney updates. Public fields and properties not marked XmlIgnore are written with
    /// the plan when GetConf serializes it.
    /// </summary>
    [Serializable]//序列化标签
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public int GroupIndex { get; set; }
        public int sel { get; set; }
        public List<int> depLoca { get; set; }

        [XmlIgnore]
        public bool StopCreate
        {
            // Reads and writes pass through to PlanInfo.StopNewCreate. Without a PlanInfo the
            // getter gives false and the setter does nothing.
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
        public bool isOk = false;
        public int betNperiod { get; set; }
        public List<int> betNum { get; set; }
        [XmlIgnore]
        public AloneBet Alone { get; set; }

        /// <summary>
        /// GetMoney raises this after each won period and clears it after a loss or once it reaches
        /// Nperiod.
        /// </summary>
        public int lostCount = 0;
        public bool isStop = false;
        public int haveBet = 0;
        public int nowCount = 0;
        public List<string> lastBet { get; set; }
        public Struct_InWinContentCutMode cutMoney { get; set; }
        public string selContent { get; set; }
        /// <summary>
        /// Tail selection that CreateBetContent splits with Tu_string.ObjectToListString; the
        /// number of distinct-value combinations drawn from it sets the stake.
        /// </summary>
        public string betContent { get; set; }
        public string lookContent { get; set; }
        /// <summary>
        /// Must be 二尾, 三尾 or 四尾 for CreateBetContent to build a bet line.
        /// </summary>
        public string selStyle { get; set; }
        public int allPair = 0;
        public int frontPeriod { get; set; }
        public List<int> betLocation { get; set; }
        public List<int> addNum { get; set; }
        public int lostPeriod = 0;
        public int noWinPeriod { get; set; }
        public string betStyle { get; set; }
        /// <summary>
        /// lastMoney and lastGameIndex hold the stake and period of GetMoney's last recorded call.
        /// A call with the same GameIndex returns lastMoney unchanged.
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
        /// <summary>
        /// A public field, so it is serialized as well. A restored group with betCount other than 0
        /// goes straight to the Nperiod logic.
        /// </summary>
        public int betCount = 0;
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
        /// Number of won periods in a row before GetMoney fetches a new amount; 0 fetches a new
        /// amount every period.
        /// </summary>
        public int Nperiod { get; set; }
        public bool isFirst { get; set; }
        public bool isSec { get; set; }
        public List<int> selLoca { get; set; }
        public List<int> bigLoca { get; set; }
        public List<int> smaLoca { get; set; }
        public bool isAdd { get; set; }
        public Struct_InWinContentCutMode NCut { get; set; }
        public int maxLoca { get; set; }
        public bool right { get; set; }
        public int NNum { get; set; }
        public int winCount { get; set; }
        public int nowIndex { get; set; }
        public Struct_InWinContentCutMode chaseCon { get; set; }
        public int chaseNum { get; set; }
        public bool back { get; set; }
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
        public Struct_InWinContentCutMode addC { get; set; }
        public bool isSta { get; set; }
        public bool riSel { get; set; }
        public bool leSel { get; set; }
        public int follow { get; set; }
        public bool noRe { get; set; }
        public Struct_InWinContentCutMode nowMoney { get; set; }
        public Struct_InWinContentCutMode cutCon { get; set; }
        /// <summary>
        /// Drag tails: their count multiplies the stake in CreateBetContent, and they follow 拖 in
        /// the bet text.
        /// </summary>
        public string tuoCon { get; set; }
    }
}
