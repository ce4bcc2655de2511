using System.Collections;
using System.Collections.Generic;
using snake.game.model;

/// <summary>
/// Holds local and global player rankings plus the top players of the last tournament for each
/// scope (the player twin of AllianceSubLeaderboard).
/// </summary>
public class PlayerSubLeaderboard : SubLeaderboard {
    public List<PlayerInfoTO> localList;
    public List<PlayerInfoTO> globalList;
    public List<PlayerInfoTO> localLastTournamentTopList = new List<PlayerInfoTO>();
    public List<PlayerInfoTO> globalLastTournamentTopList = new List<PlayerInfoTO>();

    public PlayerSubLeaderboard(LeaderboardType type) : base(type) {}

    public override bool localReady { get { return localList != null; } }

    public override bool globalReady { get { return globalList != null; } }

    /// <summary>
    /// Entries must be a List&lt;PlayerInfoTO&gt;; the lists are refilled in place.
    /// </summary>
    public override void SetLocalEntries(IEnumerable entries, IEnumerable lastTournamentTopEntries)
    {
        Refill(ref localList, entries as List<PlayerInfoTO>);
        Refill(ref localLastTournamentTopList, lastTournamentTopEntries as List<PlayerInfoTO>);
    }

    public override void SetGlobalEntries(IEnumerable entries, IEnumerable lastTournamentTopEntries)
    {
        Refill(ref globalList, entries as List<PlayerInfoTO>);
        Refill(ref globalLastTournamentTopList, lastTournamentTopEntries as List<PlayerInfoTO>);
    }

    private static void Refill(ref List<PlayerInfoTO> list, List<PlayerInfoTO> entries)
    {
        if (entries == null)
        {
            return;
        }
        if (list != null)
        {
            list.Clear();
            list.AddRange(entries);
        }
        else
        {
            list = new List<PlayerInfoTO>(entries);
        }
    }
}
