/*
 * Runs the player progress rules on a fresh offline player: hero, spell and player level-ups,
 * skins, currency boosts, revives, gachas, battle-mode rewards and map unlocks. Each test changes
 * the live UserProfile through GameLogicHandler, PlayerBasicService or
 * PlayerBattleProgressService, then asserts balances, levels and results. Several tests end by
 * checking that the change is still there after a restart. The Amount, Give and SetAmount helpers
 * read and top up currencies on the local player's coreInfo. The tests that add skins or spell
 * levels change the running config itself.
 */
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.spells;
using Xunit;

namespace Snake.Tests
{
    /// <summary>
    /// The player's progress rules (GameLogicHandler, PlayerBasicService, PlayerBattleProgressService) on the new
    /// player of the offline start (user "mock", MockPlayer from the shipped config, MockGameRpcService answering).
    /// </summary>
    [Collection("PlayerLoop")]
    public class PlayerProgressTests : System.IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// started Player, which Dispose releases.
        /// </summary>
        private readonly Player player = Player.Start();
        private readonly GlobalContext globalContext;
        private readonly UserProfile localPlayer;
        private readonly GameLogicHandler rules;
        private readonly PlayerBasicService basics;

        public PlayerProgressTests()
        {
            // The fields below are read only once the main dialog is shown, which is the point the
            // tests treat the start as done.
            player.UntilShown<MainDialog>();
            globalContext = player.globalContext;
            localPlayer = globalContext.GetLocalPlayer();
            rules = globalContext.GetGameLogicHandler();
            basics = globalContext.playerBasicService;
        }

        public void Dispose()
        {
            player.Dispose();
        }

        /// <summary>
        /// This is the live config object, so entries the tests add (skins, spell levels) are the
        /// ones the rules then look up.
        /// </summary>
        private GameConfig Config => globalContext.gameConfigHandler.config;

        // The player as the offline backend saved it, after the game quit and started again.
        private PlayerTO Restarted()
        {
            // The result is read through player.globalContext again, not through the fields cached
            // by the constructor.
            player.Restart();
            player.UntilShown<MainDialog>();
            return player.globalContext.GetLocalPlayer().player;
        }
        /// <summary>
        /// Read through localPlayer on every use rather than cached.
        /// </summary>
        private PlayerBasicTO CoreInfo => localPlayer.player.coreInfo;

        /// <summary>
        /// With bindTo null the plain currency is read; with a hero or skin id such as "archer" it
        /// reads the pieces bound to that id.
        /// </summary>
        private int Amount(CurrencyType type, string bindTo = null) => basics.GetTotalAvailableCurrencyAmount(CoreInfo, type, bindTo);

        /// <summary>
        /// The template id is built from the type and bindTo by CurrencyHelper, so Give and Amount
        /// address the same entry.
        /// </summary>
        private void Give(CurrencyType type, int amount, string bindTo = null) =>
            basics.TopupCurrency(CoreInfo, new Currency { currencyTemplateId = CurrencyHelper.CurrencyTemplateId(type, bindTo), amount = amount });

        /// <summary>
        /// Gives the difference to the wanted total: holding 40 and wanting 59 gives 19. When the
        /// target is below the balance, the amount passed is negative. It takes no bindTo, so it is
        /// used only for unbound currencies.
        /// </summary>
        private void SetAmount(CurrencyType type, int amount) => Give(type, amount - Amount(type));

