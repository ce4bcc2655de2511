using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using common;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;

#if MOCK_BACKEND

/*
 * Please note that this is more specific code implemented for the purpsoses of the mock.
 * Hence it is considered the responsibility of the mock and not the C#/Unity client to return
 * the correct values etc.
 */
public class MockGameRpcService : GameRpcService {
    private GlobalContext globalContext;
    private UserProfile localPlayer;
    private GameConfigHandler gameConfigHandler;
    private Dictionary<int, MockResponse> mockRegistry;
    private long lastCmdActiveTime;

    private bool silentMode;

    private int battleRewardSequenceId;

    private HashSet<string> deletedNotificationIds;

    private List<AllianceNotificationTO> listSendAllianceMsg;

    private List<ChatMessageTO> listSendGlobalMsg;

    public override void InitDependencies(GlobalContext globalContext) {
        this.globalContext = globalContext;
        this.localPlayer = globalContext.GetLocalPlayer();
        this.gameConfigHandler = globalContext.gameConfigHandler;

        this.mockRegistry = new Dictionary<int, MockResponse>();

        mockRegistry[6] = MockVerifyResultResponse;
        mockRegistry[17] = MockHallOfFame;
        mockRegistry[50] = MockGlobalBestTrophiesLeaderboard;
        mockRegistry[54] = MockGetAlliancesLeaderBoard;
        mockRegistry[56] = MockListAllRecentReplays;
        mockRegistry[23] = MockGetReplay;
        mockRegistry[16] = MockPlayGatcha;
        mockRegistry[20] = MockSaveBattle;
        mockRegistry[58] = MockCreatePrivateRoom;
        mockRegistry[59] = MockJoinPrivateRoom;
        mockRegistry[4] = MockJoinLobby;
        mockRegistry[62] = MockUpdatePrivateRoom;
        mockRegistry[37] = MockVerifySinglePlayerResultResponse;
        mockRegistry[43] = MockCompleteTutorialStageResponse;
        mockRegistry[1] = MockPollResponse;
        mockRegistry[41] = MockSendGlobalChatMessage;
        mockRegistry[48] = MockSendAllianceMessage;
        mockRegistry[29] = MockSearchAlliances;
        mockRegistry[28] = MockGetAlliance;
        mockRegistry[45] = MockGetPlayerInfos;
        mockRegistry[51] = MockGetPlayerDetails;
        mockRegistry[26] = MockJoinAlliance;
        mockRegistry[30] = MockRemoveAllianceMember;
        mockRegistry[31] = MockPromoteAllianceMember;
        mockRegistry[33] = MockTransferAllianceOwner;
        mockRegistry[32] = MockDemoteAllianceMember;
        mockRegistry[25] = MockCreateAlliance;
        mockRegistry[57] = MockUpdateAlliance;
        mockRegistry[27] = MockLeaveAlliance;
        mockRegistry[47] = MockResetBattleMode;
        mockRegistry[38] = MockChangePlayerName;
        mockRegistry[52] = MockBoostCurrency;
        mockRegistry[53] = MockBuyRevive;

        lastCmdActiveTime = 0;
        battleRewardSequenceId = 0;
        silentMode = false;

        deletedNotificationIds = new HashSet<string>();
        listSendAllianceMsg = new List<AllianceNotificationTO>();
        listSendGlobalMsg = new List<ChatMessageTO>();
    }

    private bool useOriginalTime {
        get {
            return !globalContext.flagsService.GetFlag(FlagsService.Flag.FastMockReset);
        }
    }

    public override void QueueAuditChange(net.rpc.IAuditChange auditChange) {
        if (auditChange.AuditType() == 5) {
            var deleteAudit = (snake.game.audit.proto.DeleteNotificationAudit)auditChange.GetRequestBody();
            if (deleteAudit != null) {
                deletedNotificationIds.Add(deleteAudit.notificationId);
            }
        }
        SaveMockPlayer();
    }

    public override void QueueAuditChanges(IEnumerable<net.rpc.IAuditChange> multipleAuditChanges) {
        SaveMockPlayer();
    }

    public override void ExecuteCmd<T>(T cmd, bool discardIfBusy = false) {
        cmd.InitDependencies(globalContext);
        cmd.PrepareRpcRequest();

        if (mockRegistry.ContainsKey(cmd.RpcType())) {
            mockRegistry[cmd.RpcType()].Invoke(cmd);
        }

        SaveMockPlayer();
    }

    private delegate void MockResponse(BackEndServiceCommand cmd);

    private void MockCompleteTutorialStageResponse(BackEndServiceCommand cmd) {
        localPlayer.player.battleProgress.lastCompletedTutorialStage = (cmd as CompleteTutotrialStageCommand).completeTutorialStageReq.tutorialStage;
    }

    private void MockVerifyResultResponse(BackEndServiceCommand cmd) {
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqVerifyBattleResult(), rpcRequest.requestBody);

        var response = new RespVerifyBattleResult();
        response.result = request.result;

        var rpcResponse = new sharedlibs.rpc.RpcResponse();
        rpcResponse.responseBody = protobuf.MessageWriter.ToBytes(response);

        var header = new RespHeaders();
        header.serverTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
        header.notifications = new List<NotificationTO>();
        var notificationId = "rewardID" + this.battleRewardSequenceId;
        this.battleRewardSequenceId += 1;
        List<string> heroDeck = new List<string>();
        heroDeck.Add("archer");
        heroDeck.Add("fox");
        heroDeck.Add("panda");
        header.notifications.Add(CreateBattleRewardsNotification(notificationId, request.mapLevelTemplateId, heroDeck));
        rpcResponse.rpcHeader = protobuf.MessageWriter.ToBytes(header);

