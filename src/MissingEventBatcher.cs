using System.Collections.Generic;
using snake.model.events;

/// <summary>
/// Asks the battle server for the events the model knows it missed. The simulator hands over
/// every missed key after each batch of ticks; a key is asked for once.
/// </summary>
public class MissingEventBatcher
{
	private readonly BattleRpcService battleRpcService;
	private readonly HashSet<EventKey> requestedKeys = new HashSet<EventKey>();

	public MissingEventBatcher(BattleRpcService battleRpcService)
	{
		this.battleRpcService = battleRpcService;
	}

	public void RetrieveMissingEvent(int mappedPlayerId, List<EventKey> missingKeys)
	{
		List<EventKey> keysToRetrieve = new List<EventKey>();
		foreach (EventKey key in missingKeys)
		{
			if (requestedKeys.Add(key))
			{
				keysToRetrieve.Add(key);
			}
		}
		battleRpcService.GetMissingEvent(mappedPlayerId, keysToRetrieve);
	}
}
