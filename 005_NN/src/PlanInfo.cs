/*
 * Plugs a betting plan into the host: settings round-trip as XML through GetConf and the two
 * SetConf overloads, and GetBetData hands work to a template created on first use, which calls
 * CreateBetContent for each group. CreateBetContent loads recent win history and, on a group's
 * first use, wires its AloneBet so that 3-number groups taken from betNum become waiting bets,
 * each rendered as one text line. GetMoney sizes every stake from the group's betCount and
 * lastMoney, so each call advances that group's state.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 澳六N中N
{
	public class PlanInfo : IPlanBet
	{
		public int S_MonitorGameIndex { get; set; }

		private OpenForYouyi.I_UC_control UC_Control_;

		public OpenForYouyi.I_UC_control UC_Control
		{
			get
			{
				// Each read builds and initializes a new control and replaces the field, so
				// callers never share an earlier instance.
				this.UC_Control_ = new UC_PlanConf();
				this.UC_Control_.initialize(GameType.SixLhc);
				return this.UC_Control_;
			}
		}
		//方案注册唯一标识
		[XmlIgnore]
		public string R_PlanGUID { get { return "{F95888DA-023E-45C9-881D-4BB8D0CD4737}"; } }
		//方案名称;可以是中文
		[XmlIgnore]
		public string R_PlanName { get { return "澳六N中N"; } }
		//方案类型
		[XmlIgnore]
		public BetPlanType R_PlanType { get { return BetPlanType.GroupAloneSize; } }
		//版本
		[XmlIgnore]
		public string R_Versions { get { return "1.1"; } }

		// 扩展参数
		public PlanExpandInfo ExpandInfo { get; set; }

		// 获取方案配置.
		public string GetConf()
		{
			// Members marked XmlIgnore, such as the plan name, tools and each group's Alone
			// runner, are left out of the XML.
			string returnStr = Class_Serialize.XmlSerializeObject(this);
			return returnStr;
		}
		//只设置配置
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
			// Reads through info's getter, so a blank index arrives here as the default text.
			this.S_Index_ = info.S_Index;
			this.S_PlanMode = info.S_PlanMode;
			this.S_QQGconf = info.S_QQGconf;
			this.S_GetMoneyEnd = info.S_GetMoneyEnd;
			this.S_LostMoneyEnd = info.S_LostMoneyEnd;
			this.lowMoney = info.lowMoney;
			this.highMoney = info.highMoney;
			this.startMoney = info.startMoney;
			if (this.ListGroup == null)
			{
				this.ListGroup = new List<PlanGroup>(); //组信息
			}
			//检查新增的组
			foreach (PlanGroup itemNew in info.ListGroup)
			{
				// With duplicate names, Find returns the first match, so only that group is
				// updated.
				PlanGroup oldGroup = this.ListGroup.Find((PlanGroup a) => a.PlanInfo.S_GroupName == itemNew.PlanInfo.S_GroupName);
				//新旧组名称一样就表示弥新方案组;
				if (oldGroup != null)
				{
					oldGroup.PlanInfo.SetConf(itemNew.PlanInfo);
					oldGroup.PlanInfo.S_OpenState = itemNew.PlanInfo.S_OpenState;
					oldGroup.PlanInfo.BetMoney.SetConf(itemNew.PlanInfo.BetMoney, false); //设置资金管理
					oldGroup.PlanInfo.S_MonitorGameIndex = itemNew.PlanInfo.S_MonitorGameIndex;
					oldGroup.PlanInfo.S_FollowGameIndexNum = itemNew.PlanInfo.S_FollowGameIndexNum;
					// These assignments share the list objects with itemNew instead of copying
					// their contents.
					oldGroup.lookNum = itemNew.lookNum;
					oldGroup.sel = itemNew.sel;
					oldGroup.betNum = itemNew.betNum;
					oldGroup.selStyle = itemNew.selStyle;
				}
				else
				{
					this.ListGroup.Add(itemNew);
				}
			}
		}
		//设置接受配置
		public IPlanBet SetConf(string confXml, bool Initialize)
		{
			// If parsing yields null, null is returned and this instance stays unchanged; with
			// Initialize set, the parsed object is returned without merging.
			PlanInfo NewInfo = new PlanInfo();
			NewInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, NewInfo);
			if (NewInfo == null)
			{
				return NewInfo;
			}
			//装载全新的_初始装载
			if (Initialize)
			{
				return NewInfo;
			}
			//名称一致才能赋值
			if (NewInfo.R_PlanName != this.R_PlanName)
			{
				MessageBox.Show("不可以在不同方案之间保存!");
				return NewInfo; 
			}
			this.SetConf(NewInfo);
			return NewInfo;
		}
		//方案序号
		private string S_Index_;
		//方案序号
		public string S_Index
		{
			get
			{
				if (string.IsNullOrWhiteSpace(this.S_Index_))
				{
					return "方案582_K";
				}
				return this.S_Index_;
			}
			set
			{
				this.S_Index_ = value;
			}
		}
		public BetPlanMode S_PlanMode { get; set; }
		// 启支持的游戏.
		public List<GameType> R_SupportGame
		{
			get
			{
				return new List<GameType>
                   {
                       GameType.SixLhc
                   };
			}
		}
		//当前启用的游戏
		public GameType S_GameType { get; set; }
		public QiQiGunConf S_QQGconf { get; set; }
		//当结余超过多少时 全停
		public double S_GetMoneyEnd { get; set; }
		//当亏损超过多少时 全停
		public double S_LostMoneyEnd { get; set; }

		//方案内组信息
		[XmlIgnore]
		public List<IPlanGroup> R_PlanGroupList
		{
			get
			{
				if (this.ListGroup==null)
				{
					return new List<OpenForYouyi.IPlanGroup>();
				}
				// Returns a new list, so adding to or removing from it leaves ListGroup unchanged,
				// though the group objects are shared.
				return this.ListGroup.ToList<OpenForYouyi.IPlanGroup>();
			}
		}
		//方案内组信息
		public List<PlanGroup> ListGroup { get; set; }


		//方案私用函数
		[XmlIgnore]
		private OpenForYouyi.GameTools Tools_ { get; set; }
		//游戏工具类
		[XmlIgnore]
		public OpenForYouyi.GameTools Tools
		{
			get
			{
				if (this.Tools_ == null)
				{
					this.Tools_ = new OpenForYouyi.GameTools();
				}
				return this.Tools_;
			}
		}


		//标记金额;
		[XmlIgnore]
		public double MarkMoney { get; set; }
		public double timeNum { get; set; }//时间间隔


		private OpenForYouyi.BetPlanMode planMode = BetPlanMode.Hand;

		//默认方案运行类
		private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }

		

		// 获取需要投注的数据.
		public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
		{
			// Built once, with its callback pointed at CreateBetContent; later calls reuse the
			// same template.
			if (this.TemplatePlan == null)
			{
				this.TemplatePlan = new Template_GroupAlone();
				//方案模板注册内容产生事件
				this.TemplatePlan.OnCreateBetContent = CreateBetContent;
			}
			//系统默认生成方案内容
			return this.TemplatePlan.GetBetData(planItem, this);
		}
		//生成投注内容
		private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
		{
			PlanGroup itemGroup = group as PlanGroup;
			//数据结构
			List<string> returnContent = new List<string>();
			string funcName = "创建投注内容";
			List<OpenForYouyi.StructY.Struct_WinningLogInfo> historyLog=itemGroup.PlanInfo.HistoryWinLog;
			// Fills historyLog by ref with the group's latest win log (count 1, descending); on
			// failure the group gets null and no content is produced for this item.
			if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref historyLog, 1, true, SortOrder.Descending))
			{
				Tu_System.log(LogRank.Trace, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", funcName);
				return null;
			}
			itemGroup.PlanInfo.HistoryWinLog = historyLog;
			// Handlers are attached only once per group instance; a group loaded from XML has a
			// null Alone and is wired here on its first use.
			if (itemGroup.Alone == null)
			{
				itemGroup.Alone = new OpenForYouyi.AloneBet();
				itemGroup.Alone.OnNeedWaitBet = (p) =>
				{
					if (itemGroup.betNum == null)
					{
						return;
					}
					// Each 3-number group from betNum becomes one waiting bet carrying its numbers
					// under the "bet" key and money settings from CopyThisInfo(true); a null or
					// empty betNum queues nothing.
					List<int[]> bets = Permutations(itemGroup.betNum.ToArray(), 3);
					if (bets == null)
					{
						return;
					}
					foreach (var item in bets)
					{
						List<int> betContent = item.ToList();
						Dictionary<string, object> parm = new Dictionary<string, object>();
						parm.Add("bet", betContent);
						itemGroup.Alone.WaitBetList.Add(new OpenForYouyi.AloneBetWaitBet { BetMoney=itemGroup.PlanInfo.BetMoney.CopyThisInfo(true), Parm = parm});
					} 
				};
				itemGroup.Alone.OnNeedCreate = (a, p) =>
				{
					List<string> returnList = new List<string>();
					// Reads back the list stored under "bet" by the wait handler and writes one
					// line: the converted selStyle, a space, then the numbers joined by commas.
					List<int> betContent = ((Dictionary<string, object>)a.Parm)["bet"] as List<int>;
					string SelType = Tu_string.ToTraditionalChinese(itemGroup.selStyle);
					returnList.Add(SelType + " " + Tu_string.JoinList(betContent, ",", -1, '0')); 
					return returnList;
				};
			}
			returnContent = itemGroup.Alone.StartBet(this.S_GameType, this, itemGroup, planItem); 
			return returnContent;
		}


		//排列组合
		private List<int[]> Permutations(int[] numberArray, int sortCount)
		{
			// Returns null rather than an empty list, which the wait handler treats as nothing to
			// queue.
			if (numberArray == null || numberArray.Length == 0)
			{
				return null;
			}
			List<int[]> bets = OpenForYouyi.PermutationAndCombination<int>.GetCombination(numberArray, sortCount);
			return bets; 
		}



		//生成资金标准
		public double GetMoney(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
		{
			// The first bet uses startMoney; later bets scan CutContent entries of the form
			// count=+step or count=-step and apply the entry whose count equals WinnNumSum.
			// Example: lastMoney 10, WinnNumSum 2, entry "2=+5" gives 15, and highMoney 12 clamps
			// it to 12. If no entry matches, result stays 0 and is raised to lowMoney; if several
			// match, the last one wins.
			PlanGroup itemGroup = group as PlanGroup;
			double result = 0.0;
			if (itemGroup.betCount == 1)
			{
				result = this.startMoney;
			}
			else
			{
				int winnNumSum = planItem.WinningReport.WinnNumSum;
				foreach (string current in itemGroup.PlanInfo.BetMoney.CutContent)
				{
					int n_ = Tu_string.TryParseInt(Tu_string.GetLeft_k(current, "="), false);//中奖次数
					if (n_ == winnNumSum)
					{
						string change = Tu_string.GetRight_K(current, "=", false);
						if (Tu_string.StartsWith_K(change, new string[]
						{
						"+"
						}))
						{
							result = itemGroup.lastMoney + Tu_string.TryParseDouble(Tu_string.GetRight_K(change, "+", false), false);
						}
						else
						{
							result = itemGroup.lastMoney - Tu_string.TryParseDouble(Tu_string.GetRight_K(change, "-", false), false);
						}
					}
				}
			}
			// The upper clamp runs first, so if lowMoney exceeds highMoney the result ends at
			// lowMoney.
			if (result > this.highMoney)
			{
				result = this.highMoney;
			}
			if (result < this.lowMoney)
			{
				result = this.lowMoney;
			}
			// Saving the stake and incrementing betCount makes the next call take the step branch
			// from this amount.
			itemGroup.lastMoney = result;
			itemGroup.betCount++;
			return result;
		}

		public string Help()
		{
			System.Windows.Forms.MessageBox.Show("没有帮助");
			return "";
		}

		public bool S_OpenState { get; set; }

		//停止当前方案继续投注
		[XmlIgnore]
		public bool WinningStop { get; set; }

		//最后投注的内容
		[XmlIgnore]
		public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

		//重设投注资金
		public double ResetBetMoney()
		{
			// Resets each group's money content; the return value is 0 on every call.
			double returnMoney = 0;

			foreach (PlanGroup item in this.ListGroup)
			{
				item.PlanInfo.BetMoney.ResetContent();
			} 
			return returnMoney;
		}

		#region 方案变量

		//回补
		public bool backbet { get; set; }//是否开启倒追
		
		/// <summary>
		/// These three limits are copied by SetConf and drive GetMoney's first stake and its clamp
		/// range.
		/// </summary>
		public double startMoney { get; set; }//起始金额
		public double lowMoney { get; set; }//最低资金
		public double highMoney { get; set; }//最高资金
		
		#endregion
	}
}