        cmd.ReceivedResponseBody(rpcResponse);
    }

    private void MockVerifySinglePlayerResultResponse(BackEndServiceCommand cmd) {
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqVerifySinglePlayerBattleResult(), rpcRequest.requestBody);

        var response = new RespVerifySinglePlayerBattleResult();

        response.result = request.result;

        response.rewardedCurrencies = new List<Currency>();
        // Give coins to host player only

        bool won = false;
        foreach (var team in request.initBattleTO.initSettings.players) {
            if (!team.isBot && response.result.winnerIds != null && response.result.winnerIds.Count > 0 && response.result.winnerIds[0] == team.mappedPlayerId) {
                won = true;
                foreach(var hero in team.initDeckHeros) {
                    Currency currency = new Currency();
                    currency.amount = UnityEngine.Random.Range(1,3);
                    currency.currencyTemplateId = CurrencyType.HeroPiece + hero.heroTemplateId;
                    response.rewardedCurrencies.Add(currency);
                }
            }
        }

        MapLevelTemplate mapLevel = gameConfigHandler.config.mapLevels[request.mapLevelTemplateId];
        foreach(var winRwd in mapLevel.oneTimeOnlyRewardsForPvEWin) {
            response.rewardedCurrencies.Add(winRwd);
        }
        // A won level is completed: its id is kept among the player's map tokens.
        if (won && !localPlayer.player.battleProgress.mapTokens.Contains(mapLevel.levelId)) {
            localPlayer.player.battleProgress.mapTokens.Add(mapLevel.levelId);
        }

        var rpcResponse = new sharedlibs.rpc.RpcResponse();
        rpcResponse.responseBody = protobuf.MessageWriter.ToBytes(response);

        var header = new RespHeaders();
        header.serverTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
        header.notifications = new List<NotificationTO>();
        rpcResponse.rpcHeader = protobuf.MessageWriter.ToBytes(header);

        cmd.ReceivedResponseBody(rpcResponse);
    }

    private void MockHallOfFame(BackEndServiceCommand cmd) {
        var response = new RespGetHallOfFame();
        var halls = new List<HallOfFameTO>();
        HallOfFameTO singleHall = new HallOfFameTO();
        var leaderBoard = new LeaderBoardTO();
        leaderBoard.players = GetMockPlayersLeaderBoard("hall");
        singleHall.storedTime = DateUtils.DateTimeToUnixMs(DateTime.Now + new System.TimeSpan(14,4,50));
        singleHall.leaderboard = leaderBoard;
        halls.Add(singleHall);
        response.hallsOfFame = halls;

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }


    private void MockGetAlliancesLeaderBoard(BackEndServiceCommand cmd) {
        var response = new RespGetAlliancesLeaderBoard();
        response.alliances = new List<AllianceSearchInfo>();

        for (int i = 0; i < 10; i++) {
            var searchInfo = CreateAllianceSearchInfo(i.ToString(), "Alliance name " + (i+1), 0, i * 10);
            response.alliances.Add(searchInfo);
        }

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockGlobalBestTrophiesLeaderboard(BackEndServiceCommand cmd) {
        var response = new RespGetGlobalBestTrophyLeaderBoard();
        response.leaderBoard = new LeaderBoardTO();
        response.leaderBoard.players = GetMockPlayersLeaderBoard("global");
        response.leaderBoard.nextResetTime = DateUtils.DateTimeToUnixMs(DateTime.Now + new TimeSpan(38, 18, 20));
        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }


    private void MockListAllRecentReplays(BackEndServiceCommand cmd) {
        var listReplaysCmd = cmd as ListRecentAllPlayersReplaysCommand;
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqListRecentAllPlayersReplays(), rpcRequest.requestBody);

        var response = new RespListRecentAllPlayersReplays();
        response.replayInfos = GetMockPlayerReplays(request.maxNumberOfReplays, request.battleModeType);

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockGetReplay(BackEndServiceCommand cmd) {
        var response = new RespGetReplay();
        byte[] recording = null;

        var hackReplaysPath = Application.dataPath + "/Configs/Resources/replay.bytes";
        if (System.IO.File.Exists(hackReplaysPath)) {
            var bytes = System.IO.File.ReadAllBytes(hackReplaysPath);
            recording = bytes;
        }

        response.recording = recording;

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockPlayGatcha(BackEndServiceCommand cmd) {
        var playGatchaCmd = cmd as PlayGatchaCommand;
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqPlayGatcha(), rpcRequest.requestBody);

        var response = new RespPlayGatcha();
        var gatchaConfig = gameConfigHandler.config.GatchaById(request.gatchaId);

        response.newlyUnlockedHeroes = new List<string>();

        response.freeGacha = new FreeGachaTO();
        response.freeGacha.gatchaId = playGatchaCmd.playGatcha.gatchaId;
        response.freeGacha.endTimeMS = DateUtils.DateTimeToUnixMs(DateTime.Now.AddMinutes(1.5));

        response.currencies = new List<Currency>();

        foreach (var itemPool in gatchaConfig.pools) {
            // Use all the items in that pool
            var indicesInPool = new List<int>(itemPool.itemPool.Count);
            for (int i = 0; i < itemPool.itemPool.Count; i++) {
                indicesInPool.Add(i);
            }

            // Pick randomly out of that pool
            for (int numItem = 0; numItem < itemPool.numOfItems; numItem++) {
                int poolIndex = UnityEngine.Random.Range(0, indicesInPool.Count);
                int elementIndex = indicesInPool[poolIndex];
                indicesInPool.RemoveAt(poolIndex);

                var poolElement = itemPool.itemPool[elementIndex];
                if (!string.IsNullOrEmpty(poolElement.itemCurrencyTemplateId)) {
                    var currency = new Currency();
                    currency.currencyTemplateId = poolElement.itemCurrencyTemplateId;
                    currency.amount = poolElement.amount;

                    response.currencies.Add(currency);

                    CurrencyTemplate currencyConfig;
                    if (gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out currencyConfig)) {
                        if (currencyConfig.currencyType == CurrencyType.HeroPiece && !localPlayer.player.heroes.unlockedHeroes.ContainsKey(currencyConfig.bindToTemplateId)) {
                            response.newlyUnlockedHeroes.Add(currencyConfig.bindToTemplateId);
                        }
                    }
                } else if (!string.IsNullOrEmpty(poolElement.itemIcon)) {
                    response.icons.Add(poolElement.itemIcon);
                }
            }
        }

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockPlayDefaultGatcha(BackEndServiceCommand cmd) {
        var playGatchaCmd = cmd as PlayGatchaCommand;
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqPlayGatcha(), rpcRequest.requestBody);

        var response = new RespPlayGatcha();
        var gatchaConfig = gameConfigHandler.config.GatchaById(request.gatchaId);

        response.freeGacha = new FreeGachaTO();
        response.freeGacha.gatchaId = playGatchaCmd.playGatcha.gatchaId;
        response.freeGacha.endTimeMS = DateUtils.DateTimeToUnixMs(DateTime.Now.AddMinutes(24 * 60));

        response.currencies = new List<Currency>();

        string[] heroes = {
            "bomber", "fatcat", "bunny", "ninjacat",
            "werewolf", "healer", "archer", "panda",
            "samsa", "teemo", "fox", "desertWarrior"
        };
        for (int i = 0; i < heroes.Length; i++) {
            var currency = new Currency();
            currency.currencyTemplateId = CurrencyHelper.CurrencyTemplateId(CurrencyType.HeroPiece, heroes[i]);
            currency.amount = UnityEngine.Random.Range(1, 50);
            response.currencies.Add(currency);
        }

        var premiumCurrency = new Currency();
        premiumCurrency.currencyTemplateId = CurrencyHelper.CurrencyTemplateId(CurrencyType.Premium);
        premiumCurrency.amount = UnityEngine.Random.Range(1, 50);
        response.currencies.Add(premiumCurrency);

        string[] skins = {
            "panda-pink", "bunny-cyan"
        };
        for (int i = 0; i < skins.Length; i++) {
            var currency = new Currency();
            currency.currencyTemplateId = CurrencyHelper.CurrencyTemplateId(CurrencyType.SkinPiece, skins[i]);
            currency.amount = UnityEngine.Random.Range(1, 50);
            response.currencies.Add(currency);
        }

        response.icons.Add("deer");

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockSaveBattle(BackEndServiceCommand cmd) {
        var projectDir = Application.dataPath + "/Configs/Resources/";
        System.IO.Directory.CreateDirectory(projectDir);
        System.IO.File.WriteAllBytes(projectDir + "replay.bytes", (cmd as RecordBattleCommand).recordBattleReq.recording);
    }

    private void MockJoinPrivateRoom(BackEndServiceCommand cmd) {
        var joinCmd = cmd as JoinPrivateRoomCommand;
        if (joinCmd == null) { return; }

        var currentHeroDeck = localPlayer.player.AsParticipantInBattle(BattleModeType.Coop);
		var DummyParticipants = new List<BattleParticipantTO>{currentHeroDeck};

        var response = new RespJoinPrivateRoom();
        var notification = CreateLobbyNotification("BattleLobbyNoteB", DummyParticipants, false, 0);
        response.notification = notification.battleWaitingNotificationTO;

        var privateRoom = new PrivateRoomTO();
        privateRoom.roomId = "fakeroomid";
        privateRoom.leadPlayerId = "Mock room leader";
        privateRoom.mapLevelId = "kill-tower3v3";
        privateRoom.mapLevelId = "kill-tower3v3";
        privateRoom.maxPlayersForRoom = 4;
        privateRoom.battleSlotId = "slot1";
        privateRoom.worldMapNodeId = "kill-tower3v3-pvp";
        response.privateRoomTO = privateRoom;

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockJoinLobby(BackEndServiceCommand cmd) {
        var joinCmd = cmd as JoinLobbyCommand;
        if (joinCmd == null) { return; }
        FindBattleDialogViewService service = new FindBattleDialogViewService();
        var response = new RespJoinLobby();
        var notification = service.CreateBattleWaitingNotificationOffline(localPlayer.player, false);
        response.notification = notification;
        response.status = JoinLobbyRespStatus.NoError;
        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockUpdatePrivateRoom(BackEndServiceCommand cmd) {
        var upCmd = cmd as UpdatePrivateRoomCommand;
        if (upCmd == null) { return; }

        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqUpdatePrivateRoom(), rpcRequest.requestBody);

        var currentHeroDeck = localPlayer.player.AsParticipantInBattle(BattleModeType.Coop);
		var dummyParticipants = new List<BattleParticipantTO>{currentHeroDeck};
        var notification = CreateLobbyNotification("BattleLobbyNoteA", dummyParticipants, upCmd.req.startBattle, 3);

        var response = new RespUpdatePrivateRoom();
        response.notification = notification.battleWaitingNotificationTO;
        if (request.startBattle) {
            notification.battleWaitingNotificationTO.ready = false;
            notification.battleWaitingNotificationTO.joinedBattleLobby = true;
        }

        var rpcResponse = new sharedlibs.rpc.RpcResponse();
        rpcResponse.responseBody = protobuf.MessageWriter.ToBytes(response);

        var header = new RespHeaders();
        header.serverTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
        header.notifications = new List<NotificationTO>();
        header.notifications.Add(notification);
        rpcResponse.rpcHeader = protobuf.MessageWriter.ToBytes(header);

        upCmd.ReceivedResponseBody(rpcResponse);
    }

    public override void Disconnect() {}

    public override void SwitchOnSilentMode() {
        silentMode = true;
    }

    public override void SwitchOffSilentMode() {
        silentMode = false;
    }

    void OnDestroy() {
    }

    private List<PlayerInfoTO> GetMockPlayersLeaderBoard(string prefixPlayerName) {
        var result = new List<PlayerInfoTO>();

        for (int i = 20, curId=1; i > 0; --i, ++curId) {
            var info = new PlayerInfoTO();
            info.level = i + 1;
            info.playerId = prefixPlayerName + " player name " + i;
            info.name = prefixPlayerName + " player name " + i;
            info.trophyCount = i * 10;
            result.Add(info);
        }

        return result;
    }

    private List<BattleReplayInfo> GetMockPlayerReplays(int maxNumberOfReplays, BattleModeType battleModeType) {
        var listReplays = new List<BattleReplayInfo>();

        var worldNodes = new List<WorldMapNode>();
        foreach (var worldNode in this.gameConfigHandler.config.worldNodes.Values) {
            if (!string.IsNullOrEmpty(worldNode.mapLevelTemplateId)) {
                worldNodes.Add(worldNode);
            }
        }

        for (int _ = 0; _ < maxNumberOfReplays; ++_) {
            listReplays.Add(CreateMockReplay((maxNumberOfReplays - _).ToString(), maxNumberOfReplays - _, battleModeType));
        }

        return listReplays;
    }

    private BattleReplayInfo CreateMockReplay(string id, int mappedId, BattleModeType battleModeType) {
        var battleReplayInfoTO = new snake.game.model.BattleReplayInfo();
        battleReplayInfoTO.replayId = id;

        WorldMapNode worldNode = null;
        foreach (var node in this.gameConfigHandler.config.worldNodes.Values) {
            if (node.battleMode == battleModeType) {
                worldNode = node;
                break;
            }
        }

        battleReplayInfoTO.playerId = localPlayer.playerId;
        battleReplayInfoTO.mapLevelTemplateId = worldNode.mapLevelTemplateId;
        battleReplayInfoTO.worldMapNodeId = worldNode.id;

        var mapLevelConfig = this.gameConfigHandler.config.GetMapLevelById(battleReplayInfoTO.mapLevelTemplateId);
        var mapConfig = this.gameConfigHandler.config.MapById(mapLevelConfig.mapId);

        var numberOfPlayers = mapConfig.playerCount;

        var battleResultTO = new snake.model.BattleResultTO(new snake.model.BattleResultTO());

        battleReplayInfoTO.players = new List<snake.model.BattlePlayerInitTO>(numberOfPlayers);
        if (numberOfPlayers == 2) { // 1v1
            for (int i = 1; i <= numberOfPlayers; i++) {
                battleReplayInfoTO.players.Add(CreateBattlePlayerInit(i, i));
                battleResultTO.results.Add(CreateBattleResultPlayer(mappedId));
            }
            battleResultTO.winnerIds.Add(UnityEngine.Random.Range(1, 3));
        }
        else { // 2v2
            for (int i = 1; i <= numberOfPlayers; i++) {
                battleReplayInfoTO.players.Add(CreateBattlePlayerInit(i, i % 2));
                battleResultTO.results.Add(CreateBattleResultPlayer(mappedId));
            }
            battleResultTO.winnerTeamId = UnityEngine.Random.Range(1, 5);
        }

        battleResultTO.isVerified = true;

        battleReplayInfoTO.result = battleResultTO;

        var dateTime = DateTime.Now;
        dateTime = dateTime.Subtract(new TimeSpan(0, 52, 30));
        battleReplayInfoTO.battleEndTime = DateUtils.DateTimeToUnixMs(dateTime);

        return battleReplayInfoTO;
    }

    private List<snake.model.BattlePlayerInitHeroTO> GetMockHeroes(int numberOfHeroes) {
        var playerHeroNames = new List<string>();
        foreach (var heroTemplatePair in this.gameConfigHandler.config.heroes) {
            if (heroTemplatePair.Value.isPlayerHero) {
                playerHeroNames.Add(heroTemplatePair.Key);
            }
        }

        var heroesHolder = new List<snake.model.BattlePlayerInitHeroTO>(numberOfHeroes);
        for (int heroIndex = 0; heroIndex < numberOfHeroes && playerHeroNames.Count > 0; heroIndex++) {
            var index = UnityEngine.Random.Range(0, playerHeroNames.Count);
            var heroName = playerHeroNames[index];

            playerHeroNames.RemoveAt(index);

            var heroTemplate = this.gameConfigHandler.config.heroes[heroName];
            var heroTO = new snake.model.BattlePlayerInitHeroTO();

            heroTO.heroTemplateId = heroName;
            heroTO.level = 1;
            heroTO.stars = heroTemplate.rank;
            heroTO.spellLevel = 1;

            heroesHolder.Add(heroTO);
        }

        return heroesHolder;
    }

    private snake.model.BattlePlayerInitTO CreateBattlePlayerInit(int mappedId, int teamId) {
        return new snake.model.BattlePlayerInitTO() {
            id = "Mock player " + mappedId,
            mappedPlayerId = mappedId,
            teamId = teamId,
            playerName = "Player " + mappedId,
            initDeckHeros = GetMockHeroes(3)
        };
    }

    private snake.model.BattlePlayerResultTO CreateBattleResultPlayer(int mappedId) {
        return new snake.model.BattlePlayerResultTO() {
            mappedPlayerId = mappedId
        };
    }

    private void SaveMockPlayer() {
        if (localPlayer.player == null) { return; }
        byte[] bytes = protobuf.MessageWriter.ToBytes(localPlayer.player);
        string filename = Application.persistentDataPath + System.IO.Path.DirectorySeparatorChar + "mockplayer.bytes";
        System.IO.File.WriteAllBytes(filename, bytes);
    }

    private void MockPollResponse(BackEndServiceCommand cmd) {
        var rpcResponse = new sharedlibs.rpc.RpcResponse();
        rpcResponse.responseBody = new byte[10]; // This fools the client into believing some data has been received

        var header = new RespHeaders();
        header.serverTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);

        header.notifications = new List<NotificationTO>();
        header.allianceNotifications = new List<AllianceNotificationTO>();

        for (int i = 0; i < 20; ++i) {
            if (!deletedNotificationIds.Contains(i.ToString())) {
                header.notifications.Add(CreateMessageNotification(i.ToString(), i * 10, "FP" + i.ToString(), "Example content"));
            }
        }

        for (int i = 0; i < 50; ++i) {
            if (i % 2 == 0) {
                header.allianceNotifications.Add(CreateLeaveAllianceNotification("id" + i.ToString(), i, "OldUser" + i.ToString()));
            } else {
                header.allianceNotifications.Add(CreateAllianceMessageNotification("id" + i.ToString(), i, "FunkyPanda", "Example content"));
            }
        }

        header.allianceNotifications.Add(CreateJoinAllianceNotification("id" + 100, 100, "NewUser" ));

        for (int i = 0; i < listSendAllianceMsg.Count; i++) {
            header.allianceNotifications.Add(listSendAllianceMsg[i]);
        }

        header.allianceNotifications.Add(CreatePrivateRoomNotification("idA" + 200, 100, "User"));
        header.allianceNotifications.Add(CreateAllianceReplayNotification("idA" + 201, 100, "User"));

        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqHeaders(), rpcRequest.rpcHeader);
        if (request != null && request.pullingFlags.pullGlobalChat) {
            header.newGlobalChatMessages = new List<ChatMessageTO>();
            for (int i = 0; i < 1; i++) {
                var message = CreateMockMessage("FP", "Example content");
                TimeSpan diffM = new TimeSpan(
                    0, 0, UnityEngine.Random.Range(0, 45));
                message.timeOfSending = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.Subtract(diffM));
                header.newGlobalChatMessages.Add(message);
            }
            header.newGlobalChatMessages.AddRange(listSendGlobalMsg);
        }

        rpcResponse.rpcHeader = protobuf.MessageWriter.ToBytes(header);

        cmd.ReceivedResponseBody(rpcResponse);
    }

    private void MockSendGlobalChatMessage(BackEndServiceCommand cmd) {
        var sendChatCmd = cmd as SendGlobalChatMessageCommand;

        var response = new RespSendGlobalChatMessage();
        response.timeOfSending = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
        var request = protobuf.MessageReader.MergeFrom(new ReqSendGlobalChatMessage(), cmd.GetRpcRequest().requestBody);
        listSendGlobalMsg.Add(new ChatMessageTO() { senderId = localPlayer.playerId, text = request.message, timeOfSending = response.timeOfSending });
        sendChatCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockSendAllianceMessage(BackEndServiceCommand cmd) {
        var sendCmd = cmd as SendAllianceMessageCommand;

        var response = new RespSendAllianceMessage();
        var allianceMessgeTO = CreateAllianceMessageNotification("idLocal" + listSendAllianceMsg.Count, 200 + listSendAllianceMsg.Count, localPlayer.playerId, sendCmd.GetMessage());
        listSendAllianceMsg.Add(allianceMessgeTO);
        response.timeOfSending = allianceMessgeTO.timeSent;
        response.notificationId = allianceMessgeTO.notificationId;

        sendCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockSearchAlliances(BackEndServiceCommand cmd) {
        var searchCmd = cmd as SearchAlliancesCommand;

        var response = new RespSearchAlliances();

        response.alliances = new List<AllianceSearchInfo>();

        for (int i = 0; i < 6; i++) {
            var searchInfo = CreateAllianceSearchInfo(i.ToString(), "Alliance name " + (i+1), 0, i * 10);
            response.alliances.Add(searchInfo);
        }

        searchCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockCreatePrivateRoom(BackEndServiceCommand cmd) {
        var response = new RespCreatePrivateRoom();

        response.roomId = "fakeroomid";

        cmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockGetAlliance(BackEndServiceCommand cmd) {
        var getCmd = cmd as GetAllianceCommand;

        var alliance = localPlayer.player.playerAlliance;
        // Another alliance than the player's (one found in a search or on the leaderboard) is
        // answered as the join reply makes it.
        if (alliance == null || alliance.id != getCmd.GetAllianceId()) {
            alliance = MockPlayer.CreateMockAlliance(getCmd.GetAllianceId());
        }
        // The player's own alliance keeps the members once made (a kicked one stays out of it).
        if (getCmd.IsGetWithMemebers() && alliance.membersInfo.members.Count == 0) {
            for (int i = 0; i < 27; i++) {
                AlliancePlayerInfo member = new AlliancePlayerInfo();
                if (i < 25) {
                    member.allianceRole = (i == 0 ? AllianceRole.Lord : AllianceRole.Member);
                } else {
                    member.allianceRole = AllianceRole.Lord;
                }
                member.trophyCount = UnityEngine.Random.Range(20, 500);
                member.memberId = "testId" + i;
                alliance.membersInfo.members.Add(member);
            }
        }
        var response = new RespGetAlliance();

        response.alliance = alliance;
        if (!getCmd.IsGetWithMemebers()) {
            // Asked for without its members: the answer holds none (the alliance keeps them).
            response.alliance = alliance.Clone();
            response.alliance.membersInfo = new AllianceMembersTO();
        }

        getCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockGetPlayerInfos(BackEndServiceCommand cmd) {
        var getInfoCmd = cmd as GetPlayerInfosCommand;
        List<string> ids = getInfoCmd.GetPlayerIds();
        List<PlayerInfoTO> respInfos = new List<PlayerInfoTO>();

        for (int i = 0; i < ids.Count; i++) {
            var playerInfo = new PlayerInfoTO();
            playerInfo.playerId = ids[i];
            playerInfo.level = UnityEngine.Random.Range(0, 99);
            playerInfo.trophyCount = UnityEngine.Random.Range(0, 500);
            playerInfo.portrait = string.Empty;
            playerInfo.name = "mockName" + i.ToString();
            respInfos.Add(playerInfo);
        }

        var response = new RespGetPlayerInfos();
        response.playerInfos = respInfos;
        getInfoCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockGetPlayerDetails(BackEndServiceCommand cmd) {
        var getCmd = cmd as GetPlayerDetailsCommand;
        var ids = getCmd.GetPlayerIds();
        var playerDetails = new List<PlayerTO>();

        foreach (var id in ids) {
            playerDetails.Add(CreatePlayerTO(id));
        }

        var response = new RespGetPlayerDetails();
        response.playerDetails = playerDetails;
        getCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockJoinAlliance(BackEndServiceCommand cmd) {
        var joinCmd = cmd as JoinAllianceCommand;
        var response = new RespJoinAlliance();
        var request = protobuf.MessageReader.MergeFrom(new ReqJoinAlliance(), cmd.GetRpcRequest().requestBody);
        response.alliance = MockPlayer.CreateMockAlliance(request.id);
        joinCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockPromoteAllianceMember(BackEndServiceCommand cmd) {
        var promoteCmd = cmd as PromoteAllianceMemberCommand;

        var response = new RespPromoteAllianceMember();
        response.status = EditAllianceMemberRespStatus.NoError;
        promoteCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockTransferAllianceOwner(BackEndServiceCommand cmd) {
        var transferCmd = cmd as TransferAllianceOwnerCommand;

        var response = new RespTransferAllianceOwnership();
        response.status = EditAllianceMemberRespStatus.NoError;
        transferCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockDemoteAllianceMember(BackEndServiceCommand cmd) {
        var demoteCmd = cmd as DemoteAllianceMemberCommand;

        var response = new RespDemoteAllianceMember();
        response.status = EditAllianceMemberRespStatus.NoError;
        demoteCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockCreateAlliance(BackEndServiceCommand cmd) {
        var createCmd = cmd as CreateAllianceCommand;

        var response = new RespCreateAlliance();
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqCreateAlliance(), rpcRequest.requestBody);

        var alliance = new AllianceTO();
        alliance.coreInfo = new AllianceCoreTO();
        alliance.membersInfo = new AllianceMembersTO();
        alliance.coreInfo.description = request.description;
        alliance.coreInfo.leader = "mock";
        alliance.coreInfo.name = request.name;
        alliance.coreInfo.badgeId = request.badgeId;
        alliance.coreInfo.requiredTrophies = request.requiredTrophies;
        alliance.coreInfo.location = request.location;
        alliance.coreInfo.allianceType = request.allianceType;
        alliance.id = "mockAlliance";
        alliance.coreInfo.id = alliance.id;
        localPlayer.player.coreInfo.allianceId = alliance.id;

        response.alliance = alliance;
        response.status = CreateAllianceStatus.Success;

        createCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockUpdateAlliance(BackEndServiceCommand cmd) {
        var updateCmd = cmd as UpdateAllianceCommand;

        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqUpdateAlliance(), rpcRequest.requestBody);

        var response = new RespUpdateAlliance();

        var alliance = localPlayer.player.playerAlliance;
        alliance.coreInfo.description = request.description;
        alliance.coreInfo.name = request.name;
        alliance.coreInfo.badgeId = request.badgeId;
        alliance.coreInfo.requiredTrophies = request.requiredTrophies;
        alliance.coreInfo.location = request.location;
        alliance.coreInfo.allianceType = request.allianceType;

        response.alliance = alliance;
        response.status = UpdateAllianceStatus.Success;

        updateCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockRemoveAllianceMember(BackEndServiceCommand cmd) {
        var removeCmd = cmd as RemoveAllianceMemberCommand;
        var request = protobuf.MessageReader.MergeFrom(new ReqRemoveAllianceMember(), cmd.GetRpcRequest().requestBody);
        localPlayer.player.playerAlliance.membersInfo.members.RemoveAll(m => m.memberId == request.memberId);

        var response = new RespRemoveAllianceMember();
        response.status = EditAllianceMemberRespStatus.NoError;
        removeCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockLeaveAlliance(BackEndServiceCommand cmd) {
        var leaveCmd = cmd as LeaveAllianceCommand;
        if (leaveCmd == null) { return; }

        var response = new RespLeaveAlliance();
        response.status = EditAllianceMemberRespStatus.NoError;
        leaveCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockResetBattleMode(BackEndServiceCommand cmd) {
        var resetCmd = cmd as ResetBattleModeCommand;
        if (resetCmd == null) { return; }

        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqResetBattleMode(), rpcRequest.requestBody);

        var battleSlot = this.gameConfigHandler.config.battleSlots[request.battleSlotId];

        var randomRotationIndex = UnityEngine.Random.Range(0, battleSlot.rotationWorldMapNodes.Count);
        var worldMapNodeId = battleSlot.rotationWorldMapNodes[randomRotationIndex];
        if (string.IsNullOrEmpty(worldMapNodeId)) {
            worldMapNodeId = "kill-lives2v2-pvp";
        }

        var battleSlotExperience = new BattleSlotTO();
        battleSlotExperience.battleSlotId = battleSlot.battleSlotId;
        battleSlotExperience.worldMapNodeId = worldMapNodeId;

        localPlayer.player.battleProgress.battleSlots[battleSlot.battleSlotId] = battleSlotExperience;

        var worldMapNodeExperience = this.gameConfigHandler.config.worldNodes[worldMapNodeId];
        BattleModeProgressTO battleModeExperience;
        if (!localPlayer.player.battleProgress.battleModeProgress.TryGetValue(worldMapNodeExperience.battleMode, out battleModeExperience)) {
            battleModeExperience = new BattleModeProgressTO();
        }
        battleModeExperience.battleMode = worldMapNodeExperience.battleMode;

        if (useOriginalTime) {
            battleModeExperience.initialStartTime = common.DateUtils.DateTimeToUnixMs(System.DateTime.UtcNow);
        } else {
            // We want to test planet freezing
            var initialTime = System.DateTime.Now.AddSeconds(5);
            var resetTime = initialTime.Subtract(new TimeSpan(1, (int)worldMapNodeExperience.resetPeriodMins, 0));
            battleModeExperience.initialStartTime = common.DateUtils.DateTimeToUnixMs(resetTime);
        }
        battleModeExperience.coinsGained = 0;

        var response = new RespResetBattleMode();
        response.resetProgress = battleModeExperience;

        resetCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private ChatMessageTO CreateMockMessage(string senderId = "FunkyPanda", string content = "Example content") {
        return new ChatMessageTO() {
            isRead = false,
            senderId = senderId,
            text = content,
            timeOfSending = DateUtils.DateTimeToUnixMs(DateTime.UtcNow)
        };
    }

    private NotificationTO CreateMessageNotification(string id, int secondsToAdd, string senderId = "FunkyPanda", string content = "Example content") {
        var message = CreateMockMessage(senderId, content);
        TimeSpan diffM = new TimeSpan(0, 0, secondsToAdd);
        message.timeOfSending = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.Subtract(diffM));
        var notification = new NotificationTO() {
            messageNotificationTO = new MessageNotificationTO() {
                message = message
            },
            notificationType = NotificationType.Message,
            notificationId = id,
            expirationDate = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddMinutes(UnityEngine.Random.Range(30, 150)))
        };
        return notification;
    }

    private NotificationTO CreateBattleRewardsNotification(string id, string mapLevelTemplateId, List<string> heroDeck) {
        var notification = new NotificationTO();
        notification.battleRewardsNotificationTO = new BattleRewardsNotificationTO();
        notification.battleRewardsNotificationTO.battleModeType = gameConfigHandler.config.worldNodes[localPlayer.player.battle.selectedWorldMapNodeId].battleMode;
        notification.battleRewardsNotificationTO.mapLevelTemplateId = mapLevelTemplateId;

        var  mapLevelTemplate = gameConfigHandler.config.mapLevels[mapLevelTemplateId];

        notification.battleRewardsNotificationTO.rewardedCurrencies = new List<Currency>();
        foreach (var reward in mapLevelTemplate.rewardsForPvPWin) {
            notification.battleRewardsNotificationTO.rewardedCurrencies.Add(reward);
        }

        foreach (var heroTemplateId in heroDeck) {
            Currency currency = new Currency();
            currency.amount = UnityEngine.Random.Range(1, 3);
            currency.currencyTemplateId = CurrencyType.HeroPiece + heroTemplateId;
            notification.battleRewardsNotificationTO.rewardedCurrencies.Add(currency);
        }

        notification.battleRewardsNotificationTO.trophyChange = 8;

        notification.notificationType = NotificationType.BattleRewards;
        notification.notificationId = id;
        notification.expirationDate = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddMinutes(UnityEngine.Random.Range(30, 150)));
        return notification;
    }

    private NotificationTO CreateLobbyNotification(string id, List<BattleParticipantTO> participants, bool startBattle, int numExtraParticipants) {
        var currentHeroDeck = globalContext.GetLocalPlayer().player.AsParticipantInBattle(BattleModeType.Coop);
        var addMockTeammate = false;

        var notification = new NotificationTO();
        notification.notificationType = NotificationType.BattleLobby;
        notification.notificationId = id;
        notification.expirationDate = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddMinutes(UnityEngine.Random.Range(30, 150)));

        var battleNote = new BattleWaitingNotificationTO();
        battleNote.participants = participants;
        if (startBattle) {
            if (addMockTeammate) {
                battleNote.ready = true;

                for (int i = 0; i < numExtraParticipants; i++) {
                    var playerInfo = new PlayerInfoTO();
                    playerInfo.name = "Mock Team Player";
                    playerInfo.playerId = localPlayer.playerId;
                    playerInfo.portrait = "default";
                    var teamMate = new BattleParticipantTO();
                    teamMate.playerId = string.Concat("MockTeamPlayer ", i);
                    teamMate.playerInfo = playerInfo;
                    teamMate.teamId = participants[0].teamId;

                    var heroDeck = localPlayer.player.battle.GetCurrentDeck();
                    for (int heroInd = 0; heroInd < heroDeck.heroes.Count; heroInd++) {
                        var heroTemplateId = heroDeck.heroes[heroInd];

                        teamMate.heroes.Add(localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplateId));
                    }

                    battleNote.participants.Add(teamMate);
                }
            } else {
                battleNote.joinedBattleLobby = true;
            }
        }
        notification.battleWaitingNotificationTO = battleNote;

        return notification;
    }

    private AllianceNotificationTO CreateAllianceMessageNotification(string id, int secondsToAdd = 0, string senderId = "FunkyPanda", string content = "Example content") {
        var message = CreateMockMessage(senderId, content);
        message.timeOfSending = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddSeconds(secondsToAdd));
        var notification = new AllianceNotificationTO() {
            messageAllianceNotificationTO = new MessageAllianceNotificationTO() {
                message = message
            },
            notificationType = AllianceNotificationType.MessageAlliance,
            notificationId = id,
            timeSent = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddSeconds(secondsToAdd))
        };
        return notification;
    }

    private AllianceNotificationTO CreateLeaveAllianceNotification(string id, int secondsToAdd = 0, string senderId = "FunkyPanda") {
        var notification = new AllianceNotificationTO() {
            leaveAllianceMessageNotificationTO = new LeaveAllianceMessageNotificationTO() {
                playerId = senderId
            },
            notificationType = AllianceNotificationType.LeaveAlliance,
            notificationId = id,
            timeSent = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddSeconds(secondsToAdd))
        };
        return notification;
    }

    private AllianceNotificationTO CreateJoinAllianceNotification(string id, int secondsToAdd = 0, string senderId = "FunkyPanda") {
        var notification = new AllianceNotificationTO() {
            joinAllianceMessageNotificationTO = new JoinAllianceMessageNotificationTO() {
                playerId = senderId
            },
            notificationType = AllianceNotificationType.JoinAlliance,
            notificationId = id,
            timeSent = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddSeconds(secondsToAdd))
        };
        return notification;
    }

    private AllianceNotificationTO CreatePrivateRoomNotification(string id, int secondsToAdd = 0, string senderId = "FunkyPanda") {
        var notification = new AllianceNotificationTO();
        notification.notificationId = id;
        notification.privateBattleRequestAllianceNotificationTO = new PrivateBattleRequestAllianceNotificationTO();
        notification.privateBattleRequestAllianceNotificationTO.playerId = senderId;
        notification.privateBattleRequestAllianceNotificationTO.playerName = "Dummy player";
        notification.privateBattleRequestAllianceNotificationTO.worldMapNodeId = "zen-temple";
        notification.privateBattleRequestAllianceNotificationTO.playersInLobby = 0;
        notification.privateBattleRequestAllianceNotificationTO.maxPlayers = 4;
        notification.notificationType = AllianceNotificationType.PrivateBattleRequest;
        notification.privateBattleRequestAllianceNotificationTO.mapLevelId = "easy-zen-temple-boss";
        notification.privateBattleRequestAllianceNotificationTO.isOpen = true;
        notification.timeSent = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddSeconds(secondsToAdd));
        return notification;
    }

    private AllianceNotificationTO CreateAllianceReplayNotification(string id, int secondsToAdd = 0, string senderId = "FunkyPanda") {
        var notification = new AllianceNotificationTO();
        notification.notificationId = id;
        notification.allianceReplayNotificationTO = new AllianceReplayNotificationTO();
        var replayInfo = CreateMockReplay("replayInfo" + id, 0, BattleModeType.Lives2v2);
        notification.allianceReplayNotificationTO.replayInfo = replayInfo;
        notification.notificationType = AllianceNotificationType.AllianceReplay;
        notification.timeSent = DateUtils.DateTimeToUnixMs(DateTime.UtcNow.AddSeconds(secondsToAdd));
        return notification;
    }

    private PlayerTO CreatePlayerTO(string username) {
        var newPlayerGameConf = gameConfigHandler.config.root.newPlayerConfig;
        var playerTO = new PlayerTO();
        playerTO.playerId = username;
        playerTO.coreInfo = new PlayerBasicTO();
        playerTO.coreInfo.randomSeed = 1;
        playerTO.coreInfo.level = 1;
        playerTO.coreInfo.playerName = username;
        playerTO.coreInfo.allianceId = "mockAlliance";
        playerTO.coreInfo.allianceRole = AllianceRole.Member;

        playerTO.playerAlliance = MockPlayer.CreateMockAlliance("mockAlliance", "mock");

        playerTO.battle = new PlayerBattleTO();
        playerTO.battle.currentDeckIndex = 0;
        var deck = new HeroDeck();
        playerTO.battle.decks.Add(0, deck);

        string[] skins = {
            "bunny-green", "fatcat-brown", "fatcat-cyan", "fatcat-purple",
            "healer-blonde", "healer-pink", "samsa-epic-purple"
        };

        playerTO.heroes = new PlayerHeroesTO();
        playerTO.heroes.unlockedHeroes = new Dictionary<string, PlayerHeroTO>();
        foreach (var newPlayerHero in newPlayerGameConf.initHeroes) {
            var heroConfig = gameConfigHandler.config.HeroById(newPlayerHero);
            var heroTO = heroConfig.CreateNewPlayerHero(1);

            //add skins
            foreach(var skin in skins) {
                var heroIdStr = skin.Split('-');
                var heroId = heroIdStr[0];
                if(heroId == newPlayerHero) {
                    heroTO.unlockedSkinIds.Add(skin); // add bunny-green, fatcat-brown...etc
                }
            }

            heroTO.unlockedSpells = new Dictionary<string, PlayerHeroSpellTO>();
            var spellTO = new PlayerHeroSpellTO();
            spellTO.spellTemplateId = heroConfig.spellsTemplateId[0];
            spellTO.spellLevel = 1;
            heroTO.unlockedSpells.Add(spellTO.spellTemplateId, spellTO);
            playerTO.heroes.unlockedHeroes.Add(heroTO.heroTemplateId, heroTO);
        }

        playerTO.battleProgress = new PlayerBattleProgressTO();
        playerTO.battleProgress.totalTrophyScore = 1056;
        var battleModes = new List<BattleModeType>();
        foreach (var node in gameConfigHandler.config.worldNodes.Values) {
            if (!battleModes.Contains(node.battleMode)) {
                battleModes.Add(node.battleMode);
                if (!localPlayer.player.battleProgress.battleModeProgress.ContainsKey(node.battleMode)) {
                    var mapExp = MockPlayer.CreateMapProgress(node, node.battleMode, false, false);
                    playerTO.battleProgress.battleModeProgress.Add(mapExp.battleMode, mapExp);
                }
            }
        }

        return playerTO;
    }

    private void MockChangePlayerName(BackEndServiceCommand cmd) {
        var changeCmd = cmd as ChangePlayerNameCommand;

        var response = new RespChangePlayerName();
        response.status = ChangePlayerNameRespStatus.NoError;
        changeCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockBoostCurrency(BackEndServiceCommand cmd) {
        var boostCmd = cmd as AddCurrencyBoostCommand;

        var response = new RespBoostCurrency();
        var rpcRequest = cmd.GetRpcRequest();
        var request = protobuf.MessageReader.MergeFrom(new ReqBoostCurrency(), rpcRequest.requestBody);

        var boostTemplate = gameConfigHandler.config.currencyBoost[request.currencyBoostId];
        response.currencyBoostTO = new BoostedCurrentyTO();
        response.currencyBoostTO.boostedPercentage = boostTemplate.boostPercentage;
        response.currencyBoostTO.currencyType = boostTemplate.boostedCurrency;

        DateTime localDateTime = DateUtils.UnixMsToDateTime(globalContext.serverTime.GetCurrentTimeLongMs());
        if (useOriginalTime) {
            response.currencyBoostTO.endTimeMS = DateUtils.DateTimeToUnixMs(localDateTime.AddMinutes(boostTemplate.boostDurationMins));
        } else {
            response.currencyBoostTO.endTimeMS = DateUtils.DateTimeToUnixMs(localDateTime.AddSeconds(15));
        }

        boostCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private void MockBuyRevive(BackEndServiceCommand cmd) {
        var buyReviveCmd = cmd as BuyReviveCommand;

        var response = new RespBuyRevive();

        buyReviveCmd.ReceivedResponseBodyPayload(protobuf.MessageWriter.ToBytes(response));
    }

    private AllianceSearchInfo CreateAllianceSearchInfo(string id, string name, int requiredTrophies, int totalTrophies) {
        var searchInfo = new AllianceSearchInfo();
        searchInfo.id = id;
        searchInfo.name = name;
        searchInfo.requiredTrophies = requiredTrophies;
        searchInfo.totalTrophies = totalTrophies;
        searchInfo.numberOfMembers = Mathf.FloorToInt(totalTrophies * 4.25f) % gameConfigHandler.config.root.allianceConfig.maxMembersPerAlliance;
        searchInfo.numberOfMembers = Mathf.Max(searchInfo.numberOfMembers, 1);
        return searchInfo;
    }

    void Update() {
        var now = System.DateTimeOffset.Now.Ticks / TimeSpan.TicksPerMillisecond;
        var delta = now - lastCmdActiveTime;
        if (!silentMode && delta > 2000) {
            var cmd = new PollCommand();
            this.ExecuteCmd(cmd, true);
            lastCmdActiveTime = now;
        }
    }
}
#endif
