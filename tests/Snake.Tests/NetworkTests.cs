using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using Google.Protobuf;
using net.rpc;
using org.garvavia.network;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;
using snake.proto;
using Xunit;

namespace Snake.Tests
{
    [Collection("PlayerLoop")]
    public class NetworkTests
    {
        /// <summary>
        /// A game or battle request as the commands build it: a body message of one request type.
        /// </summary>
        private class RecordingCommand : IRpcCommand
        {
            private readonly RpcRequest request = new RpcRequest();
            private readonly string service;
            private readonly int type;
            private readonly IMessage body;
            public RpcResponse response;

            public RecordingCommand(string service, int type, IMessage body)
            {
                this.service = service;
                this.type = type;
                this.body = body;
            }

            public string ServiceName() { return service; }
            public int RpcType() { return type; }
            public RpcRequest GetRpcRequest() { return request; }
            public void PrepareRpcRequest() { request.requestBody = MessageWriter.ToBytes(body); }
            public void ReceivedError(RpcResponse rpcResponse) { response = rpcResponse; }
            public void ReceivedResponseBody(RpcResponse rpcResponse) { response = rpcResponse; }
        }

        private class RecordingListener : ConnectionListener
        {
            public readonly List<byte[]> received = new List<byte[]>();
            public int connected, disconnected, receiveErrors;
            public void OnConnectingFailure(ConnectingFailure failure) { }
            public void OnConnected() { Interlocked.Increment(ref connected); }
            public void OnDisconnected() { Interlocked.Increment(ref disconnected); }
            public void OnSendError(byte[] payload, Exception e) { }
            public void OnReceived(byte[] payload) { lock (received) { received.Add(payload); } }
            public void OnReceiveError(Exception e) { Interlocked.Increment(ref receiveErrors); }
        }

