using snake.game.model;
using snake.gameconfig;
using snake.model;
using System.Collections.Generic;
using Facebook.Unity;
using common;
using System;

/// <summary>
/// Builds analytics events for deltaDNA, with some also sent to Facebook and AppsFlyer. Every event
/// starts from GetPlayerAttrs, so call InitDependencies first or events carry no player fields.
/// </summary>
public class AnalyticsHelper {

	private const string userIDParam = "userID";
	private const string mapLevelIdParam = "mapLevelId";
	private const string gachaIdParam = "gachaId";
	private const string heroIDParam = "heroID";
	private const string missionCompletedParam = "missionCompleted";
	private const string transactionParam = "transaction";
	private const string CURRENCY_TYPE_PREMIUM = "PREMIUM";
	private const string CURRENCY_TYPE_GRIND = "GRIND";
	private const string CURRENCY_TYPE_PREMIUM_GRIND = "PREMIUM_GRIND";
	private const string TRANSACTION_TYPE_PURCHASE = "PURCHASE";
	private const string TRANSACTION_TYPE_SALE = "SALE";
	private bool isProductionEnv;

	public DateTime passiveTutorialStartedTimeMS;

	private PlayerTO localPlayer;

	private const string ANALYTICS_REVIVE_NO = "No";
	private const string ANALYTICS_REVIVE_GEMS = "Gems";
	private const string ANALYTICS_REVIVE_ADS = "Ads";

	/// <summary>
	/// Reset to "No" at each battle start and set by LogBattleRevive, so battleEnded reports how
	/// the latest revive in that battle was paid for.
	/// </summary>
	private string isRevivedBy = ANALYTICS_REVIVE_NO;

	/// <summary>
	/// Logs appLoaded at once, so the player must be set before this runs or that event goes out
	/// without player fields.
	/// </summary>
	public void InitDependencies(PlayerTO localPlayer, bool isProductionEnv) {
		this.localPlayer = localPlayer;
		this.isProductionEnv = isProductionEnv;
		LogAppLoaded();
	}

	private void LogAppLoaded() {
		string eventName = "appLoaded";
		var args = GetPlayerAttrs();
		LogEvent(eventName, args);
		// AppsFlyer gets only the event name with no parameters, so player data stays out of
		// attribution.
		AppsFlyer.trackRichEvent(eventName, new Dictionary<string, string>());
	}

	public void LogPurchaseCurrencyBoost(CurrencyBoostTemplate currencyBoostTemplate) {
		var args = GetPlayerAttrs();
		args.Add("transactionName", "purchaseCurrencyBoost");
		args.Add("transactionType", TRANSACTION_TYPE_PURCHASE);
		var spentProduct = new DeltaDNA.Product().AddVirtualCurrency(CurrencyType.Premium.ToString(), CURRENCY_TYPE_PREMIUM, currencyBoostTemplate.costPremium);
		var icon = new DeltaDNA.Product().AddItem(currencyBoostTemplate.id, "Currency Boost", 1);
		LogDeltaDNATransactionEvent(transactionParam, args, icon, spentProduct);
	}

	public void LogAllianceCreated(string name, int type, int premiumCost) {
		var eventName = "createAlliance";
		LogAllianceCreatedTransaction(eventName, premiumCost);
		var args = GetPlayerAttrs();
		args.Add("allianceName", name);
		args.Add("allianceType", type);
		args.Add("premiumCost", premiumCost);
		LogEvent(eventName, args);
	}

	private void LogAllianceCreatedTransaction(string transactionName, int premiumCost) {
		var args = GetPlayerAttrs();
		args.Add("transactionName", transactionName);
		args.Add("transactionType", TRANSACTION_TYPE_PURCHASE);
		var spentProduct = new DeltaDNA.Product().AddVirtualCurrency(CurrencyType.Premium.ToString(), CURRENCY_TYPE_PREMIUM, premiumCost);
		LogDeltaDNATransactionEvent(transactionParam, args, new DeltaDNA.Product(), spentProduct);
	}

