using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using org.garvavia.network;
using net.rpc;
using snake.game.proto;
using UnityEngine;
using Xunit;

namespace Snake.Tests
{
    // Online play from the start (Player with a user name other than "mock") against the game's servers' stand-in,
    // started on the ports of the build's settings (envBuildConfig); then the network rules those jobs rest on.
    [Collection("PlayerLoop")]
    public class NetworkTests
    {
        internal static LoopbackGameServer StartServer(GameService players = null)
        {
            var config = JsonFx.Json.JsonReader.Deserialize<EnvBuildConfig>(Resources.Load<TextAsset>("envBuildConfig").text);
            return new LoopbackGameServer(config.gameNetConfig.port, config.battleNetConfig.port, players);
        }

        // Frames at the game's frame rate at most, as Host runs them, so that the network has its wall-clock time between
        // them, until done or the seconds have passed.
        internal static void UntilInRealTime(Player player, Func<bool> done, string what, int seconds)
        {
            var clock = Stopwatch.StartNew();
            long frames = 0;
            player.Until(() =>
            {
                long wait = ++frames * 1000 / Application.targetFrameRate - clock.ElapsedMilliseconds;
                if (wait > 0) Thread.Sleep((int)wait);
                return done() || clock.Elapsed.TotalSeconds > seconds;
            }, what, int.MaxValue);
            Assert.True(done(), what + " not reached in " + seconds + " s; errors: " + string.Join(" | ", player.errors.Distinct()));
        }

        internal static void InRealTime(Player player, int seconds)
        {
            var clock = Stopwatch.StartNew();
            UntilInRealTime(player, () => clock.Elapsed.TotalSeconds >= seconds, "", seconds + 1);
        }

        [Fact]
        public void OnlineStartTakesANewPlayerIntoTheTutorialBattle()
        {
            using (StartServer())
            using (var player = Player.Start("alice", false))
            {
                UntilInRealTime(player, () => player.Shown<TutorialBattleHud>() != null, "the tutorial battle", 20);

                Assert.Null(player.Shown<DevLoginDialog>());
                Assert.Empty(player.errors);
            }
        }

        // The request waits for the audits the game queued at the start, which go out together up to FlushAuditDelaySeconds
        // of game time later.
        [Fact]
        public void TheLeaderboardListsThePlayersTheServerKnows()
        {
            using (StartServer())
            using (var player = Player.Start("alice"))
            {
                UntilInRealTime(player, () => player.Shown<MainDialog>() != null, "the main dialog", 20);
                MainDialogTests.FollowTheQuestTutorial(player);
                player.Click("leaderboardButton");
                UntilInRealTime(player, () => player.Shown<LeaderBoardElement>() != null, "the leaderboard's entries", 30);

                Assert.Contains(player.Shown<LeaderBoardElement>().GetComponentsInChildren<TMPro.TMP_Text>(), text => text.text == "alice");
                Assert.Empty(player.errors);
            }
        }

        // The server stops: the game says the connection is lost and, once the server is back with its players and
        // the popup is read, logs in again and goes on; what it sent meanwhile (its polls) goes out again. A server
        // started afresh refuses the old ticket: the dev login dialog shows its form again, and a typed name logs in.
        [Fact]
        public void ALostConnectionReloadsTheGameOnceTheServerIsBack()
        {
            using (var server = StartServer())
            using (var player = Player.Start("alice"))
            {
                player.Frames(2);
                Assert.Null(player.Find("loginButton")); // while the content loads
                UntilInRealTime(player, () => player.Shown<MainDialog>() != null, "the main dialog", 20);
                server.Dispose();
                UntilInRealTime(player, () => player.Shown<ConfirmationPopup>() != null, "the lost connection's popup", 10);
                Assert.Equal("The connection to the server was lost.", player.Find("messageText").GetComponent<TMPro.TMP_Text>().text);
                InRealTime(player, 3);

                using (StartServer(server.gameService))
                {
                    player.Click("okButton", player.Shown<ConfirmationPopup>());
                    UntilInRealTime(player, () => player.Shown<ConfirmationPopup>() == null && player.Shown<MainDialog>() != null, "the main dialog again", 30);
                    MainDialogTests.FollowTheQuestTutorial(player);
                    player.Click("leaderboardButton");
                    UntilInRealTime(player, () => player.Shown<LeaderBoardElement>() != null, "the leaderboard's entries", 30);
                }
                UntilInRealTime(player, () => player.Shown<ConfirmationPopup>() != null, "the lost connection's popup again", 10);

                using (StartServer())
                {
                    player.Click("okButton", player.Shown<ConfirmationPopup>());
                    UntilInRealTime(player, () => player.Find("loginParent") != null, "the dev login dialog's form", 30);
                    player.Erase("usernameInput");
                    player.Type("usernameInput", "alice");
                    player.Click("loginButton");
                    UntilInRealTime(player, () => player.Shown<MainDialog>() != null, "the main dialog after the login", 30);
                }
                Assert.Empty(player.errors);
            }
        }

