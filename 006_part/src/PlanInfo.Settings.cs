/*
 * Gives the plan its fixed identity, the settings that GetConf serializes, and SetConf, which
 * merges a loaded PlanInfo into this one. Scalar settings are copied over. Groups are matched by
 * S_GroupName: known groups take a few fields and unknown ones are appended as they are. Identity
 * values and runtime results are marked XmlIgnore, so they are never read from a loaded file.
 * ResetBetMoney walks ListGroup and resets each group's BetMoney.
 */
namespace 澳六特串投注
{
    using Class_tools;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        private string S_Index_;
        private BetPlanMode planMode = default(BetPlanMode);

        public PlanInfo()
        {
        }

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf. Callers get a fresh control
            // every time, and the field holds only the latest one.
            get
            {
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType.AoMenLiuHeCai);
                return this.UC_Control_;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // Fixed constant rather than stored state, so a loaded file can never change the
                // plan's identity.
                return "{C469E828-E464-448B-BBD7-BD8CDF8745AE}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "澳六特串投注";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                // Always the zero value of the BetPlanType enum.
                return default(BetPlanType);
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// ExpandInfo is merged through SetInfo into the existing object rather than replaced, and
        /// is left as it is when the incoming one is null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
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
            this.startMoney = info.startMoney;
            this.lowMoney = info.lowMoney;
            this.highMoney = info.highMoney;
            // info.ListGroup is enumerated directly, so the source plan must carry a non-null
            // group list.
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // For a matched group only open state, BetMoney, the monitor and follow indexes,
                // betContent, selStyle and Nperiod are taken. Runtime counters such as betCount,
                // lostCount and lastMoney keep their current values. An unmatched group is added
                // as the same object, not a copy.
                PlanGroup group = this.ListGroup.Find(g => g.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    group.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    group.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    group.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    group.betContent = item.betContent;
                    group.selStyle = item.selStyle;
                    group.Nperiod = item.Nperiod;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        public string S_Index
        {
            get
            {
                // A blank or whitespace index falls back to a fixed default, so the getter never
                // returns empty.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案005_L";
                }
                return this.S_Index_;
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

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Each call returns a new list, or an empty one when ListGroup is null. Adding to
                // it leaves ListGroup unchanged, but the group objects are shared.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }

        [XmlIgnore]
        private GameTools Tools_ { get; set; }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and then reused for the life of this instance.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }

        [XmlIgnore]
        public bool WinningStop { get; set; }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// Always returns 0.0. The useful work is resetting each group's BetMoney, and ListGroup
        /// must be non-null here.
        /// </summary>
        public double ResetBetMoney()
        {
            double money = 0.0;
            foreach (PlanGroup group in this.ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return money;
        }

        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.AoMenLiuHeCai };
            }
        }

        public GameType S_GameType { get; set; }

        public bool noPair { get; set; }

        public double startMoney { get; set; }

        public double lowMoney { get; set; }

        public double highMoney { get; set; }

        public List<string> lookMoney { get; set; }
    }
}
