/*
 * Popup with two tabs: a chat pane driven by ChatUI and an inbox of notification rows.
 * InitDependencies wires the shared services and the child ChatUI. Init maps the toggle group's
 * indices to the caller's chat and messages actions and localises their labels, and InitChat or
 * InitMessages switches panes. The inbox polls the profile every two seconds, adds a row for each
 * unseen notification id, and offers select-all, mark-read and delete for ticked rows. Clicking a
 * row opens a detail view whose back, previous, next and delete handlers are rebuilt on every
 * open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using common;
using snake.game.model;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MessagesPopup : UIPopup
{
	private GlobalContext globalContext;
	private UserProfile localPlayer;
	private GameLogicHandler gameLogicHandler;
	private ServerTime serverTime;
	private LocalisationRepository localisationRepository;

	[SerializeField] private TextMeshProUGUI titleText;
	[SerializeField, Header("Messages")] private Transform messagesParent;
	[SerializeField] private GameObject messageElementPrefab;
	[SerializeField, Header("Messages Parents")] private GameObject listMessagesParent;
	[SerializeField] private GameObject singleMessageParent;
	[SerializeField] private GameObject chatParent;
	[SerializeField, Header("UI Controls")] private ToggleButtonGroup messageChatToggleGroup;
	private const int messageButtonIndex = 0;
	private const int chatButtonIndex = 1;
	[SerializeField, Header("Messages Controls"), Space] private Toggle toggleSelectAllMessages;
	[SerializeField] private Button MarkSelectedAsReadBtn;
	[SerializeField] private Button DeletedSelectedBtn;
	[SerializeField, Header("Single Message"), Space] private TextMeshProUGUI remainingTime;
	[SerializeField] private TextMeshProUGUI fromPlayerLabel;
	[SerializeField] private TextMeshProUGUI sendingDateLabel;
	[SerializeField] private TextMeshProUGUI messageContent;
	[SerializeField] private Button BackButton;
	[SerializeField] private Button NextMessageBtn;
	[SerializeField] private Button PrevMessageBtn;
	[SerializeField] private Button DeleteMessageBtn;

	private ChatUI chatUI;

	/// <summary>
	/// Maps notification id to its row. Polling adds rows only for ids not already here, and the
	/// delete paths remove entries.
	/// </summary>
	private Dictionary<string, MessageElement> shownedMessaged = new Dictionary<string, MessageElement>();

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		localPlayer = globalContext.GetLocalPlayer();
		gameLogicHandler = globalContext.GetGameLogicHandler();
		serverTime = globalContext.serverTime;
		localisationRepository = globalContext.localisationRepository;
		chatUI = chatParent.GetComponent<ChatUI>();
		chatUI.InitDependencies(globalContext);
	}

	public void Init(Action onChatBtnClicked, Action onMessagesBtnClicked)
	{
		messageChatToggleGroup.onMemberChanged.AddListener(activeToggle => {
			// Index 1 means chat and 0 means messages; any other index is ignored.
			if (activeToggle == chatButtonIndex) onChatBtnClicked();
			else if (activeToggle == messageButtonIndex) onMessagesBtnClicked();
		});
		// Labels are set only for buttons the group actually has.
		if (messageChatToggleGroup.toggleCount > chatButtonIndex)
		{
			ToggleButton toggleButtonChat = messageChatToggleGroup.GetToggleButtonByIndex(chatButtonIndex);
			toggleButtonChat.SetAllLabels(localisationRepository.GetTranslation("ChatButton_MessagesPopup"));
		}
		if (messageChatToggleGroup.toggleCount > messageButtonIndex)
		{
			ToggleButton toggleButtonMessages = messageChatToggleGroup.GetToggleButtonByIndex(messageButtonIndex);
			toggleButtonMessages.SetAllLabels(localisationRepository.GetTranslation("MessagesButton_MessagesPopup"));
		}
	}

	public void InitChat(string chatRoomName, string chatRoomId)
	{
		messageChatToggleGroup.SetToggleOn(chatButtonIndex, false);
		titleText.text = localisationRepository.GetTranslation("ChatTitle_MessagesPopup");
		listMessagesParent.SetActive(false);
		singleMessageParent.SetActive(false);
		chatParent.SetActive(true);

		chatUI.Init(chatRoomName, chatRoomId);
		// ChatUI.Init must come first so that polling reads the right room.
		chatUI.StartRefreshUI();
	}

	public void InitMessages()
	{
		messageChatToggleGroup.SetToggleOn(messageButtonIndex, false);
		titleText.text = localisationRepository.GetTranslation("MessagesTitle_MessagesPopup");
		// Hiding the chat pane fires ChatUI.OnDisable, which stops its polling and leaves the
		// room.
		chatParent.SetActive(false);
		ShowListMessages();
		// Every call starts another polling loop; OnDisable stops them all.
		StartCoroutine(DisplayNewMessages());

		// Messages Actions
		toggleSelectAllMessages.onValueChanged.RemoveAllListeners();
		// Sets the first Toggle found under each shown row to the select-all value.
		toggleSelectAllMessages.onValueChanged.AddListener(delegate (bool newValue) {
			foreach (MessageElement msgElement in shownedMessaged.Values)
			{
				Toggle toggle = msgElement.GetComponentInChildren<Toggle>();
				if (toggle != null)
				{
					toggle.isOn = newValue;
				}
			}
		});

		MarkSelectedAsReadBtn.onClick.RemoveAllListeners();
		// Processes each ticked row, then unticks it.
		MarkSelectedAsReadBtn.onClick.AddListener(() => {
			foreach (MessageElement msgElement in shownedMessaged.Values)
			{
				Toggle toggle = msgElement.GetComponentInChildren<Toggle>();
				if (toggle != null && toggle.isOn)
				{
					msgElement.ProcessMessage();
					toggle.isOn = false;
				}
			}

		});

		DeletedSelectedBtn.onClick.RemoveAllListeners();
		// Collects the surviving rows into a new map, because removing entries while enumerating
		// Values would throw. Ticked rows are deleted on the server, in the profile and in the UI.
		DeletedSelectedBtn.onClick.AddListener(() => {
			Dictionary<string, MessageElement> tempMessageDestroyed = new Dictionary<string, MessageElement>();
			foreach (MessageElement msgElement in shownedMessaged.Values)
			{
				Toggle toggle = msgElement.GetComponentInChildren<Toggle>();
				if (toggle != null && toggle.isOn)
				{
					string notificationId = msgElement.notificationTO.notificationId;
					gameLogicHandler.DeleteNotification(notificationId);
					localPlayer.DeleteMessageNotification(notificationId);
					// Remove on UI
					Destroy(msgElement.gameObject);
				}
				else
				{
					tempMessageDestroyed.Add(msgElement.notificationTO.notificationId, msgElement);
				}
			}
			shownedMessaged = tempMessageDestroyed;
		});
	}

	void ShowListMessages()
	{
		listMessagesParent.gameObject.SetActive(true);
		singleMessageParent.gameObject.SetActive(false);
	}

	void ShowSingleMessage()
	{
		listMessagesParent.gameObject.SetActive(false);
		singleMessageParent.gameObject.SetActive(true);
	}

	void OnDisable()
	{
		// Stops the inbox polling loops; the chat pane's loop stops in ChatUI's own OnDisable.
		StopAllCoroutines();
	}

	private IEnumerator DisplayNewMessages()
	{
		while (true)
		{
			List<NotificationTO> messageNotifications = localPlayer.GetMessageNotifications();
			// i is the list position at the moment the row was created. The detail view uses it
			// for previous and next, and it is not updated when other rows are deleted.
			for (int i = 0; i < messageNotifications.Count; i++)
			{
				NotificationTO notification = messageNotifications[i];
				if (!shownedMessaged.ContainsKey(notification.notificationId))
				{
					GameObject messageElementGO = Instantiate(messageElementPrefab);
					MessageElement messageElement = messageElementGO.GetComponent<MessageElement>();
					messageElement.InitDependencies(globalContext);
					messageElement.Init(notification, i, OnMessageClicked);
					messageElementGO.transform.SetParent(messagesParent, false);
					messageElementGO.transform.localScale = Vector3.one;
					shownedMessaged.Add(notification.notificationId, messageElement);
				}
			}

			yield return new WaitForSeconds(2);
		}
	}

	void DisplaySingleNotification(NotificationTO notification)
	{
		ChatMessageTO chatMessage = notification.messageNotificationTO.message;
		messageContent.text = chatMessage.text;
		DateTime sendingTime = serverTime.ServerToLocalTime(chatMessage.timeOfSending);
		sendingDateLabel.text = sendingTime.ToString("g");
		fromPlayerLabel.text = chatMessage.senderId;

		System.DateTime expirationTime = serverTime.ServerToLocalTime(notification.expirationDate);
		// Span from now to expiry, shown as total hours and minutes.
		System.TimeSpan remainingDateTime = expirationTime.Subtract(DateTime.UtcNow);
		remainingTime.text = (int)remainingDateTime.TotalHours + ":" + remainingDateTime.Minutes.ToString("00");
	}

	void OnMessageClicked(NotificationTO notification, int index, GameObject messageGO)
	{
		ShowSingleMessage();

		BackButton.onClick.RemoveAllListeners();
		BackButton.onClick.AddListener(ShowListMessages);

		DisplaySingleNotification(notification);

		// Previous is enabled only from index 1 onwards. Its handler finds the notification again
		// in the current list, so the real predecessor is used even if the list has shifted.
		if (index >= 1)
		{
			PrevMessageBtn.interactable = true;
			PrevMessageBtn.onClick.RemoveAllListeners();
			PrevMessageBtn.onClick.AddListener(() =>
			{
				List<NotificationTO> currentNotifications = localPlayer.GetMessageNotifications();
				int prevIdx = currentNotifications.FindIndex(n => n.notificationId == notification.notificationId) - 1;
				// Bails out for the first item and for an id that is no longer listed, since
				// FindIndex gives -1 and -1 minus 1 is -2.
				if (prevIdx < 0) return;
				NotificationTO prevNotification = currentNotifications[prevIdx];
				MessageElement prevMsgElement = null;
				shownedMessaged.TryGetValue(prevNotification.notificationId, out prevMsgElement);
				// Navigates only when that notification already has a row, and marks it read
				// before showing it.
				if (prevMsgElement != null)
				{
					prevMsgElement.ProcessMessage();
					OnMessageClicked(prevNotification, prevIdx, prevMsgElement.gameObject);
				}
			});
		}
		else
		{
			PrevMessageBtn.interactable = false;
		}

		// Next uses this snapshot and the stored index, not a fresh lookup: opening index 2 of 5
		// enables a Next that shows the snapshot's item 3.
		List<NotificationTO> messageNotifications = localPlayer.GetMessageNotifications();
		if (index < messageNotifications.Count - 1)
		{
			NextMessageBtn.interactable = true;
			NextMessageBtn.onClick.RemoveAllListeners();
			NextMessageBtn.onClick.AddListener(() =>
			{
				int nextIdx = index + 1;
				NotificationTO nextNotification = messageNotifications[nextIdx];
				MessageElement nextMsgElement = null;
				shownedMessaged.TryGetValue(nextNotification.notificationId, out nextMsgElement);
				if (nextMsgElement != null)
				{
					nextMsgElement.ProcessMessage();
					OnMessageClicked(nextNotification, nextIdx, nextMsgElement.gameObject);
				}
			});
		}
		else
		{
			NextMessageBtn.interactable = false;
		}

		DeleteMessageBtn.onClick.RemoveAllListeners();
		// Returns to the list, deletes the notification on the server and in the profile, and
		// drops the row and its map entry.
		DeleteMessageBtn.onClick.AddListener(() =>
		{
			ShowListMessages();
			string notificationId = notification.notificationId;
			gameLogicHandler.DeleteNotification(notificationId);
			localPlayer.DeleteMessageNotification(notificationId);
			shownedMessaged.Remove(notificationId);
			Destroy(messageGO);
		});
	}
}
