/*
 * Holds one betting group's settings and the working values that the plan reads and updates from
 * draw to draw. PlanInfo keeps these groups in ListGroup and merges incoming configuration into
 * them by group name. CreateBetContent builds each bet from betNum and betNum1. GetMoney reads and
 * advances betCount and lastMoney. Content is a small record type used for the entries of openCon.
 */
namespace 澳六二全中拖号码投注
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Class_tools;
    using OpenForYouyi;
    using OpenForYouyi.StructY;

    /// <summary>
    /// 组定义
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Starts at 1, so the group's first GetMoney call uses startMoney. Each GetMoney call then
        /// increments it, and later calls apply the CutContent rules to lastMoney instead.
        /// </summary>
        public int betCount = 1;


        /// <summary>
        /// 组序列编号
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 方案组基础信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        public List<int> selLocation { get; set; }
        /// <summary>
        /// Marked XmlIgnore, so it is left out of the XML configuration.
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }
        public int BetLocation { get; set; }
        public List<int> BetLocationTwo { get; set; }


        public List<int> lastLocation { get; set; }
        public int lost { get; set; }
        /// <summary>
        /// Numbers written before "拖" in the bet text. The count of combinations taken from them is
        /// the first factor of the bet total.
        /// </summary>
        public List<int> betNum { get; set; }
        /// <summary>
        /// Amount returned by the previous GetMoney call, after clamping. The next call adds to it
        /// or subtracts from it.
        /// </summary>
        public double lastMoney { get; set; }
        public bool right { get; set; }




        public Struct_InWinContentCutMode nowCon { get; set; }
        public int state { get; set; }
        public int lastNum { get; set; }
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
        public bool isOk = false;
        public List<string> lookCon { get; set; }
        public bool isAdd { get; set; }
        public OpenForYouyi.StructY.Struct_InWinContentCutMode selCon { get; set; }
        public List<Content> openCon { get; set; }
        public List<int> betLoca { get; set; }
        public List<string> lastBet { get; set; }
        /// <summary>
        /// Numbers written after "拖" in the bet text. Their count multiplies the bet total.
        /// </summary>
        public List<int> betNum1 { get; set; }
        public int lostCount = 0;
    }
    public class Content
    {
        public bool openState { get; set; }
        public int sel { get; set; }
        public List<int> selRank { get; set; }
    }
}
