/*
 * Builds a complete local player profile without a server. It replaces localPlayer.player
 * outright, so earlier state is lost. The new profile holds core info, a mock alliance the player
 * owns and a starting deck. It also gets the config's initial heroes with matching skins and their
 * first spell, and one progress entry per battle mode. Every battle slot, a set of avatars, config
 * bundles, currencies, map tokens and quest progress in staged states complete it. Values come
 * partly from GameConfig and partly from literals here. CreateMockAlliance and CreateMapProgress
 * are public and can also be called on their own.
 */
using System;
using System.Collections.Generic;
using common;
using snake;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.iap;
using snake.gameconfig.quests;
using snake.model.tutorial;
using UnityEngine;

public static class MockPlayer
{
	public static void MockPlayerProfile(UserProfile localPlayer, GameConfig config, string username)
	{
		// The new-player config, worldNodes, battleSlots, bundles and quests are all iterated or
		// read below without null checks, so they must be present.
		InitPlayerConfig initPlayerConfig = config.root.newPlayerConfig;
		localPlayer.player = new PlayerTO();
		// The username serves as the profile id, the PlayerTO id and the display name.
		localPlayer.playerId = username;
		localPlayer.player.playerId = username;
		// Linked accounts: none yet, as for a new player of the server
		localPlayer.player.linkedAccounts = new PlayerLinkedAccountsTO() { playerId = username };

		// CoreInfo
		localPlayer.player.coreInfo = new PlayerBasicTO();
		localPlayer.player.coreInfo.randomSeed = 1;
		localPlayer.player.coreInfo.level = 1;
		localPlayer.player.coreInfo.playerName = username;
		localPlayer.player.coreInfo.allianceId = "mockAlliance";
		localPlayer.player.coreInfo.allianceRole = AllianceRole.Owner;
		// Its id must match allianceId set just above; both use the literal mockAlliance.
		localPlayer.player.playerAlliance = CreateMockAlliance("mockAlliance");

		// Battle
		localPlayer.player.battle = new PlayerBattleTO();
		// Index 0 refers to the deck added below under key 0.
		localPlayer.player.battle.currentDeckIndex = 0;
		HeroDeck heroDeckZero = new HeroDeck();
		heroDeckZero.heroes.Add("bunny");
		heroDeckZero.heroes.Add("healer");
		localPlayer.player.battle.decks.Add(0, heroDeckZero);

		// Heroes
		List<string> bodyColors = new List<string>
		{
			"bunny-green", "fatcat-brown", "fatcat-cyan", "fatcat-purple", "healer-blonde", "healer-pink",  "samsa-epic-purple"
		};
		localPlayer.player.heroes = new PlayerHeroesTO();
		localPlayer.player.heroes.unlockedHeroes = new Dictionary<string, PlayerHeroTO>();

		foreach(string heroId in initPlayerConfig.initHeroes)
		{
            HeroTemplate heroTemplate = config.HeroById(heroId);
			PlayerHeroTO hero = heroTemplate.CreateNewPlayerHero(1);
			// A fresh map is assigned, so the hero ends up with just the one spell added below.
			hero.unlockedSpells = new Dictionary<string, PlayerHeroSpellTO>();

			foreach(string iconId in bodyColors)
			{
				// Skins are matched by the part before the first dash. healer-pink gives healer
				// and goes to the healer hero; samsa-epic-purple gives samsa.
				string[] split = iconId.Split('-');
				string icon = split[0];
				if(icon == heroId)
				{
					hero.unlockedSkinIds.Add(iconId);
				}
			}

			PlayerHeroSpellTO spell = new PlayerHeroSpellTO();
			// The template must list at least one spell id; only the first is unlocked, at level
			// 1.
			spell.spellTemplateId = heroTemplate.spellsTemplateId[0];
			spell.spellLevel = 1;
			hero.unlockedSpells.Add(spell.spellTemplateId, spell);
			// Keyed by heroTemplateId; a repeated id in initHeroes would make Add throw.
			localPlayer.player.heroes.unlockedHeroes.Add(hero.heroTemplateId, hero);
		}

		// Battle Progress
		localPlayer.player.battleProgress = new PlayerBattleProgressTO();
		localPlayer.player.battleProgress.totalTrophyScore = 1056;
		// Records modes already handled, so only the first world node of each battle mode, in
		// dictionary order, supplies its maxCoins and reset period.
		List<BattleModeType> addedMapTypes = new List<BattleModeType>();

		foreach(WorldMapNode worldNode in config.worldNodes.Values)
		{
			if(!addedMapTypes.Contains(worldNode.battleMode))
			{
				addedMapTypes.Add(worldNode.battleMode);
				if(!localPlayer.player.battleProgress.battleModeProgress.ContainsKey(worldNode.battleMode))
				{
                    bool isEssenceBattle = worldNode.battleMode == BattleModeType.EssenceMine1V1 || worldNode.battleMode == BattleModeType.EssenceMine2V2;
                    bool is2v2EssenceBattle = worldNode.battleMode == BattleModeType.EssenceMine2V2;
                    // The flags are passed as (maxCoinsGained, expired). Both essence modes get an
                    // already expired timer, and only EssenceMine2V2 also starts at its node's
                    // maxCoins.
                    BattleModeProgressTO battleModeProgressTO = MockPlayer.CreateMapProgress(worldNode, worldNode.battleMode, is2v2EssenceBattle, isEssenceBattle);
					localPlayer.player.battleProgress.battleModeProgress.Add(battleModeProgressTO.battleMode, battleModeProgressTO);
				}
			}
		}

		foreach(BattleSlotTemplate slot in config.battleSlots.Values)
		{
			BattleSlotTO battleSlot = new BattleSlotTO();
			battleSlot.battleSlotId = slot.battleSlotId;
			// Each slot starts on the first node of its rotation, so the rotation list must not be
			// empty.
			battleSlot.worldMapNodeId = slot.rotationWorldMapNodes[0];

			localPlayer.player.battleProgress.battleSlots.Add(battleSlot.battleSlotId, battleSlot);
		}

		// Additional Info

		List<string> unlockedAvatars = new List<string>
		{
			"bird", "boar", "cat", "chicken", "eagle", "fox", "gorilla", "hippo"
		};

		// This is built after playerAlliance is set, because the badge added next reads
		// playerAlliance.coreInfo.badgeId.
		localPlayer.player.additionalInfo = new PlayerAdditionalInfoTO();
		localPlayer.player.additionalInfo.unlockedIconIds = unlockedAvatars;
		// The badge its alliance wears is one the player has.
		localPlayer.player.additionalInfo.unlockedAllianceBadgeIconIds.Add(localPlayer.player.playerAlliance.coreInfo.badgeId);
		localPlayer.player.additionalInfo.bundles = new Dictionary<string, BundleInfoTO>();
		localPlayer.player.additionalInfo.settings = initPlayerConfig.initPlayerSettings.Clone();

		foreach(BundleProduct bundleProduct in config.bundles.Values)
		{
			BundleInfoTO bundleInfo = new BundleInfoTO();
			bundleInfo.iapId = bundleProduct.iapId;
			bundleInfo.state = BundleState.Available;
			// TimeSpan(2, 3, 4) is hours, minutes, seconds, so each bundle stays available for 2 h
			// 3 min 4 s from the local time now.
			bundleInfo.availableUntilTime = DateUtils.DateTimeToUnixMs(System.DateTime.Now + new System.TimeSpan(2, 3, 4));
			localPlayer.player.additionalInfo.bundles.Add(bundleInfo.iapId, bundleInfo);
		}



		// Config currencies go in first. The fixed amounts below then replace any entry with the
		// same id: for example, a config Coins amount becomes 20000.
		foreach(NewPlayCurrencyConfig currency in initPlayerConfig.initCurrencies)
		{
			AddCurrencyToPlayer(localPlayer.player.coreInfo, currency.currencyTemplateId, currency.amount);
		}
		AddCurrencyToPlayer(localPlayer.player.coreInfo, "Premium", 20000);
		AddCurrencyToPlayer(localPlayer.player.coreInfo, "Coins", 20000);
		AddCurrencyToPlayer(localPlayer.player.coreInfo, "HeroPiecearcher", 50);
		AddCurrencyToPlayer(localPlayer.player.coreInfo, "HeroPieceninjacat", 50);
		AddCurrencyToPlayer(localPlayer.player.coreInfo, "SpellPiece", 200);
		AddCurrencyToPlayer(localPlayer.player.coreInfo, "Keys", 2000);

		// Add Map tokens
		localPlayer.player.battleProgress.mapTokens.Add("training_camp");

		localPlayer.player.battleProgress.mapTokens.Add("easy-zen-temple-1");
		localPlayer.player.battleProgress.mapTokens.Add("easy-zen-temple-4");
		localPlayer.player.battleProgress.mapTokens.Add("easy-zen-temple-boss");
		localPlayer.player.battleProgress.mapTokens.Add("easy-samsa-castle-4");
		localPlayer.player.battleProgress.mapTokens.Add("easy-samsa-castle-boss");
		localPlayer.player.battleProgress.mapTokens.Add("easy-city-4");
		localPlayer.player.battleProgress.mapTokens.Add("easy-city-boss");
		localPlayer.player.battleProgress.mapTokens.Add("easy-arena-4");
		localPlayer.player.battleProgress.mapTokens.Add("easy-arena-boss");

		// Quests
		localPlayer.player.questsProgress = new PlayerQuestsProgressTO();
		// 86400000 ms is 24 hours, so quests reset one day after the profile is built.
		localPlayer.player.questsProgress.nextQuestsResetTime = DateUtils.DateTimeToUnixMs(System.DateTime.Now) + 86400000L;

		// questsCompleted counts the repeatable quests seen so far and selects each one's stage.
		// questsNotCompleted is only ever incremented.
		int questsCompleted = 0;
		int questsNotCompleted = 0;

		foreach(QuestTemplate quest in config.quests.Values)
		{
			QuestsProgressTO questProgress = new QuestsProgressTO();

			// One time quests
			if(quest.isOneTimeQuest)
			{
				// One-time quests with prerequisite quests start at 0. Those without prerequisites
				// start at their full amount but are still not marked completed.
				if(quest.requiredCompletedQuestsToDisplay.Count > 0)
				{
					questProgress.amount = 0;
					questProgress.amountRequired = quest.amountRequired;
					questProgress.completed = false;
				}
				else
				{
					questProgress.amount = quest.amountRequired;
					questProgress.amountRequired = quest.amountRequired;
					questProgress.completed = false;
				}
				questsNotCompleted++;

			}
			else
			{
				// Quest is not completed.
				if(questsCompleted < 2)
				{
					// Integer division happens first. With amountRequired 100, the first
					// repeatable quest gets 100/20*0 = 0 and the second gets 5*1 = 5. Which quests
					// are first depends on the enumeration order of config.quests.
					questProgress.amount = (quest.amountRequired / 20) * questsCompleted;
					questProgress.amountRequired = quest.amountRequired;
					questProgress.completed = false;
				}
				// Quest is completed.
				else if(questsCompleted < 5)
				{
					questProgress.amount = quest.amountRequired;
					questProgress.amountRequired = quest.amountRequired;
					questProgress.completed = false;
				}
				// Quest is completed and claimed.
				else {
					// From the sixth repeatable quest on, completed is also set to true.
					questProgress.amount = quest.amountRequired;
					questProgress.amountRequired = quest.amountRequired;
					questProgress.completed = true;
				}
				questsCompleted++;
			}
			questProgress.questId = quest.id;
			localPlayer.player.questsProgress.questsProgress.Add(questProgress.questId, questProgress);
		}
	}

