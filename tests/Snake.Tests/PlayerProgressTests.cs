using System.Collections.Generic;
using common;
using net.rpc;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.spells;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    /// <summary>
    /// The player's currencies and boosts (PlayerBasicService), as the screens and the progress rules read them.
    /// </summary>
    public class PlayerCurrencyTests
    {
        private class FixedClock : ClockTime
        {
            public long now;

            public long GetCurrentTimeLongMs()
            {
                return now;
            }
        }

        [Fact]
        public void ATopupAddsToTheHeldCurrencyOrStartsItAndTellsTheListeners()
        {
            var notifier = new GameEventNotifier();
            var toppedUp = new List<string>();
            notifier.OnTopupCurrency += c => toppedUp.Add(c.currencyTemplateId);
            var basics = new PlayerBasicService(notifier);
            var coreInfo = new PlayerBasicTO();
            coreInfo.currencies["Coins"] = new Currency { currencyTemplateId = "Coins", amount = 5 };

            basics.TopupCurrency(coreInfo, new Currency { currencyTemplateId = "Coins", amount = 10 });
            basics.TopupCurrency(coreInfo, new Currency { currencyTemplateId = "HeroPiecefox", amount = 3 });

            Assert.Equal(15, basics.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.Coins));
            Assert.Equal(3, basics.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.HeroPiece, "fox"));
            Assert.Equal(0, basics.GetTotalAvailableCurrencyAmount(coreInfo, CurrencyType.HeroPiece, "archer"));
            Assert.Equal(0, basics.GetCurrency(coreInfo, CurrencyType.Premium).amount);
            Assert.False(coreInfo.currencies.ContainsKey("Premium"));
            Assert.Equal(new[] { "Coins", "HeroPiecefox" }, toppedUp);
        }

        [Fact]
        public void ABoostCountsUntilItsEndAndThenAnotherOfThatCurrencyCanBeBought()
        {
            var basics = new PlayerBasicService(new GameEventNotifier());
            var info = new PlayerAdditionalInfoTO();
            var clock = new FixedClock { now = 1000 };
            var coinBoost = new CurrencyBoostTemplate { id = "coin-boost", boostedCurrency = CurrencyType.Coins };
            info.currencyBoosts.Add(new BoostedCurrentyTO { currencyType = CurrencyType.Coins, boostedPercentage = 50, endTimeMS = 2000 });

            Assert.True(basics.IsCurrencyBoosted(info, CurrencyType.Coins, clock));
            Assert.False(basics.IsCurrencyBoosted(info, CurrencyType.Premium, clock));
            Assert.False(basics.IsCurrencyBoostAvailable(info, coinBoost, clock));

            clock.now = 2000;
            Assert.False(basics.IsCurrencyBoosted(info, CurrencyType.Coins, clock));
            Assert.True(basics.IsCurrencyBoostAvailable(info, coinBoost, clock));
        }
    }
}

namespace Snake.Tests
{
    /// <summary>
    /// The player's progress rules (GameLogicHandler, PlayerBasicService, PlayerBattleProgressService) on the
    /// player MockPlayer makes from the shipped config, with the offline backend (MockGameRpcService) answering.
    /// </summary>
    [Collection("PlayerLoop")]
    public class PlayerProgressTests
    {
        private class RecordingBackend : MockGameRpcService
        {
            public readonly List<IAuditChange> audits = new List<IAuditChange>();

            public override void QueueAuditChange(IAuditChange auditChange)
            {
                audits.Add(auditChange);
                base.QueueAuditChange(auditChange);
            }
        }

        private readonly GlobalContext globalContext;
        private readonly UserProfile localPlayer;
        private readonly RecordingBackend backend;
        private readonly GameLogicHandler rules;
        private readonly PlayerBasicService basics;

