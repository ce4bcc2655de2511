using System;
using snake.game.model;

/// <summary>
/// Game events that listeners outside the service raising them want to hear of
/// (Game.InitGameEventListener): a currency added to the player.
/// </summary>
public class GameEventNotifier
{
	public event Action<Currency> OnTopupCurrency;

	public void NotifyTopupCurrency(Currency currency)
	{
		if (OnTopupCurrency != null)
		{
			OnTopupCurrency(currency);
		}
	}
}
