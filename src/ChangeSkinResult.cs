/// <summary>
/// What GameLogicHandler.ChangeSkinTo did: dressed the hero in the skin, or why it refused.
/// </summary>
public enum ChangeSkinResult
{
	Success,
	HeroLocked,
	SkinLocked
}