        public PlayerProgressTests()
        {
            PlayerLoop.Reset();
            globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
            localPlayer = new UserProfile();
            MockPlayer.MockPlayerProfile(localPlayer, Config, "mock");
            globalContext.BindLocalPlayer(localPlayer);
            backend = new GameObject("GameNet").AddComponent<RecordingBackend>();
            backend.InitDependencies(globalContext);
            globalContext.BindGameRpcService(backend);
            rules = globalContext.GetGameLogicHandler();
            basics = globalContext.playerBasicService;
        }

        private GameConfig Config => globalContext.gameConfigHandler.config;
        private PlayerBasicTO CoreInfo => localPlayer.player.coreInfo;

        private int Amount(CurrencyType type, string bindTo = null) => basics.GetTotalAvailableCurrencyAmount(CoreInfo, type, bindTo);

        private void Give(CurrencyType type, int amount, string bindTo = null) =>
            basics.TopupCurrency(CoreInfo, new Currency { currencyTemplateId = CurrencyHelper.CurrencyTemplateId(type, bindTo), amount = amount });

        private void SetAmount(CurrencyType type, int amount) => Give(type, amount - Amount(type));

        [Fact]
        public void HeroLevelUpPaysPiecesAndStardustsForTheNextLevelAndRefusesWithoutThem()
        {
            PlayerHeroTO hero = localPlayer.player.heroes.unlockedHeroes["archer"];
            RankLevelUpMatrix next = Config.GetHeroLevelUpMatrix(Config.HeroById("archer").rank, hero.level + 1);
            Give(CurrencyType.HeroPiece, next.piecesRequired - Amount(CurrencyType.HeroPiece, "archer"), "archer");
            SetAmount(CurrencyType.Stardusts, next.cost - 1);

            Assert.False(rules.EnoughStardustsToUpgradeHero(localPlayer, "archer"));
            Assert.Equal(UpgradeHeroResult.NotEnoughStardusts, rules.LevelUpHero(localPlayer, "archer"));
            Assert.Equal(1, hero.level);

            Give(CurrencyType.Stardusts, 1);
            int xpBefore = Amount(CurrencyType.PlayerXP);
            Assert.Equal(UpgradeHeroResult.Success, rules.LevelUpHero(localPlayer, "archer"));

            Assert.Equal(2, hero.level);
            Assert.Equal(0, Amount(CurrencyType.HeroPiece, "archer"));
            Assert.Equal(0, Amount(CurrencyType.Stardusts));
            Assert.Equal(xpBefore + next.xpReward, Amount(CurrencyType.PlayerXP));
            Assert.IsType<LevelUpHeroAuditChange>(Assert.Single(backend.audits));

            // Without the pieces the hero stays where it is, whatever the stardusts.
            SetAmount(CurrencyType.Stardusts, 100000);
            Assert.False(rules.EnoughPiecesToIncreaseHeroLevel(localPlayer, "fox"));
            Assert.Equal(UpgradeHeroResult.NotEnoughPieces, rules.LevelUpHero(localPlayer, "fox"));
            Assert.Equal(1, localPlayer.player.heroes.unlockedHeroes["fox"].level);
            Assert.Single(backend.audits);
        }

        [Fact]
        public void SpellLevelUpPaysStardustsForTheNextLevelAndRefusesWithoutThem()
        {
            PlayerHeroTO hero = localPlayer.player.heroes.unlockedHeroes["archer"];
            PlayerHeroSpellTO spell = hero.unlockedSpells[hero.currentSpellTemplateId];
            SpellTemplate spellTemplate = Config.GetSpellTemplate(spell.spellTemplateId);
            string nextLevelKey = spellTemplate.rank + "-" + (spell.spellLevel + 1);
            if (!Config.spellLevelUpMatrix.ContainsKey(nextLevelKey))
            {
                Config.spellLevelUpMatrix[nextLevelKey] = new RankLevelUpMatrix { rankLevel = nextLevelKey, cost = 60, xpReward = 12 };
            }
            RankLevelUpMatrix next = Config.spellLevelUpMatrix[nextLevelKey];
            SetAmount(CurrencyType.Stardusts, next.cost - 1);

            Assert.Equal(UpgradeHeroSpellResult.NotEnoughStardusts, rules.LevelUpHeroSpell(localPlayer, "archer", spell.spellTemplateId));
            Assert.Equal(1, spell.spellLevel);
            Assert.Equal(UpgradeHeroSpellResult.SpellLocked, rules.LevelUpHeroSpell(localPlayer, "archer", "no-such-spell"));

            Give(CurrencyType.Stardusts, 1);
            int xpBefore = Amount(CurrencyType.PlayerXP);
            Assert.True(rules.EnoughStardustsToUpgradeSpell(localPlayer, spell, "archer"));
            Assert.Equal(UpgradeHeroSpellResult.Success, rules.LevelUpHeroSpell(localPlayer, "archer", spell.spellTemplateId));

            Assert.Equal(2, spell.spellLevel);
            Assert.Equal(0, Amount(CurrencyType.Stardusts));
            Assert.Equal(xpBefore + next.xpReward, Amount(CurrencyType.PlayerXP));
            Assert.IsType<LevelUpHeroSpellAuditChange>(Assert.Single(backend.audits));
        }

