using System.Collections.Generic;
using System.Linq;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig.iap;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Snake.Tests
{
    // In-app purchases from the shop panel's premium product, in the offline start (user "mock"), against the store
    // stand-in, which answers unpaid unless the test itself approves a purchase. The offline backend has no answer for a
    // purchase (MockGameRpcService registers none for ProcessInAppPurchase): over the backend the start made, the test
    // records the requests and answers as the server.
    [Collection("PlayerLoop")]
    public class PurchaserTests : System.IDisposable
    {
        private class RecordingBackend : MockGameRpcService
        {
            public readonly List<BackEndServiceCommand> commands = new List<BackEndServiceCommand>();

            public override void ExecuteCmd<T>(T cmd, bool discardIfBusy = false)
            {
                base.ExecuteCmd(cmd, discardIfBusy);
                commands.Add(cmd);
            }
        }

        private readonly Player player = Player.Start();
        private GlobalContext globalContext;
        private RecordingBackend backend;
        private IAPProduct product;

        public void Dispose()
        {
            player.Dispose();
        }

        // The shop opened from the menu bar; its panel started the store as the main dialog came.
        private void OpenTheShop()
        {
            MainDialogTests.FollowTheQuestTutorial(player);
            globalContext = player.globalContext;
            backend = new GameObject("GameNet").AddComponent<RecordingBackend>();
            backend.InitDependencies(globalContext);
            globalContext.BindGameRpcService(backend);
            product = globalContext.gameConfigHandler.config.products["gems-small"];
            player.Click("ShopButton");
        }

        private void BuyThePremiumProduct()
        {
            player.Click("button", player.Shown<PremiumShopScrollItem>());
        }

        private int Held()
        {
            Currency held;
            return globalContext.GetLocalPlayer().player.coreInfo.currencies.TryGetValue(product.currency.currencyTemplateId, out held) ? held.amount : 0;
        }

        private static void Answer(BackEndServiceCommand command, ProcessInAppPurchaseRespStatus status)
        {
            var response = new sharedlibs.rpc.RpcResponse();
            response.responseBody = protobuf.MessageWriter.ToBytes(new RespProcessInAppPurchase { status = status });
            command.ReceivedResponseBody(response);
        }

        [Fact]
        public void AnApprovedReceiptIsSentToTheServerAndCreditedOnlyOnItsSuccessAnswer()
        {
            // Approved before the main dialog comes: its shop panel starts the store then.
            UnityPurchasing.ApprovePurchaseForTest("gems-small", "t-1", "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t-1\",\"Payload\":\"p1\"}");
            OpenTheShop();
            int before = Held();
            BuyThePremiumProduct();

            var first = Assert.IsType<ProcessInAppPurchaseCommand>(Assert.Single(backend.commands));
            Assert.Equal(39, first.RpcType());
            var request = protobuf.MessageReader.MergeFrom(new ReqProcessInAppPurchase(), first.GetRpcRequest().requestBody);
            Assert.Equal("t-1", request.receipt.TransactionID);
            Assert.Equal("p1", request.receipt.Payload);
            Assert.Equal(before + product.currency.amount, request.currenciesAfter.Single(c => c.currencyTemplateId == product.currency.currencyTemplateId).amount);
            Assert.Equal(before, Held());

            Answer(first, ProcessInAppPurchaseRespStatus.Failure);
            Assert.Equal(before, Held());
            player.Frames(1);

            UnityPurchasing.ApprovePurchaseForTest(product.iapId, "t-2", "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t-2\",\"Payload\":\"p2\"}");
            BuyThePremiumProduct();
            Answer(backend.commands.Last(), ProcessInAppPurchaseRespStatus.NoError);

            Assert.Equal(before + product.currency.amount, Held());
        }

        [Fact]
        public void AStorePurchaseNoTestApprovedFailsAndCreditsNothing()
        {
            OpenTheShop();
            MNPopup.current = null;
            int before = Held();
            BuyThePremiumProduct();

            Assert.Empty(backend.commands);
            Assert.Equal(before, Held());
            Assert.NotNull(MNPopup.current);
        }
    }
}
