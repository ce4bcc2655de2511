/*
 * Static builders for per-player result and rank records, plus a winner test that accepts a player
 * either listed by mapped id or on the winning team.
 */
using snake.model;

public static class BattleResultHelper
{
    public static BattlePlayerResultTO CreatePlayerBattleResult(int mappedPlayerId, BattleRewardType rewardType)
    {
        return new BattlePlayerResultTO
        {
            mappedPlayerId = mappedPlayerId,
            rewardType = rewardType
        };
    }

    public static BattlePlayerRankTO CreatePlayerBattleRank(int mappedPlayerId, int rank, int points)
    {
        return new BattlePlayerRankTO
        {
            mappedPlayerId = mappedPlayerId,
            rank = rank,
            points = points
        };
    }

    public static bool IsPlayerWinner(BattlePlayerInitTO player, BattleResultTO result)
    {
        // An empty winnerIds list means no winners at all, even if winnerTeamId matches the
        // player's team.
        if (result.winnerIds.Count == 0) return false;

        for (int i = 0; i < result.winnerIds.Count; i++)
        {
            if (result.winnerIds[i] == player.mappedPlayerId) return true;
        }
        
        // A winnerTeamId of 0 counts as no winning team, so team 0 players win only when listed by
        // id.
        if (result.winnerTeamId != 0 && player.teamId == result.winnerTeamId) return true;

        return false;
    }
}
