/*
 * Holds the local player's data together with four in-memory feeds: message notifications,
 * alliance notifications, global chat and battle chat. Each feed is a newest-first list paired
 * with a dictionary keyed by id; both are updated together, and the dictionary is used to skip
 * repeats. The alliance feed is trimmed to 40 entries and chats to MaxChatHistory. Message
 * notifications only refuse an entry older than all others once 40 are held. Every insert queues
 * unknown sender or player ids in missingPlayerInfos, and the two cache methods remove them again
 * as infos arrive.
 */
using System.Collections.Generic;
using snake.game.model;
using common;
using snake.gameconfig.iap;
using snake.model.tutorial;

public class UserProfile
{
    public string playerId;
    public PlayerTO player;
    public bool isOnline;
    public List<string> shownBundleIds = new List<string>();

    /// <summary>
    /// Kept newest first and paired with messageNotificationsIds; an entry is added to or removed
    /// from both together.
    /// </summary>
    private List <NotificationTO> messageNotifications = new List<NotificationTO>();
	private Dictionary<string, NotificationTO> messageNotificationsIds = new Dictionary<string, NotificationTO> ();

	private List<AllianceNotificationTO> allianceNotifications = new List<AllianceNotificationTO>();
	private Dictionary<string, AllianceNotificationTO> allianceNotificationsIds = new Dictionary<string, AllianceNotificationTO> ();

	/// <summary>
	/// Both chat lists are newest first and mirror globalMsgIds and battleMsgIds, which are keyed
	/// by ChatMessageTO.GetId().
	/// </summary>
	private List<ChatMessageTO> globalMessages = new List<ChatMessageTO>();
	private List<ChatMessageTO> battleMessages = new List<ChatMessageTO>();
	private Dictionary<string, ChatMessageTO> globalMsgIds = new Dictionary<string, ChatMessageTO> ();
	private Dictionary<string, ChatMessageTO> battleMsgIds = new Dictionary<string, ChatMessageTO> ();

	/// <summary>
	/// playerInfos caches info by player id. missingPlayerInfos holds ids seen in a feed that have
	/// no cached info yet, for a caller to fetch.
	/// </summary>
	private Dictionary<string, PlayerInfoTO> playerInfos = new Dictionary<string, PlayerInfoTO>();
	private HashSet<string> missingPlayerInfos = new HashSet<string>();

    public UserProfile() { }

    public int messageNotificationCount {
        get {
            return messageNotifications.Count;
        }
    }

    public void DeleteMessageNotification (string notificationId)
    {
		// Builds a new list without the matching entries and swaps it in. A list previously
		// returned by GetMessageNotifications keeps its old contents.
		List <NotificationTO> updatedNotifications = new List<NotificationTO>();

		for(int i = 0; i < messageNotifications.Count; i++)
        {
            if (messageNotifications[i].notificationId != notificationId)
            {
				updatedNotifications.Add(messageNotifications[i]);
            }
			else
			{
				messageNotificationsIds.Remove(notificationId);
			}
        }

		messageNotifications = updatedNotifications;
    }

    /// <summary>
    /// Returns the live list rather than a copy, so later inserts are visible through it.
    /// </summary>
    public List<NotificationTO> GetMessageNotifications() {
        return messageNotifications;
    }

	public void AddMessageNotification(NotificationTO notificationTO) {
        // A notification without a chat message is ignored, because that message's timeOfSending
        // orders the list.
        if (notificationTO == null || notificationTO.messageNotificationTO == null || notificationTO.messageNotificationTO.message == null) {
			return;
		}

		// Any repeat of a notificationId is dropped, even if its content differs.
		if (messageNotificationsIds.ContainsKey (notificationTO.notificationId)) {
			return;
		}

		int index = this.GetMessageInsertDescIndex(notificationTO.messageNotificationTO.message, messageNotifications);

		// An index of -1 means the entry is older than everything in a list that already holds 40
		// entries.
		if (index < 0) {
			return;
		}

		messageNotifications.Insert (index, notificationTO);
		messageNotificationsIds.Add(notificationTO.notificationId, notificationTO);

		ChatMessageTO newMessage = notificationTO.messageNotificationTO.message;
		if (!playerInfos.ContainsKey(newMessage.senderId)) {
			missingPlayerInfos.Add(newMessage.senderId);
		}
	}

