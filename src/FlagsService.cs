using UnityEngine;

/// <summary>
/// Developer switches (set from the debug consoles, read by the game). Each flag is kept in
/// PlayerPrefs, so a switch made in one run holds in the next; an unset flag is off.
/// </summary>
public class FlagsService
{
    public enum Flag
    {
        SkipTutorial,
        HideDamage,
        ShowingTicks,
        ShowFPS,
        ShowBattleLag,
        HideBattleHud,
        FastMockReset,
        IsDebug,
    }

    private const string KeyPrefix = "flag_";

    public bool GetFlag(Flag flag)
    {
        return PlayerPrefs.GetString(KeyPrefix + flag, "0") == "1";
    }

    public void SetFlag(Flag flag, bool value)
    {
        PlayerPrefs.SetString(KeyPrefix + flag, value ? "1" : "0");
    }
}
