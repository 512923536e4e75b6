// Stand-in for the host program's SDK (namespace OpenForYouyi.StructY): the data that passes between
// the host, its templates and the plans, written from the plans' calls.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OpenForYouyi.StructY
{
    /// <summary>One bet: its content and its stake.</summary>
    public class Struct_UserBet
    {
        public string Content { get; set; }
        public double Money { get; set; }
    }

    /// <summary>The period that a plan bets on.</summary>
    public class Struct_PlanItem
    {
        public string GameIndex { get; set; }
        public bool LastIsWin { get; set; }
        public Struct_WinningReport WinningReport { get; set; } = new Struct_WinningReport();
    }

    public class Struct_WinningReport
    {
        public int WinnNumSum { get; set; }
    }

    /// <summary>One draw: its period and its numbers.</summary>
    public class Struct_WinningLogInfo
    {
        public string GameIndex { get; set; }
        public List<int> GameNum { get; set; }
    }

    /// <summary>The settings that every group of every plan has.</summary>
    public class Struct_PlanGroup
    {
        public string S_GroupName { get; set; }
        public bool S_OpenState { get; set; }
        public int S_MonitorGameIndex { get; set; }
        public int S_FollowGameIndexNum { get; set; }
        public bool StopNewCreate { get; set; }
        public Struct_InWinContentCutMode BetMoney { get; set; } = new Struct_InWinContentCutMode();

        [XmlIgnore]
        public List<Struct_WinningLogInfo> HistoryWinLog { get; set; }

        public void SetConf(Struct_PlanGroup info)
        {
            S_GroupName = info.S_GroupName;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            S_FollowGameIndexNum = info.S_FollowGameIndexNum;
            StopNewCreate = info.StopNewCreate;
            BetMoney.SetConf(info.BetMoney);
        }
    }

    /// <summary>A group's stake progression over CutContent.</summary>
    public class Struct_InWinContentCutMode
    {
        public List<string> CutContent { get; set; } = new List<string>();

        /// <summary>The entry last given; -1 before the first.</summary>
        public int Location { get; set; } = -1;

        /// <summary>The first entry at the start and after a win, else the next one (the first again after the last).</summary>
        public string GetDisposeLoation(bool lastIsWin, string gameIndex)
        {
            Location = Location < 0 || lastIsWin ? 0 : (Location + 1) % CutContent.Count;
            return CutContent[Location];
        }

        public void ResetContent()
        {
            Location = -1;
        }

        /// <summary>Takes the other's entries; keepLocation says whether the running position stays.</summary>
        public void SetConf(Struct_InWinContentCutMode info, bool keepLocation = true)
        {
            CutContent = new List<string>(info.CutContent);
            if (!keepLocation)
            {
                Location = info.Location;
            }
        }

        public Struct_InWinContentCutMode CopyThisInfo(bool withLocation)
        {
            Struct_InWinContentCutMode copy = new Struct_InWinContentCutMode();
            copy.SetConf(this, !withLocation);
            return copy;
        }
    }
}
