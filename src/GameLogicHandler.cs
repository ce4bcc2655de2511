using System;
using System.Collections.Generic;
using protobuf;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using snake.gameconfig.quests;
using snake.gameconfig.requirements;
using snake.gameconfig.rewards;
using snake.gameconfig.spells;
using snake.model.tutorial;

/// <summary>
/// The player's progress rules and the backend requests they make. A change the player makes
/// alone (a level-up, a skin, a shop item, a read message) is made on the local profile at once
/// and queued to the server as an audit change with the currencies before and after; a change
/// the server decides (a boost, a revive, a battle mode reset, alliances, chat) is sent as its
/// command and applied when the server answers. Changes the server has already made on its side
/// (gacha rewards, heroes unlocked by their pieces) are only mirrored locally.
/// </summary>
public class GameLogicHandler
{
	private GlobalContext globalContext;
	private bool updatingPlayerInfoCache;

	public GameLogicHandler(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	private GameConfig config
	{
		get { return globalContext.gameConfigHandler.config; }
	}

	private PlayerBasicService playerBasicService
	{
		get { return globalContext.playerBasicService; }
	}

	#region Heroes and spells

	/// <summary>
	/// The level-up matrix of the hero's next level; a hero not unlocked yet is at level 0, so its
	/// next level unlocks it. Null past the last level.
	/// </summary>
	private RankLevelUpMatrix GetNextHeroLevelMatrix(UserProfile localPlayer, string heroTemplateId)
	{
		HeroTemplate heroTemplate = config.HeroById(heroTemplateId);
		if (heroTemplate == null)
		{
			return null;
		}
		PlayerHeroTO playerHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplateId);
		int level = playerHero != null ? playerHero.level : 0;
		return config.GetHeroLevelUpMatrix(heroTemplate.rank, level + 1);
	}

