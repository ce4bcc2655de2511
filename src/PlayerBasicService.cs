using System.Collections.Generic;
using common;
using snake.game.model;
using snake.gameconfig;

/// <summary>
/// The player's currencies and boosts. A currency is held under its config id
/// (CurrencyHelper.CurrencyTemplateId); one the player never got counts as none.
/// </summary>
public class PlayerBasicService
{
	private GameEventNotifier eventNotifier;

	public PlayerBasicService(GameEventNotifier eventNotifier)
	{
		this.eventNotifier = eventNotifier;
	}

	public int GetTotalAvailableCurrencyAmount(PlayerBasicTO playerBasic, CurrencyType currencyType, string bindToTemplateId = null)
	{
		return GetCurrency(playerBasic, currencyType, bindToTemplateId).amount;
	}

	/// <summary>
	/// The player's own entry; a currency the player does not hold comes back as a new entry of 0
	/// that is not added to the player.
	/// </summary>
	public Currency GetCurrency(PlayerBasicTO playerBasic, CurrencyType currencyType, string bindToTemplateId = null)
	{
		string currencyTemplateId = CurrencyHelper.CurrencyTemplateId(currencyType, bindToTemplateId);
		Currency currency;
		if (playerBasic.currencies.TryGetValue(currencyTemplateId, out currency))
		{
			return currency;
		}
		currency = new Currency();
		currency.currencyTemplateId = currencyTemplateId;
		currency.amount = 0;
		return currency;
	}

	/// <summary>
	/// Adds the currency to the player's and tells the listeners of top-ups.
	/// </summary>
	public void TopupCurrency(PlayerBasicTO playerBasic, Currency currency)
	{
		TopupCurrency(playerBasic.currencies, currency);
		eventNotifier.NotifyTopupCurrency(currency);
	}

	/// <summary>
	/// Adds the currency to these balances (the player's, or a copy of them), under its id.
	/// </summary>
	public void TopupCurrency(Dictionary<string, Currency> currencies, Currency currency)
	{
		Currency owned;
		if (currencies.TryGetValue(currency.currencyTemplateId, out owned))
		{
			owned.amount += currency.amount;
			return;
		}
		owned = new Currency();
		owned.currencyTemplateId = currency.currencyTemplateId;
		owned.amount = currency.amount;
		currencies[owned.currencyTemplateId] = owned;
	}

	/// <summary>
	/// A boost can be bought while no boost of the same currency is running.
	/// </summary>
	public bool IsCurrencyBoostAvailable(PlayerAdditionalInfoTO additionalInfo, CurrencyBoostTemplate currencyBoost, ClockTime clockTime)
	{
		return !IsCurrencyBoosted(additionalInfo, currencyBoost.boostedCurrency, clockTime);
	}

	public bool IsCurrencyBoosted(PlayerAdditionalInfoTO additionalInfo, CurrencyType currencyType, ClockTime clockTime)
	{
		long now = clockTime.GetCurrentTimeLongMs();
		foreach (BoostedCurrentyTO boost in additionalInfo.currencyBoosts)
		{
			if (boost.currencyType == currencyType && boost.endTimeMS > now)
			{
				return true;
			}
		}
		return false;
	}
}