        [Fact]
        public void PlayerLevelUpSpendsTheNextLevelsExperienceAndRefusesShortOfIt()
        {
            int requiredXp = Config.GetPlayerLevelTemplate(CoreInfo.level + 1).requiredXp;
            SetAmount(CurrencyType.PlayerXP, requiredXp - 1);

            Assert.Equal(LevelUpPlayerResult.NOT_ENOUGH_XP, rules.LevelUpPlayer(CoreInfo));
            Assert.Equal(1, CoreInfo.level);

            Give(CurrencyType.PlayerXP, 6);
            Assert.Equal(LevelUpPlayerResult.LEVEL_UP_SUCCESS, rules.LevelUpPlayer(CoreInfo));
            Assert.Equal(2, CoreInfo.level);
            Assert.Equal(5, Amount(CurrencyType.PlayerXP));
            Assert.IsType<LevelUpPlayerAuditChange>(Assert.Single(backend.audits));
        }

        [Fact]
        public void ASkinUnlocksOnceItsPiecesAreCollectedAndOnlyAnUnlockedSkinCanBeWorn()
        {
            PlayerHeroTO hero = localPlayer.player.heroes.unlockedHeroes["archer"];
            var skin = new SkinTemplate { id = "archer-gold", piecesRequired = 10 };
            skin.rewards.Add(new snake.gameconfig.rewards.CurrencyReward { currencyTemplateId = "Premium", amount = 7 });
            Config.skins[skin.id] = skin;
            Config.HeroById("archer").skinIds.Add(skin.id);
            int premiumBefore = Amount(CurrencyType.Premium);
            Give(CurrencyType.SkinPiece, 9, skin.id);

            rules.AutoUnlockHeroSkins(localPlayer);
            Assert.DoesNotContain(skin.id, hero.unlockedSkinIds);
            Assert.Equal(ChangeSkinResult.SkinLocked, rules.ChangeSkinTo(localPlayer.player.heroes, hero, skin.id));

            Give(CurrencyType.SkinPiece, 1, skin.id);
            rules.AutoUnlockHeroSkins(localPlayer);

            Assert.Contains(skin.id, hero.unlockedSkinIds);
            Assert.Equal(0, Amount(CurrencyType.SkinPiece, skin.id));
            Assert.Equal(premiumBefore + 7, Amount(CurrencyType.Premium));
            Assert.Equal(ChangeSkinResult.Success, rules.ChangeSkinTo(localPlayer.player.heroes, hero, skin.id));
            Assert.Equal(skin.id, hero.currentSkinId);
            var unlocked = (snake.game.audit.proto.UnlockHeroSkinAudit)backend.audits[backend.audits.Count - 2].GetRequestBody();
            Assert.Equal(skin.id, unlocked.skinTemplateId);
            Assert.IsType<SetHeroSkinAuditChange>(backend.audits[backend.audits.Count - 1]);
        }