	public void LogJoinAlliance(string name, int type) {
		var args = GetPlayerAttrs();
		args.Add("allianceName", name);
		args.Add("allianceType", type);
		LogEvent("joinAlliance", args);
	}

	public void LogLeaveAlliance(string name, int type) {
		var args = GetPlayerAttrs();
		args.Add("allianceName", name);
		args.Add("allianceType", type);
		LogEvent("leaveAlliance", args);
	}

	public void LogEventBattleStart(MapLevelTemplate mapLevelTemplate, MapTemplate mapTemplate) {
		// Must be reset here, otherwise a revive from the last battle would show up in this
		// battle's battleEnded event.
		isRevivedBy = ANALYTICS_REVIVE_NO;

		var args = GetPlayerAttrs();
		args.Add(mapLevelIdParam, mapLevelTemplate.levelId);
		args.Add("levelDifficulty", mapLevelTemplate.GetLevelDifficulty());
		args.Add("battleType", GetBattleType(mapTemplate));

		LogEvent("battleStarted", args);
	}

	public void LogEventBattleEnd(BattleModel battleModel, BattleRewardType battleResult, int numOfTrophiesRewarded, int numOfKeysRewarded, int numOfCoinsRewardeded, int numOfXPPerHeroRewarded) {
		var args = GetPlayerAttrs();

		//Battle analytics related stats
		args.Add(mapLevelIdParam, battleModel.mapLevelTemplate.levelId);
		args.Add("battleResult", battleResult.ToString());
		args.Add("numOfRealPlayers", battleModel.battle.initSettings.GetNumOfRealPlayers());
		args.Add("totalPlayers", battleModel.battle.initSettings.players.Count);
		string battleType = GetBattleType(battleModel.mapTemplate);
		args.Add("battleType", battleType);
		args.Add("levelDifficulty", battleModel.mapLevelTemplate.GetLevelDifficulty());
		args.Add("rewardCoins", numOfCoinsRewardeded);
		args.Add("rewardKeys", numOfKeysRewarded);
		args.Add("rewardTrophies", numOfTrophiesRewarded);
		args.Add("rewardHeroXpEach", numOfXPPerHeroRewarded);

		//Battle performance related stats
		int gameTime = battleModel.GetCurrentTickNum() * battleModel.battleConfigHandler.config.root.battleConfig.battleTickIntervalMs / 1000;
		args.Add("playtimeDuration", gameTime);
		SnakeTO snake = battleModel.GetSnakeForPlayer(battleModel.localMappedPlayerId);
		int snakeLength = snake.heroes.Count;
		args.Add("snakeLength", snakeLength);
		args.Add("heroCubeCount", snake.heroCubeTotalCount);
		args.Add("shieldCubeCount", snake.shieldCubeCount);
		args.Add("healthCubeCount", snake.healthCubeCount);
		args.Add("snakeDeathCount", snake.snakeDeathCount);
		args.Add("snakeKillCount", snake.snakeKillCount);
		args.Add("revived", isRevivedBy);

		//Hero spell related stats
		int spellCounter = 1;
		// Keys are numbered from 1 in dictionary order, giving spellName_1, spellCount_1 and so
		// on. That order is not guaranteed to stay the same between battles.
		foreach (SpellUsageTO spellUsage in snake.spellUsages.Values) {
			args.Add("spellName_"+spellCounter, spellUsage.spellId);
			args.Add("spellCount_"+spellCounter, spellUsage.spellCount);
			spellCounter++;
		}

		LogEvent("battleEnded", args);
	}

	/// <summary>
	/// Coop is checked first, so a map that is both coop and single-player is reported as coop.
	/// </summary>
	private string GetBattleType(MapTemplate mapTemplate) {
		string battleType = null;
		if (mapTemplate.IsCoopMap()) {
			battleType = "coop";
		} else if (mapTemplate.isSinglePlayerMap) {
			battleType = "single";
		} else {
			battleType = "pvp";
		}
		return battleType;
	}

