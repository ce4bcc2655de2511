/*
 * Fills one alliance search result row and opens that alliance's members popup on click.
 * SetAllianceInfo both stores the dependencies and draws the row, so it is the only call needed
 * before use. onJoinAlliance is passed on to the popup, which runs it after a successful join or
 * leave.
 */
using System;
using snake.game.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AllianceSearchResultItem : MonoBehaviour
{
	GlobalContext globalContext;
	GameConfigHandler gameConfigHandler;
	RootUI rootUI;
	UIHelper uiHelper;

	AllianceSearchInfo allianceSearchInfo;

	string parentPopupId;

	[SerializeField]
	Button button;

	[SerializeField]
	Image allianceIcon;

	[SerializeField]
	TextMeshProUGUI resultPositionText;

	[SerializeField]
	TextMeshProUGUI allianceName;

	[SerializeField]
	TextMeshProUGUI allianceMemberText;

	[SerializeField]
	TextMeshProUGUI allianceMemberCount;
		
	[SerializeField]
	TextMeshProUGUI allianceTrophy;

	public void SetAllianceInfo(GlobalContext globalContext, AllianceSearchInfo allianceSearchInfo, int listPosition, string parentPopupId = null, Action onJoinAlliance = null)
	{
		this.globalContext = globalContext;
		this.gameConfigHandler = globalContext.gameConfigHandler;
		rootUI = globalContext.GetRootUI();
		uiHelper = globalContext.uiHelper;

		this.parentPopupId = parentPopupId;
		this.allianceSearchInfo = allianceSearchInfo;

		if (resultPositionText != null)
		{
			resultPositionText.text = listPosition.ToString();
		}

		// A missing badge id falls back to a fixed default badge.
		string badgeId = (allianceSearchInfo.badgeId != null) ? allianceSearchInfo.badgeId : "LightningStrikes";
		// Each element is set only if it is assigned, so a row prefab may leave any of them out.
		if (allianceIcon != null && !allianceIcon.Equals(null))
		{
			IconTemplate allianceIcons = gameConfigHandler.config.allianceIcons[badgeId];
			uiHelper.SetAllianceProfileIcon(allianceIcons, allianceIcon);
		}
		if (allianceName != null && !allianceName.Equals(null))
		{
			allianceName.text = allianceSearchInfo.name;
		}
		if (allianceMemberText != null && !allianceMemberText.Equals(null))
		{
			allianceMemberText.text = globalContext.localisationRepository.GetTranslation("Members_AllianceSearch");
		}
		if (allianceMemberCount != null && !allianceMemberCount.Equals(null))
		{
			// Shows the current and maximum member counts; 12 members with a maximum of 30 gives
			// 12/30.
			allianceMemberCount.text = string.Format("{0}/{1}", allianceSearchInfo.numberOfMembers, gameConfigHandler.config.root.allianceConfig.maxMembersPerAlliance);
		}
		if (allianceTrophy != null && !allianceTrophy.Equals(null))
		{
			allianceTrophy.text = allianceSearchInfo.totalTrophies.ToString();
		}

		if(button != null)
		{
			button.onClick.RemoveAllListeners();
			// Clearing first keeps one handler when the row is reused, and each handler captures
			// this call's onJoinAlliance.
			button.onClick.AddListener(() => OnClicked(onJoinAlliance));
		}
	}

	void OnClicked(Action onJoinAlliance)
	{
		// With a parent popup id, the members popup opens as its child; otherwise it opens as a
		// top-level popup. Both load the alliance by id.
		if (!string.IsNullOrEmpty(parentPopupId))
		{
			rootUI.ShowPopupAsChild<AllianceMembersPopup>(parentPopupId, "UI/Alliance/AllianceMembersPopup", false, (AllianceMembersPopup popup) =>
			{
				popup.Init(allianceSearchInfo.id, onJoinAlliance);
			}, "UI/PopupDialog");
		}
		else
		{
			rootUI.ShowPopup<AllianceMembersPopup>("UI/Alliance/AllianceMembersPopup", false, (AllianceMembersPopup popup) =>
			{
				popup.Init(allianceSearchInfo.id, onJoinAlliance);
			});
		}
	}
}
