/*
 * Serves as the base for alliance chat rows. InitDependencies caches shared services from the
 * GlobalContext for subclasses, and RefreshInfo records the notification id and type that identify
 * the row.
 */
using common;
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;

public class AllianceNotificationElement : MonoBehaviour
{
    protected ServerTime serverTime;
    protected UserProfile localPlayer;
    protected UIHelper uiHelper;
    protected LocalisationRepository localisationRepository;
    protected GameConfigHandler gameConfigHandler;

    public string elementId { get; protected set; }

    public AllianceNotificationType notificationType { get; protected set; }

    public virtual void InitDependencies(GlobalContext globalContext)
    {
        serverTime = globalContext.serverTime;
        localPlayer = globalContext.GetLocalPlayer();
        uiHelper = globalContext.uiHelper;
        localisationRepository = globalContext.localisationRepository;
        gameConfigHandler = globalContext.gameConfigHandler;
    }

    public virtual void RefreshInfo(AllianceNotificationTO allianceNotification)
    {
        // The chat UI compares elementId with the profile's notifications to remove stale rows, so
        // overrides need this base call to set it.
        elementId = allianceNotification.notificationId;
        notificationType = allianceNotification.notificationType;
    }
}
