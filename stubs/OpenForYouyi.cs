// Stand-in for the host program's SDK (namespace OpenForYouyi): the interfaces, enums and tools that
// the plans call, written from their callers. The host program itself and its game server are not here.
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OpenForYouyi
{
    /// <summary>A plan as the host program sees it.</summary>
    public interface IPlanBet
    {
        I_UC_control UC_Control { get; }
        string R_PlanGUID { get; }
        string R_PlanName { get; }
        BetPlanType R_PlanType { get; }
        string R_Versions { get; }
        int S_MonitorGameIndex { get; set; }
        PlanExpandInfo ExpandInfo { get; set; }
        string GetConf();
        IPlanBet SetConf(string confXml, bool Initialize);
        string S_Index { get; set; }
        BetPlanMode S_PlanMode { get; set; }
        QiQiGunConf S_QQGconf { get; set; }
        double S_GetMoneyEnd { get; set; }
        double S_LostMoneyEnd { get; set; }
        List<IPlanGroup> R_PlanGroupList { get; }
        GameTools Tools { get; }
        Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem);
        double GetMoney(Struct_PlanItem planItem, IPlanGroup group);
        string Help();
        bool S_OpenState { get; set; }
        bool WinningStop { get; set; }
        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        double ResetBetMoney();
        List<GameType> R_SupportGame { get; }
        GameType S_GameType { get; set; }
    }

    /// <summary>One configured group of a plan.</summary>
    public interface IPlanGroup
    {
        int GroupIndex { get; set; }
        Struct_PlanGroup PlanInfo { get; set; }
        AloneBet Alone { get; set; }
    }

    /// <summary>A plan's settings screen.</summary>
    public interface I_UC_control
    {
        void initialize(GameType gameType);
    }

    public enum GameType { CQSSC, CQSSc, JSSSC, JSSC, TJSSC, AH112X2, liuhecai, SixLhc, TC_LHC, AoMenLiuHeCai, 澳门六合彩, 澳大利亚六合彩 }

    public enum BetPlanType { 未知, Template, PlanGroup, GroupAloneSize, NOWIN, 法式投注, 固定, 投注内容分组 }

    public enum BetPlanMode { 未知, NOMAL, Hand, Multiple, backMoney, 真实投注, 条件投注 }

    public class QiQiGunConf
    {
    }

    public class PlanExpandInfo
    {
        public string UserPort { get; set; }

        public void SetInfo(PlanExpandInfo info)
        {
            UserPort = info.UserPort;
        }
    }

    /// <summary>The game server's draw history, held in memory per game; the host's side hands it the draws.</summary>
    public class GameTools
    {
        private static readonly Dictionary<GameType, List<Struct_WinningLogInfo>> draws = new Dictionary<GameType, List<Struct_WinningLogInfo>>();

        /// <summary>Hands the stand-in one draw of a game; it takes the place of an earlier draw of that period.</summary>
        public static void AddDraw(GameType game, string gameIndex, List<int> gameNum)
        {
            if (!draws.ContainsKey(game))
            {
                draws[game] = new List<Struct_WinningLogInfo>();
            }
            draws[game].RemoveAll(d => d.GameIndex == gameIndex);
            draws[game].Add(new Struct_WinningLogInfo { GameIndex = gameIndex, GameNum = gameNum });
        }

        /// <summary>Periods compare as numbers written out: a longer one is later.</summary>
        private static int ComparePeriods(string a, string b)
        {
            return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
        }

        public bool GetInGameIndexLastWinnLog(GameType game, string userPort, Struct_PlanItem planItem, Struct_PlanGroup group,
            ref List<Struct_WinningLogInfo> log, int count = 50, bool b = true, SortOrder order = SortOrder.Descending)
        {
            List<Struct_WinningLogInfo> all;
            draws.TryGetValue(game, out all);
            List<Struct_WinningLogInfo> before = (all ?? new List<Struct_WinningLogInfo>())
                .Where(d => ComparePeriods(d.GameIndex, planItem.GameIndex) < 0)
                .OrderByDescending(d => d.GameIndex, Comparer<string>.Create(ComparePeriods))
                .Take(count).ToList();
            if (before.Count < count)
            {
                return false;
            }
            if (order == SortOrder.Ascending)
            {
                before.Reverse();
            }
            log = before;
            return true;
        }

        public bool GetInGameIndexLastWinnLog(GameType game, string userPort, Struct_PlanItem planItem, Struct_PlanGroup group,
            out List<Struct_WinningLogInfo> log)
        {
            log = null;
            return GetInGameIndexLastWinnLog(game, userPort, planItem, group, ref log);
        }
    }

    public static class PermutationAndCombination<T>
    {
        /// <summary>Every combination of count of the items, in input order.</summary>
        public static List<T[]> GetCombination(T[] items, int count)
        {
            List<T[]> result = new List<T[]>();
            if (count < 1 || count > items.Length)
            {
                return result;
            }
            int[] index = Enumerable.Range(0, count).ToArray();
            while (true)
            {
                result.Add(index.Select(i => items[i]).ToArray());
                int k = count - 1;
                while (k >= 0 && index[k] == items.Length - count + k)
                {
                    k--;
                }
                if (k < 0)
                {
                    return result;
                }
                index[k]++;
                for (int j = k + 1; j < count; j++)
                {
                    index[j] = index[j - 1] + 1;
                }
            }
        }
    }

    /// <summary>Bets of one group that each run their own stake progression.</summary>
    public class AloneBet
    {
        public Action<Struct_PlanItem> OnNeedWaitBet;
        public Func<AloneBetWaitBet, Struct_PlanItem, List<string>> OnNeedCreate;
        public List<AloneBetWaitBet> WaitBetList = new List<AloneBetWaitBet>();

        public List<string> StartBet(GameType game, IPlanBet plan, IPlanGroup group, Struct_PlanItem planItem)
        {
            if (WaitBetList.Count == 0)
            {
                OnNeedWaitBet(planItem);
            }
            List<string> lines = new List<string>();
            foreach (AloneBetWaitBet waitBet in WaitBetList)
            {
                string stake = waitBet.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
                lines.AddRange(OnNeedCreate(waitBet, planItem).Select(line => line + "$" + stake));
            }
            return lines;
        }
    }

    public class AloneBetWaitBet
    {
        public Struct_InWinContentCutMode BetMoney { get; set; }
        public object Parm { get; set; }
    }
}
