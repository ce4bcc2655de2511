using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;

/// <summary>
/// The player's map and battle mode progress. A completed map level leaves its id among the
/// player's map tokens; a map level is open once the player holds every token it requires and
/// its trophies.
/// </summary>
public class PlayerBattleProgressService
{
	public bool IsMapLevelUnlocked(PlayerBattleProgressTO battleProgress, MapLevelTemplate mapLevel)
	{
		// A map node without a map level (PVPMapNodeScrollItem reads its level only if the node names one, and after
		// its first IsUnlocked) has nothing to require.
		if (mapLevel == null)
		{
			return true;
		}
		if (battleProgress.totalTrophyScore < mapLevel.requiredTrophies)
		{
			return false;
		}
		foreach (string requiredMapToken in mapLevel.requiredMapTokens)
		{
			if (!battleProgress.mapTokens.Contains(requiredMapToken))
			{
				return false;
			}
		}
		return true;
	}

	public bool IsMapLevelCompleted(PlayerBattleProgressTO battleProgress, MapLevelTemplate mapLevel)
	{
		return battleProgress.mapTokens.Contains(mapLevel.levelId);
	}

	/// <summary>
	/// A battle slot opens once the player has unlocked as many heroes as it requires.
	/// </summary>
	public bool IsBattleSlotUnlocked(PlayerHeroesTO heroes, string battleSlotId, Dictionary<string, BattleSlotTemplate> battleSlots)
	{
		BattleSlotTemplate battleSlot;
		if (!battleSlots.TryGetValue(battleSlotId, out battleSlot))
		{
			return false;
		}
		return heroes.unlockedHeroes.Count >= battleSlot.requiredNumUnlockedHeroes;
	}

	/// <summary>
	/// Counts a rewarded battle of this mode: its trophies, and its coins towards the mode's coins.
	/// </summary>
	public void UpdateBattleModeProgress(PlayerBattleProgressTO battleProgress, BattleModeType battleModeType, int trophyChange, int coinsEarned)
	{
		battleProgress.totalTrophyScore += trophyChange;

		BattleModeProgressTO battleModeProgress;
		if (!battleProgress.battleModeProgress.TryGetValue(battleModeType, out battleModeProgress))
		{
			battleModeProgress = new BattleModeProgressTO();
			battleModeProgress.battleMode = battleModeType;
			battleProgress.battleModeProgress[battleModeType] = battleModeProgress;
		}
		battleModeProgress.coinsGained += coinsEarned;
		battleModeProgress.timesPlayed++;
	}
}
