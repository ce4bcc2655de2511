/*
 * Shop row for buying an in-game currency pack. Init looks the pack up by id in the loaded config,
 * keeps it, and passes its name, sprite and currency to the base item's Init. The overriding
 * properties and GetPrice all read that kept pack, so they are valid only after Init.
 */
using snake.gameconfig;
using snake.game.model;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyPurchaseItem : ShopProductScrollItem {

    public ShopCurrencyItem shopCurrencyItem { get; private set; }

    [SerializeField]
    private Image currencyImage;

    public override void Init(string productId, Action<string> OnProductClicked)
    {
        // The dictionary indexer throws KeyNotFoundException for an id the config does not
        // contain.
        shopCurrencyItem = gameConfigHandler.config.shopCurrencyItems[productId];
        Init(shopCurrencyItem.name, shopCurrencyItem.spriteName, shopCurrencyItem.currency, OnProductClicked);
    }

    protected override string spritesheetName
    {
        get
        {
            return "HomeScreen";
        }
    }

    public override Currency currency
    {
        get
        {
            return shopCurrencyItem.currency;
        }
    }

    public override string productId
    {
        get
        {
            return shopCurrencyItem.id;
        }
    }

    protected override string GetPrice()
    {
        // With the "0,0" format, 1500 becomes "1,500" (separator per current culture) and 5
        // becomes "05".
        return shopCurrencyItem.premiumCost.ToString("0,0");
    }
}