        private static bool WaitFor(Func<bool> done, Action pump = null, int timeoutMs = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!done())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                if (pump != null)
                {
                    pump();
                }
                Thread.Sleep(5);
            }
            return true;
        }

        private static NetworkConfig Loopback(int port)
        {
            return new NetworkConfig { host = "127.0.0.1", port = port };
        }

        private static RpcResponse Send(RpcService rpc, RecordingCommand cmd)
        {
            Assert.True(rpc.SendRpcRequest(cmd));
            Assert.True(WaitFor(() => cmd.response != null, rpc.Update));
            return cmd.response;
        }

        [Fact]
        public void RpcService_LogsIn_Syncs_AndFlushesAudits_OverTheGateway()
        {
            using (var server = new LoopbackGameServer())
            {
                var tickets = new AuthTicketService();
                var rpc = new RpcService(new RpcServiceConfig(), Loopback(server.TcpPort), tickets);
                rpc.Connect();
                Assert.True(WaitFor(rpc.IsConnected));

                var login = Send(rpc, new RecordingCommand("identityservice", 200, new ReqLogin { username = "alice" }));
                tickets.ticket = MessageReader.MergeFrom(new RespLogin(), login.responseBody).ticket;
                Assert.False(string.IsNullOrEmpty(tickets.ticket));

                var sync = Send(rpc, new RecordingCommand("gameservice", 3, new ReqSync()));
                var player = MessageReader.MergeFrom(new RespSync(), sync.responseBody).player;
                Assert.Equal("alice", player.playerId);
                Assert.NotNull(player.battle);

                Assert.True(rpc.QueueAuditChange("gameservice", new DeleteNotificationAuditChange("n1")));
                rpc.Flush();
                Assert.True(WaitFor(() => !rpc.HasOutgoingRequest(), rpc.Update));
                rpc.Close();
            }
        }

        [Fact]
        public void RpcService_ReportsAServerClose_AndConnectsAgain_ButItsOwnCloseStaysClosed()
        {
            using (var server = new LoopbackGameServer())
            {
                var rpc = new RpcService(new RpcServiceConfig(), Loopback(server.TcpPort), new AuthTicketService());
                int connected = 0, receivingFailures = 0;
                rpc.OnServerConnectedEvent = () => Interlocked.Increment(ref connected);
                rpc.OnReceivingFailureEvent = () => Interlocked.Increment(ref receivingFailures);
                rpc.Connect();
                Assert.True(WaitFor(() => connected == 1));

                server.DropConnections();
                Assert.True(WaitFor(() => receivingFailures == 1 && connected == 2 && rpc.IsConnected()));

                rpc.Close();
                Thread.Sleep(300);
                Assert.Equal(2, connected);
                Assert.Equal(1, receivingFailures);
                Assert.False(rpc.IsConnected());
            }
        }

        [Fact]
        public void RpcService_RetriesAFailureBeforeItsFirstConnection()
        {
            int port;
            using (var server = new LoopbackGameServer())
            {
                port = server.TcpPort;
            }
            var rpc = new RpcService(new RpcServiceConfig(), Loopback(port), new AuthTicketService());
            int lost = 0, reconnecting = 0;
            rpc.OnLoseConnectionEvent = () => Interlocked.Increment(ref lost);
            rpc.OnSignalNetworkIssueEvent = signal =>
            {
                if (signal == NetworkIssueSignalType.Reconnecting) Interlocked.Increment(ref reconnecting);
            };
            rpc.Connect();
            Assert.True(WaitFor(() => reconnecting >= 2));
            rpc.Close();
            Assert.Equal(0, lost);
        }

        [Fact]
        public void TcpConnection_JoinsAHeaderThatArrivesInPieces_AndReportsTheServerClosing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var serverSide = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    stream.Write(new byte[] { 0, 0 }, 0, 2);
                    Thread.Sleep(100);
                    stream.Write(new byte[] { 0, 3, 7, 8, 9 }, 0, 5);
                    Thread.Sleep(100);
                }
            });
            serverSide.Start();
            var events = new RecordingListener();
            var client = new NetworkClient(Loopback(((IPEndPoint)listener.LocalEndpoint).Port), events);
            client.ConnectAsync();

            Assert.True(WaitFor(() => events.disconnected == 1));
            Assert.Equal(1, events.connected);
            Assert.Equal(new byte[] { 7, 8, 9 }, Assert.Single(events.received));
            Assert.Equal(1, events.receiveErrors);
            Assert.Equal(NetworkState.Closed, client.GetNetworkState());
            listener.Stop();
        }

        [Fact]
        public void AuditBatch_ResentAfterAFailure_CarriesEachAuditOnce()
        {
            var batch = new AuditChangeRpcCommand("gameservice");
            batch.GetAudits().Add(new DeleteNotificationAuditChange("n1"));
            batch.PrepareRpcRequest();
            batch.PrepareRpcRequest();

            var audit = Assert.Single(batch.GetRpcRequest().auditChanges);
            Assert.Equal(5, audit.auditType);
        }

        [Fact]
        public void UdpService_OutlivesAnUnreachablePort_AndGetsTheBattleReply()
        {
            int udpPort;
            using (var server = new LoopbackGameServer())
            {
                udpPort = server.UdpPort;
            }
            var udp = new RestrictedUdpRpcService(new RpcServiceConfig(), Loopback(udpPort));
            var start = new RecordingCommand("battleservice", 1,
                new BattleRpcRequest { battleTicket = "t", reqType = BattleRequestType.StartBattle });
            start.PrepareRpcRequest();
            udp.SendRpcRequest(start);
            // Resends meet a closed port; each error sets up the link again.
            WaitFor(() => false, udp.Update, 200);

            using (var server = new LoopbackGameServer(0, udpPort))
            {
                Assert.True(WaitFor(() => start.response != null, udp.Update));
                Assert.Equal(start.GetRpcRequest().id, start.response.id);
                Assert.Equal(1, start.response.requestType);
                Assert.NotEmpty(start.response.responseBody);
            }
            udp.Destroy();
        }

        [Fact]
        public void MockBackend_AnswersTheCommandsItRegisters_ReplaysWhatItRecorded_AndSavesThePlayer()
        {
            var persistentDataPath = UnityEngine.Application.persistentDataPath;
            var dataPath = UnityEngine.Application.dataPath;
            UnityEngine.Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "snake-mock-" + Guid.NewGuid().ToString("N"));
            UnityEngine.Application.dataPath = UnityEngine.Application.persistentDataPath + "-data";
            System.IO.Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
            try
            {
                UnityEngine.PlayerLoop.Reset();
                var globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
                var localPlayer = new UserProfile();
                globalContext.BindLocalPlayer(localPlayer);
                var container = new UnityEngine.GameObject("GameContainer").AddComponent<GameContainer>();
                container.InitDependencies(globalContext);
                globalContext.BindGameContainer(container);
                container.StartMockGameNet();
                MockPlayer.MockPlayerProfile(localPlayer, globalContext.gameConfigHandler.config, "mock");
                var backend = globalContext.GetGameRpcService();

                RespCreateAlliance created = null;
                var create = new CreateAllianceCommand("Pack", "d", "EU", snake.game.model.AllianceType.Open, "b1", 0,
                    new List<snake.game.model.Currency>(), new List<snake.game.model.Currency>());
                create.OnResponded = r => created = r;
                backend.ExecuteCmd(create);
                RespJoinAlliance joined = null;
                var join = new JoinAllianceCommand("mockAlliance");
                join.OnResponded = r => joined = r;
                backend.ExecuteCmd(join);
                long sentAt = 0;
                var chat = new SendGlobalChatMessageCommand("hi");
                chat.OnResponded = t => sentAt = t;
                backend.ExecuteCmd(chat);

                backend.ExecuteCmd(new RecordBattleCommand(new snake.model.BattleRecordingTO { playerId = "p1" }));
                RespGetReplay replay = null;
                var getReplay = new GetReplayCommand("r1", "p1");
                getReplay.OnResponded = r => replay = r;
                backend.ExecuteCmd(getReplay);

                Assert.Equal(CreateAllianceStatus.Success, created.status);
                Assert.Equal("p1", MessageReader.MergeFrom(new snake.model.BattleRecordingTO(), Compression.Decompress(replay.recording)).playerId);
                Assert.Equal("mockAlliance", localPlayer.player.coreInfo.allianceId);
                Assert.NotNull(joined);
                Assert.True(sentAt > 0);
                var saved = MessageReader.MergeFrom(new snake.game.model.PlayerTO(),
                    System.IO.File.ReadAllBytes(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "mockplayer.bytes")));
                Assert.Equal("mockAlliance", saved.coreInfo.allianceId);
            }
            finally
            {
                UnityEngine.PlayerLoop.Reset();
                UnityEngine.Application.persistentDataPath = persistentDataPath;
                UnityEngine.Application.dataPath = dataPath;
            }
        }

        [Fact]
        public void BattleRpcService_StartsTheBattle_AndSendsEvents_OverUdp()
        {
            try
            {
                UnityEngine.PlayerLoop.Reset();
                var globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
                globalContext.BindLocalPlayer(new UserProfile());
                var battleContext = GameContext.Create<BattleContext>("BattleContext", globalContext, null);
                using (var server = new LoopbackGameServer())
                {
                    var config = new BattleNetworkConfig { host = "127.0.0.1", port = server.UdpPort };
                    var transport = new UnityEngine.GameObject("BattleNet").AddComponent<BattleRpcServiceUdpManager>();
                    transport.Init(config, globalContext.ticketService, globalContext.serverTime);
                    transport.RegisterRpcStateUpdateListener(new RpcStateUpdateListener());
                    transport.StartService(new RpcServiceConfig());
                    var battleRpc = new BattleRpcService(battleContext, transport, globalContext.buildConfig, globalContext.ticketService);
                    int replies = 0, rejoins = 0, bad = 0;
                    battleRpc.OnLagCalculated = lag => replies++;
                    battleRpc.OnRejoinBattle = () => rejoins++;
                    battleRpc.OnResponseStatusBad = () => bad++;
                    long serverTimestamp = 0;
                    List<snake.model.events.BattleEvent> missing = null;

                    battleRpc.StartBattle(0, (time, responseTime, events) => { serverTimestamp = time; missing = events; });
                    battleRpc.ApplyBattleEvents(1, new List<snake.model.events.BattleEvent>());

                    Assert.True(WaitFor(() => replies == 2, UnityEngine.PlayerLoop.RunFrame));
                    Assert.True(serverTimestamp > 0);
                    Assert.Empty(missing);
                    Assert.Equal(0, rejoins + bad);
                    transport.Close();
                }
            }
            finally
            {
                UnityEngine.PlayerLoop.Reset();
            }
        }

        [Fact]
        public void NetLoginSequence_LogsInWithAName_ThenSyncsThePlayer()
        {
            try
            {
                UnityEngine.PlayerLoop.Reset();
                using (var server = new LoopbackGameServer())
                {
                    var globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
                    globalContext.buildConfig.gameNetConfig.port = server.TcpPort;
                    var localPlayer = new UserProfile();
                    globalContext.BindLocalPlayer(localPlayer);
                    var rootUI = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>("RootUI")).GetComponent<RootUI>();
                    globalContext.BindRootUI(rootUI);
                    rootUI.InitDependencies(globalContext);
                    var container = new UnityEngine.GameObject("GameContainer").AddComponent<GameContainer>();
                    container.InitDependencies(globalContext);
                    globalContext.BindGameContainer(container);
                    var login = new NetLoginSequence();
                    login.InitDependencies(globalContext);

                    login.Login("alice");

                    Assert.True(WaitFor(() => localPlayer.playerId == "alice", UnityEngine.PlayerLoop.RunFrame, 10000));
                    Assert.False(string.IsNullOrEmpty(globalContext.ticketService.ticket));
                    Assert.IsType<BackendRpcService>(globalContext.GetGameRpcService());
                    globalContext.GetGameRpcService().Disconnect();
                }
            }
            finally
            {
                UnityEngine.PlayerLoop.Reset();
            }
        }
    }
}