        // Offline, the debug console (shown by a press on it): ClearPrefs forgets the kept name "mock", so Logout's reload (its
        // popup's OK) logs in again over the network, on an online service of its own; with no ticket the server refuses the
        // sync, and the dev login dialog shows its form, whose Login logs in offline again.
        [Fact]
        public void AfterTheDebugConsolesClearPrefsLogoutEndsInTheDevLoginDialog()
        {
            using (StartServer())
            using (var player = Player.Start("mock", true))
            {
                MainDialogTests.FollowTheQuestTutorial(player);
                var console = JBConsole.instance;
                player.Click("JBConsole", console);
                player.Click("ClearPrefs", console);
                player.Click("Logout", console);
                player.Click("okButton", player.UntilShown<ConfirmationPopup>());
                UntilInRealTime(player, () => player.Find("usernameInput", player.Shown<DevLoginDialog>()) != null, "the dev login dialog's form", 30);
                Assert.False(console.Visible);
                Assert.IsType<BackendRpcService>(player.globalContext.GetGameRpcService());

                player.Click("loginButton"); // its field holds "mock"
                player.UntilShown<MainDialog>();
                Assert.Empty(player.errors);
            }
        }

        // With no server the login waits, trying again at the pace of the connect's time-out, until the server is up.
        [Fact]
        public void WithoutTheServerTheLoginWaitsUntilTheServerIsUp()
        {
            using (var player = Player.Start("alice"))
            {
                InRealTime(player, 2);
                Assert.NotNull(player.Shown<DevLoginDialog>());

                using (StartServer())
                {
                    UntilInRealTime(player, () => player.Shown<MainDialog>() != null, "the main dialog", 30);
                }
                Assert.Empty(player.errors);
            }
        }

