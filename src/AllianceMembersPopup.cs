/*
 * Shows one alliance's details and members in a popup and lets the local player join or leave it.
 * Both Init overloads end in InitAlliance: the id overload shows dashes, requests the alliance and
 * fills in on the response, while the object overload fills in at once. InitAlliance sets the
 * buttons and texts and fetches any member infos the local profile lacks; only in that callback
 * does it sort the members and build one AllianceMemberElement each. On success a join or leave
 * runs the stored callback and closes the popup; on failure it shows the status and restores the
 * button.
 */
using System;
using System.Collections.Generic;
using snake.game.model;
using snake.game.proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class AllianceMembersPopup : UIPopup
{
	GlobalContext globalContext;
	GameLogicHandler gameLogicService;
	UIHelper uiHelper;
	LocalisationRepository localisationRepository;
	UserProfile localPlayer;
	GameLogicHandler gameLogicHandler;
	RootUI rootUI;

	AllianceTO alliance;

	[SerializeField]
	TextMeshProUGUI titleText;

	[Header("Alliance Info")]
	[SerializeField]
	TextMeshProUGUI reputation;
	[SerializeField]
	TextMeshProUGUI reputationLabel;
	[SerializeField]
	TextMeshProUGUI type;
	[SerializeField]
	TextMeshProUGUI typeLabel;
	[SerializeField]
	TextMeshProUGUI trophiesRequired;
	[SerializeField]
	TextMeshProUGUI trophiesRequiredLabel;
	[SerializeField]
	TextMeshProUGUI allianceMembers;
	[SerializeField]
	TextMeshProUGUI allianceMembersLabel;
	[Space]
	[SerializeField]
	TextMeshProUGUI allianceName;
	[SerializeField]
	TextMeshProUGUI allianceDesc;
	[SerializeField]
	Image allianceIcon;
	[SerializeField]
	Button joinButton;
	[SerializeField]
	Button leaveButton;

	[Header("Members")]
	[SerializeField]
	GameObject memberPrefab;
	[SerializeField]
	Transform membersRoot;

	/// <summary>
	/// This callback comes from the opener through Init and is invoked only after a successful join
	/// or leave; null is allowed.
	/// </summary>
	Action UpdateAlliancePanel;

	public string allianceId { get; private set; }
	ConfirmationPopup messagePopup;

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		this.localisationRepository = globalContext.localisationRepository;
		this.uiHelper = globalContext.uiHelper;
		this.gameLogicService = globalContext.GetGameLogicHandler();
		this.localPlayer = globalContext.GetLocalPlayer();
		this.gameLogicHandler = globalContext.GetGameLogicHandler();
		rootUI = globalContext.GetRootUI();

		titleText.text = localisationRepository.GetTranslation("Title_AllianceMembers");

		uiHelper.SetControlLabel(joinButton.gameObject, "Join_AllianceMembers", localisationRepository);
		uiHelper.SetControlLabel(leaveButton.gameObject, "Leave_AllianceMembers", localisationRepository);

		reputationLabel.text = localisationRepository.GetTranslation("AllianceTrophies_AllianceMembers");
		typeLabel.text = localisationRepository.GetTranslation("AllianceType_AllianceMembers");
		trophiesRequiredLabel.text = localisationRepository.GetTranslation("RequiredTrophies_AllianceMembers");
		allianceMembersLabel.text = localisationRepository.GetTranslation("MemberCount_AllianceMembers");

		leaveButton.onClick.AddListener(OnLeaveAlliance);
		joinButton.onClick.AddListener(OnJoinAlliance);

		leaveButton.gameObject.SetActive(false);
		joinButton.gameObject.SetActive(false);
	}

	public void Init(String allianceId, Action UpdateAlliancePanel)
	{
		// Dashes and the empty icon stand in while the request is pending, and both buttons are
		// hidden.
		ShowEmpty();
		gameLogicService.GetAlliance(allianceId, true, OnGetAllianceResponded);
		this.UpdateAlliancePanel = UpdateAlliancePanel;
	}

	public void Init(AllianceTO alliance, Action UpdateAlliancePanel)
	{
		SetAlliance(alliance);
		this.UpdateAlliancePanel = UpdateAlliancePanel;
	}

	void OnGetAllianceResponded(RespGetAlliance getAllianceResponse)
	{
		alliance = getAllianceResponse.alliance;
		InitAlliance();
	}

	public void SetAlliance(AllianceTO newAlliance)
	{
		alliance = newAlliance;
		InitAlliance();
	}

	void ShowEmpty()
	{
		allianceName.text = "-";
		allianceDesc.text = "-";
		trophiesRequired.text = "-";
		allianceMembers.text = "-";
		type.text = "-";
		reputation.text = "-";

		uiHelper.SetEmptyPlayerProfileIcon(allianceIcon);

		joinButton.gameObject.SetActive(false);
		leaveButton.gameObject.SetActive(false);
	}

	void InitAlliance()
	{
		UpdateButtons();

		allianceName.text = alliance.coreInfo.name;
		allianceDesc.text = alliance.coreInfo.description;
		trophiesRequired.text = alliance.coreInfo.requiredTrophies.ToString();
		allianceMembers.text = alliance.membersInfo.members.Count.ToString();
		type.text = localisationRepository.GetEnum(alliance.coreInfo.allianceType.ToString());
		reputation.text = alliance.coreInfo.totalTrophies.ToString();
		uiHelper.SetAllianceProfileIconByID(alliance.coreInfo.badgeId, allianceIcon, globalContext.gameConfigHandler);

		GetMissingPlayerInfosAndShowMembers(alliance.membersInfo.members);
	}

	void UpdateButtons()
	{
		if(localPlayer == null) { return; }

		// Leave is offered to a member of this alliance who is not its owner, or who is the owner
		// and the only member. For example, an owner with three members sees no leave button and
		// an owner alone does. A null membersInfo counts as not alone.
		if (localPlayer.player.playerAlliance != null)
		{
			bool isInAlliance = localPlayer.player.playerAlliance.id == alliance.id;
			bool isOwner = localPlayer.player.coreInfo.allianceRole == AllianceRole.Owner;
			bool isAlone = localPlayer.player.playerAlliance.membersInfo != null && localPlayer.player.playerAlliance.membersInfo.members.Count == 1;
			joinButton.gameObject.SetActive(false);
			leaveButton.gameObject.SetActive(isInAlliance && (!isOwner || isAlone));
		}
		else
		{
			// Without an alliance, join appears only when total trophies reach the requirement.
			// For example, 400 against a requirement of 400 shows it and 399 does not. A missing
			// battle progress hides it.
			bool hasRequierdTrophies = localPlayer.player.battleProgress != null && localPlayer.player.battleProgress.totalTrophyScore >= alliance.coreInfo.requiredTrophies;
			joinButton.gameObject.SetActive(hasRequierdTrophies);
			leaveButton.gameObject.SetActive(false);
		}
	}

	void GetMissingPlayerInfosAndShowMembers(List<AlliancePlayerInfo> members)
	{
		if (localPlayer == null || gameLogicHandler == null) { return; }

		// Only members whose info is not cached on the local profile are requested. The request is
		// sent even when the list is empty, because the members are shown only in its callback.
		List<string> missingPlayerIds = new List<string>();
		for (int i = 0; i < members.Count; i++)
		{
			AlliancePlayerInfo alliancePlayerInfo = members[i];
			if (alliancePlayerInfo != null)
			{
				PlayerInfoTO playerInfo = localPlayer.GetPlayerInfoById(alliancePlayerInfo.memberId);
				if (playerInfo == null)
				{
					missingPlayerIds.Add(alliancePlayerInfo.memberId);
				}
			}
		}

		gameLogicHandler.GetPlayerInfos(missingPlayerIds, (List<PlayerInfoTO> newPlayerInfos, List<string> invalidPlayerIds) =>
		{
			// The response can arrive after the popup is destroyed. Unity's null comparison on
			// gameObject then skips both the cache update and the rebuild.
			if (gameObject != null)
			{
				localPlayer.CachePlayerInfos(newPlayerInfos, invalidPlayerIds);

				SortMembers(members);
				ShowAllianceMembers(members);
			}
		});
	}

	void SortMembers(List<AlliancePlayerInfo> members)
	{
		// Sorts the alliance's own member list in place: higher allianceRole enum values come
		// first, then more trophies. Two members of the same role with 300 and 120 trophies come
		// out in that order.
		members.Sort((x, y) =>
		{
			int result = y.allianceRole.CompareTo(x.allianceRole);
			if(result == 0)
			{
				result = y.trophyCount.CompareTo(x.trophyCount);
			}
			return result;
		});
	}

	void ShowAllianceMembers(List<AlliancePlayerInfo> members)
	{
		// Old rows are destroyed first so that a repeated SetAlliance does not stack a second
		// list. Destroy takes effect at the end of the frame.
		foreach(Transform child in membersRoot)
		{
			Destroy(child.gameObject);
		}

		for (int i = 0; i < members.Count; i++)
		{
			AlliancePlayerInfo alliancePlayerInfo = members[i];
			GameObject memberObject = Instantiate(memberPrefab);
			AllianceMemberElement memberElement = memberObject.GetComponent<AllianceMemberElement>();
			PlayerInfoTO playerInfo = localPlayer.GetPlayerInfoById(alliancePlayerInfo.memberId);
			memberElement.InitDependencies(globalContext);
			// The position is i + 1, so the first member after sorting shows 1. This popup's id
			// lets the member's profile open as its child.
			memberElement.Init(alliancePlayerInfo, i+1, playerInfo, GetPopupID());
			memberObject.transform.SetParent(membersRoot, false);
		}
	}

	void OnJoinAlliance()
	{
		if(alliance != null)
		{
			// The button stays disabled until the response, so repeated clicks send no second
			// request.
			joinButton.interactable = false;
			// The profile is set to this alliance before the request is sent. The analytics call
			// on success reads the alliance type from here.
			localPlayer.player.playerAlliance = alliance;
			gameLogicHandler.JoinAlliance(alliance.id, localPlayer, OnJoinAllianceResponded);
		}
	}

	void OnJoinAllianceResponded(RespJoinAlliance resp)
	{
		if (resp.respStatus == JoinAllianceRespStatus.NoError)
		{
			if (UpdateAlliancePanel != null)
			{
				UpdateAlliancePanel();
			}
			globalContext.analyticsHelper.LogJoinAlliance(localPlayer.player.coreInfo.allianceId, (int)localPlayer.player.playerAlliance.coreInfo.allianceType);
			Close();
		}
		else
		{
			messagePopup = rootUI.ShowConfirmationPopup(GetPopupID());
			// The message shows the failed status enum's name as its text, with an empty title.
			messagePopup.InitOKMessage(string.Empty, resp.respStatus.ToString(), null, null);

			joinButton.interactable = true;
			// Join is offered only without a club, so the failed join leaves the profile clubless.
			localPlayer.player.playerAlliance = null;
			UpdateButtons();
		}
	}

	void OnLeaveAlliance()
	{
		leaveButton.interactable = false;
		gameLogicHandler.LeaveAlliance(alliance.id, localPlayer, OnLeaveAllianceResponded);
	}

	void OnLeaveAllianceResponded(RespLeaveAlliance resp)
	{
		if (resp.status == EditAllianceMemberRespStatus.NoError)
		{
			if (UpdateAlliancePanel != null)
			{
				UpdateAlliancePanel();
			}
			Close();
		}
		else
		{
			messagePopup = rootUI.ShowConfirmationPopup(GetPopupID());
			messagePopup.InitOKMessage(string.Empty, resp.status.ToString(), null, null);

			leaveButton.interactable = true;
			// The buttons are recomputed from the profile so that their visibility matches its
			// current state.
			UpdateButtons();
		}
	}

	/// <summary>
	/// This constant id is also the parent id for popups opened from here, such as member profiles
	/// and error messages.
	/// </summary>
	public override string GetPopupID()
	{
		return "AllianceMembersPopup";
	}
}
