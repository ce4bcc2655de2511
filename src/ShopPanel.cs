/*
 * Builds the shop's item lists and routes purchases. InitPanel caches services and starts the
 * store purchaser with a callback that refreshes local prices. It then creates scroll items for
 * boosts, premium store products, premium-priced currency packs and currently available bundles,
 * each list in its own sort order. Clicks come back here: store products go to the purchaser,
 * whose success listener triggers the currency animation, while currency packs and boosts first
 * show a confirmation popup and then apply through the game logic handler. Items are kept in
 * dictionaries by id so that later prices, boost redraws, bundle removal and animations can find
 * them.
 */
using System.Collections.Generic;

using common;

using DG.Tweening;

using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.iap;

using TMPro;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

internal class ShopPanel : UIDialogCanvasPanel
{
    private RootUI rootUI;
    private GameConfigHandler gameConfigHandler;
    private UserProfile localPlayer;
    private LocalisationRepository localisationRepository;
    private PlayerBasicService playerBasicService;
    private GameLogicHandler gameLogicHandler;
    private ClockTime clockTime;
    private FyberComponent fyberComponent;
    private Purchaser purchaser;

    [SerializeField]
    private AutoScroller autoScroller;

    [Header("Shop items")]
    [SerializeField]
    private Transform premiumItemParent;
    [SerializeField]
    private ShopProductScrollItem premiumPrefab;

    [SerializeField]
    private Transform currencyPurchaseParent;
    [SerializeField]
    private ShopProductScrollItem currencyPurchasePrefab;

    public GachaShop gachaShop;
    [Header("Currency Boosts")]
    [SerializeField]
    private Transform currencyBoostParent;
    [SerializeField]
    private ShopBoostCurrencyScrollItem currencyBoostPrefabElement;

    [Header("Bundles")]
    [SerializeField]
    private ShopBundleItem bundleElementPrefab;
    [SerializeField]
    private Transform bundleElementParent;

    [Header("Labels")]
    [SerializeField]
    private TextMeshProUGUI gachaLabel;
    [SerializeField]
    private TextMeshProUGUI premiumLabel;

    /// <summary>
    /// Keyed by boost id; RefreshAllBoosts redraws every entry after a boost changes.
    /// </summary>
    private Dictionary<string, ShopBoostCurrencyScrollItem> boostCurrencyItems = new Dictionary<string, ShopBoostCurrencyScrollItem>();
    /// <summary>
    /// Holds both premium store products (by store id) and currency packs (by pack id), so ids must
    /// differ across both kinds, because Dictionary.Add throws on a repeated key.
    /// </summary>
    private Dictionary<string, ShopProductScrollItem> productItems = new Dictionary<string, ShopProductScrollItem>();
    /// <summary>
    /// Keyed by store id; RemoveBundle deletes both the item object and its entry.
    /// </summary>
    private Dictionary<string, ShopBundleItem> bundleItems = new Dictionary<string, ShopBundleItem>();

