/*
 * Shows a currency as the base display does, then replaces its icon with an "offercurrency-"
 * sprite named after the template's icon.
 */
using UnityEngine;

public class OfferCurrencyDisplay : CurrencyDisplay {

    public override void ShowCurrency(snake.game.model.Currency currency)
    {
        base.ShowCurrency(currency);
        if (currencyImage != null)
        {
            uiHelper.SetSpriteImage("HomeScreen", "offercurrency-" + currencyTemplate.icon, currencyImage);
        }
    }
}