	/// <summary>
	/// Returns the index of the first entry strictly older than the new one, so equal times land
	/// after existing ones. For example, times [50, 30, 10] and a new 30 give index 2. When nothing
	/// is older, the entry is appended if the list holds fewer than 40, otherwise -1 is returned.
	/// </summary>
	private int GetMessageInsertDescIndex(ChatMessageTO newChatMsg, List<NotificationTO> messageHistory) {
		if (messageHistory.Count == 0) {
			return 0;
		}

		int newIndex = -1;

		for (int index = 0; index < messageHistory.Count; index++) {
			ChatMessageTO message = messageHistory [index].messageNotificationTO.message;

			if (newChatMsg.timeOfSending > message.timeOfSending) {
				newIndex = index;
				break;
			}
		}

		if(newIndex == -1 && messageHistory.Count < 40)
		{
			newIndex = messageHistory.Count;
		}

		return newIndex;
	}


	public void ClearAllianceNotifications()
	{
		allianceNotifications.Clear ();
		allianceNotificationsIds.Clear ();
	}

	public void AddAllianceNotification(AllianceNotificationTO notificationTO)
	{
		// Skips only a repeat with the same id and the same timeSent. The same id with a different
		// timeSent is inserted as another entry.
		if (notificationTO == null || (allianceNotificationsIds.ContainsKey (notificationTO.notificationId) && allianceNotificationsIds[notificationTO.notificationId].timeSent == notificationTO.timeSent)) {
			return;
		}

		int index = this.GetAllianceInsertDescIndex (notificationTO);

		if (index < 0) {
			return;
		}

		allianceNotifications.Insert (index, notificationTO);
		// The indexer overwrites an existing entry for this id, where Add would throw on the case
		// allowed above.
		allianceNotificationsIds [notificationTO.notificationId] = notificationTO;

		if(notificationTO.messageAllianceNotificationTO != null && notificationTO.messageAllianceNotificationTO.message != null)
		{
			ChatMessageTO newMessage = notificationTO.messageAllianceNotificationTO.message;
			if (!playerInfos.ContainsKey(newMessage.senderId)) {
				missingPlayerInfos.Add(newMessage.senderId);
			}
		}

		// Both the leaving and the joining player ids are queued for info lookup, besides chat
		// senders.
		if(notificationTO.notificationType == AllianceNotificationType.LeaveAlliance && notificationTO.leaveAllianceMessageNotificationTO != null)
		{
			if (!playerInfos.ContainsKey(notificationTO.leaveAllianceMessageNotificationTO.playerId)) {
				missingPlayerInfos.Add(notificationTO.leaveAllianceMessageNotificationTO.playerId);
			}
		}

		if(notificationTO.notificationType == AllianceNotificationType.JoinAlliance && notificationTO.joinAllianceMessageNotificationTO != null)
		{
			if (!playerInfos.ContainsKey(notificationTO.joinAllianceMessageNotificationTO.playerId)) {
				missingPlayerInfos.Add(notificationTO.joinAllianceMessageNotificationTO.playerId);
			}
		}

		// Trims after the insert, so the feed never stays above 40 entries.
		RemoveOldAllianceNotifications ();
	}

	/// <summary>
	/// Uses the same ordering rule as GetMessageInsertDescIndex, compared on timeSent.
	/// </summary>
	private int GetAllianceInsertDescIndex(AllianceNotificationTO notification) {
		if (allianceNotifications.Count == 0) {
			return 0;
		}

		int newIndex = -1;

		for (int index = 0; index < allianceNotifications.Count; index++) {
			AllianceNotificationTO message = allianceNotifications [index];

			if (notification.timeSent > message.timeSent) {
				newIndex = index;
				break;
			}
		}

		if(newIndex == -1 && allianceNotifications.Count < 40)
		{
			newIndex = allianceNotifications.Count;
		}

		return newIndex;
	}