	public void LogEventMatchMakingTime(string battleType, int timeSecs) {
		var args = GetPlayerAttrs();
		args.Add("battleType", battleType);
		// Converts seconds to ms to match the event name. For example, 12 s becomes 12000.
		args.Add("timeMS", timeSecs * 1000);
		LogEvent("matchMakingTimeMS", args);
	}

	/// <summary>
	/// A revive paid by video is recorded as one "VideoAd" unit of grind currency. Otherwise the
	/// premium cost is recorded, which is 0 if the caller leaves it out.
	/// </summary>
	public void LogBattleRevive(bool watchVideo = false, int premiumCost = 0) {
		var args = GetPlayerAttrs();

		if (watchVideo) {
			isRevivedBy = ANALYTICS_REVIVE_ADS;
		} else {
			isRevivedBy = ANALYTICS_REVIVE_GEMS;
		}

		args.Add("transactionName", "revive");
		args.Add("transactionType", TRANSACTION_TYPE_PURCHASE);
		var spentProduct = new DeltaDNA.Product();
		if (watchVideo) {
			spentProduct.AddVirtualCurrency("VideoAd", CURRENCY_TYPE_GRIND, 1);
		} else {
			spentProduct.AddVirtualCurrency(CurrencyType.Premium.ToString(), CURRENCY_TYPE_PREMIUM, premiumCost);
		}
		var receivedProduct = new DeltaDNA.Product();
		LogDeltaDNATransactionEvent(transactionParam, args, receivedProduct, spentProduct);
	}

	public void LogUpdateSettings(PlayerSettingsTO settingsTO) {
		var args = GetPlayerAttrs();
		args.Add("musicOn", settingsTO.musicOn);
		args.Add("sfxOn", settingsTO.soundEffectsOn);
		args.Add("battleControlLayout", (int)settingsTO.controlLayout);
		args.Add("battleControlType", (int)settingsTO.controlType);
		LogEvent("updateSettings", args);
	}

	public void LogHeroLevelUp(string heroTemplateId, int level, int coinsCost) {
		string eventName = "heroLevelUp";
		LogCoinsTransaction(eventName, coinsCost);
		var args = GetPlayerAttrs();
		args.Add(heroIDParam, heroTemplateId);
		args.Add("newHeroLevel", level);
		args.Add("coinsCost", coinsCost);
		LogEvent(eventName, args);
	}

	public void LogHeroSpellLevelUp(string spellId, int spellLevel, string heroTemplateId, int heroLevel, int stardustCost) {
		string eventName = "heroSpellLevelUp";
		// Logged as a Coins spend even though the cost is passed in as stardustCost.
		LogCoinsTransaction(eventName, stardustCost);
		var args = GetPlayerAttrs();
		args.Add(heroIDParam, heroTemplateId);
		args.Add("heroLevel", heroLevel);
		args.Add("heroSpellId", spellId);
		args.Add("newHeroSpellLevel", spellLevel);
		args.Add("coinsCost", stardustCost);
		LogEvent(eventName, args);
	}

	private void LogCoinsTransaction(string productId, int coinsCost) {
		var args = GetPlayerAttrs();
		args.Add("transactionName", productId);
		args.Add("transactionType", TRANSACTION_TYPE_PURCHASE);
		var spentProduct = new DeltaDNA.Product().AddVirtualCurrency(CurrencyType.Coins.ToString(), CURRENCY_TYPE_GRIND, coinsCost);
		LogDeltaDNATransactionEvent(transactionParam, args, new DeltaDNA.Product(), spentProduct);
	}

	public void LogUnlockSkin(string heroTemplateId, string skinId) {
		var args = GetPlayerAttrs();
		args.Add(heroIDParam, heroTemplateId);
		args.Add("heroSkinId", skinId);
		LogEvent("heroSkinUnlocked", args);
	}

