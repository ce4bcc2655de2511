/*
 * Drives player login and reload as Unity coroutines. Each public entry point starts one on the
 * coroutine repository. It first connects the backend RPC service. For a login it then sends a
 * LoginCommand built from a Google Play, Facebook, guest or username identity, and stores the
 * returned ticket. Last it syncs the player and opens the matching UI. Nested steps are driven by
 * MoveNext loops that re-yield each inner value, so their waits pass through unchanged. backendRpc
 * is set in PrepareNetworkingTask and used by every later step, so InitDependencies and then
 * PrepareNetworkingTask must run first.
 */
using System.Collections;
using common;
using net.rpc;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using snake.model.tutorial;
using UnityEngine;
using UnityEngine.SocialPlatforms;
/// <summary>
/// This class is responsible for authentication, create new player, and get an existed PlayerTO
/// </summary>
public class NetLoginSequence : LoginSequence
{
    /// <summary>
    /// Kept because later steps reach services such as flags, game logic and the RPC service
    /// through it, not only through the cached fields below.
    /// </summary>
    private GlobalContext globalContext;
    private CoroutineRepository coroutineRepository;
    private UserProfile localPlayer;
    private SnakeTicketService ticketService;
    private RootUI rootUI;
    private EnvBuildConfig buildConfig;
    private GameContainer gameContainer;
    private GameConfigHandler gameConfigHandler;
    private LocalisationRepository localisationRepository;
    private SecureStorage secureStorage;

    /// <summary>
    /// Null until PrepareNetworkingTask assigns it. The login, sync and tutorial commands all run
    /// through it.
    /// </summary>
    private BackendRpcService backendRpc;
    //callback to call after logged in when User has multiple devices.
    private System.Action afterLoggedIn;


    /// <summary>
    /// Copies references out of the context once. Every task dereferences these fields, so this
    /// must be called before any Login, LoginGuest or ReloadPlayer call.
    /// </summary>
    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        coroutineRepository = globalContext.coroutineRepository;
        localPlayer = globalContext.GetLocalPlayer();
        ticketService = globalContext.ticketService;
        rootUI = globalContext.GetRootUI();

