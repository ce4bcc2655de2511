using System.Linq;
using snake.game.model;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Snake.Tests
{
    // The shop's gachas, the deck and a deck hero's profile, played from the start (user "mock", tutorial skipped) with
    // a player's taps, after the UI tutorial; what the offline backend saved of the player (mockplayer.bytes) is the result.
    [Collection("PlayerLoop")]
    public class ShopAndDeckTests
    {
        // Short of a gacha's price, the confirmation shows the price in red and its OK takes no tap; it tells the stardust the
        // chest holds. Paid for, it opens to its rewards, one reveal a tap, then their overview: the price is paid and the
        // rewards credited. Chests bought until their stardust is had pay a hero's level and a spell's the start's did not.
        [Fact]
        public void AGachaPaidForOpensToItsCreditedRewards_OneShortOfItsPriceCannotBeConfirmed_ItsStardustPaysAHeroAndASpellLevel()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                var config = player.globalContext.gameConfigHandler.config;
                var gacha = config.GatchaById("basic-chest");
                var coins = player.globalContext.GetLocalPlayer().player.coreInfo.currencies["Coins"];
                int had = coins.amount;
                coins.amount = gacha.costCoins - 1;
                player.Click("ShopButton");
                player.Click("button", player.Shown<GachaElement>());
                var confirmation = player.UntilShown<GachaPurchaseConfirmation>();
                Assert.Equal(Color.red, player.Find("priceLabel", confirmation).GetComponent<TMP_Text>().color);
                Assert.Equal(gacha.pools.Single().itemPool.Single(i => i.itemCurrencyTemplateId == "Stardusts").amount.ToString(), player.Find("stardustValueText", confirmation).GetComponent<TMP_Text>().text);
                player.Click("okButton", confirmation);
                player.Frames(60);
                Assert.Null(player.Shown<GachaRewardDialog>());
                Assert.Equal(gacha.costCoins - 1, coins.amount);
                coins.amount = had;
                player.Click("closeButton", confirmation.GetComponentInParent<PopUpDialog>());
                player.Until(() => player.Shown<GachaPurchaseConfirmation>() == null, "the confirmation closed");

                System.Func<GachaRewardDialog> open = () =>
                {
                    player.Click("button", player.Shown<GachaElement>());
                    player.Click("okButton", player.UntilShown<GachaPurchaseConfirmation>());
                    var opened = player.UntilShown<GachaRewardDialog>();
                    do
                    {
                        player.Frames(70);
                        player.Click("backgroundButton", opened);
                    } while (player.Find("overviewArea", opened) == null);
                    player.Frames(30);
                    return opened;
                };
                System.Action<GachaRewardDialog> close = opened =>
                {
                    player.Click("backgroundButton", opened);
                    player.Until(() => player.Shown<GachaRewardDialog>() == null, "the rewards closed");
                };
                System.Func<int> stardust = () => MainDialogTests.Saved().coreInfo.currencies["Stardusts"].amount;
                int started = stardust();
                int held = MainDialogTests.Saved().coreInfo.currencies.Values.Sum(c => c.amount);
                var rewards = open();
                var shown = rewards.GetComponentsInChildren<GachaRewardElement>().Select(e => int.Parse(player.Find("quantityText", e).GetComponent<TMP_Text>().text));
                Assert.Equal(gacha.pools.Single().numOfItems, shown.Count());
                Assert.Equal(held - gacha.costCoins + shown.Sum(), MainDialogTests.Saved().coreInfo.currencies.Values.Sum(c => c.amount));
                close(rewards);
                FollowTheSpellTutorial(player);
                player.Click("ShopButton");

                var heroLevel = config.GetHeroLevelUpMatrix(config.HeroById("archer").rank, 2);
                var spellLevel = config.GetSpellLevelUpMatrix(config.GetSpellTemplate("heal-team").rank, 2);
                Assert.True(started < heroLevel.cost + spellLevel.cost);
                while (stardust() < heroLevel.cost + spellLevel.cost) close(open());
                int bought = stardust();
                Assert.Equal(0, (bought - started) % int.Parse(gacha.containedStardust));

                player.Click("DeckButton");
                System.Func<string, HeroProfilePopup> profile = id =>
                {
                    player.Click("showProfileButton", player.Shown<BattleDeckPanel>().GetComponentsInChildren<BattleDeckSelectableHeroElement>().First(h => h.heroTemplateId == id));
                    return player.UntilShown<HeroProfilePopup>();
                };
                System.Action<HeroProfilePopup> confirmAndClose = popup =>
                {
                    player.Click("okButton", player.UntilShown<ConfirmationPurchasePopup>());
                    player.Until(() => player.Shown<ConfirmationPurchasePopup>() == null, "the confirmation closed");
                    player.Click("closeButton", popup.GetComponentInParent<PopUpDialog>());
                    player.Until(() => player.Shown<HeroProfilePopup>() == null, "the profile closed");
                };
                Assert.Equal(1, MainDialogTests.Saved().heroes.unlockedHeroes["panda"].unlockedSpells["heal-team"].spellLevel);
                var panda = profile("panda");
                player.Click("upgradeButton", panda.GetComponentInChildren<SpellStatsPopup>());
                confirmAndClose(panda);
                Assert.Equal(2, MainDialogTests.Saved().heroes.unlockedHeroes["panda"].unlockedSpells["heal-team"].spellLevel);
                Assert.Equal(bought - spellLevel.cost, stardust());

                int pieces = MainDialogTests.Saved().coreInfo.currencies["HeroPiecearcher"].amount;
                Assert.Equal(1, MainDialogTests.Saved().heroes.unlockedHeroes["archer"].level);
                var archer = profile("archer");
                player.Click("upgradeHeroButton", archer);
                confirmAndClose(archer);
                Assert.Equal(2, MainDialogTests.Saved().heroes.unlockedHeroes["archer"].level);
                Assert.Equal(pieces - heroLevel.piecesRequired, MainDialogTests.Saved().coreInfo.currencies["HeroPiecearcher"].amount);
                Assert.Equal(bought - spellLevel.cost - heroLevel.cost, stardust());
                Assert.Empty(player.errors);
            }
        }

        // Coins bought for premium in the shop (their pieces fly to no counter of the top bar): the top bar's premium counter
        // then shows the premium left.
        [Fact]
        public void CoinsBoughtForPremiumLeaveTheTopBarShowingThePremiumLeft()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("ShopButton");
                player.Click("button", player.Shown<CurrencyPurchaseItem>());
                player.Click("okButton", player.UntilShown<ConfirmationPurchasePopup>());
                player.Frames(120);
                string premium = MainDialogTests.Saved().coreInfo.currencies["Premium"].amount.ToString();
                Assert.Contains(player.Find("currencyLayoutParent").GetComponentsInChildren<TMP_Text>(), text => text.name == "amountText" && text.text == premium);
                Assert.Empty(player.errors);
            }
        }

        // Heroes used fill the deck's free slot, then, the deck full, the one tapped in it is swapped out. An empty deck
        // chosen keeps the player on the deck panel, told, until a hero is in it; the chosen deck is kept, and a PvE
        // battle fields its heroes.
        [Fact]
        public void HeroesUsedFillAndSwapIntoTheChosenDeck_WhichIsKeptAndFieldedInBattle()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("DeckButton");
                var deck = player.Shown<BattleDeckPanel>();
                System.Action<string> use = id =>
                {
                    var hero = deck.GetComponentsInChildren<BattleDeckSelectableHeroElement>().First(h => h.heroTemplateId == id);
                    player.Click("button", hero);
                    player.Click("useHeroButton", hero);
                };
                use("archer");
                use("fox");
                player.Click("button", player.Find("DeckHero1", deck).transform);
                Assert.Equal(new[] { "fox", "healer", "archer" }, MainDialogTests.Saved().battle.decks[0].heroes);

                player.Click("deselectedButton", player.Find("Deck2", deck).transform);
                player.Click("PVPMapButton");
                Assert.Equal(MainDialog.PanelType.Deck, player.Shown<MainDialog>().GetCurrentlySelectedPanel());
                Assert.Equal("Put at least one hero in your deck first.", player.Find("messageText", player.globalContext.GetRootUI().messageDisplayer).GetComponent<TMP_Text>().text);
                use("panda");

                player.Restart();
                FollowTheSpellTutorial(player);
                player.Click("ShopButton");
                Assert.Equal(1, player.globalContext.GetLocalPlayer().player.battle.currentDeckIndex);
                BattleSessionTests.OpenTheLevelsMenu(player);
                player.Click("button", player.Shown<MapLevelScrollItem>());
                player.UntilShown<BattleHud>();
                var battle = player.globalContext.GetGameContainer().GetComponentInChildren<BattleContext>().battleModel;
                Assert.Equal("panda", battle.battle.progress.GetUniquePlayerSnakeByPlayerId(battle.localMappedPlayerId).heroes.Single().templateId);
                Assert.Empty(player.errors);
            }
        }

        // The spell level-up's UI tutorial: its message, each pointer (one on a hero of the deck's list leaves the tap to
        // the hero) to the spell's upgrade; its confirmation is declined and the hero's profile closed.
        private static void FollowTheSpellTutorial(Player player)
        {
            var tutorial = player.UntilShown<UITutorialDialog>();
            player.Frames(30);
            player.Click("msgPopupButton", tutorial);
            GameObject pointer = null;
            while (player.Shown<UITutorialDialog>() != null)
            {
                player.Until(() => player.Shown<UITutorialDialog>() == null || (player.Find("targetSelectorPrefab(Clone)") ?? pointer) != pointer, "the next pointer");
                pointer = player.Find("targetSelectorPrefab(Clone)");
                if (pointer == null) break;
                if (pointer.GetComponent<IPointerClickHandler>() != null) player.Click(pointer.name);
                else player.Click("button", pointer.transform.parent);
            }
            player.Click("cancelButton", player.UntilShown<ConfirmationPurchasePopup>());
            player.Until(() => player.Shown<ConfirmationPurchasePopup>() == null, "the confirmation closed");
            player.Click("closeButton", player.Shown<HeroProfilePopup>().GetComponentInParent<PopUpDialog>());
            player.Until(() => player.Shown<HeroProfilePopup>() == null, "the profile closed");
        }

        // A deck hero's profile: the spell's description opens on its info and closes on a tap beside it; the spell's
        // upgrade, confirmed, pays its stardust and shows the next level's gains; the profile closes.
        [Fact]
        public void AHerosSpellIsUpgradedFromItsProfileForItsStardust()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                int stardust = MainDialogTests.Saved().coreInfo.currencies["Stardusts"].amount;
                player.Click("DeckButton");
                var archer = player.Shown<BattleDeckPanel>().GetComponentsInChildren<BattleDeckSelectableHeroElement>().First(h => h.heroTemplateId == "archer");
                player.Click("button", archer);
                player.Click("showProfileButton", archer);
                var spell = player.UntilShown<HeroProfilePopup>().GetComponentInChildren<SpellStatsPopup>();
                player.Click("infoButton", spell);
                Assert.NotNull(player.Find("spellDescriptionObject", spell));
                player.Click("backgroundButton", spell);
                Assert.Null(player.Find("spellDescriptionObject", spell));

                player.Click("upgradeButton", spell);
                player.Click("okButton", player.UntilShown<ConfirmationPurchasePopup>());
                player.Frames(120);
                Assert.Equal(2, MainDialogTests.Saved().heroes.unlockedHeroes["archer"].unlockedSpells["lightning"].spellLevel);
                Assert.Equal(stardust - player.globalContext.gameConfigHandler.config.GetSpellLevelUpMatrix(1, 2).cost, MainDialogTests.Saved().coreInfo.currencies["Stardusts"].amount);
                Assert.Equal("+0.2", spell.GetComponentsInChildren<SpellViewStatDisplay>()[1].GetComponentsInChildren<TMP_Text>().Last().text);
                player.Click("closeButton", spell.GetComponentInParent<PopUpDialog>());
                player.Until(() => player.Shown<HeroProfilePopup>() == null, "the profile closed");
                Assert.Empty(player.errors);
            }
        }

        // A new player's stardust takes the fox's gatling shot up both its levels from its profile; at the top level the
        // profile still shows the spell's stats, with no next level's to compare.
        [Fact]
        public void ASpellUpgradedToItsTopLevelStillShowsItsStats()
        {
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("DeckButton");
                var fox = player.Shown<BattleDeckPanel>().GetComponentsInChildren<BattleDeckSelectableHeroElement>().First(h => h.heroTemplateId == "fox");
                player.Click("button", fox);
                player.Click("showProfileButton", fox);
                var spell = player.UntilShown<HeroProfilePopup>().GetComponentInChildren<SpellStatsPopup>();
                for (int level = 2; level <= 3; level++)
                {
                    player.Click("upgradeButton", spell);
                    player.Click("okButton", player.UntilShown<ConfirmationPurchasePopup>());
                    player.Frames(120);
                    Assert.Equal(level, MainDialogTests.Saved().heroes.unlockedHeroes["fox"].unlockedSpells["gatling-shot"].spellLevel);
                }
                Assert.Equal(3, spell.GetComponentsInChildren<SpellViewStatDisplay>().Length);
                Assert.Empty(player.errors);
            }
        }
    }
}
