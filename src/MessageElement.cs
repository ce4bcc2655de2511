/*
 * Displays one message notification as a list row: sender, local send time, time left until
 * expiry, and read state. InitDependencies must run before Init, because it fetches the server
 * clock and game logic and keeps the background's inspector sprite as the read look. Pressing the
 * row's button marks the notification processed and read, then calls the optional click callback
 * with the notification, its index and the row.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using snake.game.model;
using common;

public class MessageElement : MonoBehaviour
{
    private ServerTime serverTime;
    private GameLogicHandler gameLogicHandler;

    [SerializeField] private Toggle readToggleBtn;
    [SerializeField] private Image background;
    [SerializeField] private Button readButton;
    [SerializeField, Header("Labels"), Space] private TextMeshProUGUI fromLabel;
    [SerializeField] private TextMeshProUGUI dateSendingLabel;
    [SerializeField] private TextMeshProUGUI expirationLabel;
    [SerializeField, Header("Colors"), Space] private Sprite unreadSprite;
    private Sprite readSprite;
    [SerializeField, Header("Icons"), Space] private Image iconRead;
    [SerializeField] private Image iconUnread;

    public NotificationTO notificationTO { get; private set; }

    public void InitDependencies(GlobalContext globalContext)
    {
        serverTime = globalContext.serverTime;
        gameLogicHandler = globalContext.GetGameLogicHandler();
        // This must happen before RefreshReadElements can set the unread sprite, otherwise the
        // read look would be lost.
        readSprite = background.sprite;
    }

    public void Init(NotificationTO notificationTO, int index, System.Action<NotificationTO, int, GameObject> onClickedAction = null)
    {
        this.notificationTO = notificationTO;
        ChatMessageTO chatMessage = notificationTO.messageNotificationTO.message;
        fromLabel.text = chatMessage.senderId;
        System.DateTime sendingTime = serverTime.ServerToLocalTime(chatMessage.timeOfSending);
        dateSendingLabel.text = sendingTime.ToString("g");

        System.DateTime expirationTime = serverTime.ServerToLocalTime(notificationTO.expirationDate);
        // The span runs from now to expiry. Hours include whole days and minutes are padded: 26h05m
        // shows "26:05".
        System.TimeSpan remainingDateTime = expirationTime.Subtract(System.DateTime.UtcNow);
        // Once expiry has passed the span is negative, so both parts are negative: -1h30m gives
        // TotalHours -1.5, cast to -1, and Minutes -30, shown as "-1:-30".
        expirationLabel.text = (int)remainingDateTime.TotalHours + ":" + remainingDateTime.Minutes.ToString("00");

        RefreshReadElements(chatMessage.isRead);

        // ProcessMessage is added first, so the notification is marked read before the click
        // callback runs. Each Init call adds to the listeners already present.
        readButton.onClick.AddListener(ProcessMessage);
        if (onClickedAction != null)
        {
            readButton.onClick.AddListener(() => onClickedAction(notificationTO, index, gameObject));
        }
    }

    void RefreshReadElements(bool isMessageRead)
    {
        background.sprite = isMessageRead ? readSprite : unreadSprite;
        iconUnread.gameObject.SetActive(!isMessageRead);
        iconRead.gameObject.SetActive(isMessageRead);
    }

    public void ProcessMessage()
    {
        ChatMessageTO chatMessage = notificationTO.messageNotificationTO.message;
        // Informs game logic by notification id, then sets the local flag and visuals without
        // waiting for a result.
        gameLogicHandler.ProcessMessageNotification(notificationTO.notificationId);
        chatMessage.isRead = true;
        RefreshReadElements(chatMessage.isRead);
        Debug.Log(chatMessage.text);
    }

}
