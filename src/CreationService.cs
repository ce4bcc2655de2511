/*
 * Builds a BattleParticipantTO for one player from lists of hero and spell template ids and
 * levels, filling player info and trophy fields with fixed values. A hero is created for each
 * template id the config knows, each with one unlocked spell.
 */
using System.Collections.Generic;
using common.dependency;
using snake.game.model;
using snake.gameconfig;

[Bean.ConstructorInjection]
public class CreationService
{
    /// <summary>
    /// The four lists are read in parallel by index, so the spell and level lists must be at least
    /// as long as heroTemplateIds. Name defaults to the player id, level to 1, portrait to empty
    /// and every trophy value to 0.
    /// </summary>
    public BattleParticipantTO CreateBattleParticipantTO(string playerId, int teamId, List<string> heroTemplateIds,
        List<string> spellTemplates, List<int> heroLevels, List<int> spellLevels, GameConfig battleConfig)
    {
        BattleParticipantTO battleParticipant = new BattleParticipantTO();
        battleParticipant.playerId = playerId;
        battleParticipant.teamId = teamId;
        
        //Given infos
        battleParticipant.playerInfo = new PlayerInfoTO();
        battleParticipant.playerInfo.level = 1;
        battleParticipant.playerInfo.playerId = playerId;
        battleParticipant.playerInfo.name = playerId;
        battleParticipant.playerInfo.portrait = string.Empty;
        battleParticipant.playerInfo.trophyCount = 0;
        
        //Constant infos
        battleParticipant.trophiesForDraw = 0;
        battleParticipant.trophiesForWin = 0;
        battleParticipant.trophiesForLose = 0;
        battleParticipant.trophyCount = 0;
        
        battleParticipant.heroes = new List<PlayerHeroTO>(heroTemplateIds.Count);
        for (int i = 0; i < heroTemplateIds.Count; i++)
        {
            string heroTemplateId = heroTemplateIds[i];
            HeroTemplate heroTemplate = battleConfig.HeroById(heroTemplateId);
            // A template id missing from the config is skipped, so the hero list can be shorter
            // than the input lists.
            if (heroTemplate == null)
                continue;

            string spellTemplateId = spellTemplates[i];
            int heroLevel = heroLevels[i];
            int spellLevel = spellLevels[i];

            PlayerHeroTO playerHero = CreatePlayerHeroTO(battleConfig, heroTemplateId, spellTemplateId, heroLevel, spellLevel);
            if (playerHero != null)
            {
                battleParticipant.heroes.Add(playerHero);
            }
        }

        return battleParticipant;
    }

    /// <summary>
    /// Returns null for an unknown template id. The chosen spell is both the current spell and the
    /// single unlockedSpells entry, keyed by its template id; unlockedSkinIds starts empty.
    /// </summary>
    private PlayerHeroTO CreatePlayerHeroTO(GameConfig battleConfig, string heroTemplateId, string spellTemplateId, int level, int spellLevel)
    {
        HeroTemplate heroTemplate = battleConfig.HeroById(heroTemplateId);
        if (heroTemplate == null)
        {
            return null;
        }
            
        PlayerHeroTO hero = new PlayerHeroTO();
        hero.heroTemplateId = heroTemplateId;
        hero.level = level;
        
        hero.currentSpellTemplateId = spellTemplateId;
        PlayerHeroSpellTO spell = new PlayerHeroSpellTO();
        spell.spellLevel = spellLevel;
        spell.spellTemplateId = hero.currentSpellTemplateId;
        hero.unlockedSpells.Add(spell.spellTemplateId, spell);
        hero.unlockedSkinIds = new List<string>();
        return hero;
    }
}
