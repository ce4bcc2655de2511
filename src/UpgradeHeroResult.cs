/// <summary>
/// What GameLogicHandler.LevelUpHero did: levelled up (or unlocked) the hero, or why it refused.
/// </summary>
public enum UpgradeHeroResult
{
	Success,
	MaxLevelReached,
	RequirementsNotMet,
	NotEnoughPieces,
	NotEnoughStardusts
}