	/// <summary>
	/// playerLevel is not added to the event. Only the player's current attributes go out.
	/// </summary>
	public void LogPlayerLevelUp(int playerLevel) {
		var args = GetPlayerAttrs();
		LogEvent("playerLevelUp", args);
	}

	public void LogChangeDeck(int deckIndex, List<string> oldDeck, List<string> newDeck) {
		var args = GetPlayerAttrs();
		args.Add("deckIndex", deckIndex);
		args.Add("oldDeck", string.Join(",", oldDeck.ToArray()));
		args.Add("newDeck", string.Join(",", newDeck.ToArray()));
		LogEvent("changeBattleDeck", args);
	}

	public void LogTutorialProgress(string tutorialStepName, int tutorialStepIndex) {
		var args = GetPlayerAttrs();
		args.Add("tutorialProgress", tutorialStepName);
		args.Add("tutorialStep", tutorialStepIndex);
		LogEvent("tutorial", args);
	}

	public void LogPassiveTutorialProgress(string passiveTutorialStepName, int passiveTutorialStepIndex, DateTime currentServerTime) {
		var args = GetPlayerAttrs();
		args.Add("tutorialPassiveProgress", passiveTutorialStepName);
		args.Add("tutorialStep", passiveTutorialStepIndex);
		// Uses passiveTutorialStartedTimeMS, which callers must set. Left at its default it gives
		// a very large duration, and a value that big overflows the int cast.
		args.Add("playtimeDuration", GetPassiveTutorialCompletionTimeInSecs(currentServerTime));
		LogEvent("tutorialPassive", args);
	}

	public void LogEventIAP(string iapId, string productName, int usdPrice, List<Currency> currencies, string transactionReceipt, string transactionID) {
		FPLogger.Log("Log IAP Event. product=" + iapId + ", receipt=" + transactionReceipt + ", transactionID=" + transactionID);

		var args = GetPlayerAttrs();
		args.Add("productID", iapId);
		args.Add ("transactionReceipt", transactionReceipt);
		args.Add ("transactionID", transactionID);
		args.Add("transactionName", productName);
		args.Add("transactionType", TRANSACTION_TYPE_PURCHASE);
		// usdPrice is in cents. For example, 499 becomes 4.99 USD for Facebook and AppsFlyer,
		// while deltaDNA gets the raw cent value.
		float priceInUSD = usdPrice / 100f;


		var receivedProduct = new DeltaDNA.Product();
		foreach (Currency currency in currencies) {
			receivedProduct.AddVirtualCurrency(currency.currencyTemplateId, CURRENCY_TYPE_PREMIUM, currency.amount);
		}

		FB.LogPurchase(priceInUSD, "USD", args);
		var spentProduct = new DeltaDNA.Product().SetRealCurrency("USD", (int) usdPrice);
		LogDeltaDNATransactionEvent(transactionParam, args, receivedProduct, spentProduct);

		// AppsFlyer revenue is only reported in production builds, so test purchases stay out of
		// attribution.
		if(isProductionEnv){
			Dictionary<string,string> eventValues = new Dictionary<string,string>();
			eventValues.Add("af_currency", "USD");
			eventValues.Add("af_revenue", priceInUSD.ToString(System.Globalization.CultureInfo.InvariantCulture));
			eventValues.Add("af_quantity", "1");
			AppsFlyer.trackRichEvent("af_purchase", eventValues);
		}
	}

