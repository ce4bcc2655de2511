/*
 * Fills one player's deck-setup dropdowns from battle config and mirrors the choices into the
 * selected* lists, which have read-only public access. Init sizes each list to the configured
 * maximum deck size with placeholder values, then wires three hero dropdowns and a team dropdown.
 * It also runs OnHeroChanged once per hero so the initial selection is filled in. OnHeroChanged
 * rebuilds that slot's spell, spell-level and hero-level dropdowns for the chosen hero template
 * and resets the slot's levels to 1.
 */
using snake.gameconfig;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using UnityEngine;

public class PlayerSimulationConfig: MonoBehaviour {
    public Text playerIdLabel;
    [Space]
    public Dropdown[] heroSelection;
    public Dropdown[] heroLevelSelection;
    public Dropdown[] heroSpellSelection;
    public Dropdown[] heroSpellLevelSelection;
    public Dropdown teamSelection;

    public List<string> selectedHeroes { get; private set; }
    public List<int> selectedHeroeLevels { get; private set; }

    public List<string> selectedSpells { get; private set; }
    public List<int> selectedSpellLevels { get; private set; }

    public int selectedTeam { get; private set; }

    List<string> listHeroTemplateIds;
    List<string> teamsIds;

    /// <summary>
    /// Collects the second '-'-separated part of every hero level id that contains the template id,
    /// in dictionary order; an id such as "abc-2" yields "2". Matching is a substring test, so any
    /// level id that merely contains the template id is included.
    /// </summary>
    List<string> GetHeroLevels(BattleConfigHandler battleConfigHandler, HeroTemplate heroTemplate) {
        var result = new List<string>();
        foreach (var item in battleConfigHandler.config.heroLevels.Values) {
            if (item.heroLevelId.Contains(heroTemplate.id)) {
                var splitId = item.heroLevelId.Split('-');
                result.Add(splitId[1]);
            }
        }
        return result;
    }


    /// <summary>
    /// Same extraction as GetHeroLevels, applied to spell level ids that contain spellId.
    /// </summary>
    List<string> GetSpellLevels(BattleConfigHandler battleConfigHandler, string spellId) {
        var result = new List<string>();
        var spellsLevel = battleConfigHandler.config.spellLevels.Values;
        foreach (var item in spellsLevel) {
            if (item.id.Contains(spellId)) {
                string[] splitId = item.id.Split('-');
                result.Add(splitId[1]);
            }
        }
        return result;
    }

    public void Init(string playerId, List<string> listHeroTemplate, List<string> teams, BattleConfigHandler battleConfigHandler) {
        playerIdLabel.text = playerId;
        listHeroTemplateIds = listHeroTemplate;
        teamsIds = teams;

        // Team 1 stays selected until the team dropdown raises onValueChanged.
        selectedTeam = 1;

        var maxHeroes = battleConfigHandler.config.root.battleConfig.maxNumberHeroesPerDeck;
        selectedHeroes = new List<string>(maxHeroes);
        selectedHeroeLevels = new List<int>(maxHeroes);
        selectedSpells = new List<string>(maxHeroes);
        selectedSpellLevels = new List<int>(maxHeroes);

        // "invalid" and -1 mark slots that no hero selection has filled yet.
        for (int i = 0; i < maxHeroes; i++) {
            selectedHeroes.Add("invalid");
            selectedHeroeLevels.Add(-1);
            selectedSpells.Add("invalid");
            selectedSpellLevels.Add(-1);
        }

        // Only slots 0 to 2 are wired, so each dropdown array needs at least three entries and the
        // lists at least three slots; the direct OnHeroChanged call fills each slot from the
        // dropdown's current value without waiting for input.
        heroSelection[0].AddOptions(listHeroTemplateIds);
        heroSelection[0].onValueChanged.AddListener((index) => { OnHeroChanged(battleConfigHandler, 0, index); });
        OnHeroChanged(battleConfigHandler, 0, heroSelection[0].value);

        heroSelection[1].AddOptions(listHeroTemplateIds);
        heroSelection[1].onValueChanged.AddListener((index) => { OnHeroChanged(battleConfigHandler, 1, index); });
        OnHeroChanged(battleConfigHandler, 1, heroSelection[1].value);

        heroSelection[2].AddOptions(listHeroTemplateIds);
        heroSelection[2].onValueChanged.AddListener((index) => { OnHeroChanged(battleConfigHandler, 2, index); });
        OnHeroChanged(battleConfigHandler, 2, heroSelection[2].value);

        teamSelection.AddOptions(teamsIds);
        teamSelection.onValueChanged.AddListener((index) => {
            // Team ids must parse as integers, since int.Parse throws otherwise; an out-of-range
            // index leaves selectedTeam unchanged.
            if (index < teamsIds.Count && index >= 0) selectedTeam = int.Parse(teamsIds[index]);
        });
    }

