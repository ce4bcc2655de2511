/*
 * Fills one alliance list row from either a chat message or an alliance notification. The sender's
 * name and portrait come from the local player's known player infos, with a placeholder when the
 * sender is not found. The notification path first unpacks an embedded chat message when there is
 * one, then always hands the notification to the base class.
 */
using common;
using snake.game.model;
using snake.gameconfig;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatElement : AllianceNotificationElement
{
    [SerializeField]
    private Image playerIcon;

    [Header("Labels")]
    [Space]
    [SerializeField]
    private TextMeshProUGUI fromLabel;
    [SerializeField]
    private TextMeshProUGUI dateSendingLabel;
    [SerializeField]
    private TextMeshProUGUI contentLabel;

    public void Init(ChatMessageTO chatMessage, Action onClickedAction = null)
    {
        RefreshInfo(chatMessage);
    }

    public void Init(AllianceNotificationTO notification, Action onClickedAction = null)
    {
        RefreshInfo(notification);
    }

    public void RefreshInfo(ChatMessageTO chatMessage)
    {
        this.elementId = chatMessage.GetId();
        // The lookup can return null for a sender the local profile does not know, so the else
        // branch shows "?" and asks for the default icon.
        PlayerInfoTO plrInfo = localPlayer.GetPlayerInfoById(chatMessage.senderId);

        if (plrInfo != null)
        {
            fromLabel.text = plrInfo.name;
            uiHelper.SetPlayerProfileIconByID(plrInfo.portrait, playerIcon, gameConfigHandler);
        }
        else
        {
            fromLabel.text = "?";
            uiHelper.SetPlayerProfileIconByID(null, playerIcon, gameConfigHandler);
        }

        contentLabel.text = chatMessage.text;

        // timeOfSending is Unix time in milliseconds; "g" formats it as short date plus short time
        // in the current culture.
        var dt = common.DateUtils.UnixMsToDateTime(chatMessage.timeOfSending);
        dateSendingLabel.text = dt.ToString("g");
    }

    public virtual void RefreshInfo(AllianceNotificationTO notification)
    {
        // Both levels are checked because a notification may carry no message; then only the base
        // refresh runs.
        if (notification.messageAllianceNotificationTO != null && notification.messageAllianceNotificationTO.message != null)
        {
            RefreshInfo(notification.messageAllianceNotificationTO.message);
        }

        base.RefreshInfo(notification);
    }
}