	/// <summary>
	/// Builds a Currency and assigns it by id, so a second call for the same id replaces the first
	/// instead of adding to it.
	/// </summary>
	private static void AddCurrencyToPlayer(PlayerBasicTO playerBasic, string id, int amount)
	{
		Currency currency = new Currency();
		currency.currencyTemplateId = id;
		currency.amount = amount;
		playerBasic.currencies [id] = currency;
	}

	/// <summary>
	/// The defaults give id mockAlliance and leader mock; the leader is not tied to the profile's
	/// username. The alliance is Open and always uses the Fishman badge.
	/// </summary>
	public static AllianceTO CreateMockAlliance(string allianceId = "mockAlliance", string leader = "mock")
	{
		AllianceCoreTO coreInfo = new AllianceCoreTO();
		coreInfo.id = allianceId;
		coreInfo.badgeId = "Fishman";
		coreInfo.name = "Mock Is The Best";
		coreInfo.description = "a mock alliance full of no real players and player info that will change with every remote request.";
		coreInfo.leader = leader;
		coreInfo.allianceType = AllianceType.Open;
		// The members come with the get reply; until then the list is empty (the members popup reads it).
		return new AllianceTO{id = coreInfo.id, coreInfo = coreInfo, membersInfo = new AllianceMembersTO()};
	}

	/// <summary>
	/// maxCoinsGained sets coinsGained to the node's maxCoins, otherwise 0. expired moves the start
	/// time back past a full reset period.
	/// </summary>
	public static BattleModeProgressTO CreateMapProgress(WorldMapNode worldMapNode, BattleModeType battleMode, bool maxCoinsGained, bool expired)
	{
		BattleModeProgressTO progress = new BattleModeProgressTO();
		progress.battleMode = battleMode;
		progress.coinsGained = maxCoinsGained ? worldMapNode.maxCoins : 0;

		if(expired)
		{
			// TimeSpan(1, m, 0) is 1 hour plus resetPeriodMins + 1 minutes. With a 60-minute
			// reset, the start is 2 h 1 min ago, more than one period back. The cast truncates
			// resetPeriodMins to int.
			progress.initialStartTime = DateUtils.DateTimeToUnixMs(DateTime.Now - new TimeSpan(1, (int)worldMapNode.resetPeriodMins + 1, 0));
		}
		else
		{
			// Starts now, in UTC as the node's countdown reads it: a whole reset period.
			progress.initialStartTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
		}

		return progress;
	}
}
