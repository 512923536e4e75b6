using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using OpenForYouyi;
using System.Xml.Serialization;

namespace 六合正码投注
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get;
            set;
        }
        public int GroupIndex { get; set; }

        public string SelectIndex { get; set; }

        public int BetLocation { get; set; }

        [XmlIgnore]
        public OpenForYouyi.AloneBet Alone { get; set; }
        /// <summary>
        /// 上次中五个奖
        /// </summary>
        public string seltyle { get; set; }
        /// <summary>
        /// 当前中奖方式
        /// </summary>
        public OpenForYouyi.StructY.Struct_InWinContentCutMode nowC { get; set; }

        /// <summary>
        /// 不追加
        /// </summary>
        public bool noAdd { get; set; }

        public bool right { get; set; }

        public int Nperiod { get; set; }

        public int chastNum { get; set; }

        public List<string> betContent { get; set; }

        public string lookCon { get; set; }

        public List<string> lastBet { get; set; }

        /// <summary>
        /// The stake given by the last stake calculation, used as the base for the next win-count
        /// rule.
        /// </summary>
        public double lastMoney { get; set; }

        /// <summary>
        /// Used as a one-based offset into the history in judgeFollMoni, where 0 and 1 pick the
        /// same entry.
        /// </summary>
        public int Follow=0;

        public int Monitor=0;

        public bool isOk=false;


        public List<string> betNum { get; set; }
        
        /// <summary>
        /// Starts at 1 so the first stake calculation uses the start amount; GetMoney increases it
        /// after every stake.
        /// </summary>
        public int betCount = 1;
    }
}
