/*
 * Declares PlanInfo's run flags, game type, backbet flag and money limits. It also provides a
 * reset that clears every group's bet-money progression.
 */
namespace 澳六二全中拖号码投注
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Class_tools;
    using OpenForYouyi.StructY;
    using OpenForYouyi;
    /// <summary>
    /// 接口成员
    /// </summary>
    public partial class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 是否以开启自动投注
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 是否中奖后停止投注
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

        /// <summary>
        /// 上期投注内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }



        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns>返回重置时总注码</returns>
        public double ResetBetMoney()
        {
            // Nothing in the loop adds to this value, so the method returns 0.
            double total = 0;
            foreach (var group in ListGroup)
            {
                // Resets each group in ListGroup in turn, through that group's BetMoney.
                group.PlanInfo.BetMoney.ResetContent();
            }
            return total;
        }



        /// <summary>
        /// 方案投注的游戏类型
        /// </summary>
        public GameType S_GameType { get; set; }


        public double timeNum { get; set; }

        /// <summary>
        /// 输赢回退设置
        /// </summary>
        public bool backbet { get; set; }


        /// <summary>
        /// Amount GetMoney returns for a group's first bet, before the lowMoney/highMoney clamp.
        /// </summary>
        public double startMoney { get; set; }


        /// <summary>
        /// Lower bound applied to every amount from GetMoney. It is checked after highMoney, so it
        /// wins if the two overlap.
        /// </summary>
        public double lowMoney { get; set; }

        public double highMoney { get; set; }

    }


}