        [Fact]
        public void HeroLevelUpPaysPiecesAndStardustsForTheNextLevelAndRefusesWithoutThem()
        {
            // The assertions on hero.level check this same object, so the rules must change it in
            // place.
            PlayerHeroTO hero = localPlayer.player.heroes.unlockedHeroes["archer"];
            // The next level's matrix comes from the hero's rank and its current level plus one,
            // so at level 1 it is the entry for level 2.
            RankLevelUpMatrix next = Config.GetHeroLevelUpMatrix(Config.HeroById("archer").rank, hero.level + 1);
            // Tops the archer's pieces up to exactly piecesRequired, so only the stardusts are
            // short.
            Give(CurrencyType.HeroPiece, next.piecesRequired - Amount(CurrencyType.HeroPiece, "archer"), "archer");
            // Leaves the stardusts one below the cost, so the first attempt must be refused.
            SetAmount(CurrencyType.Stardusts, next.cost - 1);

            // The check and the level-up agree: one stardust short is refused, and the level stays
            // at 1.
            Assert.False(rules.EnoughStardustsToUpgradeHero(localPlayer, "archer"));
            Assert.Equal(UpgradeHeroResult.NotEnoughStardusts, rules.LevelUpHero(localPlayer, "archer"));
            Assert.Equal(1, hero.level);

            // With exactly the cost held, the level-up succeeds, and both balances then reach 0:
            // the exact pieces and stardusts are spent.
            Give(CurrencyType.Stardusts, 1);
            int xpBefore = Amount(CurrencyType.PlayerXP);
            Assert.Equal(UpgradeHeroResult.Success, rules.LevelUpHero(localPlayer, "archer"));

            Assert.Equal(2, hero.level);
            Assert.Equal(0, Amount(CurrencyType.HeroPiece, "archer"));
            Assert.Equal(0, Amount(CurrencyType.Stardusts));
            // The level-up also grants the matrix's xpReward as player XP.
            Assert.Equal(xpBefore + next.xpReward, Amount(CurrencyType.PlayerXP));

            // Without the pieces the hero stays where it is, whatever the stardusts.
            SetAmount(CurrencyType.Stardusts, 100000);
            // The fox has been given no pieces, so even with 100000 stardusts the result is
            // NotEnoughPieces and its level stays 1.
            Assert.False(rules.EnoughPiecesToIncreaseHeroLevel(localPlayer, "fox"));
            Assert.Equal(UpgradeHeroResult.NotEnoughPieces, rules.LevelUpHero(localPlayer, "fox"));
            Assert.Equal(1, localPlayer.player.heroes.unlockedHeroes["fox"].level);
            // The archer's new level survives a restart.
            Assert.Equal(2, Restarted().heroes.unlockedHeroes["archer"].level);
        }

        [Fact]
        public void SpellLevelUpPaysStardustsForTheNextLevelAndRefusesWithoutThem()
        {
            PlayerHeroTO hero = localPlayer.player.heroes.unlockedHeroes["archer"];
            // The spell tested is the archer's currently selected one.
            PlayerHeroSpellTO spell = hero.unlockedSpells[hero.currentSpellTemplateId];
            SpellTemplate spellTemplate = Config.GetSpellTemplate(spell.spellTemplateId);
            // The key is the rank, a dash, and the next level, e.g. rank R at level 1 gives "R-2".
            string nextLevelKey = spellTemplate.rank + "-" + (spell.spellLevel + 1);
            // If the shipped config has no next level for this spell, one is added with cost 60
            // and xpReward 12, so the test always has a level to buy.
            if (!Config.spellLevelUpMatrix.ContainsKey(nextLevelKey))
            {
                Config.spellLevelUpMatrix[nextLevelKey] = new RankLevelUpMatrix { rankLevel = nextLevelKey, cost = 60, xpReward = 12 };
            }
            RankLevelUpMatrix next = Config.spellLevelUpMatrix[nextLevelKey];
            // One stardust short of the cost, e.g. 59 for a cost of 60.
            SetAmount(CurrencyType.Stardusts, next.cost - 1);

            Assert.Equal(UpgradeHeroSpellResult.NotEnoughStardusts, rules.LevelUpHeroSpell(localPlayer, "archer", spell.spellTemplateId));
            Assert.Equal(1, spell.spellLevel);
            // An id the hero has not unlocked gives SpellLocked, not a currency failure.
            Assert.Equal(UpgradeHeroSpellResult.SpellLocked, rules.LevelUpHeroSpell(localPlayer, "archer", "no-such-spell"));

            Give(CurrencyType.Stardusts, 1);
            int xpBefore = Amount(CurrencyType.PlayerXP);
            Assert.True(rules.EnoughStardustsToUpgradeSpell(localPlayer, spell, "archer"));
            // With the exact cost held, the spell goes to level 2, the stardusts reach 0, and the
            // reward is added as XP.
            Assert.Equal(UpgradeHeroSpellResult.Success, rules.LevelUpHeroSpell(localPlayer, "archer", spell.spellTemplateId));

            Assert.Equal(2, spell.spellLevel);
            Assert.Equal(0, Amount(CurrencyType.Stardusts));
            Assert.Equal(xpBefore + next.xpReward, Amount(CurrencyType.PlayerXP));
            // The spell level survives a restart.
            Assert.Equal(2, Restarted().heroes.unlockedHeroes["archer"].unlockedSpells[spell.spellTemplateId].spellLevel);
        }