	public void LogEventOpenGacha(GatchaTemplate gachaTemplate, bool isTutorialGacha, List<Currency> rewards, List<string> icons) {

		string eventName = "openGachaRewards";

		// Adds up repeated currency rewards so each template id shows up once with its total. For
		// example, two rewards of 50 coins become one entry of 100.
		Dictionary<string, int> currenciesRewarded = new Dictionary<string, int>();
		for (int i = 0; i < rewards.Count; i++) {
			string templateId = rewards[i].currencyTemplateId;
			if (currenciesRewarded.ContainsKey(templateId)) {
				currenciesRewarded[templateId] += rewards[i].amount;
			} else {
				currenciesRewarded.Add(templateId, rewards[i].amount);
			}
		}

		Dictionary<string, int> iconsRewarded = new Dictionary<string, int>();
		foreach (string icon in icons) {
			if (iconsRewarded.ContainsKey(icon)) {
				iconsRewarded[icon]++;
			} else {
				iconsRewarded.Add(icon, 1);
			}
		}

		LogDeltaDNAEventGachaRewards(eventName, gachaTemplate, isTutorialGacha, currenciesRewarded, iconsRewarded);
		LogFBEventGachaRewards(eventName, gachaTemplate.gatchaId, currenciesRewarded, iconsRewarded);
	}

	private void LogDeltaDNAEventGachaRewards(string eventName, GatchaTemplate gachaTemplate, bool isTutorialGacha, Dictionary<string, int> currenciesRewarded, Dictionary<string, int> iconsRewarded) {
		var args = GetPlayerAttrs();
		args.Add(gachaIdParam, gachaTemplate.gatchaId);
		args.Add("transactionName", eventName);
		DeltaDNA.Product receivedProduct = new DeltaDNA.Product();
		foreach(KeyValuePair<string, int> entry in currenciesRewarded) {
			receivedProduct.AddItem(entry.Key, "Currency", entry.Value);
		}
		foreach(KeyValuePair<string, int> entry in iconsRewarded) {
			receivedProduct.AddItem(entry.Key, "Icon", entry.Value);
		}

		DeltaDNA.Product spentProduct = new DeltaDNA.Product();

		// Only one cost is recorded, in priority order: premium, then coins, then video ad. A free
		// gacha with no ad is logged as spending nothing.
		if (gachaTemplate.costPremium > 0) {
			spentProduct.AddVirtualCurrency(CurrencyType.Premium.ToString(), CURRENCY_TYPE_PREMIUM, gachaTemplate.costPremium);
		} else if (gachaTemplate.costCoins > 0) {
			spentProduct.AddVirtualCurrency(CurrencyType.Coins.ToString(), CURRENCY_TYPE_GRIND, gachaTemplate.costCoins);
		} else if (gachaTemplate.isCommercialReward) {
			spentProduct.AddVirtualCurrency ("VideoAd",CURRENCY_TYPE_GRIND, 1);
		}
		args.Add("transactionType", TRANSACTION_TYPE_PURCHASE);
		LogDeltaDNATransactionEvent(eventName, args, receivedProduct, spentProduct);
	}

	private void LogFBEventGachaRewards(string eventName, string gachaId, Dictionary<string, int> currenciesRewarded, Dictionary<string, int> iconsRewarded) {
		var args = GetPlayerAttrs();
		args.Add(gachaIdParam, gachaId);
		// Currency and icon ids become top-level keys next to the player attributes. An id that
		// matches an existing key, such as gachaId, makes Add throw.
		foreach(KeyValuePair<string, int> entry in currenciesRewarded) {
			args.Add(entry.Key, entry.Value);
		}

		foreach (KeyValuePair<string, int> entry in iconsRewarded) {
			args.Add(entry.Key, entry.Value);
		}

		FB.LogAppEvent(eventName, 1, args);
	}

