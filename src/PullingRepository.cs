using snake.game.proto;

/// <summary>
/// What each backend request asks the server to send back (ReqHeaders.pullingFlags): player and
/// alliance notifications, alliance and global chat, and the messages of the chat room the player
/// has open.
/// </summary>
public class PullingRepository
{
	private PullingFlags pullingFlags = new PullingFlags
	{
		pullPlayerNotification = true,
		pullAllianceNotification = true,
		pullAllianceChat = true,
		pullGlobalChat = true,
	};

	public void SetChatRoomId(string chatRoomId)
	{
		pullingFlags.battleChatRoomId = chatRoomId;
	}

	/// <summary>
	/// A copy, so a request already built keeps the flags it was built with.
	/// </summary>
	public PullingFlags GetCopy()
	{
		return pullingFlags.Clone();
	}
}