        // A build without dev mode (its envBuildConfig's devMode off) shows the login dialog: Play Games' sign-in (its
        // stand-in never signs in) falls back to a new guest, whose id is kept, so the next start logs straight in; so does the
        // dialog shown again when a fresh server refuses the ticket, after a connection lost in the tutorial battle.
        [Fact]
        public void WithoutDevModeTheLoginDialogSignsAGuestIn_AndTheNextStartLogsItStraightIn()
        {
            var resources = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(resources.FullName, "Resources"))) resources = resources.Parent;
            var build = Path.Combine(Path.GetTempPath(), "snake-build-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(Path.Combine(resources.FullName, "Resources"), "*", SearchOption.AllDirectories))
            {
                var copy = build + file.Substring(resources.FullName.Length + "Resources".Length + 1);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            var envBuildConfig = Path.Combine(build, "envBuildConfig.json");
            File.WriteAllText(envBuildConfig, File.ReadAllText(envBuildConfig).Replace("\"devMode\": true", "\"devMode\": false"));
            Resources.RootFolder = build;
            try
            {
                using (var server = StartServer())
                using (var player = Player.Start("alice", false))
                {
                    UntilInRealTime(player, () => player.Shown<LoginDialog>() != null && player.Find("loadingBarParent") == null, "the login dialog loaded", 20);
                    player.Click("btnGooglePlayLogin");
                    player.Frames(2);
                    Assert.DoesNotContain(new[] { "btnGuestLogin", "btnFacebookLogin", "btnGooglePlayLogin", "btnGameCenterLogin" }, button => player.Find(button) != null);
                    UntilInRealTime(player, () => player.Shown<TutorialBattleHud>() != null, "the tutorial battle", 20);
                    player.Restart();
                    UntilInRealTime(player, () => player.Shown<TutorialBattleHud>() != null, "the tutorial battle again", 20);
                    server.Dispose();
                    UntilInRealTime(player, () => player.Shown<ConfirmationPopup>() != null, "the lost connection's popup", 10);
                    using (StartServer())
                    {
                        player.Click("okButton", player.Shown<ConfirmationPopup>());
                        UntilInRealTime(player, () => player.Shown<LoginDialog>() != null, "the login dialog again", 30);
                        UntilInRealTime(player, () => player.Shown<TutorialBattleHud>() != null, "the tutorial battle on a fresh server", 30);
                    }
                    Assert.Empty(player.errors);
                }
            }
            finally
            {
                Resources.RootFolder = null;
                Directory.Delete(build, true);
            }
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
            var client = new NetworkClient(new NetworkConfig { host = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port }, events);
            client.ConnectAsync();

            Assert.True(WaitFor(() => events.disconnected == 1));
            Assert.Equal(1, events.connected);
            Assert.Equal(new byte[] { 7, 8, 9 }, Assert.Single(events.received));
            Assert.Equal(1, events.receiveErrors);
            Assert.Equal(NetworkState.Closed, client.GetNetworkState());
            listener.Stop();
        }

        [Fact]
        public void TcpConnection_ReportsTheServerClosingInTheMiddleOfAMessage()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var serverSide = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    client.GetStream().Write(new byte[] { 0, 0, 0, 5, 7, 8 }, 0, 6);
                    Thread.Sleep(100);
                }
            });
            serverSide.Start();
            var events = new RecordingListener();
            var client = new NetworkClient(new NetworkConfig { host = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port }, events);
            client.ConnectAsync();

            Assert.True(WaitFor(() => events.disconnected == 1));
            Assert.Empty(events.received);
            Assert.Equal(1, events.receiveErrors);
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

        // Each request that meets a failed write goes out again and gets its reply, however many did so before it.
        [Fact]
        public void RpcService_ResendsEachRequestAfterAFailedWrite()
        {
            var rpc = new RpcService(new RpcServiceConfig { isGatewayRequest = false }, new NetworkConfig(), new AuthTicketService());
            IRpcCommand failed = null;
            rpc.OnRequestSendingFailureEvent = cmd => failed = cmd;
            for (int i = 0; i < 3; i++)
            {
                var cmd = new AuditChangeRpcCommand("gameservice");
                rpc.SendRpcRequest(cmd);
                rpc.OnSendError(new byte[0], new IOException());
                rpc.OnReceived(protobuf.MessageWriter.ToBytes(new sharedlibs.rpc.RpcResponse { id = cmd.GetRpcRequest().id }));
            }
            Assert.Null(failed);
        }

        // Closed with a request on its way, then connected again: the next request goes out on the new link.
        [Fact]
        public void RpcService_ClosedWithARequestOnItsWay_SendsTheNextOnceConnectedAgain()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var rpc = new RpcService(new RpcServiceConfig(), new NetworkConfig { host = "127.0.0.1", port = ((IPEndPoint)listener.LocalEndpoint).Port }, new AuthTicketService());
            int connected = 0;
            rpc.OnServerConnectedEvent = () => Interlocked.Increment(ref connected);
            rpc.Connect();
            using (listener.AcceptTcpClient())
            {
                Assert.True(WaitFor(() => connected == 1));
                rpc.SendRpcRequest(new AuditChangeRpcCommand("gameservice"));
                rpc.Close();
            }
            rpc.Connect();
            using (var server = listener.AcceptTcpClient())
            {
                Assert.True(WaitFor(() => connected == 2));
                rpc.SendRpcRequest(new AuditChangeRpcCommand("gameservice"));
                server.ReceiveTimeout = 2000;
                Assert.True(server.GetStream().Read(new byte[4], 0, 4) > 0);
            }
            rpc.Close();
            listener.Stop();
        }

        [Fact]
        public void UdpService_OutlivesAnUnreachablePort_AndGetsTheBattleReply()
        {
            int udpPort;
            using (var server = new LoopbackGameServer())
            {
                udpPort = server.UdpPort;
            }
            var udp = new RestrictedUdpRpcService(new RpcServiceConfig(), new NetworkConfig { host = "127.0.0.1", port = udpPort });
            var start = new StartBattleCommand(0);
            snake.proto.BattleRpcResponse reply = null;
            start.OnCommandResponded = resp => reply = resp;
            udp.SendRpcRequest(start);
            // Resends meet a closed port; each error sets up the link again.
            WaitFor(() => false, udp.Update, 200);

            using (var server = new LoopbackGameServer(0, udpPort))
            {
                Assert.True(WaitFor(() => reply != null, udp.Update));
            }
            udp.Destroy();
        }

        // The offline backend keeps a recorded battle (in the game's data folder, here one of the test's own) and gives it
        // back as a replay.
        [Fact]
        public void MockBackend_ReplaysWhatItRecorded()
        {
            var dataPath = Application.dataPath;
            Application.dataPath = Path.Combine(Path.GetTempPath(), "snake-data-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var player = Player.Start("mock"))
                {
                    player.UntilShown<MainDialog>();
                    var backend = player.globalContext.GetGameRpcService();
                    backend.ExecuteCmd(new RecordBattleCommand(new snake.model.BattleRecordingTO { playerId = "p1" }));
                    RespGetReplay replay = null;
                    var getReplay = new GetReplayCommand("r1", "p1");
                    getReplay.OnResponded = r => replay = r;
                    backend.ExecuteCmd(getReplay);

                    Assert.Equal("p1", protobuf.MessageReader.MergeFrom(new snake.model.BattleRecordingTO(), Compression.Decompress(replay.recording)).playerId);
                }
            }
            finally
            {
                Application.dataPath = dataPath;
            }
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
    }
}