        [Fact]
        public void ABoughtCurrencyBoostRunsAndAnotherOfThatCurrencyIsRefusedWhileItDoes()
        {
            CurrencyBoostTemplate boost = new List<CurrencyBoostTemplate>(Config.currencyBoost.Values)[0];
            int premiumBefore = Amount(CurrencyType.Premium);
            int granted = 0;
            Assert.True(basics.IsCurrencyBoostAvailable(localPlayer.player.additionalInfo, boost, globalContext.serverTime));

            rules.AddCurrencyBoost(localPlayer, boost, () => granted++);

            Assert.Equal(1, granted);
            Assert.True(basics.IsCurrencyBoosted(localPlayer.player.additionalInfo, boost.boostedCurrency, globalContext.serverTime));
            Assert.False(basics.IsCurrencyBoostAvailable(localPlayer.player.additionalInfo, boost, globalContext.serverTime));
            Assert.Equal(premiumBefore - boost.costPremium, Amount(CurrencyType.Premium));

            rules.AddCurrencyBoost(localPlayer, boost, () => granted++);
            Assert.Equal(1, granted);
            Assert.Equal(premiumBefore - boost.costPremium, Amount(CurrencyType.Premium));
        }

        [Fact]
        public void ARevivePaysItsPremiumOnceSoldAndIsRefusedWithoutIt()
        {
            int cost = Config.root.battleConfig.revivePremiumCost;
            int revived = 0;
            SetAmount(CurrencyType.Premium, cost - 1);

            rules.BuyRevive(localPlayer, () => revived++);
            Assert.Equal(0, revived);
            Assert.Equal(cost - 1, Amount(CurrencyType.Premium));

            Give(CurrencyType.Premium, 1);
            rules.BuyRevive(localPlayer, () => revived++);
            Assert.Equal(1, revived);
            Assert.Equal(0, Amount(CurrencyType.Premium));
        }

        [Fact]
        public void AnOpenedGachaIsPaidForAndGivesItsCurrenciesNewIconsAndTheHeroesOfItsPieces()
        {
            GatchaTemplate gacha = Config.GatchaById("basic-chest");
            localPlayer.player.heroes.unlockedHeroes.Remove("panda");
            localPlayer.player.heroes.unlockedHeroes.Remove("fox");
            CoreInfo.currencies.Remove(CurrencyHelper.CurrencyTemplateId(CurrencyType.HeroPiece, "fox"));
            int priceBefore = Amount(gacha.requiredCurrencyType);
            var given = new List<Currency> { new Currency { currencyTemplateId = "HeroPiecepanda", amount = 5 } };
            string ownedIcon = localPlayer.player.additionalInfo.unlockedIconIds[0];

            List<Currency> added = rules.HandleGachaCurrencies(gacha, localPlayer, given);
            List<string> newIcons = rules.OnIconsRewardedInGacha(new List<string> { ownedIcon, "gacha-icon" }, localPlayer);
            rules.UnlockHeroesThatAreLocked(localPlayer);

            Assert.Equal(priceBefore - gacha.price, Amount(gacha.requiredCurrencyType));
            Assert.Equal(5, Amount(CurrencyType.HeroPiece, "panda"));
            Assert.Equal("HeroPiecepanda", Assert.Single(added).currencyTemplateId);
            Assert.Equal(new[] { "gacha-icon" }, newIcons);
            Assert.Contains("gacha-icon", localPlayer.player.additionalInfo.unlockedIconIds);
            Assert.Equal(1, localPlayer.player.heroes.unlockedHeroes["panda"].level);
            Assert.False(localPlayer.player.heroes.unlockedHeroes.ContainsKey("fox"));
        }

