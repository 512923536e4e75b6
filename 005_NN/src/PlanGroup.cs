/*
 * Per-group state for a betting plan: the group's configuration, the numbers to bet, the AloneBet
 * runner that places the group's bets, and the counters used when sizing stakes. The containing
 * plan serializes these objects to XML, but Alone is marked XmlIgnore, so a loaded group has no
 * runner until PlanInfo.CreateBetContent builds one. betCount and lastMoney are read and updated
 * by PlanInfo.GetMoney on each stake calculation.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace 澳六N中N
{
	[Serializable]
	public class PlanGroup : IPlanGroup
	{
		//组编号
		public int GroupIndex { get; set; }
		public Struct_PlanGroup PlanInfo { get; set; }
		public List<int> selLocation { get; set; }

		#region 类自带变量
		//当前投注的次数
		public int betCount = 1; //代表已经投注第一次啦
		
		public bool isOk = false;
		public int lostCount = 0;
		#endregion


		#region 组私用变量
		// 投注号码
		public List<int> betNum { get; set; }
		//独立投注
		[XmlIgnore]
		public AloneBet Alone { get; set; }
		#endregion
		public int BetLocation { get; set; }
		public List<int> BetLocationTwo { get; set; }
		public List<int> lastLocation { get; set; }
		public int lost { get; set; }
		/// <summary>
		/// GetMoney stores each clamped stake here and adds or subtracts the configured step to it
		/// on the next call.
		/// </summary>
		public double lastMoney { get; set; }
		public bool right { get; set; }
		public Struct_InWinContentCutMode nowCon { get; set; }
		public int state { get; set; }
		public int lastNum { get; set; }
		/// <summary>
		/// The bet-line builder converts this to traditional Chinese text and puts it before the
		/// numbers of each bet line.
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
	}
	public class Content
	{
		public bool openState { get; set; }
		public int sel { get; set; }
		public List<int> selRank { get; set; }
	}
}
