using System;
using snake.game;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PrivateRoomNotificationElement : AllianceNotificationElement {
	[SerializeField] private Image playerIcon;
	[SerializeField] private Image rankedIndicator;
	[SerializeField] private Button btnJoinRoom;
	[SerializeField] private TextMeshProUGUI roomCreatorText;
	[SerializeField] private TextMeshProUGUI battleModeText;
	[SerializeField] private Image lockSymbol;

	private PrivateBattleRequestAllianceNotificationTO roomNote;

	private RoomCreationService roomCreationService;
	private PlayerBattleProgressService playerBattleProgressService;

	public override void InitDependencies (GlobalContext globalContext)
	{
		base.InitDependencies (globalContext);

		roomCreationService = new RoomCreationService (globalContext.GetGameRpcService (), gameConfigHandler, localPlayer, 
			globalContext.buildConfig, globalContext.coroutineRepository, globalContext.GetRootUI(), localisationRepository);

		playerBattleProgressService = globalContext.playerBattleProgressService;

		uiHelper.SetControlLabel (btnJoinRoom.gameObject, "Join", localisationRepository);
		btnJoinRoom.onClick.AddListener (OnClicked);
	}

	public override void RefreshInfo (AllianceNotificationTO allianceNotification)
	{
		base.RefreshInfo (allianceNotification);
		// roomNote is read with no null check here, so this element expects notifications that
		// carry a private battle payload.
		roomNote = allianceNotification.privateBattleRequestAllianceNotificationTO;

		PlayerInfoTO player = localPlayer.GetPlayerInfoById(roomNote.playerId);
		if (player != null) {
			uiHelper.SetPlayerProfileIconByID (player.portrait, playerIcon, gameConfigHandler);
		} else {
			uiHelper.SetEmptyPlayerProfileIcon (playerIcon);
		}

		rankedIndicator.enabled = roomNote.privateRoomType == PrivateRoomType.Ranked;

		string format = localisationRepository.GetTranslation ("RoomCreator_MyAlliance");

		MapLevelTemplate mapLevel = gameConfigHandler.config.GetMapLevelById (roomNote.mapLevelId);

		// A room that is full, or that the local player created, shows the join button but leaves
		// it disabled.
		if (roomNote.playersInLobby >= roomNote.maxPlayers || roomNote.playerId == localPlayer.playerId) {
			btnJoinRoom.gameObject.SetActive (true);
			lockSymbol.gameObject.SetActive (false);
			btnJoinRoom.interactable = false;
		} else if (mapLevel != null && mapLevel.IsBossMap() && !playerBattleProgressService.IsMapLevelUnlocked(localPlayer.player.battleProgress, mapLevel)) {
			btnJoinRoom.gameObject.SetActive (false);
			lockSymbol.gameObject.SetActive (true);
			btnJoinRoom.interactable = false;
		} else {
			btnJoinRoom.gameObject.SetActive (true);
			lockSymbol.gameObject.SetActive (false);
			btnJoinRoom.interactable = true;
		}

		roomCreatorText.text = string.Format (format, roomNote.playerName);

		WorldMapNode worldMapNode;

		// Without a known map level and world node the mode text is left empty.
		if (mapLevel != null && gameConfigHandler.config.worldNodes.TryGetValue (roomNote.worldMapNodeId, out worldMapNode)) {
			if (mapLevel.IsBossMap()) {
				// Indexes UILabelConstants.Difficulties and defaults to 0 when the level is in
				// none of the lists.
				int diff = 0;

				if (worldMapNode.easyMapLevels.Contains(roomNote.mapLevelId)) {
					diff = 0;
				} else if (worldMapNode.hardMapLevels.Contains(roomNote.mapLevelId)) {
					diff = 1;
				} else if (worldMapNode.hellMapLevels.Contains(roomNote.mapLevelId)) {
					diff = 2;
				}
				battleModeText.text = string.Format ("{0} ({1})", localisationRepository.GetMapLevelName (roomNote.mapLevelId), 
					localisationRepository.GetTranslation (UILabelConstants.Difficulties [diff]));
			} else {
				battleModeText.text = string.Format ("{0} {1}", localisationRepository.GetTranslation (worldMapNode.nameTxtId), 
					localisationRepository.GetBattleModeLabel (worldMapNode.battleMode.ToString ()));
			}
		} else {
			battleModeText.text = string.Empty;
		}
	}

	public void OnClicked ()
	{
		if (roomCreationService == null || roomNote == null) {
			return;
		}
		roomCreationService.JoinPrivateRoom (roomNote.roomId);
		// Disabled after a single click so the join request is not sent twice.
		btnJoinRoom.interactable = false;
	}
}
