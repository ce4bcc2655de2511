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
    // In-app purchases through the Purchaser MainDialog holds, in the offline start (user "mock"), against the store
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
        private readonly GlobalContext globalContext;
        private readonly RecordingBackend backend;
        private readonly IAPProduct product;
        private readonly Purchaser purchaser;

        public PurchaserTests()
        {
            player.UntilShown<MainDialog>();
            globalContext = player.globalContext;
            backend = new GameObject("GameNet").AddComponent<RecordingBackend>();
            backend.InitDependencies(globalContext);
            globalContext.BindGameRpcService(backend);
            product = globalContext.gameConfigHandler.config.products.Values.First(p => p.currency != null);
            purchaser = player.Shown<MainDialog>().purchaser;
        }

        public void Dispose()
        {
            player.Dispose();
        }

        // As ShopPanel.InitPanel starts the store.
        private void InitializePurchasing()
        {
            purchaser.InitializePurchasing(globalContext.gameConfigHandler.config.products, globalContext.gameConfigHandler.config.bundles, globalContext);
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
            int before = Held();
            UnityPurchasing.ApprovePurchaseForTest(product.iapId, "t-1", "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t-1\",\"Payload\":\"p1\"}");
            InitializePurchasing();

            purchaser.BuyProductID(product.iapId);

            var first = Assert.IsType<ProcessInAppPurchaseCommand>(Assert.Single(backend.commands));
            Assert.Equal(39, first.RpcType());
            var request = protobuf.MessageReader.MergeFrom(new ReqProcessInAppPurchase(), first.GetRpcRequest().requestBody);
            Assert.Equal("t-1", request.receipt.TransactionID);
            Assert.Equal("p1", request.receipt.Payload);
            Assert.Equal(before + product.currency.amount, request.currenciesAfter.Single(c => c.currencyTemplateId == product.currency.currencyTemplateId).amount);
            Assert.Equal(before, Held());

            Answer(first, ProcessInAppPurchaseRespStatus.Failure);
            Assert.Equal(before, Held());

            UnityPurchasing.ApprovePurchaseForTest(product.iapId, "t-2", "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t-2\",\"Payload\":\"p2\"}");
            purchaser.BuyProductID(product.iapId);
            Answer(backend.commands[1], ProcessInAppPurchaseRespStatus.NoError);

            Assert.Equal(before + product.currency.amount, Held());
        }

        [Fact]
        public void AStorePurchaseNoTestApprovedFailsAndCreditsNothing()
        {
            int before = Held();
            MNPopup.current = null;
            InitializePurchasing();

            purchaser.BuyProductID(product.iapId);

            Assert.Empty(backend.commands);
            Assert.Equal(before, Held());
            Assert.NotNull(MNPopup.current);
        }
    }
}
