/*
 * Registers the global, non-battle debug menu entries against services taken from a GlobalContext.
 * These entries cover clearing prefs, reloading, toggling or setting display flags, logging ids
 * and config data, deleting caches, and showing the maintenance and upgrade screens. The
 * Game/Replay entry loads a compressed recording, from a local file when offline or from the
 * server when online. It decompresses and parses the recording, closes all UI and starts a replay
 * battle through the game container.
 */
using System;
using System.IO;


using common;
using proto = snake.game.proto;
using protobuf;

using UnityEngine;

using gateway.proto;

using snake.game.proto;

public class DebugConsole : AbstractDebugConsole {

    GlobalContext globalContext;
    UserProfile localPlayer;
    SnakeTicketService ticketService;
    RootUI rootUI;
    EnvBuildConfig buildConfig;
    GameReloader gameReloader;
    GameContainer gameContainer;
    FlagsService flagsService;
    GameConfigHandler gameConfigHandler;

    public DebugConsole() { }

    /// <summary>
    /// Every service is cached here before any entry is added, because the entry lambdas and
    /// LoadReplayTask read these fields when clicked.
    /// </summary>
    public void InitDependencies(GlobalContext globalContext) {
        this.globalContext = globalContext;
        localPlayer = globalContext.GetLocalPlayer();
        ticketService = globalContext.ticketService;
        rootUI = globalContext.GetRootUI();
        buildConfig = globalContext.buildConfig;
        gameReloader = globalContext.GetGameReloader();
        gameContainer = globalContext.GetGameContainer();
        flagsService = globalContext.flagsService;
        gameConfigHandler = globalContext.gameConfigHandler;

        Add("ClearPrefs", () => {
            PlayerPrefs.DeleteAll();
        });

        Add("Logout", () => {
            // Entries that switch screens hide the console first so it doesn't stay drawn over the
            // reloaded or replacement UI.
            JBConsole.instance.Visible = false;
            gameReloader.ReloadGame("Testing Reload", true);
        });

        Add("Game/Replay", () => {
            LoadReplayTask();
        });

        // Toggle entries flip the current flag value, while the paired Show and Hide entries set a
        // fixed value regardless of its current state.
        Add("Flags/Show Ticks", () => {
            flagsService.SetFlag(FlagsService.Flag.ShowingTicks, !flagsService.GetFlag(FlagsService.Flag.ShowingTicks));
        });

        Add("Flags/Hide Damage", () => {
            flagsService.SetFlag(FlagsService.Flag.HideDamage, !flagsService.GetFlag(FlagsService.Flag.HideDamage));
        });

        Add("Flags/Skip Tutorial", () => {
            flagsService.SetFlag(FlagsService.Flag.SkipTutorial,true);
        });

        Add("Flags/Don't Skip Tutorial", () => {
            flagsService.SetFlag(FlagsService.Flag.SkipTutorial,false);
        });

        Add("Flags/Show FPS Counter", () => {
            flagsService.SetFlag(FlagsService.Flag.ShowFPS, true);
        });

        Add("Flags/Hide FPS Counter", () => {
            flagsService.SetFlag(FlagsService.Flag.ShowFPS, false);
        });

        Add("Flags/Show Battle Lag", () => {
            flagsService.SetFlag(FlagsService.Flag.ShowBattleLag, true);
        });

        Add("Flags/Hide Battle Lag", () => {
            flagsService.SetFlag(FlagsService.Flag.ShowBattleLag, false);
        });

        Add("Flags/Hide Battle Hud", () => {
            flagsService.SetFlag(FlagsService.Flag.HideBattleHud, true);
        });

        Add("Flags/Show Battle Hud", () => {
            flagsService.SetFlag(FlagsService.Flag.HideBattleHud, false);
        });

        Add("Flags/Real Reset Time with Mock", () => {
            flagsService.SetFlag(FlagsService.Flag.FastMockReset, false);
        });

        Add("Flags/Quick Reset Time with Mock", () => {
            flagsService.SetFlag(FlagsService.Flag.FastMockReset, true);
        });

        Add("Debug/ShowPlayerId", () => {
            // The local player is fetched again at click time instead of using the cached field,
            // so it reflects any player set after initialization.
            var localPlayer = globalContext.GetLocalPlayer();
            FPLogger.Debug(localPlayer.playerId);
        });

        Add("Debug/ShowConfigVersion", () => {
            FPLogger.Debug("config version: " + gameConfigHandler.config.root.version);
            FPLogger.Debug("config hashcode: " + gameConfigHandler.config.GetHashCode());
        });

        Add("Debug/DeleteEnvCacheConfig", () => {
            gameConfigHandler.DeleteCachedConfig();
        });

        Add("Debug/DeletePlayerCache", () => {
            // The path joins the persistent data folder and mockplayer.bytes with the platform's
            // separator.
            var path = Application.persistentDataPath + System.IO.Path.DirectorySeparatorChar + "mockplayer.bytes";
            FPLogger.Debug("player cache: " + path);
            // File.Delete does not throw when the file is already absent, so repeated clicks are
            // harmless.
            File.Delete(path);
        });

        Add("Debug/TestMaintenance", () => {
            JBConsole.instance.Visible = false;
            gameReloader.UnderMaintenance();
        });

        Add("Debug/TestForceUpgrade", () => {
            var versionInfoTO = new VersionInfoTO();
            versionInfoTO.appleUpgradeUrl = "itms-apps://itunes.apple.com/id375380948?mt=8";
            versionInfoTO.androidUpgradeUrl = "market://details?id=com.google.earth";
            JBConsole.instance.Visible = false;
            gameReloader.ForceUpgrade(versionInfoTO);
        });

        Add("Debug/TestNewVersion", () => {
            var versionInfoTO = new VersionInfoTO();
            versionInfoTO.appleUpgradeUrl = "itms-apps://itunes.apple.com/id375380948?mt=8";
            versionInfoTO.androidUpgradeUrl = "market://details?id=com.google.earth";
            JBConsole.instance.Visible = false;
            gameReloader.NewVersionPopup(versionInfoTO);
        });

        Add("Debug/Test Fyber Integration", () => {
            JBConsole.instance.Visible = false;
            FyberPlugin.IntegrationAnalyzer.ShowTestSuite();
        });
    }

