/// <summary>
/// The player's currencies and boosts. Minimal for now: only what GlobalContext makes it with; the
/// rules themselves are still to be written.
/// </summary>
public class PlayerBasicService
{
	private GameEventNotifier eventNotifier;

	public PlayerBasicService(GameEventNotifier eventNotifier)
	{
		this.eventNotifier = eventNotifier;
	}
}