        [Fact]
        public void AVideoGachaIsFreeAgainOnlyOnceItsWaitIsOver()
        {
            GatchaTemplate gacha = new GatchaTemplate { gatchaId = "video-chest", isCommercialReward = true };
            long now = globalContext.serverTime.GetCurrentTimeLongMs();

            rules.AddFreeAddGachaAvailable(new FreeGachaTO { gatchaId = "video-chest", endTimeMS = now + 60000 }, localPlayer);
            Assert.False(rules.IsFreeAddGachaAvailable(gacha, localPlayer));

            rules.AddFreeAddGachaAvailable(new FreeGachaTO { gatchaId = "video-chest", endTimeMS = now - 1 }, localPlayer);
            Assert.True(rules.IsFreeAddGachaAvailable(gacha, localPlayer));
            Assert.Single(localPlayer.player.additionalInfo.freeGachas);
        }

        [Fact]
        public void ABattlesCoinsCountTowardsItsModeUntilTheEndedNodesRewardsAreClaimedAndTheModeReset()
        {
            PlayerBattleProgressTO battleProgress = localPlayer.player.battleProgress;
            string nodeId = battleProgress.battleSlots["pvp"].worldMapNodeId;
            BattleModeType mode = Config.worldNodes[nodeId].battleMode;
            int trophies = battleProgress.totalTrophyScore;
            int coins = battleProgress.battleModeProgress[mode].coinsGained;
            int premiumBefore = Amount(CurrencyType.Premium);
            int resets = 0;

            globalContext.playerBattleProgressService.UpdateBattleModeProgress(battleProgress, mode, -12, 30);
            Assert.Equal(trophies - 12, battleProgress.totalTrophyScore);
            Assert.Equal(coins + 30, battleProgress.battleModeProgress[mode].coinsGained);

            rules.AssignRewardsAndResetBattleMode(localPlayer, nodeId, new List<Currency> { new Currency { currencyTemplateId = "Premium", amount = 5 } }, () => resets++);

            Assert.Equal(1, resets);
            Assert.Equal(premiumBefore + 5, Amount(CurrencyType.Premium));
            Assert.Equal(0, battleProgress.battleModeProgress[mode].coinsGained);
        }

        [Fact]
        public void TheAllianceThePlayerBelongsToFollowsTheServersAnswers()
        {
            int premiumBefore = Amount(CurrencyType.Premium);
            snake.game.proto.RespCreateAlliance created = null;

            rules.CreateAlliance("Snakes", "desc", null, AllianceType.Open, "Fishman", 0, localPlayer, resp => created = resp);
            Assert.Equal(snake.game.proto.CreateAllianceStatus.Success, created.status);
            Assert.Equal(premiumBefore - Config.root.allianceConfig.premiumCostOfCreatingAlliance, Amount(CurrencyType.Premium));

            rules.LeaveAlliance(CoreInfo.allianceId, localPlayer, resp => { });
            Assert.Null(CoreInfo.allianceId);
            Assert.Null(localPlayer.player.playerAlliance);

            rules.JoinAlliance("other", localPlayer, resp => { });
            Assert.Equal("other", CoreInfo.allianceId);
            Assert.Equal(AllianceRole.Member, CoreInfo.allianceRole);
        }

        [Fact]
        public void TheMapLevelAfterACompletedOneUnlocks()
        {
            PlayerBattleProgressService progress = globalContext.playerBattleProgressService;
            PlayerBattleProgressTO battleProgress = localPlayer.player.battleProgress;
            MapLevelTemplate first = Config.GetMapLevelById("easy-forest-1");
            MapLevelTemplate after = new MapLevelTemplate { levelId = "easy-forest-2", mapId = first.mapId };
            after.requiredMapTokens.Add(first.levelId);
            battleProgress.mapTokens.Remove(first.levelId);

            Assert.True(progress.IsMapLevelUnlocked(battleProgress, first));
            Assert.False(progress.IsMapLevelCompleted(battleProgress, first));
            Assert.False(progress.IsMapLevelUnlocked(battleProgress, after));

            battleProgress.mapTokens.Add(first.levelId);

            Assert.True(progress.IsMapLevelCompleted(battleProgress, first));
            Assert.True(progress.IsMapLevelUnlocked(battleProgress, after));
            after.requiredTrophies = battleProgress.totalTrophyScore + 1;
            Assert.False(progress.IsMapLevelUnlocked(battleProgress, after));
        }
    }
}
