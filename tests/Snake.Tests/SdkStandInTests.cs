using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig.iap;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Snake.Tests
{
    public class SdkStandInTests
    {
        [Fact]
        public void EnvBuildConfigReadThroughJsonReaderKeepsNestedNetworkConfig()
        {
            string text = "{\"clientVersion\":\"1.0.28\",\"envName\":\"dev\",\"devMode\":true," +
                "\"gameNetConfig\":{\"host\":\"127.0.0.1\",\"port\":9100,\"useSsl\":true}," +
                "\"battleNetConfig\":{\"host\":\"127.0.0.1\",\"port\":9200,\"isTcp\":true}," +
                "\"hostShortCuts\":{\"local\":\"127.0.0.1\"},\"unknownField\":1}";

            EnvBuildConfig config = JsonReader.Deserialize<EnvBuildConfig>(text);

            Assert.True(config.devMode);
            Assert.Equal("127.0.0.1", config.gameNetConfig.host);
            Assert.Equal(9100, config.gameNetConfig.port);
            Assert.True(config.gameNetConfig.useSsl);
            // Fields the text leaves out keep their initial values.
            Assert.Equal(4, config.gameNetConfig.frameLengthSize);
            Assert.Equal(5, config.missingEventFetchSize);
            Assert.True(config.battleNetConfig.isTcp);
            Assert.Equal(9200, config.battleNetConfig.port);
            Assert.Equal("127.0.0.1", config.hostShortCuts["local"]);
        }
    }

    // In-app purchases (Purchaser) against the store stand-in, which answers unpaid unless the test itself approves a
    // purchase, in the offline game with a backend that records the requests so that the test answers as the server.
    [Collection("PlayerLoop")]
    public class PurchaserTests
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

        private readonly GlobalContext globalContext;
        private readonly RecordingBackend backend;
        private readonly IAPProduct product;

        public PurchaserTests()
        {
            PlayerLoop.Reset();
            globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
            var localPlayer = new UserProfile();
            MockPlayer.MockPlayerProfile(localPlayer, globalContext.gameConfigHandler.config, "mock");
            globalContext.BindLocalPlayer(localPlayer);
            var rootUI = Object.Instantiate(Resources.Load<GameObject>("RootUI")).GetComponent<RootUI>();
            globalContext.BindRootUI(rootUI);
            rootUI.InitDependencies(globalContext);
            backend = new GameObject("GameNet").AddComponent<RecordingBackend>();
            backend.InitDependencies(globalContext);
            globalContext.BindGameRpcService(backend);
            product = globalContext.gameConfigHandler.config.products.Values.First(p => p.currency != null);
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
            var completed = new List<string>();
            var purchaser = new Purchaser();
            purchaser.purchaseIAPProductSuccessListener = (id, result) => completed.Add(id);
            UnityPurchasing.ApprovePurchaseForTest(product.iapId, "t-1", "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t-1\",\"Payload\":\"p1\"}");
            purchaser.InitializePurchasing(globalContext.gameConfigHandler.config.products, globalContext.gameConfigHandler.config.bundles, globalContext);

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
            Assert.Empty(completed);

            UnityPurchasing.ApprovePurchaseForTest(product.iapId, "t-2", "{\"Store\":\"GooglePlay\",\"TransactionID\":\"t-2\",\"Payload\":\"p2\"}");
            purchaser.BuyProductID(product.iapId);
            Answer(backend.commands[1], ProcessInAppPurchaseRespStatus.NoError);

            Assert.Equal(before + product.currency.amount, Held());
            Assert.Equal(new[] { product.iapId }, completed);
        }

        [Fact]
        public void AStorePurchaseNoTestApprovedFailsAndCreditsNothing()
        {
            int before = Held();
            MNPopup.current = null;
            var purchaser = new Purchaser();
            purchaser.InitializePurchasing(globalContext.gameConfigHandler.config.products, globalContext.gameConfigHandler.config.bundles, globalContext);

            purchaser.BuyProductID(product.iapId);

            Assert.Empty(backend.commands);
            Assert.Equal(before, Held());
            Assert.NotNull(MNPopup.current);
        }
    }
}
