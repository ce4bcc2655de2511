/*
 * Boots the game from a scene MonoBehaviour. Start runs a coroutine that shows a login dialog,
 * builds the GlobalContext and binds the player profile, root UI, game container and reloader to
 * it. Outside production it sets up the debug console; in production it forwards error logs to a
 * remote endpoint instead. It then starts asset caching, registers the notification and currency
 * event listeners, and sets up the FPS display.
 */
using snake.gameconfig;
using snake.game.model;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using common;
using JsonFx.Json;
using JBChannel;
using DoozyUI;
using FyberPlugin;
using ICSharpCode.SharpZipLib.Zip;
using Stores;

public class Game : MonoBehaviour {

	private GlobalContext globalContext;
	
	[SerializeField]
	private RootUI rootUI;

	[SerializeField]
	private FPSDisplay fpsDisplay;

	void Awake() {
		// Set in Awake so the frame cap applies before Start begins initialization.
		Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start () {
		StartCoroutine(InitGameRoutine());
	}

	/// <summary>
	/// The login dialog is created before the context exists, so it gets its dependencies only
	/// after the context is bound.
	/// </summary>
	IEnumerator InitGameRoutine() {
		LoginDialogBase loginDialog;

		if (IsDevMode()) {
			GameObject devLoginDialogPrefab = Resources.Load<GameObject>("UI/DevLoginDialog");
			var go = UnityEngine.Object.Instantiate(devLoginDialogPrefab);
			loginDialog = go.GetComponent<DevLoginDialog>();
		} else {
			GameObject loginDialogPrefab = Resources.Load<GameObject>("UI/LoginDialog");
			var go = UnityEngine.Object.Instantiate(loginDialogPrefab);
			loginDialog = go.GetComponent<LoginDialog>();
		}
		var uiCanvas = GetComponentInChildren<Canvas>();
		// Passing false keeps the prefab's local layout relative to the canvas rather than
		// preserving its world position.
		loginDialog.transform.SetParent(uiCanvas.transform, false);

		//wait login dialog set parent
		yield return 0;

		// Poly
		var snakePolyRegistry = new SnakePolyRegistry();

		// Central game context
		globalContext = GameContext.Create<GlobalContext>("GlobalContext", null, null);
		UserProfile userProfile = new UserProfile();
		globalContext.BindLocalPlayer(userProfile);
		globalContext.BindRootUI(rootUI);
		rootUI.InitDependencies(globalContext);
		// InitGameContainer and InitDebugConsole read the globalContext field, so they must run
		// after it is assigned here.
		InitGameContainer();
		globalContext.BindGameReloader(new GameReloader(globalContext));

		// DebugConsole
		if (!globalContext.IsProduction()) {
			InitDebugConsole();
		}
		else {
			// The handler checks globalContext for null, so errors logged before the player is
			// bound are still sent, only without a user id.
			Application.logMessageReceived += TrackleUnityLog;
		}
		
		loginDialog.InitDependencies(globalContext);
		rootUI.BindDialog(loginDialog);
		// First sibling renders behind the canvas's other children.
		loginDialog.transform.SetAsFirstSibling();

		yield return null;

		// Game start with down load resources from cloud
		StartCoroutine(globalContext.CacheAssets(loginDialog));
		globalContext.notificationRepository.AddReceiveListener (NotificationType.BattleRewards, new BattleRewardsNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener (NotificationType.UpdateQuestProgress, new UpdatedQuestsNotificationListener (globalContext));
		globalContext.notificationRepository.AddReceiveListener(NotificationType.Message, new MessageNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener(NotificationType.KickedFromAlliance, new KickedFromAllianceNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener (NotificationType.UnlockedBundle, new UnlockBundleNotificationListener(globalContext));

		// Alliance notification handlers
		globalContext.notificationRepository.AddReceiveListener(AllianceNotificationType.MessageAlliance, new AllianceMsgNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener(AllianceNotificationType.JoinAlliance, new JoinAllianceMsgNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener(AllianceNotificationType.LeaveAlliance, new LeaveAllianceNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener(AllianceNotificationType.PrivateBattleRequest, new PrivateRoomMsgNotificationListener(globalContext));
		globalContext.notificationRepository.AddReceiveListener(AllianceNotificationType.AllianceReplay, new AllianceReplayNotificationListener(globalContext));


		// The FPS display is enabled only when the build is not production and the ShowFPS flag is
		// set.
		bool shouldDisplayFps = !globalContext.IsProduction() && globalContext.flagsService.GetFlag(FlagsService.Flag.ShowFPS);
		fpsDisplay.Init(shouldDisplayFps);

		InitGameEventListener(globalContext);
	}

	/// <summary>
	/// Posts the form and waits until the request completes; the response is never read.
	/// </summary>
	IEnumerator SendData(WWWForm form){
		WWW sendLog = new WWW("http://logs-01.loggly.com/inputs/LOGGLY_CUSTOMER_TOKEN/tag/Unity3D", form);
		yield return sendLog;
	}


	private void InitDebugConsole() {
		// Only one console instance is created, so a reload does not start a second.
		if (!JBConsole.instance) {
			JBConsole console = JBConsole.Start(resetLog: false);
			console.RegisterPlugin<JBCVisibleOnPress>();
			JBCEmail.RegisterToConsole(console, "bugs@studio.example", "snake bugs report");
		}

		// Common logger
		FPLogger.Init(new Loggable[] { new JBConsoleLogger() });

		// Global console
		DebugConsole debugConsole = new DebugConsole();
		debugConsole.InitDependencies(globalContext);
	}

	private void InitGameContainer() {
		GameContainer container = new GameObject("GameContainer").AddComponent<GameContainer>();
		container.InitDependencies(globalContext);
		globalContext.BindGameContainer(container);
	}

	private void InitGameEventListener (GlobalContext globalContext){
		GainHeroSkinCurrencyListener gainHeroSkinCurrencyListener = new GainHeroSkinCurrencyListener(globalContext);
		// The listener is kept alive only through this event subscription, since nothing else
		// holds a reference to it.
		globalContext.eventNotifier.OnTopupCurrency += gainHeroSkinCurrencyListener.OnTopupCurrencyEvent;
	}

	bool IsDevMode() {
		// When the config asset is missing, dev mode is off and the normal login dialog is used.
		var textAsset = Resources.Load("envBuildConfig") as TextAsset;
		if (textAsset != null) {
			EnvBuildConfig config = JsonReader.Deserialize<EnvBuildConfig>(textAsset.text);
			return config.devMode;
		}
		return false;
	}

	void TrackleUnityLog(string logString, string stackTrace, LogType type){
		// Only Exception and Error entries are forwarded; warnings and plain logs are dropped.
		if (type == LogType.Exception || type == LogType.Error) {
			string level = type.ToString ();
			WWWForm form = new WWWForm();
			if (globalContext != null && globalContext.GetLocalPlayer () != null) {
				form.AddField("UserID", globalContext.GetLocalPlayer ().playerId);
			}
			form.AddField("VERSION", "1.0.28.9");
			form.AddField("LEVEL", level);
			form.AddField("Message", logString);
			form.AddField("Stack_Trace", stackTrace);
			form.AddField("Device_Model", SystemInfo.deviceModel);
			// Runs on this MonoBehaviour, so a pending send stops if the object is destroyed.
			StartCoroutine (SendData (form));
		}
	}
}