        buildConfig = globalContext.buildConfig;
        gameContainer = globalContext.GetGameContainer();
        gameConfigHandler = globalContext.gameConfigHandler;
        localisationRepository = globalContext.localisationRepository;
        secureStorage = globalContext.secureStorage;
    }
    #region Login
    /// <summary>
    /// The flags choose which social sign-ins SendLoginCommand attempts. The method returns at once
    /// and the work continues in the coroutine.
    /// </summary>
    public void Login(bool tryGameCenter, bool tryGooglePlay, bool tryFacebook)
    {
        coroutineRepository.StartCoroutine(LoginTask(tryGameCenter, tryGooglePlay, tryFacebook));
    }
    /// <summary>
    /// Login to game using username
    /// </summary>
    public override void Login(string username)
    {
        coroutineRepository.StartCoroutine(LoginTask(username));
    }

    public void LoginGuest()
    {
        coroutineRepository.StartCoroutine(GuestLoginTask());
    }

    /// <summary>
    /// Sends no login command: it only prepares networking and re-syncs the player. A non-null
    /// username can trigger a rename after the sync.
    /// </summary>
    public void ReloadPlayer(string username = null)
    {
        coroutineRepository.StartCoroutine(ReloadPlayerTask(username));
    }

    private IEnumerator ReloadPlayerTask(string username = null)
    {
        // Each nested enumerator is advanced by hand and its Current re-yielded, so inner
        // WaitForSeconds values still pause this coroutine.
        var task = PrepareNetworkingTask();
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        var taskSync = SyncPlayerAndShowUITask(username);
        while (taskSync.MoveNext())
        {
            yield return taskSync.Current;
        }

        yield return null;
    }
    private IEnumerator GuestLoginTask()
    {
        var task = PrepareNetworkingTask();
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        //login to gate ticket
        var ticketTask = SendGuestLoginCommand();
        while (ticketTask.MoveNext())
        {
            yield return ticketTask.Current;
        }

        var reloadTask = SyncPlayerAndShowUITask();
        while (reloadTask.MoveNext())
        {
            yield return reloadTask.Current;
        }

        yield return null;
    }

    private IEnumerator LoginTask(bool tryGameCenter, bool tryGooglePlay, bool tryFacebook)
    {
        var task = PrepareNetworkingTask();
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        //login to gate ticket
        var ticketTask = SendLoginCommand(tryGameCenter, tryGooglePlay, tryFacebook);
        while (ticketTask.MoveNext())
        {
            yield return ticketTask.Current;
        }

        var reloadTask = SyncPlayerAndShowUITask();
        while (reloadTask.MoveNext())
        {
            yield return reloadTask.Current;
        }

        yield return null;
    }

    private IEnumerator LoginTask(string username)
    {
        var task = PrepareNetworkingTask();
        while (task.MoveNext())
        {
            yield return task.Current;
        }

        //login to gate ticket
        var ticketTask = SendUsernameLoginCommand(username);
        while (ticketTask.MoveNext())
        {
            yield return ticketTask.Current;
        }

        // The username is passed on so the sync step can rename the player if the server-side name
        // differs.
        var reloadTask = SyncPlayerAndShowUITask(username);
        while (reloadTask.MoveNext())
        {
            yield return reloadTask.Current;
        }

        yield return null;
    }

    /// <summary>
    /// Reuses the existing online RPC service when the context already has one and starts a new one only
    /// otherwise. The coroutine then waits until the start callback fires. Config and localisation
    /// updates that arrive while connecting go straight to their handlers.
    /// </summary>
    private IEnumerator PrepareNetworkingTask()
    {
        // The cast yields null when the context has no service or one of another type, and both
        // cases start a fresh service.
        backendRpc = globalContext.GetGameRpcService() as BackendRpcService;
        if (backendRpc == null)
        {
            backendRpc = gameContainer.StartGameNet();
        }

        // The flag is captured by the start callback and polled every 0.2 s. If the callback never
        // runs, this coroutine keeps waiting.
        bool blockingSignal = false;
        backendRpc.StartService(
            () => { blockingSignal = true; },
            gameConfigHandler.OnNewConfigReceived,
            localisationRepository.OnNewLocalisationReceived);
        while (!blockingSignal)
        {
            yield return new WaitForSeconds(0.2f);
        }

        // Runs only after the service has started, so "Connecting" replaces the login dialog's
        // loading label at that point.
        DisplayConnectingOnLoading();
        yield return null;
    }

    /// <summary>
    /// Tries Google Play first, then Facebook, and sends whichever ids resulted together with any
    /// stored guest id.
    /// </summary>
    private IEnumerator SendLoginCommand(bool tryGameCenter, bool tryGooglePlay, bool tryFacebook)
    {
        ReqLogin req = new ReqLogin();

        var guestId = secureStorage.GetGuestUserId();
        // An empty stored id is treated like no id, so social sign-in is still attempted. For
        // example, "" becomes null, and then tryGooglePlay can run.
        if (guestId != null && guestId == string.Empty)
        {
        	guestId = null;
        }

        bool loggedIntoSocialAccount = false;
        // Social sign-in is attempted only when there is no stored guest id.
        if (tryGooglePlay && guestId == null)
        {
            var gpComponent = globalContext.googlePlayComponent;
            if (gpComponent != null)
            {
                bool finished = false;

                // The callback sets finished on failure too, so the wait loop always ends once it
                // fires. Only on success is the id put in the request.
                gpComponent.GooglePlayLogin((bool success) => {
                    if (success)
                    {
                        req.googlePlayId = Social.localUser.id;
                        // Storage is written only when the stored Google Play id is missing or
                        // differs.
                        if (secureStorage.GetGooglePlayId() == null || secureStorage.GetGooglePlayId() != Social.localUser.id)
                        {
                            secureStorage.SetGooglePlayId(Social.localUser.id);
                        }
                        loggedIntoSocialAccount = true;
                    }
                    finished = true;
                });

                while (!finished)
                {
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }

        // Facebook is tried only if Google Play did not succeed, no guest id is stored, and no
        // Facebook session exists yet.
        if (!loggedIntoSocialAccount && tryFacebook && guestId == null && !Facebook.Unity.FB.IsLoggedIn)
        {
            var fbComponent = globalContext.facebookComponent;
            if (fbComponent != null)
            {
                bool finished = false;

                // This callback reports no result. Success is read afterwards from FB.IsLoggedIn.
                fbComponent.FBLogin(() => {
                    finished = true;
                });

                while (!finished)
                {
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }

        // This check does not depend on tryFacebook, so an existing Facebook session adds
        // facebookId even when only Google Play was requested or a guest id is stored.
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            var fbUserId = Facebook.Unity.AccessToken.CurrentAccessToken.UserId;
            req.facebookId = fbUserId;
            if (secureStorage.GetFacebookId() == null || secureStorage.GetFacebookId() != fbUserId)
            {
                secureStorage.SetFacebookId(fbUserId);
            }
        }

        req.guestUUID = guestId;

        bool blockingSignal = false;
        LoginCommand cmd = new LoginCommand(req);
        // The server may return a guest UUID. It is stored only when non-null and different from
        // the stored one, so a null reply never clears a saved guest id.
        cmd.OnLoggedIn = (ticket, guestUUID) =>
        {
            ticketService.ticket = ticket;
            var curGuestId = secureStorage.GetGuestUserId();
            if (guestUUID != null && guestUUID != curGuestId) {
                secureStorage.SetGuestUserId(guestUUID);
            }
            blockingSignal = true;
        };
        // No failure handler is set, so the wait below ends only when OnLoggedIn runs.
        backendRpc.ExecuteCmd(cmd);
        while (!blockingSignal)
        {
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Sends only the username. Any guest UUID in the reply is ignored.
    /// </summary>
    private IEnumerator SendUsernameLoginCommand(string playerName)
    {
        ReqLogin req = new ReqLogin();
        req.username = playerName;
        bool blockingSignal = false;
        LoginCommand cmd = new LoginCommand(req);
        cmd.OnLoggedIn = (ticket, guestUUID) =>
        {
            ticketService.ticket = ticket;
            blockingSignal = true;
        };
        backendRpc.ExecuteCmd(cmd);
        while (!blockingSignal)
        {
            yield return new WaitForSeconds(0.1f);
        }
    }

    private IEnumerator SendGuestLoginCommand()
    {
        ReqLogin req = new ReqLogin();

        req.guestUUID = secureStorage.GetGuestUserId();
        // A whitespace-only stored id is sent as null. For example, "  " trims to "" and becomes
        // null.
        if (req.guestUUID != null && req.guestUUID.Trim() == string.Empty) {
            req.guestUUID = null;
        }

        bool blockingSignal = false;
        LoginCommand cmd = new LoginCommand(req);
        cmd.OnLoggedIn = (ticket, guestUUID) =>
        {
            ticketService.ticket = ticket;
            var curGuestId = secureStorage.GetGuestUserId();
            // Unlike the social path, this stores any differing reply, including a null one.
            if (guestUUID != curGuestId) {
                secureStorage.SetGuestUserId(guestUUID);
            }
            blockingSignal = true;
        };
        backendRpc.ExecuteCmd(cmd);
        while (!blockingSignal)
        {
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Runs SyncPlayer, then routes the UI. With no player it shows a login dialog. During an
    /// unfinished tutorial it starts the tutorial battle or the UI tutorial. Otherwise it shows the
    /// main dialog.
    /// </summary>
    private IEnumerator SyncPlayerAndShowUITask(string username = null)
    {
        IEnumerator syncTask = SyncPlayer();
        while (syncTask.MoveNext())
        {
            yield return syncTask.Current;
        }
        // Null here means no successful sync has set the player. The failure handler in SyncPlayer
        // never assigns it.
        if (localPlayer.player == null)
        {
            FPLogger.Warn("failed to login to " + localPlayer.playerId);
            rootUI.CloseAll();
            // Dev builds get the developer login dialog instead of the normal one.
            if (globalContext.buildConfig.devMode)
            {
                rootUI.ShowDialogByDefault<DevLoginDialog>("UI/DevLoginDialog");
            }
            else
            {
                rootUI.ShowDialogByDefault<LoginDialog>("UI/LoginDialog");
            }
        }
        else
        {
            // A rename is requested only when a username was given, core info exists, and the
            // synced name differs.
            if (username != null && localPlayer.player.coreInfo != null && localPlayer.player.coreInfo.playerName != username)
            {
                var changePlayerNameTask = changePlayerName(username);
                while (changePlayerNameTask.MoveNext())
                {
                    yield return changePlayerNameTask.Current;
                }
            }

            // Marks local progress as End and sends the same stage to the server without waiting
            // for a reply.
            if (globalContext.flagsService.GetFlag(FlagsService.Flag.SkipTutorial))
            {
                localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.End;
                var command = new CompleteTutotrialStageCommand(TutorialStage.End);
                backendRpc.ExecuteCmd(command);
            }
            globalContext.InitComponentsAfterLogin();
			
			if (!localPlayer.HasFinishedTutorial())
			{
                // None is moved to WaitingToStartTutorial before the battle-stage check below
                // reads it.
                if (localPlayer.player.battleProgress.lastCompletedTutorialStage == TutorialStage.None)
                {
                    localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.WaitingToStartTutorial;
                }

                // In a battle tutorial stage, the configured tutorial map level and world map node
                // are selected. A single-player PvELevel battle then starts with the local player
                // as the only participant.
                if (localPlayer.IsInBattleTutorialStage())
                {
                    string tutorialMapLevelId = globalContext.gameConfigHandler.config.root.tutorialConfig.tutorialMapLevelId;
                    localPlayer.player.battle.selectedMapLevelTemplateId = tutorialMapLevelId;
                    string tutorialWorldMapNodeId = globalContext.gameConfigHandler.config.root.tutorialConfig.worldMapNodeId;
                    localPlayer.player.battle.selectedWorldMapNodeId = tutorialWorldMapNodeId;
                    var setup = new System.Collections.Generic.List<BattleParticipantTO>() { localPlayer.player.AsParticipantInBattle(BattleModeType.PvELevel) };
                    globalContext.StartSinglePlayerBattle(tutorialMapLevelId, tutorialWorldMapNodeId, setup);
                }
                else
                {
                    // Any other tutorial stage opens the main dialog and resumes the UI tutorial
                    // from the last completed stage.
                    rootUI.ShowMainDialog(true);
                    var tutorialUI = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
                    tutorialUI.StartUITutorial(localPlayer.player.battleProgress.lastCompletedTutorialStage);
                }
            }
            else
            {
                rootUI.ShowMainDialog(true);
                // The callback queued by SyncPlayer, such as the duplicate-login warning, runs
                // only on this finished-tutorial path.
                if (afterLoggedIn != null)
                {
                    afterLoggedIn();
                }
            }
            // Reached on every path where a player was synced.
            CloseLoginDialog();
        }
    }

    protected override void CloseLoginDialog()
    {
        rootUI.CloseDialog("LoginDialog");
    }

    /// <summary>
    /// Trigger connecting to internet signal. This serves as substitute "loading" for LoginDialog
    /// </summary>
    private void DisplayConnectingOnLoading()
    {
        // Each lookup is null-checked, so this does nothing when the login dialog is not open.
        if (rootUI != null)
        {
            var dialog = rootUI.GetDialog("LoginDialog");
            if (dialog != null)
            {
                LoginDialogBase loginDialog = dialog.GetComponent<LoginDialogBase>();
                if (loginDialog != null)
                {
                    loginDialog.UpdateLoadingLabel("Connecting");
                }
            }
        }
    }

    /// <summary>
    /// On a response it installs the synced player and marks it online. It applies any last battle
    /// ticket and battle host, and the battle port only when positive. It then turns off the RPC
    /// silent mode and unlocks locked heroes.
    /// </summary>
    private IEnumerator SyncPlayer()
    {
        SyncCommand cmd = new SyncCommand();
        bool synced = false;
        cmd.OnResponded = (resp) =>
        {
            localPlayer.playerId = resp.player.playerId;
            localPlayer.player = resp.player;
            localPlayer.isOnline = true;
            synced = true;
            localPlayer.CacheLocalPlayerInfo();

			if (localPlayer.player.battle.lastBattleTicket != null)
			{
				ticketService.battleTicket = localPlayer.player.battle.lastBattleTicket;
			}
			if (localPlayer.player.battle.battleHost != null)
			{
				buildConfig.battleNetConfig.host = localPlayer.player.battle.battleHost;
			}
			if (localPlayer.player.battle.battlePort > 0)
			{
				buildConfig.battleNetConfig.port = localPlayer.player.battle.battlePort;
			}
            backendRpc.SwitchOffSilentMode();
            globalContext.GetGameLogicHandler().UnlockHeroesThatAreLocked(localPlayer);

            // On a duplicate login the warning is deferred through afterLoggedIn, so it appears
            // after the main dialog.
            if (resp.syncRespCode.Equals(SyncRespCode.DuplicateLogin))
            {
                afterLoggedIn = ShowMultipleDeviceWarning;
            }
        };
        // Setting synced ends the wait so the caller can continue. The player is left untouched
        // and a disconnected popup is shown.
        cmd.OnRequestFailure = (response) =>
        {
                        synced = true;
            string headline = globalContext.localisationRepository.GetTranslation("Disconnected_Title");
            string text = globalContext.localisationRepository.GetTranslation("Disconnected_Message");
            string btnText = globalContext.localisationRepository.GetTranslation("OK_Default");
            MNPopupHelper.ShowMNPopup(headline, text, btnText);
        };
        backendRpc.ExecuteCmd(cmd);
        while (!synced)
        {
            yield return new WaitForSeconds(0.1f);
        }

        yield return null;
    }

    /// <summary>
    /// Fetches the RPC service from the context instead of using backendRpc. It blocks until a
    /// response or a request failure arrives.
    /// </summary>
    private IEnumerator changePlayerName(string username)
    {
        bool blocked = true;
        var cmd = new ChangePlayerNameCommand(localPlayer.player.coreInfo.playerName, username);
        cmd.OnResponded = (response) =>
        {
            // The local name changes only on NoError. Any other status shows a failure popup and
            // keeps the old name.
            if (response.status == ChangePlayerNameRespStatus.NoError)
            {
                localPlayer.player.coreInfo.playerName = username;
            }
            else
            {
                string headline = globalContext.localisationRepository.GetTranslation("ChangeName_FailureTitle");
                string text = globalContext.localisationRepository.GetTranslation("ChangeName_FailureMessage");
                string btnText = globalContext.localisationRepository.GetTranslation("OK_Default");
                MNPopupHelper.ShowMNPopup(headline, text, btnText);
            }
            blocked = false;
        };
        // A transport failure only unblocks the wait and shows nothing.
        cmd.OnRequestFailure = (response) =>
        {
            blocked = false;
        };
        globalContext.GetGameRpcService().ExecuteCmd(cmd);
        while (blocked)
        {
            yield return new WaitForSeconds(0.1f);
        }

        yield return null;
    }

    /// <summary>
    /// Shows a single-button confirmation popup with the localised warning.
    /// </summary>
    private void ShowMultipleDeviceWarning()
    {
        string title = localisationRepository.GetTranslation("Warning_AnotherActiveDeviceTitle");
        string message = localisationRepository.GetTranslation("Warning_AnotherActiveDeviceMessage");
        ConfirmationPopup popup = rootUI.ShowConfirmationPopup();
        popup.InitOKMessage(title, message);
    }
    #endregion
}
