/*
 * Popup for one hero spell, showing its icon display, localised name and description, a list of
 * stat rows and an upgrade button. That button is gated by the hero level required for the next
 * spell level and by the player's stardust. InitDependencies caches config and services and must
 * run first. Init builds everything from a PlayerHeroSpellTO, and UpdateSpell refreshes the text
 * and animates the existing rows, falling back to Init when the number of stats changes. Clicking
 * upgrade opens a purchase confirmation priced from the next level's matrix, and the supplied
 * callback's bool result decides whether the display refreshes.
 */
using System;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.requirements;
using snake.gameconfig.spells;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SpellStatsPopup : MonoBehaviour
{
	private GlobalContext globalContext;
	private GameLogicHandler gameLogicHandler;
	private UserProfile localPlayer;
	private GameConfig gameConfig;
	private RootUI rootUI;
	private GameConfigHandler gameConfigHandler;

	private PlayerHeroSpellTO playerHeroSpell;
	private SpellTemplate spellTemplate;

	[SerializeField]
	private SpellDisplay spellDisplay;

	[SerializeField]
	private SpellViewStatDisplay statDisplayPrefab;
	[SerializeField]
	private Transform statDisplayParent;

	[SerializeField]
	private TextMeshProUGUI spellDescriptionTitle;
	[SerializeField]
	private TextMeshProUGUI spellDescriptionText;
	[SerializeField]
	private GameObject spellDescriptionObject;

	[SerializeField]
	private TextMeshProUGUI cannotUpgradeText;
	[SerializeField]
	private Button upgradeButton;

	[SerializeField]
	private Button infoButton;

	[SerializeField]
	private GameObject aimIcon;

	[SerializeField]
	private Button backgroundButton;

	/// <summary>
	/// One row per stat, in the order GetStats returns; UpdateSpell pairs rows with stats by index,
	/// so this count must match the stat list.
	/// </summary>
	private List<SpellViewStatDisplay> spellViewStatDisplays = new List<SpellViewStatDisplay>();

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		gameConfig = globalContext.gameConfigHandler.config;
		gameLogicHandler = globalContext.GetGameLogicHandler();
		localPlayer = globalContext.GetLocalPlayer();
		rootUI = globalContext.GetRootUI();
		gameConfigHandler = globalContext.gameConfigHandler;
		spellDisplay.InitDependencies(globalContext);
	}

	public void Init(PlayerHeroSpellTO playerHeroSpell, string heroTemplateId, Func<string, string, bool> OnUpgradeClicked)
	{
		this.playerHeroSpell = playerHeroSpell;
		spellTemplate = gameConfig.GetSpellTemplate(playerHeroSpell.spellTemplateId);
		spellDisplay.ShowPlayerSpell(playerHeroSpell, heroTemplateId);

		spellDescriptionTitle.text = globalContext.localisationRepository.GetSpellName(spellTemplate.id);
		spellDescriptionText.text = spellTemplate.GetDescription(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel);

		// Rows are rebuilt from scratch; Unity's Destroy is deferred to the end of the frame, so
		// the old children disappear only after this method returns.
		spellViewStatDisplays.Clear();
		foreach (Transform child in statDisplayParent)
		{
			Destroy(child.gameObject);
		}

		// Next-level differences are shown only when the player can afford the upgrade; the loop
		// indexes nextStats with the current stats' indices, assuming both lists have the same
		// length.
		bool enoughStardustsToUpgrade = gameLogicHandler.EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, playerHeroSpell.spellTemplateId);
		if (enoughStardustsToUpgrade)
		{
			List<SpellViewStat> nextStats = spellTemplate.GetStats(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel + 1);
			List<SpellViewStat> currentStats = spellTemplate.GetStats(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel);

			for (int i = 0; i < currentStats.Count; i++)
			{
				SpellViewStatDisplay spellViewStatDisplay = Instantiate(statDisplayPrefab);
				spellViewStatDisplay.transform.SetParent(statDisplayParent, false);
				// A non-empty difference string makes ShowStat colour the row green.
				spellViewStatDisplay.ShowStat(currentStats[i], currentStats[i].GetDifference(nextStats[i]));
				spellViewStatDisplays.Add(spellViewStatDisplay);
			}
		}
		else
		{
			List<SpellViewStat> stats = spellTemplate.GetStats(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel);

			for (int i = 0; i < stats.Count; i++)
			{
				SpellViewStatDisplay spellViewStatDisplay = Instantiate(statDisplayPrefab);
				spellViewStatDisplay.transform.SetParent(statDisplayParent, false);
				spellViewStatDisplay.ShowStat(stats[i]);
				spellViewStatDisplays.Add(spellViewStatDisplay);
			}
		}

		// canUpgrade stays true when there is no matrix for the next level or no hero-level gate;
		// the cannot-upgrade text is then hidden and keeps whatever text it had.
		bool canUpgrade = true;
		int nextSpellLevel = playerHeroSpell.spellLevel + 1;
		// Looked up for level + 1 because the requirements belong to the level being bought; a spell at
		// its top level has none.
		RankLevelUpMatrix levelUpMatrix = gameConfigHandler.config.GetSpellLevelUpMatrix(spellTemplate.rank, nextSpellLevel);
		// Find returns the first HeroLevelGateRequirement; any other requirement types in the
		// matrix do not affect this check.
		HeroLevelGateRequirement heroLevelGateReq = levelUpMatrix == null ? null : (HeroLevelGateRequirement)levelUpMatrix.requirements.Find(r => r is HeroLevelGateRequirement);
		if (heroLevelGateReq != null)
		{
			canUpgrade = heroLevelGateReq.IsValid(globalContext, heroTemplateId);
			// The required hero level fills the format placeholder of the localised message, for
			// example level 10 produces the message with 10 in place of {0}.
			cannotUpgradeText.text = string.Format(globalContext.localisationRepository.GetTranslation("UpgradeLevelNotReached_HeroProfilePopup"), heroLevelGateReq.level);
		}
		// The two checks differ in effect: a failed hero-level gate hides the button, while too
		// little stardust leaves it visible but not interactable.
		upgradeButton.gameObject.SetActive(canUpgrade);
		cannotUpgradeText.gameObject.SetActive(!canUpgrade);

		bool isSpellUpgradeValid = gameLogicHandler.EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, playerHeroSpell.spellTemplateId);
		upgradeButton.interactable = isSpellUpgradeValid;
		globalContext.uiHelper.SetControlLabel(upgradeButton.gameObject, "UpgradeSpell_HeroProfilePopup", globalContext.localisationRepository);
		if (upgradeButton != null)
		{
			// With a null callback, the button keeps whatever listeners it already had.
			if (OnUpgradeClicked != null)
			{
				upgradeButton.onClick.RemoveAllListeners();
				upgradeButton.onClick.AddListener(() =>
				{
					// The lambda captures the playerHeroSpell passed to Init, so the next level is
					// computed from that object's spellLevel at click time rather than fixed when
					// the listener is added.
					ShowConfirmationSpellUpdate(playerHeroSpell.spellLevel + 1, heroTemplateId, OnUpgradeClicked);
				});
			}
		}

        // Only spells that cannot aim hide the icon; for other spells the icon is left in its
        // current state.
        if (spellTemplate.canAim == false)
        {
            aimIcon.SetActive(false);
        }

		// The description starts hidden on each Init; the info button toggles it, and the
		// background button closes it.
		spellDescriptionObject.SetActive(false);
		infoButton.onClick.RemoveAllListeners();
		infoButton.onClick.AddListener(() =>
		{
			spellDescriptionObject.SetActive(!spellDescriptionObject.activeSelf);
		});

		backgroundButton.onClick.RemoveAllListeners();
		backgroundButton.onClick.AddListener(() =>
		{
			spellDescriptionObject.SetActive(false);
		});
	}

	public void UpdateSpell(PlayerHeroSpellTO newPlayerSpell, string heroTemplateId, Func<string, string, bool> OnUpgradeClicked)
	{
		playerHeroSpell = newPlayerSpell;

		spellTemplate = gameConfig.GetSpellTemplate(playerHeroSpell.spellTemplateId);
		spellDisplay.ShowPlayerSpell(playerHeroSpell, heroTemplateId);
		spellDescriptionText.text = spellTemplate.GetDescription(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel);
		
		List<SpellViewStat> stats = spellTemplate.GetStats(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel);
		// A change in the number of stats cannot be mapped onto the existing rows, so the popup is
		// rebuilt fully, and the buttons are rewired as well.
		if (stats.Count != spellViewStatDisplays.Count)
		{
			Init(newPlayerSpell, heroTemplateId, OnUpgradeClicked);
		}
		else
		{
			List<SpellViewStat> nextStats = spellTemplate.GetStats(gameConfig, globalContext.localisationRepository, playerHeroSpell.spellLevel + 1);
			// When the next level's stat list has the same count, rows animate with differences.
			// Otherwise they animate to the new values with no difference text. Unlike Init, this
			// path does not check stardust.
			if (nextStats.Count == spellViewStatDisplays.Count)
			{
				for (int i = 0; i < spellViewStatDisplays.Count; i++)
				{
					spellViewStatDisplays[i].UpdateStat(stats[i], stats[i].GetDifference(nextStats[i]));
				}
			}
			else
			{
				for (int i = 0; i < spellViewStatDisplays.Count; i++)
				{
					spellViewStatDisplays[i].UpdateStat(stats[i]);
				}
			}
		}
	}

	/// <summary>
	/// The cost is read from the matrix of nextSpellLevel, taken from the current spell level when
	/// the button is clicked.
	/// </summary>
	private void ShowConfirmationSpellUpdate(int nextSpellLevel, string heroTemplateId, Func<string, string, bool> onSpellUpgradeConfirmed)
	{
		ConfirmationPurchasePopup confirmationPopup = rootUI.ShowPurchaseConfirmationPopup("HeroProfile");
		SpellTemplate spellTemplate = gameConfig.GetSpellTemplate(playerHeroSpell.spellTemplateId);
		RankLevelUpMatrix levelUpMatrix = gameConfigHandler.config.GetSpellLevelUpMatrix(spellTemplate.rank, nextSpellLevel);
		int upgradeCostStardust = levelUpMatrix.cost;
		string title = globalContext.localisationRepository.GetTranslation("Upgrade_Popup_Title_Spell_HeroProfilePopup");
		string text = globalContext.localisationRepository.GetTranslation("Upgrade_Popup_Msg_Spell_HeroProfilePopup");
		confirmationPopup.Init(
			title,
			text,
			CurrencyType.Stardusts,
			() =>
			{
				// The callback receives the hero template id and spell template id; true means the
				// upgrade happened, and the refresh then redraws from the playerHeroSpell field
				// and rechecks stardust.
				bool upgraded = onSpellUpgradeConfirmed(heroTemplateId, playerHeroSpell.spellTemplateId);
				if (upgraded)
				{
					spellDisplay.ShowPlayerSpell(playerHeroSpell, heroTemplateId);
					bool isSpellUpgradeValid = gameLogicHandler.EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, playerHeroSpell.spellTemplateId);
					upgradeButton.interactable = isSpellUpgradeValid;
				}
			},
			null,
			upgradeCostStardust,
			false);
	}

	/// <summary>
	/// Exposes the upgrade button's game object to callers outside the popup.
	/// </summary>
	public GameObject GetUpgradeButton()
	{
		return upgradeButton.gameObject;
	}
}
