/*
 * Converts between Unity colours and hex strings or 0–255 integers. The parsers read fixed
 * character positions two digits per channel, high digit first, after stripping any leading '#'.
 */
using System;
using UnityEngine;

public static class ColorX
{
    /// <summary>
    /// Each channel is scaled to 0–255, floored and written as two uppercase hex digits in R, G, B
    /// order, with no alpha; for example (1, 0.5, 0) gives 255, 127, 0, which is "FF7F00". Channels
    /// are expected within 0–1 to keep two digits.
    /// </summary>
    public static string ToHex(this Color color, bool includeHash = false)
    {
        var red   = Mathf.FloorToInt(color.r * 255).ToString("X2");
        var blue  = Mathf.FloorToInt(color.g * 255).ToString("X2");
        var green = Mathf.FloorToInt(color.b * 255).ToString("X2");
        return (includeHash ? "#" : string.Empty) + red + blue + green;
    }
    
    public static Color FromHex(string color)
    {
        color = color.TrimStart('#');
        // The second character is the low digit and the first is the high digit, so "FF8000" gives
        // red 15 + 15·16 = 255 → 1 and green 128 → about 0.502. Strings shorter than six
        // characters throw, and non-hex characters make int.Parse throw.
        var red   = HexToInt(color[1]) + HexToInt(color[0]) * 16.0f;
        var blue  = HexToInt(color[3]) + HexToInt(color[2]) * 16.0f;
        var green = HexToInt(color[5]) + HexToInt(color[4]) * 16.0f;
        return new Color { r = red / 255, g = blue / 255, b = green / 255, a = 1f };
    }

    public static Color FromHexWithAlpha(string color)
    {
        color = color.TrimStart('#');
        var red   = HexToInt(color[1]) + HexToInt(color[0]) * 16.0f;
        var blue  = HexToInt(color[3]) + HexToInt(color[2]) * 16.0f;
        var green = HexToInt(color[5]) + HexToInt(color[4]) * 16.0f;
        var alpha = HexToInt(color[7]) + HexToInt(color[6]) * 16.0f;
        return new Color { r = red / 255, g = blue / 255, b = green / 255, a = alpha / 255 };
    }

    public static Color FromHexWithAlpha(string color, float alpha)
    {
        color = color.TrimStart('#');
        var red   = HexToInt(color[1]) + HexToInt(color[0]) * 16.0f;
        var blue  = HexToInt(color[3]) + HexToInt(color[2]) * 16.0f;
        var green = HexToInt(color[5]) + HexToInt(color[4]) * 16.0f;
        return new Color { r = red / 255, g = blue / 255, b = green / 255, a = alpha };
    }

    public static Color FromInt(int r, int g, int b, int a = 255)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
    
    private static int HexToInt(char hexValue)
    {
        return int.Parse(hexValue.ToString(), System.Globalization.NumberStyles.HexNumber);   
    }
}