	public void LogQuestCompletion(string questId, List<Currency> rewards) {
		string eventName = "completeQuest";
		var args = GetPlayerAttrs();

		args.Add("missionID", questId);

		var gameEvent = CreateDeltaDNAEvent(missionCompletedParam ,args).AddParam("isTutorial",false).AddParam("missionName",eventName);

		var rewardArgs = new DeltaDNA.Params().AddParam("rewardName", "Quest Rewards");
		var rewardProducts = new DeltaDNA.Product();
		foreach (Currency currency in rewards) {
			// Rewards are added to args after the deltaDNA event was built from it, so only the
			// Facebook event gets them as flat keys, a repeated currency with its total.
			if (args.ContainsKey(currency.currencyTemplateId)) {
				args[currency.currencyTemplateId] = (int)args[currency.currencyTemplateId] + currency.amount;
			} else {
				args.Add(currency.currencyTemplateId, currency.amount);
			}
			rewardProducts.AddItem(currency.currencyTemplateId, "Currency", currency.amount);
		}
		gameEvent.AddParam("reward", rewardArgs.AddParam("rewardProducts", rewardProducts));

		DeltaDNA.DDNA.Instance.RecordEvent(gameEvent);
		//FB Integrtaion
		FB.LogAppEvent(eventName, 1, args);
	}

	private void LogDeltaDNATransactionEvent(string eventName, Dictionary<string, object> args, DeltaDNA.Product receivedProduct, DeltaDNA.Product spentProduct) {
		DeltaDNA.GameEvent gameEvent = CreateDeltaDNAEvent(eventName, args);
		gameEvent.AddParam("productsReceived", receivedProduct);
		gameEvent.AddParam("productsSpent", spentProduct);
		DeltaDNA.DDNA.Instance.RecordEvent(gameEvent);
	}

	/// <summary>
	/// Facebook is skipped unless includeFB is set, and no caller here sets it.
	/// </summary>
	private void LogEvent(string eventName, Dictionary<string, object> args, bool includeFB = false) {
		if (includeFB) {
			FB.LogAppEvent(eventName, 1, args);
		}
		DeltaDNA.DDNA.Instance.RecordEvent(CreateDeltaDNAEvent(eventName, args));
	}

	private DeltaDNA.GameEvent CreateDeltaDNAEvent(string eventName, Dictionary<string, object> args) {
		DeltaDNA.GameEvent gameEvent = new DeltaDNA.GameEvent(eventName);
		foreach (KeyValuePair<string, object> entry in args ) {
			// userID is left out of deltaDNA parameters but stays in the dictionaries sent to
			// Facebook.
			if (entry.Key != userIDParam) {
				gameEvent.AddParam(entry.Key, entry.Value);
			}
		}
		return gameEvent;
	}

	private Dictionary<string, object> GetPlayerAttrs() {
		Dictionary<string, object> args = new Dictionary<string, object>();
		// With no local player the dictionary stays empty and events go out with only their own
		// fields.
		if (localPlayer != null) {
			args.Add(userIDParam, localPlayer.playerId);
			args.Add("userLevel", localPlayer.coreInfo.level);
			args.Add("userScore", localPlayer.battleProgress.totalTrophyScore);
			args.Add("userXP", GetCurrency(localPlayer.coreInfo.currencies, CurrencyHelper.CurrencyTemplateId (CurrencyType.PlayerXP)));
			args.Add("userKeysAmount", GetCurrency(localPlayer.coreInfo.currencies, CurrencyHelper.CurrencyTemplateId (CurrencyType.Stardusts)));
			args.Add("userPremiumAmount", GetCurrency(localPlayer.coreInfo.currencies, CurrencyHelper.CurrencyTemplateId (CurrencyType.Premium)));
			args.Add("userCoinsAmount", GetCurrency(localPlayer.coreInfo.currencies, CurrencyHelper.CurrencyTemplateId (CurrencyType.Coins)));
			args.Add("userName", localPlayer.coreInfo.playerName);
		}
		return args;
	}

	/// <summary>
	/// A currency the player has never held counts as 0 instead of throwing.
	/// </summary>
	private int GetCurrency(Dictionary<string, Currency> currencies, string name) {
		if (!currencies.ContainsKey(name)) return 0;

		return currencies[name].amount;
	}

	private int GetPassiveTutorialCompletionTimeInSecs(DateTime currentServerTime){
		// Rounds to the nearest second. For example, 12.6 s becomes 13.
		return (int)Math.Round(currentServerTime.Subtract(passiveTutorialStartedTimeMS).TotalSeconds);
	}
}
