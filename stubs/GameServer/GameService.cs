// Part of the game server stand-in (LoopbackGameServer): the game service's answers to the requests of the online
// jobs, kept per player. Login (200) gives a ticket (a name or a guest id names the player; a login with neither is a
// new guest); a player met for the first time is made as the project's offline player is made
// (MockPlayer.MockPlayerProfile with the game's bundled config), and Sync (3) gives that player. Every reply of the
// game service carries the server time and the notifications waiting for its player, each sent once. JoinLobby (4)
// opens a lobby of the player's battle slot with the player alone in it (the players' devices fill the free places
// with bots); the lobby's first update (UpdateLobby, 7) makes it ready with a BattleLobby notification (battle id,
// seed, participants), LeaveLobby (8) closes it; BattleReady (22) starts it with a BattleStarted notification
// (start time: now). VerifyBattleResult (6) gives the player the rewards of the map level for the player's result
// (BattleRewards notification). CompleteTutorialStage (43) is kept on the player; the global best trophy leaderboard
// (50) lists the known players by trophies. Audit batches (0) and the other requests get an empty reply of their type.
// A request of a ticket it does not know gets an RpcError.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using protobuf;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using snake.model;

namespace GameServer
{
    public class GameService
    {
        private class Account
        {
            public PlayerTO player;
            public List<NotificationTO> notifications = new List<NotificationTO>();
        }

        private class Lobby
        {
            public string battleId;
            public int seed;
            public string mapLevelId;
            public BattleModeType battleMode;
            public BattleParticipantTO participant;
        }

        private readonly GameConfig config;
        private readonly long startTime = NowMs();
        private readonly Random random = new Random();
        private readonly Dictionary<string, Account> accountsById = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> accountsByTicket = new Dictionary<string, Account>();
        private readonly Dictionary<Account, Lobby> lobbies = new Dictionary<Account, Lobby>();
        private int notificationSeqId;

        public GameService(GameConfig config)
        {
            this.config = config;
        }

        public RpcResponse Answer(RpcRequest request)
        {
            lock (accountsById)
            {
                RpcResponse response = new RpcResponse();
                response.id = request.id;
                response.requestType = request.requestType;
                response.responseBody = new byte[0];
                Account account = null;
                if (request.authenticationTicket != null)
                {
                    accountsByTicket.TryGetValue(request.authenticationTicket, out account);
                }
                if (request.requestType == (int)GameRequestType.Login)
                {
                    response.responseBody = MessageWriter.ToBytes(Login(MessageReader.MergeFrom(new ReqLogin(), request.requestBody)));
                }
                else if (account == null)
                {
                    response.error = new RpcError();
                    response.error.message = "unknown ticket";
                    return response;
                }
                else if (request.requestType != 0)
                {
                    IMessage body = Answer(account, request.requestType, request.requestBody);
                    if (body != null)
                    {
                        response.responseBody = MessageWriter.ToBytes(body);
                    }
                    RespHeaders headers = new RespHeaders();
                    headers.serverTime = NowMs();
                    headers.notifications.AddRange(account.notifications);
                    account.notifications.Clear();
                    response.rpcHeader = MessageWriter.ToBytes(headers);
                }
                return response;
            }
        }

        private IMessage Answer(Account account, int requestType, byte[] body)
        {
            Lobby lobby;
            lobbies.TryGetValue(account, out lobby);
            switch ((GameRequestType)requestType)
            {
                case GameRequestType.Sync:
                    RespSync sync = new RespSync();
                    sync.player = account.player;
                    return sync;
                case GameRequestType.JoinBattleLobby:
                    return JoinLobby(account, MessageReader.MergeFrom(new ReqJoinLobby(), body).battleSlotId);
                case GameRequestType.UpdateLobby:
                    if (lobby != null && lobby.participant == null)
                    {
                        lobby.participant = account.player.AsParticipantInBattle(lobby.battleMode);
                        Notify(account, NotificationType.BattleLobby).battleWaitingNotificationTO = WaitingNotification(lobby, true);
                    }
                    return null;
                case GameRequestType.LeaveBattleLobby:
                    lobbies.Remove(account);
                    return null;
                case GameRequestType.BattleReady:
                    if (lobby != null && lobby.battleId == MessageReader.MergeFrom(new ReqBattleReady(), body).battleId)
                    {
                        BattleStartNotificationTO start = new BattleStartNotificationTO();
                        start.startTime = NowMs();
                        Notify(account, NotificationType.BattleStarted).battleStartNotificationTO = start;
                    }
                    return null;
                case GameRequestType.VerifyBattleResult:
                    return VerifyBattleResult(account, lobby, MessageReader.MergeFrom(new ReqVerifyBattleResult(), body));
                case GameRequestType.CompleteTutorialStage:
                    account.player.battleProgress.lastCompletedTutorialStage = MessageReader.MergeFrom(new ReqCompleteTutorialStage(), body).tutorialStage;
                    return null;
                case GameRequestType.GetGlobalBestTrophyLeaderBoard:
                    RespGetGlobalBestTrophyLeaderBoard leaderBoard = new RespGetGlobalBestTrophyLeaderBoard();
                    leaderBoard.leaderBoard = new LeaderBoardTO();
                    foreach (Account player in accountsById.Values.OrderByDescending(a => a.player.battleProgress.totalTrophyScore).Take(config.root.maxLeaderBoardPositions))
                    {
                        PlayerInfoTO info = new PlayerInfoTO();
                        info.playerId = player.player.playerId;
                        info.name = player.player.coreInfo.playerName;
                        info.portrait = player.player.coreInfo.playerProfileIconId;
                        info.level = player.player.coreInfo.level;
                        info.trophyCount = player.player.battleProgress.totalTrophyScore;
                        leaderBoard.leaderBoard.players.Add(info);
                    }
                    long period = config.root.hoursBetweenLeaderboardResets * 3600000L;
                    leaderBoard.leaderBoard.nextResetTime = startTime + ((NowMs() - startTime) / period + 1) * period;
                    return leaderBoard;
            }
            return null;
        }