        [Fact]
        public void PlayerLevelUpSpendsTheNextLevelsExperienceAndRefusesShortOfIt()
        {
            // The XP needed to reach level 2 from the starting level 1.
            int requiredXp = Config.GetPlayerLevelTemplate(CoreInfo.level + 1).requiredXp;
            SetAmount(CurrencyType.PlayerXP, requiredXp - 1);

            // One XP short is refused, and the level stays 1.
            Assert.Equal(LevelUpPlayerResult.NOT_ENOUGH_XP, rules.LevelUpPlayer(CoreInfo));
            Assert.Equal(1, CoreInfo.level);

            // With required XP R, the balance goes from R-1 to R+5. Levelling up spends R and
            // leaves 5, so the surplus is kept.
            Give(CurrencyType.PlayerXP, 6);
            Assert.Equal(LevelUpPlayerResult.LEVEL_UP_SUCCESS, rules.LevelUpPlayer(CoreInfo));
            Assert.Equal(2, CoreInfo.level);
            Assert.Equal(5, Amount(CurrencyType.PlayerXP));
            // The new player level survives a restart.
            Assert.Equal(2, Restarted().coreInfo.level);
        }

        [Fact]
        public void ASkinUnlocksOnceItsPiecesAreCollectedAndOnlyAnUnlockedSkinCanBeWorn()
        {
            PlayerHeroTO hero = localPlayer.player.heroes.unlockedHeroes["archer"];
            // A skin needing 10 pieces, whose unlock grants 7 Premium, is added to the live config
            // and listed on the archer.
            var skin = new SkinTemplate { id = "archer-gold", piecesRequired = 10 };
            skin.rewards.Add(new snake.gameconfig.rewards.CurrencyReward { currencyTemplateId = "Premium", amount = 7 });
            Config.skins[skin.id] = skin;
            Config.HeroById("archer").skinIds.Add(skin.id);
            int premiumBefore = Amount(CurrencyType.Premium);
            // 9 pieces, one short of the 10 needed.
            Give(CurrencyType.SkinPiece, 9, skin.id);

            // At 9 pieces nothing unlocks, and wearing the locked skin gives SkinLocked.
            rules.AutoUnlockHeroSkins(localPlayer);
            Assert.DoesNotContain(skin.id, hero.unlockedSkinIds);
            Assert.Equal(ChangeSkinResult.SkinLocked, rules.ChangeSkinTo(localPlayer.player.heroes, hero, skin.id));

            // The tenth piece lets the auto-unlock take the skin: the pieces drop to 0, and the 7
            // Premium reward is credited.
            Give(CurrencyType.SkinPiece, 1, skin.id);
            rules.AutoUnlockHeroSkins(localPlayer);

            Assert.Contains(skin.id, hero.unlockedSkinIds);
            Assert.Equal(0, Amount(CurrencyType.SkinPiece, skin.id));
            Assert.Equal(premiumBefore + 7, Amount(CurrencyType.Premium));
            Assert.Equal(ChangeSkinResult.Success, rules.ChangeSkinTo(localPlayer.player.heroes, hero, skin.id));
            Assert.Equal(skin.id, hero.currentSkinId);
            // The worn skin survives a restart.
            Assert.Equal(skin.id, Restarted().heroes.unlockedHeroes["archer"].currentSkinId);
        }