	public bool EnoughPiecesToIncreaseHeroLevel(UserProfile localPlayer, string heroTemplateId)
	{
		RankLevelUpMatrix matrix = GetNextHeroLevelMatrix(localPlayer, heroTemplateId);
		return matrix != null &&
			playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.HeroPiece, heroTemplateId) >= matrix.piecesRequired;
	}

	public bool EnoughStardustsToUpgradeHero(UserProfile localPlayer, string heroTemplateId)
	{
		RankLevelUpMatrix matrix = GetNextHeroLevelMatrix(localPlayer, heroTemplateId);
		return matrix != null &&
			playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Stardusts) >= matrix.cost;
	}

	/// <summary>
	/// The level-up matrix of the spell's next level; null if the hero or the spell is locked, or
	/// past the last level.
	/// </summary>
	private RankLevelUpMatrix GetNextSpellLevelMatrix(UserProfile localPlayer, string heroTemplateId, string spellTemplateId)
	{
		PlayerHeroTO playerHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplateId);
		PlayerHeroSpellTO playerSpell;
		if (playerHero == null || spellTemplateId == null || !playerHero.unlockedSpells.TryGetValue(spellTemplateId, out playerSpell))
		{
			return null;
		}
		SpellTemplate spellTemplate = config.GetSpellTemplate(spellTemplateId);
		if (spellTemplate == null)
		{
			return null;
		}
		return config.GetSpellLevelUpMatrix(spellTemplate.rank, playerSpell.spellLevel + 1);
	}

	public bool EnoughStardustsToUpgradeSpell(UserProfile localPlayer, string heroTemplateId, string spellTemplateId)
	{
		RankLevelUpMatrix matrix = GetNextSpellLevelMatrix(localPlayer, heroTemplateId, spellTemplateId);
		return matrix != null &&
			playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Stardusts) >= matrix.cost;
	}

	public bool EnoughStardustsToUpgradeSpell(UserProfile localPlayer, PlayerHeroSpellTO playerSpell, string heroTemplateId)
	{
		return EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, playerSpell.spellTemplateId);
	}

	/// <summary>
	/// Raises the hero one level, or unlocks it at level 1, paying the next level's pieces and
	/// stardusts; the player earns the level's experience.
	/// </summary>
	public UpgradeHeroResult LevelUpHero(UserProfile localPlayer, string heroTemplateId)
	{
		RankLevelUpMatrix matrix = GetNextHeroLevelMatrix(localPlayer, heroTemplateId);
		if (matrix == null)
		{
			return UpgradeHeroResult.MaxLevelReached;
		}
		if (!Requirement.IsValid(matrix.requirements, globalContext, heroTemplateId))
		{
			return UpgradeHeroResult.RequirementsNotMet;
		}
		if (!EnoughPiecesToIncreaseHeroLevel(localPlayer, heroTemplateId))
		{
			return UpgradeHeroResult.NotEnoughPieces;
		}
		if (!EnoughStardustsToUpgradeHero(localPlayer, heroTemplateId))
		{
			return UpgradeHeroResult.NotEnoughStardusts;
		}

		PlayerBasicTO coreInfo = localPlayer.player.coreInfo;
		List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
		SpendCurrency(coreInfo, CurrencyType.HeroPiece, heroTemplateId, matrix.piecesRequired);
		SpendCurrency(coreInfo, CurrencyType.Stardusts, null, matrix.cost);
		EarnPlayerXP(coreInfo, matrix.xpReward);

		PlayerHeroTO playerHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplateId);
		int levelBefore = 0;
		if (playerHero == null)
		{
			playerHero = config.HeroById(heroTemplateId).CreateNewPlayerHero(1);
			localPlayer.player.heroes.unlockedHeroes[heroTemplateId] = playerHero;
		}
		else
		{
			levelBefore = playerHero.level;
			playerHero.level++;
		}

		QueueAuditChange(new LevelUpHeroAuditChange(heroTemplateId, levelBefore, playerHero.level, currenciesBefore, CopyCurrencies(coreInfo)));
		return UpgradeHeroResult.Success;
	}

	/// <summary>
	/// Raises an unlocked spell of an unlocked hero one level, paying the next level's stardusts;
	/// the player earns the level's experience.
	/// </summary>
	public UpgradeHeroSpellResult LevelUpHeroSpell(UserProfile localPlayer, string heroTemplateId, string spellTemplateId)
	{
		PlayerHeroTO playerHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplateId);
		if (playerHero == null)
		{
			return UpgradeHeroSpellResult.HeroLocked;
		}
		PlayerHeroSpellTO playerSpell;
		if (spellTemplateId == null || !playerHero.unlockedSpells.TryGetValue(spellTemplateId, out playerSpell))
		{
			return UpgradeHeroSpellResult.SpellLocked;
		}
		RankLevelUpMatrix matrix = GetNextSpellLevelMatrix(localPlayer, heroTemplateId, spellTemplateId);
		if (matrix == null)
		{
			return UpgradeHeroSpellResult.MaxLevelReached;
		}
		if (!Requirement.IsValid(matrix.requirements, globalContext, heroTemplateId))
		{
			return UpgradeHeroSpellResult.RequirementsNotMet;
		}
		if (!EnoughStardustsToUpgradeSpell(localPlayer, heroTemplateId, spellTemplateId))
		{
			return UpgradeHeroSpellResult.NotEnoughStardusts;
		}

		PlayerBasicTO coreInfo = localPlayer.player.coreInfo;
		List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
		SpendCurrency(coreInfo, CurrencyType.Stardusts, null, matrix.cost);
		EarnPlayerXP(coreInfo, matrix.xpReward);

		int levelBefore = playerSpell.spellLevel;
		playerSpell.spellLevel++;

		QueueAuditChange(new LevelUpHeroSpellAuditChange(heroTemplateId, spellTemplateId, levelBefore, playerSpell.spellLevel, currenciesBefore, CopyCurrencies(coreInfo)));
		return UpgradeHeroSpellResult.Success;
	}

	/// <summary>
	/// Dresses the hero in one of its unlocked skins; a null or empty id is the default skin.
	/// </summary>
	public ChangeSkinResult ChangeSkinTo(PlayerHeroesTO heroes, PlayerHeroTO playerHero, string skinId)
	{
		if (!heroes.unlockedHeroes.ContainsKey(playerHero.heroTemplateId))
		{
			return ChangeSkinResult.HeroLocked;
		}
		if (!string.IsNullOrEmpty(skinId) && !playerHero.unlockedSkinIds.Contains(skinId))
		{
			return ChangeSkinResult.SkinLocked;
		}

		playerHero.currentSkinId = skinId;
		QueueAuditChange(new SetHeroSkinAuditChange(playerHero.heroTemplateId, skinId));
		return ChangeSkinResult.Success;
	}

	/// <summary>
	/// Unlocks, for the player's heroes, every skin whose pieces the player has collected and
	/// whose requirements hold: the pieces are spent and the skin's rewards given.
	/// </summary>
	public void AutoUnlockHeroSkins(UserProfile localPlayer)
	{
		PlayerBasicTO coreInfo = localPlayer.player.coreInfo;
		foreach (PlayerHeroTO playerHero in localPlayer.player.heroes.unlockedHeroes.Values)
		{
			HeroTemplate heroTemplate = config.HeroById(playerHero.heroTemplateId);
			if (heroTemplate == null)
			{
				continue;
			}
			foreach (string skinId in heroTemplate.skinIds)
			{
				if (playerHero.unlockedSkinIds.Contains(skinId))
				{
					continue;
				}
				SkinTemplate skinTemplate = config.SkinById(skinId);
				if (skinTemplate == null ||
					playerBasicService.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.SkinPiece, skinId) < skinTemplate.piecesRequired ||
					!Requirement.IsValid(skinTemplate.requirements, globalContext, playerHero.heroTemplateId))
				{
					continue;
				}

				List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
				SpendCurrency(coreInfo, CurrencyType.SkinPiece, skinId, skinTemplate.piecesRequired);
				playerHero.unlockedSkinIds.Add(skinId);
				Reward.ApplyRewards(skinTemplate.rewards, localPlayer, playerBasicService);
				QueueAuditChange(new UnlockHeroSkinAuditChange(playerHero.heroTemplateId, skinId, currenciesBefore, CopyCurrencies(coreInfo)));
			}
		}
	}

	/// <summary>
	/// Mirrors the server: a player hero whose pieces the player holds is unlocked, at level 1.
	/// </summary>
	public void UnlockHeroesThatAreLocked(UserProfile localPlayer)
	{
		PlayerHeroesTO heroes = localPlayer.player.heroes;
		foreach (Currency currency in localPlayer.player.coreInfo.currencies.Values)
		{
			CurrencyTemplate currencyTemplate;
			if (currency.amount <= 0 ||
				!config.currencies.TryGetValue(currency.currencyTemplateId, out currencyTemplate) ||
				currencyTemplate.currencyType != CurrencyType.HeroPiece ||
				heroes.unlockedHeroes.ContainsKey(currencyTemplate.bindToTemplateId))
			{
				continue;
			}
			HeroTemplate heroTemplate;
			if (config.heroes.TryGetValue(currencyTemplate.bindToTemplateId, out heroTemplate) && heroTemplate.isPlayerHero)
			{
				heroes.unlockedHeroes[heroTemplate.id] = heroTemplate.CreateNewPlayerHero(1);
			}
		}
	}

	#endregion

	#region Player level

	/// <summary>
	/// Raises the player one level once the experience gathered reaches the next level's, which
	/// it spends.
	/// </summary>
	public LevelUpPlayerResult LevelUpPlayer(PlayerBasicTO coreInfo)
	{
		PlayerLevelTemplate nextLevel = config.GetPlayerLevelTemplate(coreInfo.level + 1);
		if (nextLevel == null)
		{
			return LevelUpPlayerResult.MAX_LEVEL_REACHED;
		}
		if (playerBasicService.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.PlayerXP) < nextLevel.requiredXp)
		{
			return LevelUpPlayerResult.NOT_ENOUGH_XP;
		}

		List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
		SpendCurrency(coreInfo, CurrencyType.PlayerXP, null, nextLevel.requiredXp);
		int levelBefore = coreInfo.level;
		coreInfo.level++;

		QueueAuditChange(new LevelUpPlayerAuditChange(levelBefore, coreInfo.level, currenciesBefore, CopyCurrencies(coreInfo)));
		return LevelUpPlayerResult.LEVEL_UP_SUCCESS;
	}

	#endregion

	#region Shop, boosts, revive

	/// <summary>
	/// Buys the item's currency with premium currency; false, and nothing bought, without enough.
	/// </summary>
	public bool BuyShopCurrency(UserProfile localPlayer, ShopCurrencyItem shopCurrencyItem)
	{
		PlayerBasicTO coreInfo = localPlayer.player.coreInfo;
		if (playerBasicService.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.Premium) < shopCurrencyItem.premiumCost)
		{
			return false;
		}

		List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
		SpendCurrency(coreInfo, CurrencyType.Premium, null, shopCurrencyItem.premiumCost);
		Currency bought = new Currency();
		bought.currencyTemplateId = shopCurrencyItem.currency.currencyTemplateId;
		bought.amount = shopCurrencyItem.currency.amount;
		playerBasicService.TopupCurrency(coreInfo, bought);

		QueueAuditChange(new PurchaseShopCurrencyItemAuditChange(shopCurrencyItem.id, currenciesBefore, CopyCurrencies(coreInfo)));
		return true;
	}

	/// <summary>
	/// Asks the server for the boost, paying its premium cost; once the server grants it, the
	/// boost is the player's running boost of that currency and onBoostAdded is called. Nothing is
	/// asked while the player lacks the premium or a boost of that currency runs.
	/// </summary>
	public void AddCurrencyBoost(UserProfile localPlayer, CurrencyBoostTemplate currencyBoost, Action onBoostAdded)
	{
		PlayerTO player = localPlayer.player;
		if (!playerBasicService.IsCurrencyBoostAvailable(player.additionalInfo, currencyBoost, globalContext.serverTime) ||
			playerBasicService.GetTotalAvailableCurrencyAmount(player.coreInfo, CurrencyType.Premium) < currencyBoost.costPremium)
		{
			return;
		}

		List<Currency> currenciesBefore = CopyCurrencies(player.coreInfo);
		List<Currency> currenciesAfter = CopyCurrencies(player.coreInfo);
		SpendCurrency(currenciesAfter, CurrencyType.Premium, currencyBoost.costPremium);

		AddCurrencyBoostCommand cmd = new AddCurrencyBoostCommand(currencyBoost.id, currenciesBefore, currenciesAfter);
		cmd.OnResponded = (RespBoostCurrency resp) =>
		{
			if (resp.currencyBoostTO == null)
			{
				return;
			}
			SpendCurrency(player.coreInfo, CurrencyType.Premium, null, currencyBoost.costPremium);
			player.additionalInfo.currencyBoosts.RemoveAll(boost => boost.currencyType == resp.currencyBoostTO.currencyType);
			player.additionalInfo.currencyBoosts.Add(resp.currencyBoostTO);
			if (onBoostAdded != null)
			{
				onBoostAdded();
			}
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	/// <summary>
	/// Buys a revive with the battle's premium cost; onRevived is called once the server has sold
	/// it. Nothing is asked without the premium.
	/// </summary>
	public void BuyRevive(UserProfile localPlayer, Action onRevived)
	{
		PlayerBasicTO coreInfo = localPlayer.player.coreInfo;
		int premiumCost = config.root.battleConfig.revivePremiumCost;
		if (playerBasicService.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.Premium) < premiumCost)
		{
			return;
		}

		List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
		List<Currency> currenciesAfter = CopyCurrencies(coreInfo);
		SpendCurrency(currenciesAfter, CurrencyType.Premium, premiumCost);

		BuyReviveCommand cmd = new BuyReviveCommand(premiumCost, currenciesBefore, currenciesAfter);
		cmd.OnResponded = (RespBuyRevive resp) =>
		{
			SpendCurrency(coreInfo, CurrencyType.Premium, null, premiumCost);
			if (onRevived != null)
			{
				onRevived();
			}
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	#endregion

	#region Gacha

	/// <summary>
	/// A gacha paid for by watching a video is free again once its last free roll's wait is over.
	/// </summary>
	public bool IsFreeAddGachaAvailable(GatchaTemplate gacha, UserProfile localPlayer)
	{
		long now = globalContext.serverTime.GetCurrentTimeLongMs();
		foreach (FreeGachaTO freeGacha in localPlayer.player.additionalInfo.freeGachas)
		{
			if (freeGacha.gatchaId == gacha.gatchaId && freeGacha.endTimeMS > now)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Keeps the server's wait for the gacha's next free roll, in place of an earlier one.
	/// </summary>
	public void AddFreeAddGachaAvailable(FreeGachaTO freeGacha, UserProfile localPlayer)
	{
		List<FreeGachaTO> freeGachas = localPlayer.player.additionalInfo.freeGachas;
		freeGachas.RemoveAll(f => f.gatchaId == freeGacha.gatchaId);
		freeGachas.Add(freeGacha);
	}

	/// <summary>
	/// Mirrors an opened gacha: its price is paid (a video gacha costs nothing), a one-time gacha
	/// is marked opened, and the currencies it gave are added. Returns the currencies given.
	/// </summary>
	public List<Currency> HandleGachaCurrencies(GatchaTemplate gacha, UserProfile localPlayer, List<Currency> currencies)
	{
		PlayerTO player = localPlayer.player;
		if (!gacha.isCommercialReward)
		{
			SpendCurrency(player.coreInfo, gacha.requiredCurrencyType, null, gacha.price);
		}
		if (gacha.oneTimeGacha && !player.additionalInfo.openedOneTimeGatchas.Contains(gacha.gatchaId))
		{
			player.additionalInfo.openedOneTimeGatchas.Add(gacha.gatchaId);
		}

		List<Currency> addedCurrencies = new List<Currency>(currencies.Count);
		foreach (Currency currency in currencies)
		{
			playerBasicService.TopupCurrency(player.coreInfo, currency);
			addedCurrencies.Add(currency);
		}
		return addedCurrencies;
	}

	/// <summary>
	/// Adds the profile icons a gacha gave; returns those the player did not have yet.
	/// </summary>
	public List<string> OnIconsRewardedInGacha(List<string> icons, UserProfile localPlayer)
	{
		List<string> unlockedIconIds = localPlayer.player.additionalInfo.unlockedIconIds;
		List<string> newIcons = new List<string>();
		foreach (string icon in icons)
		{
			if (!unlockedIconIds.Contains(icon))
			{
				unlockedIconIds.Add(icon);
				newIcons.Add(icon);
			}
		}
		return newIcons;
	}

	#endregion

	#region Battle modes and tutorial

	/// <summary>
	/// Gives the rewards of an ended world map node and asks the server to reset the battle slot
	/// holding it; the reset progress and slots it answers replace the player's, then onDone is
	/// called.
	/// </summary>
	public void AssignRewardsAndResetBattleMode(UserProfile localPlayer, string worldMapNodeId, List<Currency> rewards, Action onDone)
	{
		PlayerTO player = localPlayer.player;
		string battleSlotId = null;
		foreach (BattleSlotTO battleSlot in player.battleProgress.battleSlots.Values)
		{
			if (battleSlot.worldMapNodeId == worldMapNodeId)
			{
				battleSlotId = battleSlot.battleSlotId;
				break;
			}
		}

		List<Currency> currenciesBefore = CopyCurrencies(player.coreInfo);
		foreach (Currency reward in rewards)
		{
			playerBasicService.TopupCurrency(player.coreInfo, reward);
		}

		ResetBattleModeCommand cmd = new ResetBattleModeCommand(battleSlotId, currenciesBefore, CopyCurrencies(player.coreInfo));
		cmd.OnResponded = (RespResetBattleMode resp) =>
		{
			if (resp.resetProgress != null)
			{
				player.battleProgress.battleModeProgress[resp.resetProgress.battleMode] = resp.resetProgress;
			}
			if (resp.newProgress != null)
			{
				player.battleProgress.battleModeProgress[resp.newProgress.battleMode] = resp.newProgress;
			}
			foreach (KeyValuePair<string, BattleSlotTO> battleSlot in resp.battleSlots)
			{
				player.battleProgress.battleSlots[battleSlot.Key] = battleSlot.Value;
			}
			if (onDone != null)
			{
				onDone();
			}
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	/// <summary>
	/// Claims a finished quest: its rewards are given and it is completed. False, and nothing
	/// given, for a quest not finished or already claimed.
	/// </summary>
	public bool CompleteQuest(UserProfile localPlayer, QuestTemplate questTemplate)
	{
		PlayerTO player = localPlayer.player;
		QuestsProgressTO progress;
		if (!player.questsProgress.questsProgress.TryGetValue(questTemplate.id, out progress) ||
			progress.completed || !progress.IsReadyToComplete())
		{
			return false;
		}

		List<Currency> currenciesBefore = CopyCurrencies(player.coreInfo);
		foreach (Currency reward in questTemplate.rewards)
		{
			playerBasicService.TopupCurrency(player.coreInfo, reward);
		}
		progress.completed = true;

		QueueAuditChange(new CompleteQuestAuditChange(questTemplate.id, currenciesBefore, CopyCurrencies(player.coreInfo)));
		return true;
	}

	public void CompletePassiveTutorialStage(UserProfile localPlayer, PassiveTutorialStage passiveTutorialStage)
	{
		List<PassiveTutorialStage> completedStages = localPlayer.player.additionalInfo.completedPassiveTutorialStages;
		if (completedStages.Contains(passiveTutorialStage))
		{
			return;
		}
		completedStages.Add(passiveTutorialStage);
		globalContext.GetGameRpcService().ExecuteCmd(new CompletePassiveTutotrialStageCommand(passiveTutorialStage));
	}

	#endregion

	#region Alliances

	/// <summary>
	/// Founds an alliance, paying its premium cost once the server has founded it.
	/// </summary>
	public void CreateAlliance(string name, string description, string location, AllianceType allianceType, string badgeId, int requiredTrophies,
		UserProfile localPlayer, Action<RespCreateAlliance> onResponded)
	{
		PlayerBasicTO coreInfo = localPlayer.player.coreInfo;
		int premiumCost = config.root.allianceConfig.premiumCostOfCreatingAlliance;
		List<Currency> currenciesBefore = CopyCurrencies(coreInfo);
		List<Currency> currenciesAfter = CopyCurrencies(coreInfo);
		SpendCurrency(currenciesAfter, CurrencyType.Premium, premiumCost);

		CreateAllianceCommand cmd = new CreateAllianceCommand(name, description, location, allianceType, badgeId, requiredTrophies, currenciesBefore, currenciesAfter);
		cmd.OnResponded = (RespCreateAlliance resp) =>
		{
			if (resp.status == CreateAllianceStatus.Success)
			{
				SpendCurrency(coreInfo, CurrencyType.Premium, null, premiumCost);
			}
			onResponded(resp);
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	public void UpdateAlliance(string name, string description, string location, AllianceType allianceType, string badgeId, int requiredTrophies,
		UserProfile localPlayer, Action<RespUpdateAlliance> onResponded)
	{
		UpdateAllianceCommand cmd = new UpdateAllianceCommand(name, description, location, allianceType, badgeId, requiredTrophies);
		cmd.OnResponded = onResponded;
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	public void GetAlliance(string allianceId, bool withNumberOfOnlineMembers, Action<RespGetAlliance> onResponded)
	{
		GetAllianceCommand cmd = new GetAllianceCommand(allianceId, withNumberOfOnlineMembers);
		cmd.OnResponded = onResponded;
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	public void GetPlayerInfos(List<string> playerIds, Action<List<PlayerInfoTO>, List<string>> onResponded)
	{
		GetPlayerInfosCommand cmd = new GetPlayerInfosCommand(playerIds);
		cmd.OnResponded = onResponded;
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	/// <summary>
	/// Once the server has let the player in, the player is a member of the alliance.
	/// </summary>
	public void JoinAlliance(string allianceId, UserProfile localPlayer, Action<RespJoinAlliance> onResponded)
	{
		JoinAllianceCommand cmd = new JoinAllianceCommand(allianceId);
		cmd.OnResponded = (RespJoinAlliance resp) =>
		{
			if (resp.respStatus == JoinAllianceRespStatus.NoError)
			{
				localPlayer.player.coreInfo.allianceId = allianceId;
				localPlayer.player.coreInfo.allianceRole = AllianceRole.Member;
				if (resp.alliance != null)
				{
					localPlayer.player.playerAlliance = resp.alliance;
				}
			}
			onResponded(resp);
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	/// <summary>
	/// Once the server has let the player out, the player belongs to no alliance.
	/// </summary>
	public void LeaveAlliance(string allianceId, UserProfile localPlayer, Action<RespLeaveAlliance> onResponded)
	{
		LeaveAllianceCommand cmd = new LeaveAllianceCommand(allianceId);
		cmd.OnResponded = (RespLeaveAlliance resp) =>
		{
			if (resp.status == EditAllianceMemberRespStatus.NoError)
			{
				localPlayer.player.coreInfo.allianceId = null;
				localPlayer.player.coreInfo.allianceRole = AllianceRole.Member;
				localPlayer.player.playerAlliance = null;
				localPlayer.ClearAllianceNotifications();
			}
			onResponded(resp);
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	#endregion

	#region Chat and notifications

	/// <summary>
	/// Sends a chat line to the global chat ("@global") or to a battle's chat room.
	/// </summary>
	public void SendChat(string chatRoomId, string content, Action<long> onResponded)
	{
		if (chatRoomId == "@global")
		{
			SendGlobalChatMessageCommand globalCmd = new SendGlobalChatMessageCommand(content);
			globalCmd.OnResponded = onResponded;
			globalContext.GetGameRpcService().ExecuteCmd(globalCmd);
			return;
		}
		SendBattleChatMessageCommand battleCmd = new SendBattleChatMessageCommand(chatRoomId, content);
		battleCmd.OnResponded = onResponded;
		globalContext.GetGameRpcService().ExecuteCmd(battleCmd);
	}

	public void SendAllianceMessage(string message, Action<long, string> onResponded)
	{
		SendAllianceMessageCommand cmd = new SendAllianceMessageCommand(message);
		cmd.OnResponded = onResponded;
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	public void DeleteNotification(string notificationId)
	{
		QueueAuditChange(new DeleteNotificationAuditChange(notificationId));
	}

	public void ProcessMessageNotification(string notificationId)
	{
		QueueAuditChange(new ProcessMessageNotificationAuditChange(notificationId));
	}

	/// <summary>
	/// Asks the server for the infos of these players and caches them in the local profile. While
	/// one such request is on its way, others are not sent: its reply still lists the ids as
	/// missing until it is cached.
	/// </summary>
	public void UpdatePlayerInfoCache(List<string> playerIds)
	{
		if (updatingPlayerInfoCache)
		{
			return;
		}
		updatingPlayerInfoCache = true;
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		GetPlayerInfosCommand cmd = new GetPlayerInfosCommand(playerIds);
		cmd.OnResponded = (List<PlayerInfoTO> playerInfos, List<string> invalidPlayerIds) =>
		{
			updatingPlayerInfoCache = false;
			localPlayer.CachePlayerInfos(playerInfos, invalidPlayerIds);
		};
		cmd.OnRequestFailure = (sharedlibs.rpc.RpcResponse response) =>
		{
			updatingPlayerInfoCache = false;
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	#endregion

	#region Currencies

	private void QueueAuditChange(net.rpc.IAuditChange auditChange)
	{
		globalContext.GetGameRpcService().QueueAuditChange(auditChange);
	}

	/// <summary>
	/// A copy of the player's balances, as an audit or a request carries them.
	/// </summary>
	private static List<Currency> CopyCurrencies(PlayerBasicTO coreInfo)
	{
		return new List<Currency>(Cloner.Clone(coreInfo.currencies).Values);
	}

	private static void SpendCurrency(PlayerBasicTO coreInfo, CurrencyType currencyType, string bindToTemplateId, int amount)
	{
		Currency currency;
		if (amount > 0 && coreInfo.currencies.TryGetValue(CurrencyHelper.CurrencyTemplateId(currencyType, bindToTemplateId), out currency))
		{
			currency.amount -= amount;
		}
	}

	private static void SpendCurrency(List<Currency> currencies, CurrencyType currencyType, int amount)
	{
		string currencyTemplateId = CurrencyHelper.CurrencyTemplateId(currencyType);
		Currency currency = currencies.Find(c => c.currencyTemplateId == currencyTemplateId);
		if (currency != null)
		{
			currency.amount -= amount;
		}
	}

	private void EarnPlayerXP(PlayerBasicTO coreInfo, int xp)
	{
		if (xp <= 0)
		{
			return;
		}
		Currency earned = new Currency();
		earned.currencyTemplateId = CurrencyHelper.CurrencyTemplateId(CurrencyType.PlayerXP);
		earned.amount = xp;
		playerBasicService.TopupCurrency(coreInfo, earned);
	}

	#endregion
}
