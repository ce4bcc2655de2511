/// <summary>
/// How a spell's icon is drawn: plain, hexagon-framed, or not at all.
/// </summary>
public enum SpellDisplayType
{
	Icon,
	None,
	Hexagon
}
