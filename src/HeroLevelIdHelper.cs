/// <summary>
/// Joins a hero template id and level with a hyphen, e.g. "abc" and 3 give "abc-3".
/// </summary>
public static class HeroLevelIdHelper
{ 
	public static string GetLevelId(string heroTemplateId, int level)
	{
		return heroTemplateId + "-" + level;
	}
}
