/*
 * Holds alliance leaderboard entries for a local and a global scope, each with a current list and
 * a list of the last tournament's top alliances. Both setters take untyped sequences but act only
 * when a sequence really is a List<AllianceSearchInfo>, and they copy its elements into the lists
 * held here. A scope reports ready once its first accepted current list has arrived.
 */
using System.Collections;
using System.Collections.Generic;
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;

public class AllianceSubLeaderboard : SubLeaderboard {
    public List<AllianceSearchInfo> localList;
    public List<AllianceSearchInfo> globalList;
    public List<AllianceSearchInfo> localLastTournamentTopList = new List<AllianceSearchInfo>();
    public List<AllianceSearchInfo> globalLastTournamentTopList = new List<AllianceSearchInfo>();

    public AllianceSubLeaderboard(LeaderboardType type) : base(type) {}

    /// <summary>
    /// Only the current list counts toward readiness; the last-tournament lists start non-null, so
    /// they could not signal arrival anyway.
    /// </summary>
    public override bool localReady { get { return localList != null; } }

    public override bool globalReady { get { return globalList != null; } }

    public override void SetLocalEntries(IEnumerable entries, IEnumerable lastTournamentTopEntries)
    {
        // The as cast yields null for null input or any other sequence type, and the early return
        // then leaves both local lists unchanged.
        List<AllianceSearchInfo> allianceSearchInfoList = entries as List<AllianceSearchInfo>;
        if(allianceSearchInfoList == null)
        {
            return;
        }
        
        // Refilling the existing list in place keeps its reference stable for code that already
        // holds these public fields.
        if(localList != null)
        {
            localList.Clear();
            localList.AddRange(allianceSearchInfoList);
        }
        else
        {
            localList = new List<AllianceSearchInfo>(allianceSearchInfoList);
        }

        List<AllianceSearchInfo> lastTournamentTopAllianceSearchInfoList = lastTournamentTopEntries as List<AllianceSearchInfo>;
        // Returning here keeps the previous last-tournament entries even though the current list
        // was just replaced.
        if(lastTournamentTopAllianceSearchInfoList == null)
        {
            return;
        }

        if(localLastTournamentTopList != null)
        {
            localLastTournamentTopList.Clear();
            localLastTournamentTopList.AddRange(lastTournamentTopAllianceSearchInfoList);
        }
        else
        {
            localLastTournamentTopList = new List<AllianceSearchInfo>(lastTournamentTopAllianceSearchInfoList);
        }
    }

    public override void SetGlobalEntries(IEnumerable entries, IEnumerable lastTournamentTopEntries)
    {
        // Same flow as SetLocalEntries, applied to the global lists.
        List<AllianceSearchInfo> allianceSearchInfoList = entries as List<AllianceSearchInfo>;
        if(allianceSearchInfoList == null)
        {
            return;
        }
        
        if(globalList != null)
        {
            globalList.Clear();
            globalList.AddRange(allianceSearchInfoList);
        }
        else
        {
            globalList = new List<AllianceSearchInfo>(allianceSearchInfoList);
        }

        List<AllianceSearchInfo> lastTournamentTopAllianceSearchInfoList = lastTournamentTopEntries as List<AllianceSearchInfo>;
        if(lastTournamentTopAllianceSearchInfoList == null)
        {
            return;
        }

        if(globalLastTournamentTopList != null)
        {
            globalLastTournamentTopList.Clear();
            globalLastTournamentTopList.AddRange(lastTournamentTopAllianceSearchInfoList);
        }
        else
        {
            globalLastTournamentTopList = new List<AllianceSearchInfo>(lastTournamentTopAllianceSearchInfoList);
        }
    }
}