    protected override void InitPanel()
    {
        localPlayer = globalContext.GetLocalPlayer();
        localisationRepository = globalContext.localisationRepository;
        gameConfigHandler = globalContext.gameConfigHandler;
        playerBasicService = globalContext.playerBasicService;
        gameLogicHandler = globalContext.GetGameLogicHandler();
        clockTime = globalContext.serverTime;
        rootUI = globalContext.GetRootUI();
        fyberComponent = globalContext.fyberComponent;

        gachaShop.InitDependencies(globalContext);
        gachaShop.Init(mainDialog.gachaPurchaser);

        purchaser = mainDialog.purchaser;
        // The purchaser belongs to the main dialog, and UpdateProductsLocalPrice is handed over as
        // a callback, so the price labels refresh when the purchaser invokes it.
        purchaser.InitializePurchasing(
            gameConfigHandler.config.products,
            gameConfigHandler.config.bundles,
            globalContext,
            UpdateProductsLocalPrice); 

        // Store purchase results arrive in OnProductPurchased, which animates only completed ones.
        purchaser.purchaseIAPProductSuccessListener = OnProductPurchased;


        gachaLabel.text = localisationRepository.GetTranslation("GachaHeader_ShopPanel");
        premiumLabel.text = localisationRepository.GetTranslation("PremiumHeader_ShopPanel");

        // Boosts
        List<CurrencyBoostTemplate> currencyBoosts = new List<CurrencyBoostTemplate>();
        foreach (var currencyBoost in gameConfigHandler.config.currencyBoost.Values)
        {
            // Only boosts flagged for the shop are listed, ordered by their displayOrder value.
            if (currencyBoost.displayInShop)
                currencyBoosts.Add(currencyBoost);
            
        }
        currencyBoosts.Sort((a, b) => { return a.displayOrder.CompareTo(b.displayOrder); });

        for (int i = 0; i < currencyBoosts.Count; ++i)
        {
            boostCurrencyItems.Add(currencyBoosts[i].id, AddCurrencyBoost(currencyBoosts[i], currencyBoostParent));
        }

        // IAP products
        List<IAPProduct> iapProducts = new List<IAPProduct>();
        foreach (var product in gameConfigHandler.config.products.Values)
        {
            // Looks up the currency each product grants; only products granting Premium go into
            // this list, cheapest USD price first.
            var currencyType = gameConfigHandler.config.currencies[product.currency.currencyTemplateId].currencyType;

            if (currencyType == CurrencyType.Premium)
                iapProducts.Add(product);
        }
        iapProducts.Sort((a, b) => { return a.usdPrice.CompareTo(b.usdPrice); });

        for (int i = 0; i < iapProducts.Count; ++i)
        {
            AddPremiumProduct(iapProducts[i], premiumItemParent);
        }

        var purchaseCurrencyItemList = new List<ShopCurrencyItem>(gameConfigHandler.config.shopCurrencyItems.Values);
        // Currency packs are listed cheapest premium cost first.
        purchaseCurrencyItemList.Sort((a, b) => { return a.premiumCost.CompareTo(b.premiumCost); });

        for (int i = 0; i < purchaseCurrencyItemList.Count; ++i)
        {
            AddCurrencyPurchaseProduct(purchaseCurrencyItemList[i], currencyPurchaseParent);
        }

        var filteredShopBundles = new List<BundleInfoTO>();
        foreach (var bundle in localPlayer.player.additionalInfo.bundles.Values)
        {
            // Bundles come from the player's own data rather than from config and are filtered by
            // server time; the one ending soonest comes first.
            if (bundle.IsAvailable(globalContext.serverTime))
                filteredShopBundles.Add(bundle);
        }
        filteredShopBundles.Sort((a, b) => { return a.availableUntilTime.CompareTo(b.availableUntilTime); });

        for (int i = 0; i < filteredShopBundles.Count; ++i)
        {
            AddBundleProduct(filteredShopBundles[i], bundleElementParent);
        }
    }

    private ShopBoostCurrencyScrollItem AddCurrencyBoost(CurrencyBoostTemplate currencyBoost, Transform parent)
    {
        var itemGo = Instantiate(currencyBoostPrefabElement);
        itemGo.transform.SetParent(parent, false);

        itemGo.InitDependencies(globalContext);
        // Each boost item gets both the click handler and RefreshAllBoosts, so any item can
        // trigger a redraw of all boost items.
        itemGo.Init(
            currencyBoost,
            OnCurrencyBoostClicked,
            RefreshAllBoosts);

        return itemGo;
    }
    private void AddPremiumProduct(IAPProduct product, Transform parent)
    {
        var itemGo = Instantiate(premiumPrefab);
        itemGo.transform.SetParent(parent, false);

        itemGo.InitDependencies(globalContext);
        itemGo.Init(product.iapId, OnIAPProductClicked);

        // Stored by store id so that price updates, scroll snapping and animations can find the
        // item later.
        productItems.Add(product.iapId, itemGo);
    }

    private void AddCurrencyPurchaseProduct(ShopCurrencyItem product, Transform parent)
    {
        var itemGo = Instantiate(currencyPurchasePrefab);
        itemGo.transform.SetParent(parent, false);

        itemGo.InitDependencies(globalContext);
        itemGo.Init(product.id, OnCurrencyPurchaseProductClicked);

        productItems.Add(product.id, itemGo);
    }

