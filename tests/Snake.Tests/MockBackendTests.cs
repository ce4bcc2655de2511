/*
 * Calls the client's logic handler and RPC service directly against the offline backend, once the
 * player has reached the main dialog. Each test gets a new Player from the field initializer. The
 * constructor waits for MainDialog and keeps the global context, local profile and logic handler,
 * and Dispose ends the player. Replies are caught in callbacks and asserted immediately after each
 * call, so every test depends on the offline backend answering before the call returns. The shared
 * "PlayerLoop" collection keeps these tests from running in parallel with the other classes in
 * that collection.
 */
using System.Collections.Generic;
using System.Linq;
using snake.game.model;
using snake.game.proto;
using snake.model;
using Xunit;

namespace Snake.Tests
{
    // Job 3 offline: the commands the client sends, answered by MockGameRpcService as the start joins it (the user "mock"),
    // and the client's own handling of the replies.
    [Collection("PlayerLoop")]
    public class MockBackendTests : System.IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the player already exists when
        /// the constructor waits on it.
        /// </summary>
        private readonly Player player = Player.Start();
        private readonly GlobalContext globalContext;
        private readonly UserProfile localPlayer;
        private readonly GameLogicHandler rules;

        public MockBackendTests()
        {
            player.UntilShown<MainDialog>();
            globalContext = player.globalContext;
            localPlayer = globalContext.GetLocalPlayer();
            rules = globalContext.GetGameLogicHandler();
        }

        public void Dispose()
        {
            player.Dispose();
        }

        private int Amount(string currencyTemplateId)
        {
            Currency held;
            // A currency the player has never held counts as 0 rather than throwing a
            // KeyNotFoundException.
            return localPlayer.player.coreInfo.currencies.TryGetValue(currencyTemplateId, out held) ? held.amount : 0;
        }

        private RespGetAlliance GetAlliance(string allianceId, bool withMembers)
        {
            // Stays null unless the callback runs inside GetAlliance.
            RespGetAlliance got = null;
            rules.GetAlliance(allianceId, withMembers, resp => got = resp);
            return got;
        }

        [Fact]
        public void TheCreatedAllianceIsTheOneFetched_AndAJoinedOneIsThePlayersOnItsReply()
        {
            RespCreateAlliance created = null;
            int premium = Amount("Premium");
            rules.CreateAlliance("Pack", "d", null, AllianceType.Open, "Fishman", 0, localPlayer, resp => created = resp);
            // The creation cost is taken when CreateAlliance is called, with no later step needed.
            Assert.Equal(premium - globalContext.gameConfigHandler.config.root.allianceConfig.premiumCostOfCreatingAlliance, Amount("Premium"));
            // CreateAllianceContentPanel takes the player's alliance id from the reply's core info.
            Assert.Equal("mockAlliance", created.alliance.coreInfo.id);
            Assert.Equal(27, GetAlliance(created.alliance.coreInfo.id, true).alliance.membersInfo.members.Count);
            // The same alliance fetched without members comes back with an empty member list,
            // whereas the fetch above with members listed 27.
            Assert.Empty(GetAlliance(created.alliance.coreInfo.id, false).alliance.membersInfo.members);

            rules.LeaveAlliance(created.alliance.coreInfo.id, localPlayer, resp => { });
            Assert.Null(localPlayer.player.playerAlliance);
            AllianceTO heldOnReply = null;
            // AllianceMembersPopup reads the player's alliance in its reply handler.
            rules.JoinAlliance("mockAlliance", localPlayer, resp => heldOnReply = localPlayer.player.playerAlliance);

            Assert.Equal("mockAlliance", heldOnReply.id);
            Assert.Equal("mockAlliance", localPlayer.player.coreInfo.allianceId);
            Assert.Equal("mockAlliance", GetAlliance("mockAlliance", true).alliance.id);
        }

        // The shop's confirmation takes no tap short of the price (ShopAndDeckTests); the purchaser refuses it too.
        [Fact]
        public void AGachaShortOfItsPriceIsRefusedByThePurchaser()
        {
            var gacha = globalContext.gameConfigHandler.config.GatchaById("basic-chest");
            string price = CurrencyHelper.CurrencyTemplateId(gacha.requiredCurrencyType);
            // The balance is set one below the price, in the currency id derived from the gacha's
            // required currency type, so the check fails by the smallest possible margin.
            localPlayer.player.coreInfo.currencies[price] = new Currency { currencyTemplateId = price, amount = gacha.price - 1 };
            var purchaser = player.Shown<MainDialog>().gachaPurchaser;
            RespPlayGatcha played = null;
            purchaser.AddResponseListener(resp => played = resp);

            Assert.False(purchaser.BuyGachaWithCurrencyCheck(gacha.gatchaId));
            Assert.Null(played);
            // The refused purchase leaves the balance exactly where it was set.
            Assert.Equal(gacha.price - 1, Amount(price));
        }

        [Fact]
        public void AVerifiedSinglePlayerWinGivesTheWinnersHeroPieces_AndTheLevelsWinRewardsEitherWay()
        {
            var backend = globalContext.GetGameRpcService();
            var init = new BattleInitTO();
            init.players.Add(new BattlePlayerInitTO { mappedPlayerId = 1, initDeckHeros = { new BattlePlayerInitHeroTO { heroTemplateId = "bunny" } } });
            // Player 1 is the human with "bunny" and player 2 is the bot with "fox", so the loop
            // below plays one human win and one bot win.
            init.players.Add(new BattlePlayerInitTO { mappedPlayerId = 2, isBot = true, initDeckHeros = { new BattlePlayerInitHeroTO { heroTemplateId = "fox" } } });
            var rewards = new List<string>[2];
            for (int winner = 1; winner <= 2; winner++)
            {
                var cmd = new VerifySinglePlayerBattleResultCommand(new BattleResultTO { winnerIds = { winner } }, "1", "easy-forest-1",
                    new BattleTO { initSettings = init }, new List<BattleRecordedEvent>());
                int index = winner - 1;
                // Captures index, a fresh local in each pass, instead of winner, which a for loop
                // shares across passes and which would read 3 if the reply came after the loop.
                // With winner 1 the result goes to rewards[0] as HeroPiecebunny then Coins; with
                // winner 2, the bot, rewards[1] holds Coins only.
                cmd.OnResponded = resp => rewards[index] = resp.rewardedCurrencies.Select(c => c.currencyTemplateId).ToList();
                backend.ExecuteCmd(cmd);
            }

            Assert.Equal(new[] { "HeroPiecebunny", "Coins" }, rewards[0]);
            Assert.Equal(new[] { "Coins" }, rewards[1]);
        }

        [Fact]
        public void ADeletedNotificationIsNoLongerPolled()
        {
            var polled = new List<string>();
            // Collects the id of every Message notification that a poll delivers.
            globalContext.notificationRepository.AddReceiveListener(NotificationType.Message, (NotificationTO n) => polled.Add(n.notificationId));
            globalContext.GetGameRpcService().ExecuteCmd(new PollCommand());
            Assert.Contains("3", polled);

            rules.DeleteNotification("3");
            polled.Clear();
            globalContext.GetGameRpcService().ExecuteCmd(new PollCommand());

            // Checks that the second poll still delivered notifications, so the missing "3" cannot
            // come from a poll that returned nothing.
            Assert.NotEmpty(polled);
            Assert.DoesNotContain("3", polled);
        }
    }
}
