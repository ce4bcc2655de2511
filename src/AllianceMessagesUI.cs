/*
 * Runs the alliance chat: it sends the local player's messages and mirrors the notifications
 * stored on the local profile as chat, join/leave, private room and replay rows. A sent message is
 * shown at once from a locally built ChatMessageTO and is keyed by its own id in shownMessages.
 * When the server answers, the notification is stored on the profile and the row is re-keyed to
 * the server's notification id. A coroutine polls the profile every two seconds, adds or refreshes
 * rows, keeps the pending local message last and destroys rows whose notification is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.game.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AllianceMessagesUI : MonoBehaviour
{
    GlobalContext globalContext;
    UserProfile localPlayer;
    PullingRepository pullingRepository;
    RootConfig rootConfig;

    [SerializeField] ScrollRect chatScrollRect;
    [SerializeField] AutoScroller autoScroller;

    [Header("ChatMessages")]
    [SerializeField] GameObject chatMsgsPrefab;
    [SerializeField] GameObject myChatMsgsPrefab;
    [SerializeField] GameObject joinAndLeavePrefab;
    [SerializeField] PrivateRoomNotificationElement privateRoomPrefab;
    [SerializeField] ReplayNotificationElement replayPrefab;
    [SerializeField] Transform chatMsgsRoot;

    [Header("ChatInput")]
    [SerializeField] TMP_InputField chatInputField;
    [SerializeField] Button sendBtn;

    Coroutine refreshUICoroutine;
    /// <summary>
    /// This is the id of a sent message the server has not yet answered, or null when none is
    /// pending. It keeps that row last and protects it from removal as a stale notification.
    /// </summary>
    string lastLocalMessageId;
    /// <summary>
    /// Maps a notification id, or a pending local message id, to its row. The poller uses it to
    /// tell new notifications from ones already shown.
    /// </summary>
    Dictionary<string, GameObject> shownMessages = new Dictionary<string, GameObject>();

    void OnEnable()
    {
        // localPlayer is set only by InitDependencies, so an enable before that starts no polling.
        if(localPlayer != null)
        {
            StartRefreshUI();
        }
    }

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        localPlayer = globalContext.GetLocalPlayer();
        pullingRepository = globalContext.pullingRepository;
        rootConfig = globalContext.gameConfigHandler.config.root;
    }

    public void Init()
    {
        sendBtn.onClick.RemoveAllListeners();
        sendBtn.onClick.AddListener(OnSendChat);

        this.globalContext.uiHelper.SetControlLabel(sendBtn.gameObject, "SendMessage_MyAlliance", this.globalContext.localisationRepository);

        chatInputField.characterLimit = rootConfig.maxChatMessageLength;
        chatInputField.onValueChanged.AddListener((input) => ValidateMessage(input));
        ValidateMessage(chatInputField.text);
        this.globalContext.uiHelper.SetControlLabel(chatInputField.placeholder.gameObject, "ChatPlaceHolder_MyAlliance", this.globalContext.localisationRepository);
    }

    public void StartRefreshUI()
    {
        // Stopping first keeps at most one polling coroutine running.
        StopRefreshUI();
        refreshUICoroutine = StartCoroutine(DisplayNewMessages());
    }

    public void StopRefreshUI()
    {
        if (refreshUICoroutine != null)
        {
            StopCoroutine(refreshUICoroutine);
            refreshUICoroutine = null;
        }
    }

    bool ValidateMessage(string textToSend)
    {
        // Null or whitespace-only text counts as empty. The result also drives the send button, so
        // the button is usable only while there is something to send.
        bool notEmptyOrWhiteSpace = textToSend != null && textToSend.Trim() != String.Empty;
        sendBtn.interactable = notEmptyOrWhiteSpace;

        return notEmptyOrWhiteSpace;
    }

    void OnSendChat()
    {
        string textToSend = chatInputField.text;
        if (!ValidateMessage(textToSend))
        {
            return;
        }
        else if(textToSend.Length > rootConfig.maxChatMessageLength)
        {
            // Longer text is cut to the configured maximum. With a limit of 200, a 250-character
            // text keeps its first 200 characters.
            textToSend = textToSend.Substring(0, rootConfig.maxChatMessageLength);
        }

        chatInputField.text = string.Empty;
        // Input and send stay disabled until the server callback re-enables the field and
        // revalidates the now empty text.
        chatInputField.interactable = false;
        sendBtn.interactable = false;

        ChatMessageTO myChatMessage = CreateLocalChatMessage(textToSend);

        // Remembered so that the poller keeps this row last and does not remove it while the send
        // is pending.
        lastLocalMessageId = myChatMessage.GetId();
        GameObject localNotificationGO = AddLocalNotificationMessage(myChatMessage);

        StartCoroutine(ScrollToMostRecentNotification());

        globalContext.GetGameLogicHandler().SendAllianceMessage(textToSend, (timeOfSending, notificationId) =>
        {
            myChatMessage.timeOfSending = timeOfSending;

            AllianceNotificationTO newNotification = new AllianceNotificationTO();
            newNotification.notificationType = AllianceNotificationType.MessageAlliance;
            newNotification.notificationId = notificationId;
            newNotification.timeSent = timeOfSending;
            newNotification.messageAllianceNotificationTO = new MessageAllianceNotificationTO();
            newNotification.messageAllianceNotificationTO.message = myChatMessage;
            localPlayer.AddAllianceNotification(newNotification);

            chatInputField.interactable = true;
            ValidateMessage(chatInputField.text);

            GameObject chatMessageGO = null;
            // If the poller already added a row for the server's notification id, that row is
            // refreshed with the sent message. Otherwise the local row is re-keyed from the local
            // message id to the notification id, so the next poll treats it as shown instead of
            // adding a second row.
            shownMessages.TryGetValue(notificationId, out chatMessageGO);
            if (chatMessageGO != null)
            {
                ChatElement chatElement = chatMessageGO.GetComponent<ChatElement>();
                if (chatElement != null)
                {
                    chatElement.RefreshInfo(myChatMessage);
                }
            }
            else
            {
                shownMessages.Remove(lastLocalMessageId);
                shownMessages.Add(notificationId, localNotificationGO);
                ChatElement chatElement = localNotificationGO.GetComponent<ChatElement>();
                if (chatElement != null)
                {
                    chatElement.RefreshInfo(myChatMessage);
                }
            }

            // Clearing ends the pending state, so from now on the row stays only while its
            // notification is on the profile.
            lastLocalMessageId = null;
        });
    }

    ChatMessageTO CreateLocalChatMessage(string content)
    {
        // The send time starts as the current UTC time in Unix milliseconds. It is replaced by the
        // server's time when the send is answered.
        return new ChatMessageTO()
        {
            senderId = localPlayer.playerId,
            timeOfSending = DateUtils.DateTimeToUnixMs(DateTime.UtcNow),
            isRead = true,
            text = content,
        };
    }

    void OnDisable()
    {
        StopRefreshUI();
    }

    private IEnumerator DisplayNewMessages()
    {
        while (true)
        {
            //if player is near bottom
            if (IsNearBottom())
            {
                bool isAdded = false;
                List<AllianceNotificationTO> sortedNotifications = localPlayer.GetAllianceNotifications();
                // Walking the list from its end and moving each row to the bottom leaves the
                // list's first entry lowest. For [A, B, C] the rows end up C, B, A from top to
                // bottom.
                for (int i = sortedNotifications.Count - 1; i >= 0; i--)
                {
                    AllianceNotificationTO notification = sortedNotifications[i];
                    if(RefreshNotification(notification))
                    {
                        isAdded = true;
                    }
                }

                //keep the local message that still waits for the server response at the bottom
                GameObject localMsg;
                if (lastLocalMessageId != null && shownMessages.TryGetValue(lastLocalMessageId, out localMsg))
                {
                    localMsg.transform.SetAsLastSibling();
                }

                RemoveOldNotifications();
            }

            yield return new WaitForSeconds(2f);
        }
    }

    private IEnumerator ScrollToMostRecentNotification()
    {
        yield return null;  //wait a frame, because otherwise it might not scroll to bottom!

        autoScroller.ScrollToBottom();
    }

    void RemoveOldNotifications()
    {
        // Rows without an AllianceNotificationElement are left alone. Others go once their id is
        // no longer on the profile, except for the pending local message.
        foreach (Transform child in chatMsgsRoot.transform)
        {
            AllianceNotificationElement notificationElement = child.GetComponent<AllianceNotificationElement>();
            if (notificationElement != null && !localPlayer.HasAllianceNotification(notificationElement.elementId) 
                && notificationElement.elementId != lastLocalMessageId)
            {
                RemoveElement(notificationElement.elementId, child.gameObject);
            }
        }
    }

    void RemoveElement(string notificationId, GameObject element)
    {
        if (shownMessages.ContainsKey(notificationId))
        {
            shownMessages.Remove(notificationId);
        }
        Destroy(element);
    }

    GameObject AddLocalNotificationMessage(ChatMessageTO chatMessage)
    {
        GameObject newMessageGO = Instantiate(myChatMsgsPrefab) as GameObject;
        ChatElement chatElement = newMessageGO.GetComponent<ChatElement>();
        chatElement.InitDependencies(globalContext);
        chatElement.Init(chatMessage, null);
        newMessageGO.transform.SetParent(chatMsgsRoot, false);
        newMessageGO.transform.SetAsLastSibling();

        // Add throws if the id is already present, unlike the indexer assignment used for server
        // notifications.
        shownMessages.Add(chatMessage.GetId(), newMessageGO);
        return newMessageGO;
    }

    private bool RefreshNotification(AllianceNotificationTO notification)
    {
        GameObject notificationGO = null;
        shownMessages.TryGetValue(notification.notificationId, out notificationGO);

        //if it is not added, add it
        if (notificationGO == null)
        {
            if (notification.IsMessageNotification())
            {
                AddAllianceMessageElement(notification);
            }

            if (notification.IsJoinOrLeaveNotification())
            {
                AddAllianceJoinLeaveElement(notification);
            }

            if (notification.IsPrivateRoomNotification() && notification.privateBattleRequestAllianceNotificationTO.isOpen)
            {
                AddAlliancePrivateRoomElement(notification);
            }

            if(notification.IsReplayNotification())
            {
                AddReplayElement(notification);
            }
            return true;
        }
        else
        {
            // A private room that has closed is dropped from the map and destroyed. Destroy acts
            // at the end of the frame, so the refresh and reordering below still run on it this
            // time.
            if (notification.IsPrivateRoomNotification() && !notification.privateBattleRequestAllianceNotificationTO.isOpen)
            {
                shownMessages.Remove(notification.notificationId);
                Destroy(notificationGO);
            }
            AllianceNotificationElement notificationElement = notificationGO.GetComponent<AllianceNotificationElement>();
            if (notificationElement != null)
            {
                notificationElement.RefreshInfo(notification);
            }
            // Known rows are moved to the bottom too, which is how each pass rebuilds the order.
            notificationGO.transform.SetAsLastSibling();
            return false;
        }
    }

    void AddAllianceMessageElement(AllianceNotificationTO notification)
    {
        ChatMessageTO chatMessage = notification.messageAllianceNotificationTO.message;
        // Messages from the local player use the own-message prefab, and all others use the
        // general one.
        var prefabToShow = chatMessage.senderId == localPlayer.playerId ? myChatMsgsPrefab : chatMsgsPrefab;

        GameObject go = Instantiate(prefabToShow) as GameObject;
        ChatElement chatElement = go.GetComponent<ChatElement>();
        chatElement.InitDependencies(globalContext);
        chatElement.Init(notification, null);
        go.transform.SetParent(chatMsgsRoot, false);
        chatElement.transform.SetAsLastSibling();

        shownMessages[notification.notificationId] = go;
    }

    void AddAllianceJoinLeaveElement(AllianceNotificationTO notification)
    {
        GameObject joinLeaveGO = Instantiate(joinAndLeavePrefab) as GameObject;
        JoinLeaveElement joinLeave = joinLeaveGO.GetComponent<JoinLeaveElement>();
        joinLeave.InitDependencies(globalContext);
        joinLeave.RefreshInfo(notification);
        joinLeaveGO.transform.SetParent(chatMsgsRoot, false);
        joinLeave.transform.SetAsLastSibling();

        shownMessages[notification.notificationId] = joinLeaveGO;
    }

    void AddAlliancePrivateRoomElement(AllianceNotificationTO notification)
    {
        // Without request data or a map level id, no row is made and nothing is stored.
        if (notification.privateBattleRequestAllianceNotificationTO != null && notification.privateBattleRequestAllianceNotificationTO.mapLevelId != null)
        {
            //This is a private room notification
            PrivateRoomNotificationElement privateRoom = Instantiate(privateRoomPrefab);
            privateRoom.InitDependencies(globalContext);
            privateRoom.RefreshInfo(notification);
            privateRoom.transform.SetParent(chatMsgsRoot, false);
            privateRoom.transform.SetAsLastSibling();

            shownMessages[notification.notificationId] = privateRoom.gameObject;
        }
    }

    void AddReplayElement(AllianceNotificationTO notification)
    {
        if (notification.allianceReplayNotificationTO != null && notification.allianceReplayNotificationTO.replayInfo != null)
        {
            ReplayNotificationElement replay = Instantiate(replayPrefab);
            replay.InitDependencies(globalContext);
            replay.RefreshInfo(notification);
            replay.transform.SetParent(chatMsgsRoot, false);
            replay.transform.SetAsLastSibling();

            shownMessages[notification.notificationId] = replay.gameObject;
        }
    }

    bool IsNearBottom()
    {
        // Unity's ScrollRect reports 0 at the bottom and 1 at the top, so this is true in the
        // lowest 30% of the scroll range.
        return chatScrollRect.verticalNormalizedPosition < 0.3f;
    }
}
