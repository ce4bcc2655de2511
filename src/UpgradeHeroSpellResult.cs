/// <summary>
/// What GameLogicHandler.LevelUpHeroSpell did: levelled up the spell, or why it refused.
/// </summary>
public enum UpgradeHeroSpellResult
{
	Success,
	HeroLocked,
	SpellLocked,
	MaxLevelReached,
	RequirementsNotMet,
	NotEnoughStardusts
}
