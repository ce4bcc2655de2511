/*
 * Fills a spell widget's optional parts (icon, cooldown text, level text, name and upgrade bar),
 * skipping any that are not assigned. InitDependencies must run first. ShowBasicSpell shows a
 * template with blank cost and level. The battle-hero overload shows a hero's spell cooldown and
 * level, and the PlayerHeroSpellTO overload adds upgrade progress. ShowEmpty hides the icon and
 * clears the texts.
 */
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using UnityEngine;
using UnityEngine.UI;

public class SpellDisplay : MonoBehaviour
{
	GlobalContext globalContext;
	UserProfile localPlayer;
	LocalisationRepository localisationRepository;
	PlayerBasicService playerBasicService;
	GameLogicHandler gameLogicHandler;

	/// <summary>
	/// Set only by ShowBasicSpell; the PlayerHeroSpellTO overload relies on it for cooldown and
	/// rank.
	/// </summary>
	private SpellTemplate spellTemplate;

	public Image icon;
	[SerializeField] private TMPro.TextMeshProUGUI costDisplayText;
	[SerializeField] private TMPro.TextMeshProUGUI levelDisplayText;
	[SerializeField] private TMPro.TextMeshProUGUI spellNameText;
	[SerializeField] private UpgradeBar spellUpgradeBar;

	[SerializeField] private SpellDisplayType spellDisplayType = SpellDisplayType.Icon;

	/// <summary>
	/// When true, the level text is the localized "HeroLevelPrefix" followed by the level, e.g.
	/// "&lt;prefix&gt; 3".
	/// </summary>
	[SerializeField] private bool useLevelPrefix = true;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		localisationRepository = globalContext.localisationRepository;
		localPlayer = globalContext.GetLocalPlayer();
		playerBasicService = globalContext.playerBasicService;
		gameLogicHandler = globalContext.GetGameLogicHandler();

		if (spellUpgradeBar != null)
		{
			spellUpgradeBar.InitDependencies(globalContext.prefabPool);
		}
	}

	/// <summary>
	/// Resolves the template id through the config, then picks the matching hero from the list.
	/// </summary>
	public void ShowPlayerSpell(List<BattlePlayerInitHeroTO> heroes, string heroTemplateId)
	{
		var heroTemplate = globalContext.gameConfigHandler.config.HeroById(heroTemplateId);

		var playerHero = GetHeroByTemplateId(heroes, heroTemplate.id);

		ShowPlayerSpell(playerHero);
	}

	public void ShowBasicSpell(string spellTemplateId)
	{
		spellTemplate = globalContext.gameConfigHandler.config.GetSpellTemplate(spellTemplateId);

		if (icon != null)
		{
			icon.enabled = true;
			globalContext.uiHelper.SetSpellIcon(spellTemplate, icon, spellDisplayType);
		}
		if (costDisplayText != null)
		{
			costDisplayText.text = string.Empty;
		}

		if (spellNameText != null)
		{
			spellNameText.text = localisationRepository.GetSpellName(spellTemplate.id);
		}

		if (levelDisplayText != null)
		{
			levelDisplayText.text = string.Empty;
		}

		if (spellUpgradeBar != null)
		{
			spellUpgradeBar.InitEmpty(string.Empty);
		}
	}

	private void ShowPlayerSpell(BattlePlayerInitHeroTO battlePlayerInitHero)
	{
		// This local hides the field, so the field keeps whatever ShowBasicSpell last stored.
		var spellTemplate = globalContext.gameConfigHandler.config.GetSpellTemplate(battlePlayerInitHero.spellTemplateId);

		if (icon != null)
		{
			icon.enabled = true;
			globalContext.uiHelper.SetSpellIcon(spellTemplate, icon, spellDisplayType);
		}
		if (costDisplayText != null)
		{
			// The cost slot shows the spell's cooldown in ticks.
			costDisplayText.text = spellTemplate.cooldownTicks.ToString();
		}
		if (levelDisplayText != null)
		{
			if (useLevelPrefix)
			{
				levelDisplayText.text = $"{localisationRepository.GetTranslation("HeroLevelPrefix")} {battlePlayerInitHero.spellLevel}";
			}
			else
			{
				levelDisplayText.text = $"{battlePlayerInitHero.spellLevel}";
			}
		}

		if (spellNameText != null)
		{
			spellNameText.text = localisationRepository.GetSpellName(spellTemplate.id);
		}

		if (spellUpgradeBar != null)
		{
			spellUpgradeBar.InitEmpty(string.Empty);
		}
	}

	/// <summary>
	/// Calls ShowBasicSpell first to set the field, icon and name, then overwrites the level and
	/// cost. A spell at level 2 looks up its rank's matrix at level 3; with no row the bar shows
	/// the max-level text, otherwise stardust progress.
	/// </summary>
	public void ShowPlayerSpell(PlayerHeroSpellTO playerHeroSpell, string heroTemplateId)
	{
		ShowBasicSpell(playerHeroSpell.spellTemplateId);

		if (levelDisplayText != null)
		{
			if (useLevelPrefix)
			{
				levelDisplayText.text = $"{localisationRepository.GetTranslation("HeroLevelPrefix")} {playerHeroSpell.spellLevel}";
			}
			else
			{
				levelDisplayText.text = $"{playerHeroSpell.spellLevel}";
			}
		}
		if (costDisplayText != null)
		{
			costDisplayText.text = spellTemplate.cooldownTicks.ToString();
		}

		int nextLevel = playerHeroSpell.spellLevel + 1;
		RankLevelUpMatrix nextLevelSpellConfig = globalContext.gameConfigHandler.config.GetSpellLevelUpMatrix(spellTemplate.rank, nextLevel);

		if (spellUpgradeBar != null)
		{
			if (nextLevelSpellConfig == null)
			{
				spellUpgradeBar.InitEmpty(localisationRepository.GetTranslation("SpellAtMaxLevel"));
			}
			else
			{
				int totalCost = nextLevelSpellConfig == null ? -1 : nextLevelSpellConfig.cost;
				int currentCost = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Stardusts, spellTemplate.id);
				bool enoughStardustsToUpgrade = gameLogicHandler.EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, spellTemplate.id);
				spellUpgradeBar.Init(totalCost, currentCost, enoughStardustsToUpgrade);
			}
		}
	}

	/// <summary>
	/// Linear search returning the first hero with the id, or null if none matches.
	/// </summary>
	BattlePlayerInitHeroTO GetHeroByTemplateId(List<BattlePlayerInitHeroTO> heroes, string heroTemplateId)
	{
		for (int i = 0; i < heroes.Count; i++)
		{
			var hero = heroes[i];
			if (hero.heroTemplateId == heroTemplateId)
			{
				return hero;
			}
		}

		return null;
	}

	/// <summary>
	/// Leaves the name text and upgrade bar as they were.
	/// </summary>
	public void ShowEmpty()
	{
		if (icon != null)
		{
			icon.enabled = false;
		}
		if (costDisplayText != null)
		{
			costDisplayText.text = string.Empty;
		}
		if (levelDisplayText != null)
		{
			levelDisplayText.text = string.Empty;
		}
	}
}