    /// <summary>
    /// Picks the recording source from the cached player's online state, and both paths end in
    /// StartReplayMenuItem with decompressed bytes.
    /// </summary>
    private void LoadReplayTask() {
        // Offline reads the replay.bytes file that DebugBattleConsole's Net/SendRecording writes,
        // so a recording must have been saved there first or ReadAllBytes throws.
        if (!localPlayer.isOnline) {
            var file = Application.dataPath + "/Configs/Resources/replay.bytes";
            byte[] bytes = File.ReadAllBytes(file);
            var data = net.rpc.Compression.Decompress(bytes);
            StartReplayMenuItem(data);
        } else {
            var cmd = new GetReplayCommand(null, localPlayer.playerId);
            // A response without a recording is ignored, so nothing happens if the server has no
            // replay for this player.
            cmd.OnResponded = (resp) => {
                if (resp.recording != null) {
                    StartReplayMenuItem(net.rpc.Compression.Decompress(resp.recording));
                }
            };
            GameRpcService ctrl = globalContext.GetGameRpcService();
            ctrl.ExecuteCmd(cmd, false);
        }
    }

    private void StartReplayMenuItem(byte[] data) {
        // Parses the protobuf bytes into a fresh recording object, then closes all open UI before
        // starting the replay battle.
        var replay = MessageReader.MergeFrom(new snake.model.BattleRecordingTO(), data);
        rootUI.CloseAll();
        StartReplayBattle(replay);
        JBConsole.instance.Visible = false;
    }

    private void StartReplayBattle(snake.model.BattleRecordingTO recording) {
        gameContainer.StartBattleReplay(recording, buildConfig.replayWithReverting, false, 0, null);
    }
}