        /// <summary>
        /// A name or a guest id logs in to its player; neither makes a new guest, whose id comes back.
        /// </summary>
        private RespLogin Login(ReqLogin login)
        {
            RespLogin resp = new RespLogin();
            resp.guestUUID = login.username == null && login.guestUUID == null ? Guid.NewGuid().ToString() : login.guestUUID;
            string playerId = login.username ?? resp.guestUUID;
            Account account;
            if (!accountsById.TryGetValue(playerId, out account))
            {
                account = new Account();
                UserProfile profile = new UserProfile();
                MockPlayer.MockPlayerProfile(profile, config, playerId);
                account.player = profile.player;
                accountsById[playerId] = account;
            }
            resp.ticket = Guid.NewGuid().ToString();
            accountsByTicket[resp.ticket] = account;
            return resp;
        }

        /// <summary>
        /// The lobby of the slot's world node, with its map level and mode, and the player in it.
        /// </summary>
        private RespJoinLobby JoinLobby(Account account, string battleSlotId)
        {
            WorldMapNode node = config.worldNodes[account.player.battleProgress.battleSlots[battleSlotId].worldMapNodeId];
            Lobby lobby = new Lobby();
            lobby.battleId = Guid.NewGuid().ToString();
            lobby.seed = random.Next(1, int.MaxValue);
            lobby.mapLevelId = node.mapLevelTemplateId;
            lobby.battleMode = node.battleMode;
            lobbies[account] = lobby;
            RespJoinLobby resp = new RespJoinLobby();
            resp.notification = WaitingNotification(lobby, false);
            resp.notification.participants.Add(account.player.AsParticipantInBattle(lobby.battleMode));
            return resp;
        }

        private BattleWaitingNotificationTO WaitingNotification(Lobby lobby, bool ready)
        {
            BattleWaitingNotificationTO waiting = new BattleWaitingNotificationTO();
            waiting.ready = ready;
            waiting.battleId = lobby.battleId;
            waiting.battleSeed = lobby.seed;
            if (lobby.participant != null)
            {
                waiting.participants.Add(lobby.participant);
            }
            return waiting;
        }

        /// <summary>
        /// The player's result is found under the place its device gave the player: the last place of its team in the
        /// map's spawn points (BattleCreationService).
        /// </summary>
        private RespVerifyBattleResult VerifyBattleResult(Account account, Lobby lobby, ReqVerifyBattleResult req)
        {
            RespVerifyBattleResult resp = new RespVerifyBattleResult();
            resp.battleTicket = req.battleTicket;
            resp.result = req.result;
            if (lobby == null || lobby.participant == null || req.result == null)
            {
                return resp;
            }
            lobbies.Remove(account);
            MapLevelTemplate mapLevel = config.GetMapLevelById(lobby.mapLevelId);
            List<int> places = config.MapById(mapLevel.mapId).GetPlayerTeams()[lobby.participant.teamId];
            BattlePlayerResultTO result = req.result.results.FirstOrDefault(r => r.mappedPlayerId == places[places.Count - 1]);
            if (result != null)
            {
                BattleRewardsNotificationTO rewards = new BattleRewardsNotificationTO();
                rewards.battleId = lobby.battleId;
                rewards.mapLevelTemplateId = lobby.mapLevelId;
                rewards.battleModeType = lobby.battleMode;
                rewards.isWinner = result.rewardType == BattleRewardType.Win;
                rewards.rewardedCurrencies.AddRange(result.rewardType == BattleRewardType.Win ? mapLevel.rewardsForPvPWin
                    : result.rewardType == BattleRewardType.Draw ? mapLevel.rewardsForPvPDraw : mapLevel.rewardsForPvPLose);
                Notify(account, NotificationType.BattleRewards).battleRewardsNotificationTO = rewards;
            }
            return resp;
        }

        private NotificationTO Notify(Account account, NotificationType type)
        {
            NotificationTO notification = new NotificationTO();
            notification.notificationType = type;
            notification.notificationId = "n" + (++notificationSeqId);
            account.notifications.Add(notification);
            return notification;
        }

        private static long NowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