	/// <summary>
	/// Removes the oldest entries from the tail, along with their ids, until 40 remain.
	/// </summary>
	private void RemoveOldAllianceNotifications() {
		if (allianceNotifications.Count < 40) {
			return;
		}

		while (allianceNotifications.Count > 40) {
			AllianceNotificationTO deletedNotification = allianceNotifications [allianceNotifications.Count - 1];
			string deletedNotificationId = deletedNotification.notificationId;
			allianceNotificationsIds.Remove(deletedNotificationId);
			allianceNotifications.RemoveAt (allianceNotifications.Count - 1);
		}
	}

	public void AddNewBattleMessages (List<ChatMessageTO> newChats)
	{
		AddNewChatMessages (newChats, battleMessages, battleMsgIds);
	}

	public void ClearBattleMessages() 
	{
		battleMessages.Clear();
		battleMsgIds.Clear ();
	}

	public void ClearGlobalMessages() 
	{
		globalMessages.Clear();
		globalMsgIds.Clear ();
	}

	public void AddNewGlobalMessages (List<ChatMessageTO> newChats)
	{
		AddNewChatMessages (newChats, globalMessages, globalMsgIds);
	}

	/// <summary>
	/// Each new message is checked by GetId, placed in time order, and its sender queued if
	/// unknown. Trimming runs once after the whole batch, so the list may exceed the cap while the
	/// batch is processed.
	/// </summary>
	private void AddNewChatMessages (List<ChatMessageTO> newChats, List<ChatMessageTO> chatHistory, Dictionary<string, ChatMessageTO> chatIds)
	{
		foreach (ChatMessageTO newChatMsg in newChats) {
			string newChatMsgId = newChatMsg.GetId ();

			if (chatIds.ContainsKey (newChatMsgId)) {
				continue;
			}

			int index = this.GetChatInsertDescIndex (newChatMsg, chatHistory);
			if (index >= 0) {
				chatHistory.Insert (index, newChatMsg);
				chatIds.Add(newChatMsgId, newChatMsg);

				if (!playerInfos.ContainsKey(newChatMsg.senderId)) {
					missingPlayerInfos.Add(newChatMsg.senderId);
				}
			}
		}

		this.RemoveOldChatMessages (chatHistory, chatIds);
	}

	private void RemoveOldChatMessages (List<ChatMessageTO> chatHistory, Dictionary<string, ChatMessageTO> chatIds) {
		// Trims from the oldest end down to GameConfigConstants.MaxChatHistory, removing the ids
		// too.
		if (chatHistory.Count < GameConfigConstants.MaxChatHistory) {
			return;
		}

		while (chatHistory.Count > GameConfigConstants.MaxChatHistory) {
			ChatMessageTO deletedChatMsg = chatHistory [chatHistory.Count - 1];
			string deletedChatMsgId = deletedChatMsg.GetId ();
			chatIds.Remove(deletedChatMsgId);
			chatHistory.RemoveAt (chatHistory.Count - 1);
		}
	}

	/// <summary>
	/// Same rule as GetMessageInsertDescIndex, but capped at MaxChatHistory instead of 40.
	/// </summary>
	private int GetChatInsertDescIndex(ChatMessageTO newChatMsg, List<ChatMessageTO> chatHistory) {
		if (chatHistory.Count == 0) {
			return 0;
		}

		int newIndex = -1;

		for (int index = 0; index < chatHistory.Count; index++) {
			ChatMessageTO chatMsg = chatHistory [index];

			if (newChatMsg.timeOfSending > chatMsg.timeOfSending) {
				newIndex = index;
				break;
			}
		}

		if(newIndex == -1 && chatHistory.Count < GameConfigConstants.MaxChatHistory)
		{
			newIndex = chatHistory.Count;
		}

		return newIndex;
	}

	public HashSet<string> GetMissingPlayerInfoIds()
	{
		return missingPlayerInfos;
	}


