/*
 * Builds a hero's stats for a level. Speed, attack cooldown and range come from the hero template.
 * Health and attack power come from the config's level overwrite matrix for that hero and level
 * when one exists, and otherwise from the level template.
 */
using snake.gameconfig;
using snake.game.model;
using snake.model;

public class HeroStatsService
{
    public HeroStatsService()
    {
    }

    public HeroStatsTO GetHeroStats(GameConfig config, PlayerHeroTO playerHero)
    {
        // Resolves the template from the player hero's heroTemplateId, then uses that hero's
        // level.
        HeroTemplate heroTemplate = config.HeroById(
                playerHero.heroTemplateId);
        return GetHeroStats(config, heroTemplate, playerHero.level);
    }

    public HeroStatsTO GetHeroStats(GameConfig gameConfig, HeroTemplate heroTemplate, int level)
    {
        HeroStatsTO stats = new HeroStatsTO();
        stats.heroSpeed = heroTemplate.heroSpeed;
        stats.attackCooldownTicks = heroTemplate.attackCooldownTicks;
        stats.attackRange = heroTemplate.attackRange;

        HeroLevelMatrix heroLevelMatrix = gameConfig.GetHeroLevelOverwriteMatrix(heroTemplate.id, level);
        if(heroLevelMatrix != null)
        {
            stats.health = heroLevelMatrix.health;  
            stats.attackPower = heroLevelMatrix.attackPower;
        }
        else
        {
            HeroLevelTemplate heroLevelTemplate =
                gameConfig.GetHeroLevelTemplate(heroTemplate.id, level);
            stats.health = heroLevelTemplate.health;
            stats.attackPower = heroLevelTemplate.attackPower;
        }

        return stats;
    }

	/// <summary>
	/// Integer percentage of a value, truncated: 30 of 250 gives 75, and 33 of 10 gives 3. The int
	/// form multiplies in int, so large products wrap in the default unchecked context; the long
	/// overload has more range.
	/// </summary>
	public int GetValuePercentageOfReferenceValue(int referenceValue, int percentageOfReferenceValue)
	{
		return (percentageOfReferenceValue * referenceValue) / 100;
	}

    public long GetValuePercentageOfReferenceValue(long referenceValue, long percentageOfReferenceValue)
    {
        return (percentageOfReferenceValue * referenceValue) / 100;
    }
}
