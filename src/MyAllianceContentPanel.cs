/*
 * Shows the local player's alliance header and its message feed, and refreshes the alliance from
 * the server. Init fills the header from the cached AllianceTO and starts the messages.
 * UpdateAlliance requests a fresh copy only when more than 5000 ms of server time have passed
 * since the last request, while UpdateAllianceImmediate requests one unconditionally. Responses
 * replace the cached alliance, update the online count and are forwarded to the members popup if
 * it has been opened.
 */
using System;
using snake.game;
using snake.gameconfig;
using UnityEngine;
using snake.game.model;
using snake.game.proto;
using UnityEngine.UI;
using TMPro;

public class MyAllianceContentPanel : UITab
{
	private GameLogicHandler gameLogicService;
	private GameConfigHandler gameConfigHandler;
	private UIHelper uiHelper;
	private UserProfile localPlayer;
	private LocalisationRepository localisationRepository;
	private RootUI rootUI;

	[SerializeField] private Image allianceIcon;
	[SerializeField] private TextMeshProUGUI allianceName;
	[SerializeField] private TextMeshProUGUI trophyCountText;
	[SerializeField] private TextMeshProUGUI allianceMemberOnlineCount;
	[SerializeField] private Button btnAllianceInfo;

	public AllianceMessagesUI allianceMessages;

	/// <summary>
	/// Server time in milliseconds of the last request sent, used by UpdateAlliance's throttle.
	/// </summary>
	private long lastUpdate;
	private common.ServerTime serverTime;
	private bool enabledUpdate;

	private AllianceMembersPopup allianceMembersPopup;

	public override void InitDependencies (GlobalContext globalContext)
	{
		gameLogicService = globalContext.GetGameLogicHandler ();
		uiHelper = globalContext.uiHelper;
		localPlayer = globalContext.GetLocalPlayer ();
		localisationRepository = globalContext.localisationRepository;
		rootUI = globalContext.GetRootUI ();
		gameConfigHandler = globalContext.gameConfigHandler;
		serverTime = globalContext.serverTime;
		allianceMessages.InitDependencies (globalContext);
	}

	/// <summary>
	/// Requires the local player to have an alliance. The callback is handed on to the members
	/// popup.
	/// </summary>
	public void Init (Action UpdateAlliancePanel)
	{
		allianceMessages.Init ();
		allianceMessages.StartRefreshUI ();
		
		AllianceTO alliance = localPlayer.player.playerAlliance;
		allianceName.text = alliance.coreInfo.name;

		trophyCountText.text = alliance.coreInfo.totalTrophies.ToString ();

		uiHelper.SetAllianceProfileIconByID (alliance.coreInfo.badgeId, allianceIcon, gameConfigHandler);

		allianceMemberOnlineCount.text = localisationRepository.GetTranslation ("OnlineMembersCountLoading_MyAlliance");

		lastUpdate = serverTime.NowMs;
		enabledUpdate = true;

		UpdateAlliance ();

		btnAllianceInfo.onClick.RemoveAllListeners ();
		btnAllianceInfo.onClick.AddListener (() => {
			rootUI.ShowPopup<AllianceMembersPopup>("UI/Alliance/AllianceMembersPopup", false, (AllianceMembersPopup popup) => {
				allianceMembersPopup = popup;
				popup.Init(alliance, UpdateAlliancePanel);
			});
		});
	}

	private void OnGetAllianceResponded (RespGetAlliance getAllianceResponse)
	{
		//if the player did not leave the current alliance then only process the response, otherwise discard response
		if (localPlayer.player.playerAlliance != null && localPlayer.player.playerAlliance.id == getAllianceResponse.alliance.id) {
			AllianceTO alliance = getAllianceResponse.alliance;
			localPlayer.player.playerAlliance = alliance;

			string format = localisationRepository.GetTranslation ("OnlineMembersCountFormat_MyAlliance");
			// The template is filled with the online member count first and the total member count
			// second.
			allianceMemberOnlineCount.text = string.Format (format, getAllianceResponse.numberOfOnlineMembers, getAllianceResponse.alliance.membersInfo.members.Count);

			// Set only after the popup has been opened from btnAllianceInfo.
			if (allianceMembersPopup != null) {
				allianceMembersPopup.SetAlliance (alliance);
			}
		}
	}

	public void UpdateAlliance ()
	{
		if (enabledUpdate && serverTime != null && localPlayer.player.playerAlliance != null) {
			long nowMs = serverTime.NowMs;
			long diff = nowMs - lastUpdate;
			// For example, with the last request at 10000 ms, nothing is sent at 14000 because the
			// difference is only 4000. At 15001 the difference is 5001 and a request goes out.
			if (diff > 5000L) {
				UpdateAllianceImmediate ();
			}
		}
	}

	public void UpdateAllianceImmediate ()
	{
		// lastUpdate is reset when the request is sent rather than when it is answered, so the
		// throttle counts from the send.
		gameLogicService.GetAlliance (localPlayer.player.playerAlliance.id, true, OnGetAllianceResponded);
		lastUpdate = serverTime.NowMs;
	}

	private void OnEnable ()
	{
		// As in AllianceMessagesUI.OnEnable: the chat polls only once its dependencies exist (not when the tab is made).
		if (localPlayer != null) {
			allianceMessages.StartRefreshUI ();
		}
	}

	private void OnDisable ()
	{
		// Stops message polling whenever the tab is hidden; OnEnable resumes it.
		allianceMessages.StopRefreshUI ();
	}
}
