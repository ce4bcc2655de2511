/*
 * Shows a currency's icon and amount. InitDependencies caches the config, UI helper and
 * localisation from the global context, and must come first. Either ShowCurrency overload then
 * looks up the currency template in config and writes the sprite and the amount text. The overload
 * that takes a type and an amount builds a Currency record and passes it on, so subclasses that
 * override the record overload also cover it.
 */
using snake.game.model;
using snake.gameconfig;
using snake.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyDisplay : MonoBehaviour
{
	protected GameConfigHandler gameConfigHandler;
	protected UIHelper uiHelper;
	protected LocalisationRepository localisationRepository;

	[SerializeField] protected Image currencyImage;
	[SerializeField] protected TextMeshProUGUI amountText;

	/// <summary>
	/// Kept after each call so that subclasses can read the currency type of the template last
	/// shown.
	/// </summary>
	protected CurrencyTemplate currencyTemplate;

	public virtual void InitDependencies(GlobalContext globalContext)
	{
		gameConfigHandler = globalContext.gameConfigHandler;
		uiHelper = globalContext.uiHelper;
		localisationRepository = globalContext.localisationRepository;
	}

	public virtual void ShowCurrency(CurrencyType currencyType, int amount)
	{
		var currency = new Currency();
		currency.currencyTemplateId = CurrencyHelper.CurrencyTemplateId(currencyType, null);
		currency.amount = amount;
		ShowCurrency(currency);
	}

	public virtual void ShowCurrency(Currency currency)
	{
		currencyTemplate = gameConfigHandler.config.currencies[currency.currencyTemplateId];
		
        // The icon is optional in the prefab, but amountText is written without a check, so it
        // must be assigned.
        if (currencyImage != null)
        {
		    uiHelper.SetSpriteImage("CommonUI", currencyTemplate.icon, currencyImage);
        }
		amountText.text = currency.amount.ToString();
	}
}