    private void AddBundleProduct(BundleInfoTO bundleInfo, Transform parent)
    {
        var instancedItem = Instantiate(bundleElementPrefab);
        instancedItem.transform.SetParent(parent, false);

        instancedItem.InitDependencies(globalContext);
        // RemoveBundle is passed for both callbacks, so either event removes the bundle item from
        // the list.
        instancedItem.Init(
            bundleInfo,
            RemoveBundle,
            RemoveBundle);

        bundleItems.Add(bundleInfo.iapId, instancedItem);
    }

    /// <summary>
    /// Ids with no item are ignored, so a second removal for the same bundle does nothing.
    /// </summary>
    private void RemoveBundle(string bundleProductId)
    {
        ShopBundleItem purchaseBundleItem;
        if (bundleItems.TryGetValue(bundleProductId, out purchaseBundleItem))
        {
            Destroy(purchaseBundleItem.gameObject);
            bundleItems.Remove(bundleProductId);
        }
    }

    

    /// <summary>
    /// Also covers currency packs; any item for which the purchaser returns no store product keeps
    /// its current price label.
    /// </summary>
    private void UpdateProductsLocalPrice()
    {
        foreach (var itemPair in productItems)
        {
            var unityProduct = purchaser.GetUnityProduct(itemPair.Value.productId);
            if (unityProduct != null)
                itemPair.Value.UpdatePrice(unityProduct.metadata.localizedPriceString);
        }
    }

    /// <summary>
    /// Snaps the list to the clicked item, shows the transition dialog and starts the store
    /// purchase; the outcome arrives later in OnProductPurchased.
    /// </summary>
    private void OnIAPProductClicked(string productId)
    {
        ShopProductScrollItem scrollItem;
        if (productItems.TryGetValue(productId, out scrollItem))
            autoScroller.SnapToElement(scrollItem.transform as RectTransform);

        var confirmationPopup = rootUI.ShowDialogByDefault<UITransitionDialog>("UI/WaitingToStart/UITransitionDialog");

        purchaser.BuyProductID(productId);
    }

    private void OnCurrencyPurchaseProductClicked(string productId)
    {
        ShopCurrencyItem shopCurrencyItem;

        ShopProductScrollItem scrollItem;
        if (productItems.TryGetValue(productId, out scrollItem))
            autoScroller.SnapToElement(scrollItem.transform as RectTransform);

        if (gameConfigHandler.config.shopCurrencyItems.TryGetValue(productId, out shopCurrencyItem))
        {
            // Fills the confirmation text with the pack amount, the currency name and the premium
            // cost, in the argument order the translated format string expects.
            string purchaseMessage = string.Format(
                localisationRepository.GetTranslation("PurchaseCurrencyConfirmation_ShopPanel"),
                shopCurrencyItem.currency.amount,
                localisationRepository.GetCurrencyName(shopCurrencyItem.currency.currencyTemplateId),
                shopCurrencyItem.premiumCost);

            var purchaseConfirmation = rootUI.ShowPurchaseConfirmationPopup();
            purchaseConfirmation.Init(
                localisationRepository.GetTranslation("PurchaseConfirmation_PurchaseConfirmationPopup"),
                purchaseMessage,
                CurrencyType.Premium,
                () =>
                {
                    // Applies the purchase before animating, because AnimateAddedCurrency derives
                    // the starting amount from the updated balance.
                    gameLogicHandler.BuyShopCurrency(localPlayer, shopCurrencyItem);

                    AnimateAddedCurrency(productId);
                },
                null,
                shopCurrencyItem.premiumCost,
                false);
        }
    }

