/*
 * Static helpers that check, through GameLogicHandler, whether the local player can afford hero or
 * spell upgrades. The two Get methods scan unlocked heroes in the dictionary's enumeration order
 * and return the first matching hero template id, or null when none match or no heroes are
 * unlocked.
 */
using snake.game.model;

public static class PlayerHeroHelper
{
    /// <summary>
    /// Returns true if the hero's level can be raised with pieces, or if any of its unlocked spells
    /// can be upgraded with stardust. A hero that is not unlocked gets only the level check.
    /// </summary>
    public static bool EnoughPiecesToUpgradeAnything(string heroTemplateId, GameLogicHandler gameLogicHandler, UserProfile localPlayer)
    {
        // HERO LEVEL UP CHECKS
        if (gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, heroTemplateId))
        {
            return true;
        }

        // SKILL LEVEL UP CHECKS
        PlayerHeroTO hero;
        if (localPlayer.player.heroes.unlockedHeroes.TryGetValue(heroTemplateId, out hero))
        {
            foreach (var skillId in hero.unlockedSpells.Keys)
            {
                if (gameLogicHandler.EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, skillId))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static string GetFirstHeroAvailableToUpgrade(GameLogicHandler gameLogicHandler, UserProfile localPlayer)
    {
        // HERO LEVEL UP CHECKS
        foreach (var hero in localPlayer.player.heroes.unlockedHeroes.Values)
        {
            // Both pieces and stardust must suffice here, whereas EnoughPiecesToUpgradeAnything
            // checks pieces only for the level.
            if (gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, hero.heroTemplateId) &&
                gameLogicHandler.EnoughStardustsToUpgradeHero(localPlayer, hero.heroTemplateId))
            {
                return hero.heroTemplateId;
            }
        }
        return null;
    }

    public static string GetFirstHeroAvailableToUpgradeSpell(GameLogicHandler gameLogicHandler, UserProfile localPlayer)
    {
        // SKILL LEVEL UP CHECKS
        foreach (var hero in localPlayer.player.heroes.unlockedHeroes.Values)
        {
            // Only each hero's current spell is checked, not all of its unlocked spells.
            var spell = hero.unlockedSpells[hero.currentSpellTemplateId];
            if (gameLogicHandler.EnoughStardustsToUpgradeSpell(localPlayer, spell, hero.heroTemplateId))
            {
                return hero.heroTemplateId;
            }
        }
        return null;
    }
}