        [Fact]
        public void ABoughtCurrencyBoostRunsAndAnotherOfThatCurrencyIsRefusedWhileItDoes()
        {
            // Takes whichever boost comes first in the config's values.
            CurrencyBoostTemplate boost = new List<CurrencyBoostTemplate>(Config.currencyBoost.Values)[0];
            int premiumBefore = Amount(CurrencyType.Premium);
            int granted = 0;
            // Before buying, the boost is offered.
            Assert.True(basics.IsCurrencyBoostAvailable(localPlayer.player.additionalInfo, boost, globalContext.serverTime));

            // The callback counts how many times a purchase went through.
            rules.AddCurrencyBoost(localPlayer, boost, () => granted++);

            Assert.Equal(1, granted);
            Assert.True(basics.IsCurrencyBoosted(localPlayer.player.additionalInfo, boost.boostedCurrency, globalContext.serverTime));
            Assert.False(basics.IsCurrencyBoostAvailable(localPlayer.player.additionalInfo, boost, globalContext.serverTime));
            // Buying charges the boost's costPremium, and the boost then stops being offered while
            // it runs.
            Assert.Equal(premiumBefore - boost.costPremium, Amount(CurrencyType.Premium));

            // A second purchase while the boost runs neither calls the callback nor charges
            // Premium again.
            rules.AddCurrencyBoost(localPlayer, boost, () => granted++);
            Assert.Equal(1, granted);
            Assert.Equal(premiumBefore - boost.costPremium, Amount(CurrencyType.Premium));
        }

        [Fact]
        public void ARevivePaysItsPremiumOnceSoldAndIsRefusedWithoutIt()
        {
            // The revive price comes from the battle config, and the balance is set one below it.
            int cost = Config.root.battleConfig.revivePremiumCost;
            int revived = 0;
            SetAmount(CurrencyType.Premium, cost - 1);

            // Short of the price, the callback does not run and the balance is untouched.
            rules.BuyRevive(localPlayer, () => revived++);
            Assert.Equal(0, revived);
            Assert.Equal(cost - 1, Amount(CurrencyType.Premium));

            // With exactly the price held, the callback runs once and the balance is spent to 0.
            Give(CurrencyType.Premium, 1);
            rules.BuyRevive(localPlayer, () => revived++);
            Assert.Equal(1, revived);
            Assert.Equal(0, Amount(CurrencyType.Premium));
        }

        [Fact]
        public void AnOpenedGachaIsPaidForAndGivesItsCurrenciesNewIconsAndTheHeroesOfItsPieces()
        {
            GatchaTemplate gacha = Config.GatchaById("basic-chest");
            // Panda and fox are made locked, and fox has no pieces left, so only panda can be
            // unlocked by the pieces given below.
            localPlayer.player.heroes.unlockedHeroes.Remove("panda");
            localPlayer.player.heroes.unlockedHeroes.Remove("fox");
            CoreInfo.currencies.Remove(CurrencyHelper.CurrencyTemplateId(CurrencyType.HeroPiece, "fox"));
            int priceBefore = Amount(gacha.requiredCurrencyType);
            // This literal id is the one that Amount(HeroPiece, "panda") reads, as the later check
            // for 5 pieces shows.
            var given = new List<Currency> { new Currency { currencyTemplateId = "HeroPiecepanda", amount = 5 } };
            // An icon the player already owns, to show that owned icons are not reported again.
            string ownedIcon = localPlayer.player.additionalInfo.unlockedIconIds[0];

            // Charges the gacha's price, credits the given currencies, and returns the ones added.
            List<Currency> added = rules.HandleGachaCurrencies(gacha, localPlayer, given);
            // Only the icon not yet owned is returned and unlocked.
            List<string> newIcons = rules.OnIconsRewardedInGacha(new List<string> { ownedIcon, "gacha-icon" }, localPlayer);
            // Panda, now holding pieces, is unlocked at level 1; fox, holding none, stays locked.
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
            // A commercial-reward gacha that is built here, not taken from the config.
            GatchaTemplate gacha = new GatchaTemplate { gatchaId = "video-chest", isCommercialReward = true };
            long now = globalContext.serverTime.GetCurrentTimeLongMs();

            // An end time 60 seconds ahead means the free gacha is still waiting.
            rules.AddFreeAddGachaAvailable(new FreeGachaTO { gatchaId = "video-chest", endTimeMS = now + 60000 }, localPlayer);
            Assert.False(rules.IsFreeAddGachaAvailable(gacha, localPlayer));

            // Adding again with an end time already past makes it available.
            rules.AddFreeAddGachaAvailable(new FreeGachaTO { gatchaId = "video-chest", endTimeMS = now - 1 }, localPlayer);
            Assert.True(rules.IsFreeAddGachaAvailable(gacha, localPlayer));
            // Only one entry is left after both adds, so the second replaced the first rather than
            // being appended.
            Assert.Single(localPlayer.player.additionalInfo.freeGachas);
        }

