/*
 * Maps how a hero relates to the viewer (myself, same team, other) to colors for health bars,
 * outlines and player markers. Health bar and outline colors are parsed from hex constants in
 * GameConfigConstants. Any relation other than Myself or SameTeam gets the enemy color.
 */
using UnityEngine;

public static class ViewCreatingHelper
{
    public static Color GetHealtBarRelationColor(ViewPlayerRelation heroRelation)
    {
        var healthBarColor = new Color();

        if (heroRelation == ViewPlayerRelation.Myself)
        {
            healthBarColor = ColorX.FromHex(GameConfigConstants.MySelfHealthBarColor);
        }
        else if (heroRelation == ViewPlayerRelation.SameTeam)
        {
            healthBarColor = ColorX.FromHex(GameConfigConstants.MyTeamHealthBarColor);
        }
        else
        {
            healthBarColor = ColorX.FromHex(GameConfigConstants.EnemyHealthBarColor);
        }

        return healthBarColor;
    }

    public static Color GetOutlineRelationColor(ViewPlayerRelation heroRelation)
    {
        var color = new Color();

        if (heroRelation == ViewPlayerRelation.Myself)
        {
            color = ColorX.FromHex(GameConfigConstants.MySelfOutlineColor);
        }
        else if (heroRelation == ViewPlayerRelation.SameTeam)
        {
            color = ColorX.FromHex(GameConfigConstants.MyTeamOutlineColor);
        }
        else
        {
            color = ColorX.FromHex(GameConfigConstants.EnemyTeamOutlineColor);
        }

        return color;
    }

    /// <summary>
    /// Only Enemy gets the first color; Myself and SameTeam share the second, so the local player
    /// is not told apart from teammates here.
    /// </summary>
    public static Color GetPlayerColorWithoutSelf(ViewPlayerRelation heroRelation)
    {
        if (heroRelation == ViewPlayerRelation.Enemy)
        {
            return ColorX.FromHex("#f44177");
        }
        else
        {
            return ColorX.FromHex("#00edff");
        }
    }
}
