/*
 * Builds and splits ids of the form templateId-level.
 */
using System;

public static class LevelIdHelper
{
    public static void SplitLevelId(string levelId, out string templateId, out int level)
    {
		// Splits at the first hyphen: "orc-12" gives "orc" and 12. An id without a hyphen returns
		// whole with level 0. The text after the hyphen must parse as an int, or int.Parse throws.
		int index = levelId.IndexOf("-");
        if (index < 0)
        {
            templateId = levelId;
            level = 0;
            return;
        }

        templateId = levelId.Substring(0, index);
        level = int.Parse(levelId.Substring (index+1));
    }

    public static void SplitRankId(string levelId, out string templateId, out int rank)
    {
        // Rank ids use the same hyphenated format as level ids.
        SplitLevelId(levelId, out templateId, out rank);
    }

    public static string GetTemplateId(string levelTemplateId)
    {
		// Uses the same first-hyphen rule as SplitLevelId, returning only the template part.
		int index = levelTemplateId.IndexOf("-");
        if (index < 0)
        {
            return levelTemplateId;
        }
        return levelTemplateId.Substring(0, index);
        
    }

    public static string GetLevelId(string templateId, int level)
    {
		return templateId + "-" + level;
    }
}
