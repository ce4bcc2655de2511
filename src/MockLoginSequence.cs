/*
 * Logs in offline. It starts the mock game network, then loads a player saved as protobuf bytes in
 * the persistent data folder or builds a mock profile for the username. Depending on tutorial
 * progress, it sends the player to the tutorial battle, the UI tutorial or the main dialog.
 * InitDependencies must run first, since it caches every service Login uses. The login dialog is
 * closed last, after the next screen has been shown.
 */
using snake.game.proto;
using System.Collections.Generic;
using snake.game.model;
using System.IO;
using Google.Protobuf;
using UnityEngine;
using snake.gameconfig;
using gateway.proto;
using protobuf;
using snake.model.tutorial;

public class MockLoginSequence : LoginSequence
{
    private GlobalContext globalContext;
    private CoroutineRepository coroutineRepository;
    private RootUI rootUI;
    private UserProfile localPlayer;
    private GameContainer gameContainer;
    private GameConfigHandler gameConfigHandler;


    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.coroutineRepository = globalContext.coroutineRepository;
        this.rootUI = globalContext.GetRootUI();
        this.localPlayer = globalContext.GetLocalPlayer();
        this.gameContainer = globalContext.GetGameContainer();
        this.gameConfigHandler = globalContext.gameConfigHandler;
    }

    public override void Login(string username)
    {
        gameContainer.StartMockGameNet();
        var playerFileName = Application.persistentDataPath + Path.DirectorySeparatorChar + "mockplayer.bytes";
        if (File.Exists(playerFileName))
        {
            var playerBytes = File.ReadAllBytes(playerFileName);
            // Parsed into a fresh PlayerTO, and playerId is copied from the loaded data so both
            // fields agree.
            localPlayer.player = MessageReader.MergeFrom<PlayerTO>(new PlayerTO(), playerBytes);
            localPlayer.playerId = localPlayer.player.playerId;
        }
        else
        {
            MockPlayer.MockPlayerProfile(localPlayer, gameConfigHandler.config, username);
        }
        // Set before component setup and the tutorial checks below, so they all see the skipped
        // stage.
        if (globalContext.flagsService.GetFlag(FlagsService.Flag.SkipTutorial))
        {
            localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.End;
        }

        // Runs after the player exists and before any screen is chosen.
        globalContext.InitComponentsAfterLogin();
        if (!localPlayer.HasFinishedTutorial())
        {
            // A brand-new player is moved to WaitingToStartTutorial before the battle-stage check,
            // so that check sees this stage and not None.
            if (localPlayer.player.battleProgress.lastCompletedTutorialStage == TutorialStage.None)
            {
                localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.WaitingToStartTutorial;
            }
            if (localPlayer.IsInBattleTutorialStage())
            {
                // The tutorial battle takes its map level and world map node from tutorialConfig,
                // stores them as the player's battle selection, and starts a PvE level battle with
                // the player as the only participant.
                string mapLevelId = globalContext.gameConfigHandler.config.root.tutorialConfig.tutorialMapLevelId;
                localPlayer.player.battle.selectedMapLevelTemplateId = mapLevelId;
                string mapNodeId = globalContext.gameConfigHandler.config.root.tutorialConfig.worldMapNodeId;
                localPlayer.player.battle.selectedWorldMapNodeId = mapNodeId;
                var participants = new List<BattleParticipantTO>() { localPlayer.player.AsParticipantInBattle(BattleModeType.PvELevel) };
                globalContext.StartSinglePlayerBattle(mapLevelId, mapNodeId, participants);
            }
            else
            {
                rootUI.ShowMainDialog(true);
                var tutorialDialog = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
                // The UI tutorial resumes from the last completed stage, over the main dialog.
                tutorialDialog.StartUITutorial(localPlayer.player.battleProgress.lastCompletedTutorialStage);
            }
        }
        else
        {
            rootUI.ShowMainDialog(true);
        }
        this.CloseLoginDialog();
    }

    protected override void CloseLoginDialog()
    {
        rootUI.CloseDialog("LoginDialog");
    }
}
