/*
 * Holds one group's settings and runtime counters, which PlanInfo merges in SetConf, writes out in
 * GetConf and reads in GetMoney. Apart from the constructor, the class is a flat set of public
 * fields and auto-properties, and only StopCreate has logic. StopCreate and Alone are left out of
 * the XML. StopCreate keeps no value of its own, because it forwards to the PlanInfo struct.
 */
namespace 澳六特串投注
{
    using Class_tools;
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// One configured number group. The public fields hold runtime state: GetMoney uses betCount,
    /// lostCount, lastMoney and lastGameIndex, and they are also written out when the object is
    /// serialized to XML.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public bool isOk = false;
        /// <summary>
        /// GetMoney adds one on each period where LastIsWin is true, and sets it back to zero when
        /// it reaches Nperiod or when LastIsWin is false.
        /// </summary>
        public int lostCount = 0;
        public bool isStop = false;

        public int haveBet = 0;
        public int nowCount = 0;
        public int allPair = 0;
        public int lostPeriod = 0;
        /// <summary>
        /// Zero means GetMoney has not yet sized a stake for this group. GetMoney adds one per new
        /// period and never resets it.
        /// </summary>
        public int betCount = 0;

        public PlanGroup()
        {
        }

        /// <summary>
        /// SetConf matches groups by PlanInfo.S_GroupName and dereferences this on both sides, so
        /// every group in ListGroup needs it set.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        public int GroupIndex { get; set; }

        public int sel { get; set; }

        public List<int> depLoca { get; set; }

        /// <summary>
        /// While PlanInfo is null, reads return false and writes are dropped, so a value set before
        /// PlanInfo exists is lost.
        /// </summary>
        [XmlIgnore]
        public bool StopCreate
        {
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

        public int betNperiod { get; set; }

        public List<int> betNum { get; set; }

        /// <summary>
        /// Not written to XML and not set by the constructor, so a deserialized group has this
        /// null.
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }

        public List<string> lastBet { get; set; }

        public Struct_InWinContentCutMode cutMoney { get; set; }

        public string selContent { get; set; }

        /// <summary>
        /// CreateBetContent splits this into the bet items. SetConf overwrites it when a group with
        /// the same name is loaded.
        /// </summary>
        public string betContent { get; set; }

        public string lookContent { get; set; }

        public string selStyle { get; set; }

        public int frontPeriod { get; set; }

        public List<int> betLocation { get; set; }

        public List<int> addNum { get; set; }

        public int noWinPeriod { get; set; }

        public string betStyle { get; set; }

        /// <summary>
        /// Repeated by GetMoney for further calls in the same period, and reused while the Nperiod
        /// count has not been reached.
        /// </summary>
        public double lastMoney { get; set; }

        /// <summary>
        /// Period of the most recent GetMoney call.
        /// </summary>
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
        /// Zero makes GetMoney take a new progression value every period. Otherwise a new value
        /// comes only after Nperiod periods in a row with LastIsWin true. For example, with 3 the
        /// stake holds on the first and second such periods and refreshes on the third.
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

        public string tuoCon { get; set; }
    }
}
