/*
 * Reads player setup and battle progress to find a player's deck leader and to count the spawned
 * boxes that player owns.
 */
using snake.model;

public class PlayerService
{
    public PlayerService()
    {
    }

    public BattlePlayerInitHeroTO GetDeckLeader(BattlePlayerInitTO playerInit)
    {
        // Only the first deck entry is checked, so an empty deck or a leader placed anywhere else
        // gives null.
        if (playerInit.initDeckHeros.Count > 0 && playerInit.initDeckHeros[0].isDeckLeader)
        {
            return playerInit.initDeckHeros[0];
        }
        return null;
    }

    public int CountUsedHeroesForPlayerWithoutSnake(int mappedPlayerId, BattleOngoingTO progress)
    {
        int usedHeroesCount = 0;

        // Each spawned box whose owner matches the given player adds one; with no matching boxes
        // the result is zero.
        foreach (var box in progress.spawnedBoxes)
        {
            if (box.mappedPlayerId == mappedPlayerId)
            {
                usedHeroesCount++;
            }
        }
        return usedHeroesCount;
    }
}
