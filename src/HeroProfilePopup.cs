/*
 * Shows one player hero's profile (name, 3D model, current spell, stat rows and a skin picker)
 * with use and upgrade buttons. InitDependencies caches services from the GlobalContext and must
 * run before Init, which reads them. Init must in turn run before Start, because RefreshButtons
 * reads playerHero and heroTemplate. An upgrade goes from the upgrade button through a purchase
 * confirmation to OnIncreaseHeroLevelClicked, which on success swaps in the new hero record and
 * refreshes buttons, stats and effects. Spell upgrades come back through the OnUpgradeSpellClicked
 * callback handed to the spell panel. Browsing skins only previews them; the chosen skin is
 * applied by ChangeSkinToSelected when the popup closes.
 */
using System;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HeroProfilePopup : UIPopup
{
	GlobalContext globalContext;
	UIHelper uiHelper;
	GameLogicHandler gameLogicHandler;
	LocalisationRepository localisationRepository;
	UserProfile localPlayer;
	RootUI rootUI;
	GameConfigHandler gameConfigHandler;

	[Header("Hero")]
	[SerializeField] private PlayerHeroDisplay playerHeroDisplay;
	[SerializeField] private TextMeshProUGUI titleText;
	[SerializeField] private Button useHeroButton;
	[SerializeField] private Button upgradeHeroButton;
	[SerializeField] private HeroLevelUpAnimationParticles upgradeHeroParticles;
	[SerializeField] private HeroLevelUpAnimationParticles upgradeSpellParticles;
    [SerializeField] private CurrencyAnimator levelUpAnimation;

	[Header("Hero Model")]
	[SerializeField] private UIHeroController uiHeroController;
	[SerializeField] private UIElementRotator heroRotator;

	[Header("Skins")]
	[SerializeField] private IntSpinner skinSelectionSpinner;
	[SerializeField] private GameObject lockedSkinObject;
	[SerializeField] private UpgradeBar skinUnlockSlider;
	[SerializeField] private SelectionDot skinSelectionDotPrefab;
	[SerializeField] private Transform skinSelectionDotParent;
	/// <summary>
	/// One dot per entry of skinTemplateIds, in the same order, so a dot's index is a skin index.
	/// </summary>
	private List<SelectionDot> skinSelectionDots;
	/// <summary>
	/// Index into skinTemplateIds; it is set from the spinner while previewing and read when the
	/// popup closes.
	/// </summary>
	private int currentSkinIndex;
	/// <summary>
	/// Entry 0 is always null for the default skin, followed by the template's skin ids.
	/// </summary>
	private List<string> skinTemplateIds;

	[Header("Spells")]
	[SerializeField] SpellStatsPopup spellStatsDisplay;

	[Header("Stats")]
	[SerializeField] HeroStatDisplay heroStatDisplayPrefab;
	[SerializeField] Transform heroStatDisplayParent;

	List<HeroStatDisplay> heroStatDisplays = new List<HeroStatDisplay>();

	private HeroTemplate heroTemplate;
	private PlayerHeroTO playerHero;

	private Action<string> onUpgraded;

	/// <summary>
	/// Falls back to entry 0, the null default, when the index is out of range, for example -1 when
	/// IndexOf does not find the hero's current skin.
	/// </summary>
	private string currentSkinId
	{
		get {
			if (currentSkinIndex >= 0 && currentSkinIndex < skinTemplateIds.Count) {
				return skinTemplateIds[currentSkinIndex];
			}
			return skinTemplateIds[0];
		}
	}

	/// <summary>
	/// True only for index 0, the null entry that InitializeSkins inserts for the default skin.
	/// </summary>
	public bool defaultSkinSelected
	{
		get {
			return currentSkinIndex == 0;
		}
	}

	void Start() {
		RefreshButtons();
	}

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		gameLogicHandler = globalContext.GetGameLogicHandler();
		localPlayer = globalContext.GetLocalPlayer();
		uiHelper = globalContext.uiHelper;
		localisationRepository = globalContext.localisationRepository;
		rootUI = globalContext.GetRootUI();
		gameConfigHandler = globalContext.gameConfigHandler;

		playerHeroDisplay.InitDependencies(globalContext);
		spellStatsDisplay.InitDependencies(globalContext);
		uiHeroController.InitDependencies(globalContext);
	}

	/// <summary>
	/// onUsed fires only if the hero is unlocked when the use button is pressed; onUpgraded is kept
	/// for spell upgrades and also passed on to the hero-upgrade confirmation.
	/// </summary>
	public void Init(PlayerHeroTO playerHero, Action<string> onUsed, Action<string> onUpgraded = null)
	{
		this.playerHero = playerHero;
		heroTemplate = globalContext.gameConfigHandler.config.HeroById(playerHero.heroTemplateId);
        this.onUpgraded = onUpgraded;

		titleText.text = localisationRepository.GetHeroName(playerHero.heroTemplateId);
        levelUpAnimation.gameObject.SetActive(false);

		if (useHeroButton != null && onUsed != null)
		{
			useHeroButton.onClick.AddListener(() => {
				// Checked at click time rather than at Init, so an unlock that happens while the
				// popup is open still counts.
				if (localPlayer.player.heroes.unlockedHeroes.ContainsKey(playerHero.heroTemplateId)) {
					onUsed(heroTemplate.id);
				}
			});
		}
		// The use button closes the popup whether or not onUsed was called.
		useHeroButton.onClick.AddListener(Close);
		upgradeHeroButton.onClick.AddListener(() => {
			var dialog = rootUI.ShowPurchaseConfirmationPopup(GetPopupID());

			// The price shown is that of the next level, e.g. level 3 looks up the matrix row for
			// the hero's rank at level 4; with no row the cost shown is 0.
			int nextLevel = this.playerHero.level + 1;
			RankLevelUpMatrix nextLevelHeroConfig = gameConfigHandler.config.GetHeroLevelUpMatrix(heroTemplate.rank, nextLevel);

			int cost = nextLevelHeroConfig != null ? nextLevelHeroConfig.cost : 0;
			string title = globalContext.localisationRepository.GetTranslation("Upgrade_Popup_Title_HeroProfilePopup");
			string message = globalContext.localisationRepository.GetTranslation("Upgrade_Popup_Msg_HeroProfilePopup");
			dialog.Init(title, message, CurrencyType.Stardusts, () => {
				// Reads the field, not Init's parameter, so a second upgrade in the same popup
				// starts from the record stored after the first one.
				OnIncreaseHeroLevelClicked(this.playerHero, onUpgraded);
			}, null, cost, false, null, null);
		});

		playerHeroDisplay.ShowHero(playerHero, false);
		uiHeroController.ShowHero(playerHero);
		ShowSpellInfo(playerHero.currentSpellTemplateId);

		InitializeSkins();

		InitHeroStats();

		// Commits the previewed skin choice when the popup closes.
		AddCloseAction(ChangeSkinToSelected);
	}

	void OnIncreaseHeroLevelClicked(PlayerHeroTO playerHero, Action<string> onUpgraded)
	{
		// The old level is saved before the upgrade so the animation can run from it to the new
		// one, e.g. 4 to 5.
		int lv = playerHero.level;
		UpgradeHeroResult result = gameLogicHandler.LevelUpHero(localPlayer, heroTemplate.id);
		if (result == UpgradeHeroResult.Success) {
			// Both the local parameter and the playerHero field are reassigned to the upgraded hero.
			var upgradedHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(playerHero.heroTemplateId);
			if (upgradedHero != null) {
				playerHero = upgradedHero;
				this.playerHero = upgradedHero;
			}
			playerHeroDisplay.ShowHero(playerHero, false);
			upgradeHeroParticles.Play();
            
            levelUpAnimation.gameObject.SetActive(true);
            levelUpAnimation.BeginAnimation(lv, playerHero.level);

			// Piece counts changed, so the upgrade button's state and labels are recomputed before
			// the stat rows are refreshed.
			RefreshButtons();
			UpgradeHeroStats();

			if (onUpgraded != null) {
				onUpgraded(heroTemplate.id);
			}

			// Resets the model's rotation before firing the "level-up" animator trigger.
			heroRotator.ResetRotation();
			uiHeroController.hero3DAnimator.SetTrigger("level-up");
		}
		else {
			string title = globalContext.localisationRepository.GetTranslation("UnlockHero_FailureTitle");
			string message = globalContext.localisationRepository.GetTranslation("UnlockHero_FailureMessage");
			string closeButton = globalContext.localisationRepository.GetTranslation("OK_Default");
			MNPopupHelper.ShowMNPopup(title, message, closeButton, null);
		}
	}

	/// <summary>
	/// The use button has three states: locked, already in the current deck, or usable (the only
	/// interactable one). The upgrade button is interactable only when there are enough pieces; its
	/// label reads Upgrade for an unlocked hero, Unlock when the hero is locked but affordable, and
	/// Locked otherwise.
	/// </summary>
	private void RefreshButtons() {
		bool heroUnlocked = localPlayer.player.heroes.unlockedHeroes.ContainsKey(playerHero.heroTemplateId);
		bool heroInDeck = localPlayer.player.battle.IsHeroInCurrentDeck(playerHero.heroTemplateId);

		if (!heroUnlocked)
		{
			uiHelper.SetControlLabel(useHeroButton.gameObject, "HeroLocked_HeroProfilePopup", globalContext.localisationRepository);
			useHeroButton.interactable = false;
		}
		else if (heroInDeck) {
			uiHelper.SetControlLabel(useHeroButton.gameObject, "HeroInDeck_HeroProfilePopup", globalContext.localisationRepository);
			useHeroButton.interactable = false;
		}
		else {
			uiHelper.SetControlLabel(useHeroButton.gameObject, "UseHero_HeroProfilePopup", globalContext.localisationRepository);
			useHeroButton.interactable = true;
		}

		bool heroUnlockable = gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, heroTemplate.id);
		upgradeHeroButton.interactable = heroUnlockable;
		if (heroUnlocked) {
			uiHelper.SetControlLabel(upgradeHeroButton.gameObject, "UpgradeHero_HeroProfilePopup", globalContext.localisationRepository);
		}
		else if (heroUnlockable) {
			uiHelper.SetControlLabel(upgradeHeroButton.gameObject, "UnlockHero_HeroProfilePopup", globalContext.localisationRepository);
		}
		else
		{
			uiHelper.SetControlLabel(upgradeHeroButton.gameObject, "HeroLocked_HeroProfilePopup", globalContext.localisationRepository);
		}

		ShowSpellInfo(playerHero.currentSpellTemplateId);
	}

	/// <summary>
	/// A hero with two skins yields [null, s1, s2], a spinner range of 0 to 2 and three dots. A
	/// null currentSkinId matches entry 0.
	/// </summary>
	void InitializeSkins()
	{
		skinTemplateIds = new List<string>(heroTemplate.skinIds.Count + 1);
		skinTemplateIds.Add(null); //this is for "Default"
		skinTemplateIds.AddRange(heroTemplate.skinIds);

		currentSkinIndex = skinTemplateIds.IndexOf(playerHero.currentSkinId);
		lockedSkinObject.SetActive(false);

		skinSelectionSpinner.minValue = 0;
		skinSelectionSpinner.maxValue = skinTemplateIds.Count - 1;

		skinSelectionSpinner.SetValue(currentSkinIndex, false);
		// The listener is added after the initial SetValue, so setting the starting index does not
		// run PreviewSkin.
		skinSelectionSpinner.onValueChanged.AddListener(PreviewSkin);

		skinSelectionDots = new List<SelectionDot>(skinTemplateIds.Count);
		for (int i = 0; i < skinTemplateIds.Count; i++) {
			SelectionDot newSelectionDot = GameObject.Instantiate(skinSelectionDotPrefab);
			newSelectionDot.transform.SetParent(skinSelectionDotParent, false);
			newSelectionDot.SetSelected(i == currentSkinIndex, false);
			skinSelectionDots.Add(newSelectionDot);
		}
	}

	/// <summary>
	/// Shows the model in the chosen skin, moves the dot highlight, and for a locked non-default
	/// skin shows piece progress. Default or unlocked skins get an empty bar.
	/// </summary>
	void PreviewSkin(int skinIndex)
	{
		currentSkinIndex = skinIndex;
		uiHeroController.ShowHero(playerHero.heroTemplateId, skinTemplateIds[skinIndex]);

		for (int i = 0; i < skinSelectionDots.Count; i++) {
			skinSelectionDots[i].SetSelected(i == skinIndex, false);
		}

		bool skinLocked = currentSkinIndex > 0 && !playerHero.unlockedSkinIds.Contains(currentSkinId);
		lockedSkinObject.SetActive(skinLocked);

		SkinTemplate skinTemplate = null;

		if (skinLocked && !defaultSkinSelected) {
			skinTemplate = gameConfigHandler.config.SkinById(currentSkinId);
		}

		if (skinTemplate != null) {
			int totalCost = skinTemplate.piecesRequired;
			int currentCost = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.SkinPiece, skinTemplate.id);
			bool skinUnlocked = playerHero != null && playerHero.unlockedSkinIds.Contains(skinTemplate.id);

			if (!skinUnlocked) {
				// Mathf.Max keeps the bar's total at least 1, so a skin needing 0 pieces gets a
				// total of 1. The last argument is true once owned pieces reach the required
				// count.
				skinUnlockSlider.Init(Mathf.Max(totalCost, 1), currentCost, currentCost >= totalCost);
			}
		}
		else { //player is viewing the default skin or an already unlocked skin
			skinUnlockSlider.InitEmpty(string.Empty);
		}
	}

	/// <summary>
	/// Returns without a game-logic call when the selection matches the current skin, when both are
	/// the default, or when the selected skin is not unlocked. An empty current skin is mapped to
	/// "DefaultSkin" only for the first comparison.
	/// </summary>
	void ChangeSkinToSelected()
	{
		var currentSkin = playerHero.currentSkinId;
		if (string.IsNullOrEmpty(currentSkin)) {
			currentSkin = "DefaultSkin";
		}
		bool selectedDefaultSkin = string.IsNullOrEmpty(currentSkinId);
		if (currentSkin == currentSkinId ||
			(string.IsNullOrEmpty(playerHero.currentSkinId) && selectedDefaultSkin) ||
			(!selectedDefaultSkin && !playerHero.unlockedSkinIds.Contains(currentSkinId))
		) {
			return; //we chose the one we already have, or a skin that is still locked
		}

		// Selecting the default while a custom skin is worn passes null as the skin id.
		ChangeSkinResult result = gameLogicHandler.ChangeSkinTo(localPlayer.player.heroes, playerHero, currentSkinId);
	}

	/// <summary>
	/// Passed to the spell panel as its upgrade callback. It returns whether the upgrade succeeded
	/// and, on success, updates the panel from the hero's spell record when one exists.
	/// </summary>
	bool OnUpgradeSpellClicked(string heroTemplateId, string spellTemplateId)
	{
		ShowSpellInfo(spellTemplateId);

		UpgradeHeroSpellResult result = gameLogicHandler.LevelUpHeroSpell(localPlayer, heroTemplateId, spellTemplateId);
		if (result != UpgradeHeroSpellResult.Success) {
			string title = globalContext.localisationRepository.GetTranslation("LevelUpSpell_FailureTitle");
			string message = globalContext.localisationRepository.GetTranslation("LevelUpSpell_FailureMessage");
			string closeButton = globalContext.localisationRepository.GetTranslation("OK_Default");
			MNPopupHelper.ShowMNPopup(title, message, closeButton, null);
			return false;
		}
		else {
			upgradeSpellParticles.Play();

			heroRotator.ResetRotation();
			uiHeroController.hero3DAnimator.SetTrigger("level-up");

			if (playerHero.unlockedSpells.TryGetValue(spellTemplateId, out PlayerHeroSpellTO playerSpell)) {
				spellStatsDisplay.UpdateSpell(playerSpell, heroTemplateId, OnUpgradeSpellClicked);
			}
			else {
				ShowSpellInfo(spellTemplateId);
			}

			if (onUpgraded != null) {
				onUpgraded(heroTemplate.id);
			}

			return true;
		}
	}

	/// <summary>
	/// When the hero has no record for the spell, it builds a level-1 PlayerHeroSpellTO carrying
	/// only the template id, so the panel can still show it.
	/// </summary>
	void ShowSpellInfo(string spellId)
	{
		if (playerHero.unlockedSpells.TryGetValue(spellId, out PlayerHeroSpellTO playerSpell)) {
			spellStatsDisplay.Init(playerSpell, heroTemplate.id, OnUpgradeSpellClicked);
		}
		else {
			var fakeSpell = new PlayerHeroSpellTO();
			fakeSpell.spellTemplateId = spellId;
			fakeSpell.spellLevel = 1;
			spellStatsDisplay.Init(fakeSpell, heroTemplate.id, OnUpgradeSpellClicked);
		}
	}

	/// <summary>
	/// Rebuilds every stat row: all children of the parent are destroyed, then one row per HeroStat
	/// is created. Destroy takes effect at the end of the frame, so old children still count until
	/// then.
	/// </summary>
	void InitHeroStats()
	{
		var statObjects = GetHeroStatObjects(playerHero.level);
		heroStatDisplays.Clear();

		//destroy placeholder stat displays and child gameobjects
		foreach (Transform child in heroStatDisplayParent.transform) {
			Destroy(child.gameObject);
		}

		for (int i = 0; i < statObjects.Count; i++)
		{
			var statDisplayObject = GameObject.Instantiate(heroStatDisplayPrefab);

			var statDisplayTransform = statDisplayObject.transform;
			statDisplayTransform.SetParent(heroStatDisplayParent, false);

			var statDisplay = statDisplayObject.GetComponent<HeroStatDisplay>();
			statDisplay.InitDependencies(globalContext);
			statDisplay.Init(statObjects[i]);

			heroStatDisplays.Add(statDisplay);
		}
	}

	/// <summary>
	/// Only updates rows in place when the count matches, which relies on GetHeroStatObjects
	/// keeping a fixed order. Otherwise the rows are rebuilt, e.g. going between 7 rows and the
	/// empty list.
	/// </summary>
	public void UpgradeHeroStats()
	{
		var statObjects = GetHeroStatObjects(playerHero.level);
		if (statObjects.Count == heroStatDisplays.Count) //just update
		{
			for (int i = 0; i < heroStatDisplays.Count; i++)
			{
				heroStatDisplays[i].UpgradeStat(statObjects[i]);
			}
		}
		else //reinit
		{
			InitHeroStats();
		}
	}

	/// <summary>
	/// Returns an empty list when the level has no template. Next-level differences are computed
	/// only when there are enough pieces to upgrade and the next level has a template; otherwise
	/// every upgrade string stays empty.
	/// </summary>
	List<HeroStat> GetHeroStatObjects(int level) {
		var heroLevel = gameConfigHandler.config.GetHeroLevelTemplate(heroTemplate.id, level);
		if (heroLevel == null) {
			return new List<HeroStat>();
		}

		var stats = globalContext.heroStatsService.GetHeroStats(globalContext.gameConfigHandler.config, heroTemplate, level);

		bool heroUpgradable = gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, heroTemplate.id);

		snake.model.HeroStatsTO nextLevelStats = null;

		if (heroUpgradable) {
			var heroNextLevel = gameConfigHandler.config.GetHeroLevelTemplate(heroTemplate.id, level + 1);
			if (heroNextLevel == null) {
				heroUpgradable = false;
			}
			else {
				nextLevelStats = globalContext.heroStatsService.GetHeroStats(globalContext.gameConfigHandler.config, heroTemplate, level + 1);
			}
		}

		string hitpointsUpgradeValue = string.Empty;
		if (heroUpgradable && nextLevelStats != null && nextLevelStats.health != stats.health) {
			hitpointsUpgradeValue = (nextLevelStats.health - stats.health).ToString();
		}

		var HP = new HeroStat("health", "Health_HeroStat", stats.health, hitpointsUpgradeValue);

		string heroSpeedUpgradeValue = string.Empty;
		if (heroUpgradable && nextLevelStats != null && nextLevelStats.heroSpeed != stats.heroSpeed) {
			heroSpeedUpgradeValue = (nextLevelStats.heroSpeed - stats.heroSpeed).ToString();
		}

		// The speed label comes from a translation key built from the value, e.g. speed 3 gives
		// "HEROSPEED_3".
		var moveSpeed = new HeroStat("speed", "Speed_HeroStat", GetHeroSpeedLabel(stats.heroSpeed), stats.heroSpeed, heroSpeedUpgradeValue);

		string attackTypeSpriteName;
		string attackTypeNormalized = heroTemplate.attackType.ToString();
		// Substring match on the lowercased enum name; "ranged" is tested before "heal", and
		// anything else uses the melee sprite.
		if (attackTypeNormalized.ToLower().Contains("ranged"))
		{
			attackTypeSpriteName = "attacktyperange";
		}
		else if (attackTypeNormalized.ToLower().Contains("heal"))
		{
			attackTypeSpriteName = "attacktypeheal";
		}
		else
		{
			attackTypeSpriteName = "attacktypemelee";
		}

		var attackType = new HeroStat(attackTypeSpriteName, "AttackType_HeroStat", localisationRepository.GetEnum(attackTypeNormalized));

		string attackAngleSpriteName;
		string attackAngleNormalized = heroTemplate.attackAngle.ToString().ToLower();
    
		// Exact match on the lowercased enum name; any other value falls through to the last
		// sprite.
		if (attackAngleNormalized == "full_360")
		{
			attackAngleSpriteName = "attackanglefull_360";
		}
		else if (attackAngleNormalized == "sides")
		{
			attackAngleSpriteName = "attackanglesides";
		}
		else if (attackAngleNormalized == "front_180")
		{
			attackAngleSpriteName = "attackanglefront_180";
		}
		else if (attackAngleNormalized == "back")
		{
			attackAngleSpriteName = "attackangleback";
		}
		else
		{
			attackAngleSpriteName = "attackanglecode_front_central_point";
		}

		var attackAngle = new HeroStat(attackAngleSpriteName, "AttackAngle_HeroStat", localisationRepository.GetEnum(heroTemplate.attackAngle.ToString()));

		string attackRangeUpgradeValue = string.Empty;
		// A range difference is shown only when both ranges are positive and differ. A current
		// range of 0 displays the NoValue translation instead of a number.
		if (heroUpgradable && nextLevelStats != null && nextLevelStats.attackRange != stats.attackRange && nextLevelStats.attackRange > 0 && stats.attackRange > 0) {
			var upgradeValueRaw = nextLevelStats.attackRange - stats.attackRange;
			attackRangeUpgradeValue = upgradeValueRaw == 0 ? localisationRepository.GetTranslation("NoValue_HeroStat") : upgradeValueRaw.ToString();
		}
		string attackRangeStr = stats.attackRange == 0 ? localisationRepository.GetTranslation("NoValue_HeroStat") : stats.attackRange.ToString();

		var attackRange = new HeroStat("attackrange", "AttackRange_HeroStat", attackRangeStr, stats.attackRange, attackRangeUpgradeValue);

		string attackOrHealTranslationKey = "Damage_HeroStat";

		if (heroTemplate.attackType.ToString().ToLower().Contains("heal"))
		{
			attackOrHealTranslationKey = "HealingPower_HeroStat";
		}

		string dpsHealingPowerUpgradeValue = string.Empty;
		string dpsHealingPowerValueUpgradeValue = string.Empty;
		// Attack power per millisecond (cooldown ticks times the tick interval), scaled by 1000 to
		// per second and truncated, e.g. power 50, 10 ticks of 100 ms gives 0.05, so 50.
		float dpsHealingPower = (float)stats.attackPower / (float)(stats.attackCooldownTicks * globalContext.gameConfigHandler.config.root.battleConfig.battleTickIntervalMs);
		dpsHealingPower = (int)(dpsHealingPower * 1000);

		int dpsHealingPowerUpgradeValueRaw = 0;
		float dpsHealingPowerValueUpgradeValueRaw = 0;

		// Unlike health and speed, these two differences are filled in even when zero, giving "0"
		// and "0.0". The DPS difference uses one decimal, e.g. 60 minus 50 gives "10.0".
		if(heroUpgradable && nextLevelStats != null) {
			dpsHealingPowerUpgradeValueRaw = nextLevelStats.attackPower - stats.attackPower;
			float dpsHealingPowerUpgradeLevel = (float)nextLevelStats.attackPower / (float)(nextLevelStats.attackCooldownTicks * globalContext.gameConfigHandler.config.root.battleConfig.battleTickIntervalMs);
			dpsHealingPowerUpgradeLevel = (int)(dpsHealingPowerUpgradeLevel * 1000);
			dpsHealingPowerValueUpgradeValueRaw = dpsHealingPowerUpgradeLevel - dpsHealingPower;

			dpsHealingPowerUpgradeValue = dpsHealingPowerUpgradeValueRaw.ToString();
			dpsHealingPowerValueUpgradeValue = dpsHealingPowerValueUpgradeValueRaw.ToString("F1");
		}

		var attackPower = new HeroStat("damage", attackOrHealTranslationKey, stats.attackPower, dpsHealingPowerUpgradeValue);
		// The float overload formats the value with one decimal, so 50 displays as "50.0".
		var dps = new HeroStat("damagepersecond", "DamagePerSecond_HeroStat", dpsHealingPower, dpsHealingPowerValueUpgradeValue);

		// This order sets the row order on screen, and UpgradeHeroStats matches rows by index
		// against it.
		var statObjects = new List<HeroStat>(7)
		{
			HP,
			attackPower,
			dps,
			attackType,
			attackAngle,
			attackRange,
			moveSpeed,
		};

		return statObjects;
	}

	string GetHeroSpeedLabel(int heroSpeed)
	{
		return localisationRepository.GetTranslation($"HEROSPEED_{heroSpeed}");
	}

	public override string GetPopupID()
	{
		// Also passed to the purchase confirmation popup when it is opened from the upgrade
		// button.
		return "HeroProfile";
	}

	public GameObject GetHeroUpgradeButton() {
		return upgradeHeroButton.gameObject;
	}

	public GameObject GetFirstHeroSpellUpgradeButton()
	{
		return spellStatsDisplay.GetUpgradeButton();
	}

	public GameObject GetHeroStatDisplayParent() {
		return heroStatDisplayParent.gameObject;
	}
}