        [Fact]
        public void ABattlesCoinsCountTowardsItsModeUntilTheEndedNodesRewardsAreClaimedAndTheModeReset()
        {
            PlayerBattleProgressTO battleProgress = localPlayer.player.battleProgress;
            // The battle mode is found through the world node of the pvp battle slot.
            string nodeId = battleProgress.battleSlots["pvp"].worldMapNodeId;
            BattleModeType mode = Config.worldNodes[nodeId].battleMode;
            int trophies = battleProgress.totalTrophyScore;
            int coins = battleProgress.battleModeProgress[mode].coinsGained;
            int premiumBefore = Amount(CurrencyType.Premium);
            int resets = 0;

            // Applies a trophy change of -12 and 30 coins to the total and to that mode's
            // progress.
            globalContext.playerBattleProgressService.UpdateBattleModeProgress(battleProgress, mode, -12, 30);
            Assert.Equal(trophies - 12, battleProgress.totalTrophyScore);
            Assert.Equal(coins + 30, battleProgress.battleModeProgress[mode].coinsGained);

            // Claiming the node's rewards credits the 5 Premium, runs the reset callback once, and
            // sets the mode's coins back to 0.
            rules.AssignRewardsAndResetBattleMode(localPlayer, nodeId, new List<Currency> { new Currency { currencyTemplateId = "Premium", amount = 5 } }, () => resets++);

            Assert.Equal(1, resets);
            Assert.Equal(premiumBefore + 5, Amount(CurrencyType.Premium));
            Assert.Equal(0, battleProgress.battleModeProgress[mode].coinsGained);
        }

        [Fact]
        public void TheMapLevelAfterACompletedOneUnlocks()
        {
            PlayerBattleProgressService progress = globalContext.playerBattleProgressService;
            PlayerBattleProgressTO battleProgress = localPlayer.player.battleProgress;
            MapLevelTemplate first = Config.GetMapLevelById("easy-forest-1");
            // A second level on the same map that requires the first level's token.
            MapLevelTemplate after = new MapLevelTemplate { levelId = "easy-forest-2", mapId = first.mapId };
            after.requiredMapTokens.Add(first.levelId);
            // Removing the token makes the first level count as not completed.
            battleProgress.mapTokens.Remove(first.levelId);

            // The first level is open but not completed, so the second stays locked.
            Assert.True(progress.IsMapLevelUnlocked(battleProgress, first));
            Assert.False(progress.IsMapLevelCompleted(battleProgress, first));
            Assert.False(progress.IsMapLevelUnlocked(battleProgress, after));

            // Adding the token is what completes the first level and opens the second.
            battleProgress.mapTokens.Add(first.levelId);

            Assert.True(progress.IsMapLevelCompleted(battleProgress, first));
            Assert.True(progress.IsMapLevelUnlocked(battleProgress, after));
            // A trophy requirement one above the player's total locks the second level again.
            after.requiredTrophies = battleProgress.totalTrophyScore + 1;
            Assert.False(progress.IsMapLevelUnlocked(battleProgress, after));
        }
    }
}