	/// <summary>
	/// Requires player and player.coreInfo to be set. The entry is rewritten on every call, so
	/// level, portrait and name follow the current core info.
	/// </summary>
	public void CacheLocalPlayerInfo(){
		
		PlayerInfoTO info;
		if(!playerInfos.TryGetValue(playerId, out info))
		{
			info = new PlayerInfoTO();
			playerInfos.Add(playerId, info);
		}

		info.playerId 	= playerId;
		info.level 		= player.coreInfo.level;
		info.portrait 	= player.coreInfo.playerProfileIconId;
		info.name 		= player.coreInfo.playerName;

		if(missingPlayerInfos.Contains(playerId))
		{
			missingPlayerInfos.Remove(playerId);
		}
	}

	/// <summary>
	/// An id already cached keeps its first PlayerInfoTO, and later infos for it are ignored. Ids
	/// in invalidaPlayerIds only leave the missing set and get no cache entry, so a later message
	/// from them queues them again.
	/// </summary>
	public void CachePlayerInfos(List<PlayerInfoTO> infos, List<string> invalidaPlayerIds)
	{
		foreach (PlayerInfoTO info in infos)
		{
			if(!playerInfos.ContainsKey(info.playerId))
			{
				playerInfos.Add(info.playerId, info);
			}

			if(missingPlayerInfos.Contains(info.playerId))
			{
				missingPlayerInfos.Remove(info.playerId);
			}
		}

		foreach (string playerId in invalidaPlayerIds)
		{
			if(missingPlayerInfos.Contains(playerId))
			{
				missingPlayerInfos.Remove(playerId);
			}
		}
	}

	public PlayerInfoTO GetPlayerInfoById(string playerId){
		// Refreshes the local player's own entry first, so a lookup by the local playerId finds
		// it.
		CacheLocalPlayerInfo ();

		if(!playerInfos.ContainsKey(playerId))
		{
			return null;
		}

		return playerInfos[playerId];
	}

	public ChatMessageTO GetLastChatRoomMessage(string chatRoomId)
	{
		// Index 0 is the newest message. Any room other than @global, and @global when its list is
		// empty, falls back to the battle list.
		if(chatRoomId == "@global" && globalMessages.Count > 0)
		{
			return globalMessages[0];
		}

		if(battleMessages.Count > 0)
		{
			return battleMessages[0];
		}

		return null;
	}

	public List<ChatMessageTO> GetChatRoomMessages(string chatRoomId)
	{
		if(chatRoomId == "@global"){
			return globalMessages;
		}
		return battleMessages;
	}

	public void LeaveChatRoom(string chatRoomId)
	{
		if(chatRoomId == "@global"){
		}
		else {
			battleMessages.Clear();
			battleMsgIds.Clear ();
		}
	}

	public bool HasMessage(string messageId, string chatRoomId)
	{
		// Every id other than @global is looked up in the battle chat.
		if(chatRoomId == "@global"){
			return globalMsgIds.ContainsKey(messageId);
		}

		return battleMsgIds.ContainsKey(messageId);
	}

	public List<AllianceNotificationTO> GetAllianceNotifications ()
	{
		return allianceNotifications;
	}
	
	public bool HasAllianceNotification(string notificationId)
	{
		return allianceNotificationsIds.ContainsKey(notificationId);
	}

	public bool IsInBattleTutorialStage()
	{
		// Depends on TutorialStage's numeric order: any stage before EndBattleTutorial
		// counts as in battle tutorial.
		return (int)player.battleProgress.lastCompletedTutorialStage < (int)TutorialStage.EndBattleTutorial;
	}

	public bool HasFinishedBattleTutorial()
	{
		// Uses exact equality, so any other stage, before or after this one, returns false.
		return player.battleProgress.lastCompletedTutorialStage == TutorialStage.EndBattleTutorial;
	}

	public bool HasFinishedTutorial()
	{
		return player.battleProgress.lastCompletedTutorialStage == TutorialStage.End;
	}

	public bool HasFinnishedPassiveTutorial(PassiveTutorialStage passiveTutorialStage)
	{
		return player.additionalInfo.completedPassiveTutorialStages.Contains(passiveTutorialStage);
	}
}
