/// <summary>
/// Difficulty tabs of a single-player map node, in the order of their toggle buttons.
/// </summary>
public enum CombatDifficulty
{
	Normal,
	Hard,
	Hell
}
