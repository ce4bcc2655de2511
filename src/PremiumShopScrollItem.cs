/*
 * Shop row for a real-money store product. Init fetches the product from the config by id and
 * feeds the base item. Currency, productId and GetPrice then read that cached product.
 */
using snake.gameconfig.iap;
using snake.game.model;
using snake.game.proto;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PremiumShopScrollItem : ShopProductScrollItem {

    public IAPProduct productTO { get; private set; }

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
            return productTO.currency;
        }
    }

    public override string productId
    {
        get
        {
            return productTO.iapId;
        }
    }

    public override void Init(string productId, Action<string> OnProductClicked)
    {
        productTO = gameConfigHandler.config.products[productId];
        Init(productTO.name, productTO.spriteName, productTO.currency, OnProductClicked);
    }

    protected override string GetPrice()
    {
        // usdPrice holds cents and is split by integer division: 1999 gives "19" and "99", but
        // 1905 gives "19" and "5", so any zero padding must come from the localised format string.
        return string.Format(localisationRepository.GetTranslation("PriceFormat"),
            (productTO.usdPrice / 100).ToString(), (productTO.usdPrice % 100).ToString());
    }
}