    void OnHeroChanged(BattleConfigHandler battleConfigHandler, int indexDeckHero, int indexSelectedHero) {
        // An out-of-range index keeps the slot's previous hero id, which on the first call is the
        // "invalid" placeholder, and the lookup below uses that id.
        if (indexSelectedHero < listHeroTemplateIds.Count && indexSelectedHero >= 0)
            selectedHeroes[indexDeckHero] = listHeroTemplateIds[indexSelectedHero];

        var heroTemplate = battleConfigHandler.config.HeroById(selectedHeroes[indexDeckHero]);
        // With no template, the slot's three dropdowns are emptied and unhooked, but
        // selectedSpells and both level lists keep their previous values.
        if (heroTemplate == null) {
            heroSpellSelection[indexDeckHero].ClearOptions();
            heroSpellSelection[indexDeckHero].onValueChanged.RemoveAllListeners();
            heroSpellLevelSelection[indexDeckHero].ClearOptions();
            heroSpellLevelSelection[indexDeckHero].onValueChanged.RemoveAllListeners();
            heroLevelSelection[indexDeckHero].ClearOptions();
            heroLevelSelection[indexDeckHero].onValueChanged.RemoveAllListeners();
            return;
        }

        heroSpellSelection[indexDeckHero].ClearOptions();
        heroSpellSelection[indexDeckHero].AddOptions(heroTemplate.spellsTemplateId);

        heroSpellSelection[indexDeckHero].onValueChanged.RemoveAllListeners();
        heroSpellSelection[indexDeckHero].onValueChanged.AddListener((indexSpell) => {
            // Picking a spell stores its id, reloads the level dropdown for that spell and resets
            // the stored level to 1.
            var spellId = heroTemplate.spellsTemplateId[indexSpell];
            selectedSpells[indexDeckHero] = spellId;

            var listLevels = GetSpellLevels(battleConfigHandler, spellId);

            heroSpellLevelSelection[indexDeckHero].ClearOptions();
            heroSpellLevelSelection[indexDeckHero].AddOptions(listLevels);
            selectedSpellLevels[indexDeckHero] = 1;
        });

        // The template's first spell is the default, so the template must list at least one spell.
        var listSpellLevel = GetSpellLevels(battleConfigHandler, heroTemplate.spellsTemplateId[0]);

        heroSpellLevelSelection[indexDeckHero].ClearOptions();
        heroSpellLevelSelection[indexDeckHero].AddOptions(listSpellLevel);

        // Dropdown indices are zero-based while levels start at 1: option 0 selects level 1 and
        // option 2 selects level 3.
        heroSpellLevelSelection[indexDeckHero].onValueChanged.AddListener((levelIndex) => selectedSpellLevels[indexDeckHero] = levelIndex + 1);

        selectedSpellLevels[indexDeckHero] = 1;
        selectedSpells[indexDeckHero] = heroTemplate.spellsTemplateId[0];

        // Levels
        var listHeroLevel = GetHeroLevels(battleConfigHandler, heroTemplate);

        heroLevelSelection[indexDeckHero].ClearOptions();
        heroLevelSelection[indexDeckHero].AddOptions(listHeroLevel);

        heroLevelSelection[indexDeckHero].onValueChanged.AddListener((levelHero) => selectedHeroeLevels[indexDeckHero] = levelHero + 1);

        selectedHeroeLevels[indexDeckHero] = 1;
    }
}