    private void OnCurrencyBoostClicked(
        CurrencyBoostTemplate currencyBoost,
        ShopBoostCurrencyScrollItem currencyBoostScrollItem)
    {
        // Nothing happens when the boost is not available to the player at the current server
        // time.
        if (playerBasicService.IsCurrencyBoostAvailable(localPlayer.player.additionalInfo, currencyBoost, clockTime))
        {
            
            
            // Maps the boosted currency type to its template id for the currency name lookup.
            string currenTemplateId = CurrencyHelper.CurrencyTemplateId(currencyBoost.boostedCurrency);
            // D2 pads the percentage to two digits, e.g. 5 becomes 05, and boostDurationMins
            // becomes a TimeSpan before formatting, e.g. 90 becomes one hour thirty minutes.
            string purchaseMessage = string.Format(
                localisationRepository.GetTranslation("BoostPurchaseConfirmation_ShopPanel"),
                        currencyBoost.boostPercentage.ToString("D2"),
                        localisationRepository.GetCurrencyName(currenTemplateId).ToUpper(),
                        TimeFormatHelper.FormatTimeSpanText(new System.TimeSpan(0, currencyBoost.boostDurationMins, 0), localisationRepository));

            var purchaseConfirmation = rootUI.ShowPurchaseConfirmationPopup();
            purchaseConfirmation.Init(
                localisationRepository.GetTranslation("PurchaseConfirmation_PurchaseConfirmationPopup"),
                purchaseMessage,
                CurrencyType.Premium,
                ()=>
                {
                    // A boost costing no premium is granted only when the video callback runs,
                    // while a paid boost is applied at once.
                    if (currencyBoost.costPremium == 0)
                        fyberComponent.ShowVideo(() =>
                        {
                            AddCurrencyBoost(currencyBoost);
                        }, null);
                    else AddCurrencyBoost(currencyBoost);
                },
                null,
                currencyBoost.costPremium,
                false);
           
        }
    }

    /// <summary>
    /// Passes RefreshAllBoosts as the completion callback so that every boost item updates after
    /// the change.
    /// </summary>
    private void AddCurrencyBoost(CurrencyBoostTemplate currencyBoost)
    {
        gameLogicHandler.AddCurrencyBoost(localPlayer, currencyBoost, RefreshAllBoosts);
    }

    private void RefreshAllBoosts()
    {
        foreach (var itemPair in boostCurrencyItems)
            itemPair.Value.UpdateDisplay();
            
    }

    /// <summary>
    /// Compares the cost with the player's total available premium; an equal amount counts as
    /// enough.
    /// </summary>
    private bool DoesPlayerHaveEnoughPremium(int costPremium)
    {
        return costPremium <= globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Premium);
    }

    private void OnProductPurchased(string productId, PurchaseProcessingResult result)
    {
        FPLogger.Log("Shop panel received OnProductPurchased");
        // Other results are only logged.
        if (result == PurchaseProcessingResult.Complete)
        {
            AnimateAddedCurrency(productId);
        }
    }

    private void AnimateAddedCurrency(string productId)
    {
        // The animation plays on the main dialog; if that dialog is not found, nothing is
        // animated.
        GameObject mainDialogGo = globalContext.GetRootUI().GetDialog("MainDialog");
        if (mainDialogGo != null)
        {
            var mainDialog = mainDialogGo.GetComponent<MainDialog>();
            ShopProductScrollItem iapItem;
            if (productItems.TryGetValue(productId, out iapItem) && iapItem != null)
            {
                var destination = iapItem.GetComponent<RectTransform>();
                // Reads the player's balance of the item's currency, which already includes the
                // purchase.
                Currency coinsCurrency = localPlayer.player.coreInfo.currencies[iapItem.currency.currencyTemplateId];
                CurrencyTemplate currencyTemplate = gameConfigHandler.config.currencies[iapItem.currency.currencyTemplateId];
                // The change runs from the balance minus the item amount up to the balance, e.g.
                // 250 coins after buying 100 gives 150 to 250.
                var currencyChange = new CurrencyChange(currencyTemplate.currencyType, coinsCurrency.amount - iapItem.currency.amount, coinsCurrency.amount);
                mainDialog.AnimateCurrencyPieces(destination, currencyChange);
            }
        }
    }


    /// <summary>
    /// This panel's notification state comes entirely from the gacha shop.
    /// </summary>
    public override void UpdateNotifications()
    {
        gachaShop.UpdateNotifications();
    }

    public override bool HasNotifications()
    {
        return gachaShop.HasNotifications();
    }
}
