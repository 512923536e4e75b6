/*
 * Builds Mark Six (TC_LHC) bet content and stakes for a betting plan, and saves and restores its
 * settings. GetBetData creates a Template_GroupAlone once and gives it CreateBetContent as a
 * callback, so the template calls back here with a group. CreateBetContent takes one number from
 * the latest draw, chosen by the group's `sel` position, and may turn it into a zodiac sign. For
 * each enabled condition in `openCon` that matches, it adds one "location bet" string per location
 * in `betLoca` and per bet. GetMoney sets each group's stake from its running `lastMoney` and
 * `betCount`, and GetConf and SetConf round-trip the settings as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using Class_tools;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 六合开某指定位置投某
{
    /// <summary>
    /// 方案信息类
    /// <br>在此类中实现方案接口</br>
    /// </summary>
    public class PlanInfo : IPlanBet
    {



        /// <summary>
        /// 实现一个I_UC_control接口，用于方案参数设置界面
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 实现一个I_UC_control接口，用于方案参数设置界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built and initialised on every read, so each access returns
                // a fresh control and replaces the one in the field.
                UC_Control_ = new UC_PlanConf();

                UC_Control_.initialize(GameType.TC_LHC);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 方案属性：方案GUID，唯一的标识。
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return @"{9FB2632A-2D47-4FC3-B1BF-ACD83CE61721}";
            }
        }

        /// <summary>
        /// 方案属性：方案名字。
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return @"六合开某指定位置投某";
            }
        }

        /// <summary>
        /// 方案属性：方案类型。
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.固定;
            }
        }



        /// <summary>
        /// 方案属性：方案版本信息。
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }


        private string S_Index_;

        public string S_Index
        {
            get
            {
                // Empty or whitespace values read back as the default label, so the getter never
                // returns null. The setter keeps the raw value, so SetConf copies the default when
                // the source has none.
                if (string.IsNullOrWhiteSpace(S_Index_))
                    return "方案008_L";
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        /// <summary>
        /// 方案属性：监控游戏期号
        /// <para>游戏启动后方案内部线程会检测当游戏开奖的号码是否等于此号码,等于即下注</para>
        /// </summary>
        public int S_MonitorGameIndex { get; set; }


        /// <summary>
        /// 方案属性：方案投注模式。
        /// </summary>
        public BetPlanMode S_PlanMode  { get; set; }

        /// <summary>
        /// 方案属性：启启滚配置。当方案处于启启滚（追号）模式时有用
        /// </summary>
        public QiQiGunConf S_QQGconf  { get; set; }


        /// <summary>
        /// 方案属性：方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }


        /// <summary>
        ///获取方案参数配置
        /// </summary>
        /// <returns> 返回方案的所有参数，返回值使用在SetConf函数（还原配置），请注意不要修改返回值内容。</returns>
        public String GetConf()
        {
            // XmlSerializer writes the public read/write state, including ListGroup and the public
            // fields of each PlanGroup. Members marked XmlIgnore are left out, so the resulting
            // text is the input that SetConf(string, bool) expects.
            string data = Class_Serialize.XmlSerializeObject(this);
            return data;
        }


        /// <summary>
        /// 方案属性：中奖是方案是否暂止（即是暂停下注，及追号返返中奖需要暂停下注）。
        /// </summary>

        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        ///方案属性：中奖是方案是否暂止（即是暂停下注，及追号返返中奖需要暂停下注）。
        /// </summary>
        public double S_LostMoneyEnd { get; set; }


        /// <summary>
        /// 设置方案参数配置
        /// <para>此函数为程序要求设置方案配置固定格式。</para>
        /// </summary>
        /// <param name="info">要设置入方案的参数实体类</param>
        public void SetConf(PlanInfo info)
        {
            // Copies the plan-level settings one by one. timeNum and backbet are not copied, so
            // they keep their current values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged with SetInfo into this instance's object, created first if
            // absent, rather than replaced. A null source keeps the current ExpandInfo as it is.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                    this.ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;

            this.S_PlanMode = info.S_PlanMode;

            this.S_QQGconf = info.S_QQGconf;

            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            this.startMoney = info.startMoney;






            // Groups are matched by S_GroupName. A match receives the source's settings, and an
            // unmatched group is appended. Groups that exist here but not in info are kept, so
            // nothing is ever removed. With duplicate names, Find updates only the first match.
            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();

            foreach (var item in info.ListGroup)
            {
                var findItem = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (findItem!=null )
                {
                    // Only settings are copied into the matched group. Runtime counters such as
                    // betCount, lastMoney and lostCount are left alone, so a running group keeps
                    // its stake progression.
                    findItem.PlanInfo.SetConf(item.PlanInfo);
                    findItem.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    findItem.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    findItem.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    findItem.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    findItem.selStyle = item.selStyle;
                    findItem.betLoca = item.betLoca;
                    findItem.sel = item.sel;
                    findItem.openCon = item.openCon;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }

        }

        /// <summary>
        /// Deserializes a saved configuration and returns null if that fails. With Initialize true,
        /// it returns the parsed plan without touching this instance. Otherwise it merges the
        /// parsed plan into this instance when the plan names agree, and returns the parsed plan in
        /// every case.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
                return info;
            if (Initialize)
                return info;

            if (info.R_PlanName != this.R_PlanName)
            {
                // On a name mismatch, a message box is shown and the parsed plan is returned
                // without merging.
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }


            this.SetConf(info);



            return info;
        }






        /// <summary>
        /// 方案属性：方案投注组对象列表。
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on every call, so adding to or removing from the result does
                // not change ListGroup.
                if (ListGroup == null)
                    return new List<IPlanGroup> { };
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方案当前属性：方案投注组对象列表。
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }



        [XmlIgnore]



        private GameTools Tools_ { get; set; }

        [XmlIgnore]

        public GameTools Tools
        {
            get
            {
                // Created on first use and reused by later calls such as CreateBetContent.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }




        [XmlIgnore]
        public double MarkMoney { get; set; }




        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<StructY.Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {
            // The template is cached after the first call. OnCreateBetContent points back to
            // CreateBetContent, which supplies the numbers the template turns into bets.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }


        /// <summary>
        /// Returns null when the win log cannot be read, and an empty list when no enabled
        /// condition matches. Each matching condition adds location × bet entries, and duplicates
        /// are kept.
        /// </summary>
        private List<string> CreateBetContent(StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup pg = group as PlanGroup;
            List<string> result = new List<string>() { };

            string name = "创建投注内容";

            List<StructY.Struct_WinningLogInfo> list;
            // Reads the win log before planItem.GameIndex into `list`, which the error message
            // describes as the previous fifty draws. The list is stored on the group, and entry 0
            // is the draw used below.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, pg.PlanInfo, out list))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", name);
                return null;
            }
            pg.PlanInfo.HistoryWinLog = list;
            // Stays -1 when `sel` matches none of the seven labels. The zodiac branch then finds
            // no sign, and the numeric branch matches only an openNum that parses to -1.
            int result_num = -1;
            // GameNum indexes 0 to 5 are the regular numbers 正1 to 正6, and index 6 is 特码. For
            // example, "正3特" against a draw of 5, 12, 33, … picks 33.
            if (pg.sel.Equals("正1特")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[0]; }
            if (pg.sel.Equals("正2特")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[1]; }
            if (pg.sel.Equals("正3特")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[2]; }
            if (pg.sel.Equals("正4特")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[3]; }
            if (pg.sel.Equals("正5特")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[4]; }
            if (pg.sel.Equals("正6特")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[5]; }
            if (pg.sel.Equals("特码")) { result_num = pg.PlanInfo.HistoryWinLog[0].GameNum[6]; }

            if (pg.selStyle.Equals("生肖"))
            {
                string zodiac = "";
                // Maps the number to a sign by its remainder mod 12. For example, 25 % 12 = 1
                // gives 蛇, and 12 % 12 = 0 gives 马. A result_num of -1 gives -1, so zodiac stays
                // empty.
                int remainder = result_num % 12;
                if (remainder == 1) zodiac = "蛇";
                if (remainder == 2) zodiac = "龙";
                if (remainder == 3) zodiac = "兔";
                if (remainder == 4) zodiac = "虎";
                if (remainder == 5) zodiac = "牛";
                if (remainder == 6) zodiac = "鼠";
                if (remainder == 7) zodiac = "猪";
                if (remainder == 8) zodiac = "狗";
                if (remainder == 9) zodiac = "鸡";
                if (remainder == 10) zodiac = "猴";
                if (remainder == 11) zodiac = "羊";
                if (remainder == 0) zodiac = "马";


                // A condition fires only when it is enabled and its openNum text equals the sign
                // exactly. Two locations and three bets then add six entries, such as "A 7".
                foreach (var item in pg.openCon)
                {
                    if (item.openState && item.openNum == zodiac)
                    { foreach (var location in pg.betLoca)
                    {
                        foreach (var bet in item.betNum)
                        {
                            // An entry accepted by IsNumber_K is written as its TryParseInt value,
                            // so a numeric bet goes out in integer form. Other text is written
                            // unchanged.
                            if (Class_tools.Tu_string.IsNumber_K(bet))
                            {
                                result.Add(location + " " + Class_tools.Tu_string.TryParseInt(bet));

                            }
                            else
                            {
                                result.Add(location + " " + bet);
                            }
                        }
                       
                    }
                    }
                }





            }
            else
            {
                // In the non-zodiac style, openNum is parsed as an integer and compared with the
                // drawn number itself.
                foreach (var item in pg.openCon)
                {
                    if (item.openState && Class_tools.Tu_string.TryParseInt(item.openNum) == result_num)
                    { foreach (var location in pg.betLoca)
                    {
                        foreach (var bet in item.betNum)
                        {
                            if (Class_tools.Tu_string.IsNumber_K(bet))
                            {
                                result.Add(location + " " + Class_tools.Tu_string.TryParseInt(bet));

                            }
                            else
                            {
                                result.Add(location + " " + bet);
                            }
                            
                            
                        }
                      
                    }
                    }
                }
            }



            return result;

        }



        #region  算法类
        /// <summary>
        /// 全排列类
        /// </summary>
        /// <param name="numberArray"></param>
        /// <param name="sortCount"></param>
        private int Permutations(int[] numberArray, int sortCount)
        {
            //根据传入数字的个数，获取正整数序列;
            if (numberArray == null || numberArray.Length == 0)
            {
                return 0;
            }
            // Counts the arrays returned by GetCombination whose values are all distinct, so
            // repeated input values can lower the count. A null or empty input gives 0.
            List<int[]> lis = PermutationAndCombination<int>.GetCombination(numberArray, sortCount);

            var count = 0;
            for (var i = 0; i < lis.Count; i++)
            {
                var tmpList = lis[i].ToList();

                if (tmpList.Distinct().ToList().Count == sortCount)
                {
                    count++;
                }
            }
            return count;
        }
        #endregion


        public double GetMoney(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup pg = (PlanGroup)group;


            double money = 0;
            // betCount starts at 1, so a group's first stake is startMoney.
            if (pg.betCount == 1)
            {
                money = this.startMoney;
            }
            else
            {
                // Looks for a CutContent rule of the form "N=+X" or "N=-X" whose N equals the last
                // WinnNumSum. For example, with lastMoney 50, "2=+10" gives 60 and "2=-5" gives
                // 45. Any right side not starting with "+" is read as a subtraction. If several
                // rules match, the last one wins. If none matches, money stays 0 and is then
                // raised to lowMoney.
                int LastWinNumSum = planItem.WinningReport.WinnNumSum;

                foreach (var item in pg.PlanInfo.BetMoney.CutContent)
                {
                    int n = Class_tools.Tu_string.TryParseInt(Class_tools.Tu_string.GetLeft_k(item, "="));
                    if (n == LastWinNumSum)
                    {
                        var nowcountMoney = Class_tools.Tu_string.GetRight_K(item, "=");
                        if (Class_tools.Tu_string.StartsWith_K(nowcountMoney, new string[] { "+" }))
                        {
                            money = pg.lastMoney + Class_tools.Tu_string.TryParseDouble(Class_tools.Tu_string.GetRight_K(nowcountMoney, "+"));
                        }
                        else
                        {
                            money = pg.lastMoney - Class_tools.Tu_string.TryParseDouble(Class_tools.Tu_string.GetRight_K(nowcountMoney, "-"));
                        }
                    }
                }

            }

            // Clamps the stake into [lowMoney, highMoney]. The low check runs second, so lowMoney
            // wins if it is larger than highMoney.
            if (money > this.highMoney)
            {
                money = this.highMoney;
            }
            if (money < lowMoney)
            {
                money = lowMoney;
            }

            // Each call stores the stake and advances betCount, so calling GetMoney twice for the
            // same draw applies a rule twice.
            pg.lastMoney = money;

            pg.betCount++;

            return money;
        }


        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }


        private BetPlanMode planMode = BetPlanMode.条件投注;
        /// <summary>
        /// Serialized and copied by SetConf.
        /// </summary>
        public bool S_OpenState
        {
            get;
            set;
        }



        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }



        [XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }


        /// <summary>
        /// Resets only each group's BetMoney content and always returns 0. It does not reset
        /// betCount or lastMoney, so GetMoney keeps building on the last stake.
        /// </summary>
        public double ResetBetMoney()
        {
            double result = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, and its only entry is TC_LHC.
                List<GameType> re = new List<GameType>()
                {
                    GameType.TC_LHC
                };
                return re;
            }
        }

        public GameType S_GameType { get; set; }
        public double timeNum { get; set; }
        public bool backbet { get; set; }

        /// <summary>
        /// Used by GetMoney as the first-bet stake. It is copied by SetConf along with lowMoney and
        /// highMoney, the clamp bounds.
        /// </summary>
        public double startMoney { get; set; }


        public double lowMoney { get; set; }

        public double highMoney { get; set; }
    }

    /// <summary>
    /// Holds one bet group's settings together with the runtime state that GetMoney and
    /// CreateBetContent read and update between draws.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public int GroupIndex { get; set; }

        public StructY.Struct_PlanGroup PlanInfo { get; set; }
        public string selLocation { get; set; }

        /// <summary>
        /// A public field, so XmlSerializer saves it. A restored group keeps its count, and it uses
        /// startMoney only while the count is 1.
        /// </summary>
        public int betCount = 1;

        /// <summary>
        /// 单独模式
        /// </summary>

        [XmlIgnore]
        public AloneBet Alone { get; set; }



        public int BetLocation { get; set; }

        public List<int> BetLocationTwo { get; set; }
        public bool isOk = false;

        public PlanGroup() { }
        public List<int> lastLocation { get; set; }

        public int lost { get; set; }
        public int lostCount = 0;

        public List<int> betNum { get; set; }

        /// <summary>
        /// 当前
        /// </summary>
        public double lastMoney { get; set; }

        public bool right { get; set; }

        /// <summary>
        /// 当前选择条件
        /// </summary>
        public StructY.Struct_InWinContentCutMode nowCon { get; set; }

        public int state { get; set; }

        public int lastNum { get; set; }
        /// <summary>
        /// 杀的形式
        /// </summary>
        public string selStyle { get; set; }

        public int Nperiod { get; set; }

        public int chaseNum { get; set; }
        /// <summary>
        /// 查看参考号码
        /// </summary>
        public List<int> lookNum { get; set; }

        public List<int> selRank { get; set; }

        public bool noGuan { get; set; }

        public bool noAdd { get; set; }

        public int startLoca { get; set; }

        /// <summary>
        /// Names which drawn number CreateBetContent uses: "正1特" to "正6特" for the regular positions
        /// or "特码" for the special number.
        /// </summary>
        public string sel { get; set; }

        public List<int> deLoca { get; set; }

        public bool back { get; set; }

        public int NNum { get; set; }

        public int openCount { get; set; }

        public List<string> lookCon { get; set; }

        public bool isAdd { get; set; }

        /// <summary>
        /// 选择的条件
        /// </summary>
        public StructY.Struct_InWinContentCutMode selCon { get; set; }

        /// <summary>
        /// The conditions checked against the selected number or zodiac sign. Each enabled match
        /// adds that condition's bets.
        /// </summary>
        public List<Content> openCon { get; set; }

        /// <summary>
        /// The location text that prefixes every bet string CreateBetContent produces.
        /// </summary>
        public List<string> betLoca { get; set; }

        public List<string> lastBet { get; set; }

        public List<string> selNum { get; set; }

        public int subNum{get;set;}

        public List<int> rank { get; set; }

        public int follow { get; set; }

        public bool noRe { get; set; }

        public List<int> minNum { get; set; }
    }

    /// <summary>
    /// A single condition. openState enables it, openNum is compared with the sign or the parsed
    /// number, and betNum lists the bets added for each location when it matches.
    /// </summary>
    public class Content
    {
        public bool openState { get; set; }
        public List<int> minNum { get; set; }

        public string openNum { get; set;}
        public List<string> betNum { get; set; }

    }
}
