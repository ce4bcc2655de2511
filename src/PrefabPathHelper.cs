/*
 * Builds prefab paths by joining a fixed folder with a template's or caller's prefab name. A
 * skinned hero path nests the skin id in a folder named after the prefab plus _Skins. For example,
 * prefab Knight with skin red gives World/Heroes/Knight_Skins/red.
 */
using snake.gameconfig;

public static class PrefabPathHelper
{
    public static string GetHeroPrefabPath(HeroTemplate heroTemplate)
    {
        return "World/Heroes/" + heroTemplate.prefab;
    }

    public static string GetHeroPrefabPathWithSkin(HeroTemplate heroTemplate, string skinId)
    {
        return "World/Heroes/" + heroTemplate.prefab + "_Skins/" + skinId;
    }

    public static string GetProjectilePrefabPath(string prefabName)
    {
        return "BattleParticles/" + prefabName;
    }

    public static string GetBattleParticleEffectPath(string prefabName)
    {
        return "Particles/" + prefabName;
    }

    public static string GetObstaclePrefabPath(ObstacleTemplate obstacleTemplate)
    {
        return "World/Obstacles/" + obstacleTemplate.prefabName;
    }
}
