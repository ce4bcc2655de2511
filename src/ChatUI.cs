/*
 * Shows one chat room as a scrolling list of message elements, keyed by message id so each message
 * has one element. InitDependencies must run before Init, which binds the room, clears old
 * elements and wires the send button. StartRefreshUI then polls the local profile every two
 * seconds: it creates or refreshes elements, prunes the ones the profile no longer holds, and
 * scrolls down when something new appears. Sending adds a local element at once and locks input
 * until the game logic callback reports the send time. OnDisable stops polling and leaves the
 * room.
 */
using System.Collections;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatUI : MonoBehaviour
{
	private GlobalContext globalContext;
	private UserProfile localPlayer;
	private PullingRepository pullingRepository;
	private RootConfig rootConfig;

	[SerializeField] private ScrollRect chatScrollRect;
	[SerializeField, Header("ChatMessages")] private GameObject chatMsgsPrefab;
    [SerializeField]
    private GameObject myChatMsgsPrefab;
    [SerializeField] private Transform chatMsgsRoot;
	[SerializeField, Header("ChatInput")] private TMP_InputField chatInputField;
	[SerializeField] private Button sendBtn;
	[SerializeField] private TextMeshProUGUI roomTitle;
	/// <summary>
	/// Maps message id to its element. Init rebuilds it empty, and sending, polling and pruning all
	/// share it.
	/// </summary>
	private Dictionary<string, ChatElement> shownChatMessaged;
	private Coroutine refreshUICoroutine;
	private string chatRoomId;
	/// <summary>
	/// Id of the local message still waiting for its send callback. While it is set, pruning keeps
	/// that element and polling moves it to the bottom.
	/// </summary>
	private string lastLocalMessageId;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		localPlayer = globalContext.GetLocalPlayer();
		pullingRepository = globalContext.pullingRepository;
		rootConfig = globalContext.gameConfigHandler.config.root;
  }

	public void Init(string chatRoomName, string chatRoomId)
	{
		this.chatRoomId = chatRoomId;
		// The second check uses Unity's overridden Equals, so a destroyed label is skipped as
		// well.
		if (roomTitle != null && !roomTitle.Equals(null))
		{
			roomTitle.text = chatRoomName;
		}
		// Tells the polling repository which room to fetch; OnDisable clears it with null.
		pullingRepository.SetChatRoomId(chatRoomId);

		// Starts with an empty map and no child elements, so a reopened or different room shows
		// nothing stale until the first poll.
		shownChatMessaged = new Dictionary<string, ChatElement>();
		foreach (Transform child in chatMsgsRoot.transform)
		{
			Destroy(child.gameObject);
		}

		chatInputField.characterLimit = rootConfig.maxChatMessageLength;

		// Callbacks
		sendBtn.onClick.RemoveAllListeners();
		// Listeners are removed first so that a second Init does not bind OnSendChat twice.
		sendBtn.onClick.AddListener(OnSendChat);
	}

	public void StartRefreshUI()
	{
		// Stopping first keeps at most one polling loop running for this panel.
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

	void OnSendChat()
	{
		string content = chatInputField.text;
		// Empty or whitespace-only text is ignored and the field is left unchanged.
		if (content == null || content.Trim() == string.Empty)
		{
			return;
		}
		chatInputField.text = string.Empty;

		// Input stays locked until the SendChat callback runs, so only one local message is
		// pending at a time.
		chatInputField.interactable = false;
		sendBtn.interactable = false;

		// Text longer than the configured limit is cut: with a limit of 200, a 250-character text
		// keeps its first 200.
		if (content.Length > rootConfig.maxChatMessageLength)
		{
			content = content.Substring(0, rootConfig.maxChatMessageLength);
		}

		ChatMessageTO myChatMessage = CreateLocalChatMessage(content);
		// The id is recorded before the element is added, so pruning and polling recognise this
		// message while the send is in flight.
		lastLocalMessageId = myChatMessage.GetId();
		AddLocalChatMessage(myChatMessage);

		ScrollToMostRecentChat();

		// The callback receives the send time in ms. The map entry is removed and re-added around
		// the time change, with GetId read again, so the element stays findable under whatever id
		// the updated message yields; the element itself is reused and refreshed.
		globalContext.GetGameLogicHandler().SendChat(chatRoomId, content, (long timeOfSending) => {

			ChatElement oldChatElement = null;
			shownChatMessaged.TryGetValue(myChatMessage.GetId(), out oldChatElement);
			if (oldChatElement != null)
			{
				shownChatMessaged.Remove(myChatMessage.GetId());
				myChatMessage.timeOfSending = timeOfSending;
				shownChatMessaged.Add(myChatMessage.GetId(), oldChatElement);
				oldChatElement.RefreshInfo(myChatMessage);
			}
			else
			{
				// If pruning already dropped the element, only the message object is updated.
				myChatMessage.timeOfSending = timeOfSending;
			}

			// Clearing the id lets pruning remove the element once the profile no longer lists it.
			lastLocalMessageId = null;
			chatInputField.interactable = true;
			sendBtn.interactable = true;
		});
	}

	ChatMessageTO CreateLocalChatMessage(string content)
	{
		ChatMessageTO myChat = new ChatMessageTO();
		myChat.senderId = localPlayer.playerId;
		// Provisional local time, replaced by the time passed to the SendChat callback.
		myChat.timeOfSending = DateUtils.DateTimeToUnixMs(System.DateTime.UtcNow);
		myChat.isRead = true;
		myChat.text = content;
		return myChat;
	}

	/// <summary>
	/// After this runs, Init must be called again before StartRefreshUI.
	/// </summary>
	void OnDisable()
	{
		StopRefreshUI();
		pullingRepository.SetChatRoomId(null);
		localPlayer.LeaveChatRoom(chatRoomId);
		chatRoomId = null;
	}

	private IEnumerator DisplayNewMessages()
	{
		while (true)
		{
			bool isAdded = false;
			var chats = localPlayer.GetChatRoomMessages(chatRoomId);
			// Walks the list from last to first and moves every element to the bottom, so the
			// first item ends up lowest. For example, [A,B,C] is processed C,B,A and shown with A
			// at the bottom.
			for (int i = chats.Count - 1; i >= 0; i--)
			{
				var chat = chats[i];
				if (RefreshChatMessage(chat))
				{
					isAdded = true;
				}

			}
			ChatElement lastMessageElement;
			// The pending local message is pushed below everything else until its send completes.
			if (lastLocalMessageId != null && shownChatMessaged.TryGetValue(lastLocalMessageId, out lastMessageElement))
			{
				lastMessageElement.transform.SetAsLastSibling();
			}

			RemoveOldChatElements();

			if (isAdded)
			{
				ScrollToMostRecentChat();
			}

			// Polls every two seconds until StopRefreshUI or OnDisable.
			yield return new WaitForSeconds(2);
		}
	}

	void ScrollToMostRecentChat()
	{
		// Layout is forced before so the content size includes new elements, and after so the new
		// position applies in the same frame; 0 is the bottom of the vertical range.
		Canvas.ForceUpdateCanvases();
		chatScrollRect.verticalNormalizedPosition = 0;
		Canvas.ForceUpdateCanvases();
	}

	// Removing unused message
	void RemoveOldChatElements()
	{
		// Removes elements for this room that the profile no longer has, except the pending local
		// one, along with their map entries. Destroy is deferred to the end of the frame, so the
		// child iteration is unaffected.
		foreach (Transform child in chatMsgsRoot.transform)
		{
			ChatElement chatElement = child.GetComponent<ChatElement>();
			if (!localPlayer.HasMessage(chatElement.elementId, chatRoomId)
				&& chatElement.elementId != lastLocalMessageId)
			{
				if (shownChatMessaged.ContainsKey(chatElement.elementId))
				{
					shownChatMessaged.Remove(chatElement.elementId);
				}
				Destroy(child.gameObject);
			}
		}
	}

	void AddLocalChatMessage(ChatMessageTO chatMessage)
	{
		// Always uses the own-message prefab; Dictionary.Add throws if the id is already shown.
		GameObject chatElementGO = Instantiate(myChatMsgsPrefab);
		ChatElement chatElement = chatElementGO.GetComponent<ChatElement>();
        chatElement.InitDependencies(globalContext);
		chatElement.Init(chatMessage, null);
		chatElementGO.transform.SetParent(chatMsgsRoot, false);
		chatElementGO.transform.SetAsLastSibling();
		shownChatMessaged.Add(chatMessage.GetId(), chatElement);
	}

	bool RefreshChatMessage(ChatMessageTO chatMessage)
	{
		ChatElement chatElement = null;
		shownChatMessaged.TryGetValue(chatMessage.GetId(), out chatElement);
		// For an unknown id, creates an element (using the own-message prefab when the local
		// player is the sender) and returns true. For a known id, refreshes the element in place
		// and returns false.
		if (chatElement == null)
		{
			GameObject chatPrefab = chatMessage.senderId == localPlayer.playerId
                ? myChatMsgsPrefab
                : chatMsgsPrefab;

			GameObject chatElementGO = Instantiate(chatPrefab);
			chatElement = chatElementGO.GetComponent<ChatElement>();
            chatElement.InitDependencies(globalContext);
            chatElement.Init(chatMessage, null);
			chatElementGO.transform.SetParent(chatMsgsRoot, false);
			chatElement.transform.SetAsLastSibling();
			shownChatMessaged[chatMessage.GetId()] = chatElement;
			return true;
		}
		else
		{
			chatElement.RefreshInfo(chatMessage);
			chatElement.transform.SetAsLastSibling();
			return false;
		}
	}
}
