/*
 * Connects the game to the Unity IAP store. It registers the configured products and bundles,
 * starts purchases, and sends each store transaction's receipt to the game server together with
 * the player's currencies before and after the top-up. The store transaction is confirmed and the
 * new currencies are applied only once the server replies. The store objects are static, so one
 * initialization serves every later Purchaser. Each instance still needs InitializePurchasing,
 * which sets its catalogues and context and makes it the active purchaser. Failures end in a
 * localized popup that also closes the purchase transition dialog.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Purchasing;

using JsonFx.Json;

using common;

using snake.game.proto;
using snake.gameconfig.iap;
using snake.game.model;

using protobuf;

/// <summary>
/// Unity IAP store listener. Purchases are validated on the game server before they are confirmed.
/// </summary>
public class Purchaser : IStoreListener
{
    // Unity IAP objects 
    private static IStoreController storeController;
    /// <summary>
    /// This is set together with storeController in OnInitialized and used only to reach the Apple
    /// extension when restoring purchases.
    /// </summary>
    private static IExtensionProvider storeExtensionProvider;
    /// <summary>
    /// The store keeps the listener it was initialized with; its callbacks are handed on to the
    /// Purchaser that asked last, so results reach the current screens.
    /// </summary>
    private static Purchaser activePurchaser;

    /// <summary>
    /// Keys are compared with the store product id in ProcessPurchase, so they must match the ids
    /// registered with the store.
    /// </summary>
    private Dictionary<string, IAPProduct> products = null;
    private Dictionary<string, BundleProduct> bundles = null;
    private GlobalContext globalContext;

    /// <summary>
    /// Called with the store product id and Complete, but only after the server accepts the
    /// purchase.
    /// </summary>
    public Action<string, PurchaseProcessingResult> purchaseIAPProductSuccessListener;
    /// <summary>
    /// Called with the store product id, the bundle's gachaId and Complete after the server accepts
    /// the bundle purchase.
    /// </summary>
    public Action<string, string, PurchaseProcessingResult> purchaseBundleSuccessListerner;

    private Action successInitCallback;
    /// <summary>
    /// Replaced on each BuyProductID call and run every time the transition dialog is closed,
    /// because it is never cleared.
    /// </summary>
    private MNPopup.MNPopupAction closePurchaseTransitionCallback;

    public Purchaser(){}

    /// <summary>
    /// The instance becomes the active purchaser before the initialization check, so a later caller
    /// takes over the store callbacks even though the store is not rebuilt. If the store is already
    /// initialized, the method returns without invoking successInitCallback.
    /// </summary>
    public void InitializePurchasing(
        Dictionary<string, IAPProduct> products, 
        Dictionary<string, BundleProduct> bundles, 
        GlobalContext globalContext,      
        Action successInitCallback = null
        )
    {
        
        this.products = products;
        this.bundles = bundles;
        this.globalContext = globalContext;

        this.successInitCallback = successInitCallback;
        activePurchaser = this;

        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (var iapProduct in products.Values)
        {
            // Products flagged isConsumable register as consumable and all others as
            // non-consumable, while every bundle registers as consumable.
            if (iapProduct.isConsumable)
            {
                builder.AddProduct(iapProduct.iapId, ProductType.Consumable);
            }
            else
            {
                builder.AddProduct(iapProduct.iapId, ProductType.NonConsumable);
            }
        }

        foreach (var product in bundles.Values)
        {
            builder.AddProduct(product.iapId, ProductType.Consumable);
        }

        // This runs asynchronously, and the result arrives later through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);      
    }

    public bool IsInitialized()
    {
        // Both fields are assigned only together in OnInitialized, so a null in either means
        // initialization has not succeeded.
        return storeController != null && storeExtensionProvider != null;
    }

    public void BuyProductID(string productId, MNPopup.MNPopupAction closePurchaseTransitionCallback = null)
    {
        // The callback is stored first, so the failure popups below also run it, since
        // ShowNativePopup closes the transition screen.
        this.closePurchaseTransitionCallback = closePurchaseTransitionCallback;

        if (IsInitialized())
        {
            Product product = storeController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                FPLogger.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later through ProcessPurchase on success or OnPurchaseFailed
                // on failure.
                storeController.InitiatePurchase(product);
            }
            else
            {
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_IdNotFoundMessage");
            }
        }
        else
        {
            ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_NotInitialisedMessage");
        }
    }

    public Product GetUnityProduct(string productId)
    {
        if (IsInitialized())
        {
            // Returns null before initialization, and also when the id is unknown to the store.
            return storeController.products.WithID(productId);
        }
        return null;
    }

    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            FPLogger.Warn("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            FPLogger.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = storeExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases
                // are available to be restored.
				FPLogger.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            FPLogger.Warn("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Overall Purchasing system, configured with products for this application.
        FPLogger.Log("OnInitialized: PASS");

        // Store specific subsystem, for accessing device-specific store 
        // features.
        storeController = controller;
        storeExtensionProvider = extensions;
        // This runs the callback of the instance that last called InitializePurchasing, which may
        // not be this one.
        if (activePurchaser.successInitCallback != null)
        {
            activePurchaser.successInitCallback();
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Only logged. IsInitialized stays false, so later purchases show the not-initialized
        // popup.
        FPLogger.Log("OnInitialized: Failed. Reason: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Forwards the call so that the active purchaser's catalogues, context and listeners
        // handle the transaction.
        if (activePurchaser != this)
        {
            return activePurchaser.ProcessPurchase(args);
        }
        if (products.ContainsKey(args.purchasedProduct.definition.id))
        {
            return PurchaseProcessIAPProductResult(products[args.purchasedProduct.definition.id], args);
        }

        if (bundles.ContainsKey(args.purchasedProduct.definition.id))
        {
            return PurchaseProcessBundleProductResult(bundles[args.purchasedProduct.definition.id], args);
        }

        // Ids that match neither a product nor a bundle are completed at once, without server
        // validation.
        return PurchaseProcessingResult.Complete;
    }

    private PurchaseProcessingResult PurchaseProcessIAPProductResult(IAPProduct product, PurchaseEventArgs args)
    {
        IAPReceipt receipt = JsonReader.Deserialize<IAPReceipt>(args.purchasedProduct.receipt);
        UserProfile localUserProfile = globalContext.GetLocalPlayer();

        // There are two separate copies. The before copy is what the server is told the player
        // had, the after copy gets the product's currency added, and the live profile stays
        // unchanged until the server accepts.
        var currenciesBefore = Cloner.Clone(localUserProfile.player.coreInfo.currencies);
        var currenciesAfter = Cloner.Clone(localUserProfile.player.coreInfo.currencies);

        Currency productCurrency = product.currency;
        // A product without a currency sends identical before and after lists.
        if (productCurrency != null)
        {
            globalContext.playerBasicService.TopupCurrency(currenciesAfter, productCurrency);
        }

        // Validate receipt on server.
        ProcessInAppPurchaseCommand command = new ProcessInAppPurchaseCommand(
             receipt, new List<Currency>(currenciesBefore.Values), new List<Currency>(currenciesAfter.Values), product, null);

        // Runs when the server answers. Only NoError and AlreadyProcessed confirm the pending
        // store purchase, while UnknownStore and other statuses only show a popup and leave the
        // transaction unconfirmed.
        command.OnResponded = (RespProcessInAppPurchase resp) =>
        {
            if (resp.status == ProcessInAppPurchaseRespStatus.NoError)
            {
                storeController.ConfirmPendingPurchase(args.purchasedProduct);

                List<Currency> currencies = new List<Currency>();
                currencies.Add(product.currency);              
				globalContext.analyticsHelper.LogEventIAP(product.iapId, product.name, product.usdPrice, currencies, args.purchasedProduct.receipt, args.purchasedProduct.transactionID);
                // Applies the after values computed before the request instead of topping up
                // again.
                globalContext.GetLocalPlayer().player.coreInfo.currencies = currenciesAfter;

                ClosePurchaseTransitionScreen();

                if (purchaseIAPProductSuccessListener != null)
                {
                    purchaseIAPProductSuccessListener(args.purchasedProduct.definition.id, PurchaseProcessingResult.Complete);
                }
                
            }
            else if (resp.status == ProcessInAppPurchaseRespStatus.AlreadyProcessed)
            {
                // The popup closes the transition screen, but the product success listener is not
                // called in this branch.
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_AlreadyProcessedMessage");
                storeController.ConfirmPendingPurchase(args.purchasedProduct);
            }
            else if (resp.status == ProcessInAppPurchaseRespStatus.UnknownStore)
            {
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_UnknownStoreMessage");
            }
            else
            {
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_ValidationFailureMessagePrefix");
            }
        };

        globalContext.GetGameRpcService().ExecuteCmd(command, false);

        // Pending keeps the store transaction open until ConfirmPendingPurchase runs in the
        // response handler.
        return PurchaseProcessingResult.Pending;
    }

    private PurchaseProcessingResult PurchaseProcessBundleProductResult(BundleProduct bundleProduct, PurchaseEventArgs args)
    {
        IAPReceipt receipt = JsonReader.Deserialize<IAPReceipt>(args.purchasedProduct.receipt);
        UserProfile localUserProfile = globalContext.GetLocalPlayer();

        // This is the live currency set, and only its clones are modified until the server
        // replies.
        var beforeCurrencies = localUserProfile.player.coreInfo.currencies;
        var currenciesBefore = Cloner.Clone(beforeCurrencies);
        var currenciesAfter = Cloner.Clone(beforeCurrencies);

        // Each currency in the bundle is topped up in turn; for example, a bundle of coins and
        // gems changes both in currenciesAfter.
        foreach (Currency c in bundleProduct.currencies)
        {
            globalContext.playerBasicService.TopupCurrency(currenciesAfter, c);
        }

        // No single product is passed here; the bundle is identified by its iapId instead.
        ProcessInAppPurchaseCommand command = new ProcessInAppPurchaseCommand(
               receipt, new List<Currency>(currenciesBefore.Values), new List<Currency>(currenciesAfter.Values), null, bundleProduct.iapId);

        command.OnResponded = (RespProcessInAppPurchase resp) =>
        {
            if (resp.status == ProcessInAppPurchaseRespStatus.NoError)
            {
                storeController.ConfirmPendingPurchase(args.purchasedProduct);
                globalContext.analyticsHelper.LogEventIAP(bundleProduct.iapId, bundleProduct.name, bundleProduct.usdPrice, bundleProduct.currencies, args.purchasedProduct.receipt, args.purchasedProduct.transactionID);
                
                localUserProfile.player.coreInfo.currencies = currenciesAfter;
                // Marks the bundle as purchased in the local profile under its iapId.
                localUserProfile.player.additionalInfo.bundles[bundleProduct.iapId].state = BundleState.Purchased;
                ClosePurchaseTransitionScreen();

                if (purchaseBundleSuccessListerner != null)
                {
                    purchaseBundleSuccessListerner(args.purchasedProduct.definition.id, bundleProduct.gachaId, PurchaseProcessingResult.Complete);
                }
                return;
            }
            else if (resp.status == ProcessInAppPurchaseRespStatus.AlreadyProcessed)
            {
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_AlreadyProcessedMessage");
                storeController.ConfirmPendingPurchase(args.purchasedProduct);
            }
            else if (resp.status == ProcessInAppPurchaseRespStatus.UnknownStore)
            {
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_UnknownStoreMessage");
            }
            else if(resp.status == ProcessInAppPurchaseRespStatus.UnavailableBundle)
            {
                // This status is handled only for bundles; a single product with it falls through
                // to the generic validation message.
                ShowNativePopup("BuyProduct_FailureTitle", "BuyBundle_UnavailableBundle");
            }
            else
            {
                ShowNativePopup("BuyProduct_FailureTitle", "BuyProduct_ValidationFailureMessagePrefix");
            }
        };

        globalContext.GetGameRpcService().ExecuteCmd(command, false);

        return PurchaseProcessingResult.Pending;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Forwards to the active purchaser so its popup and context are used.
        if (activePurchaser != this)
        {
            activePurchaser.OnPurchaseFailed(product, failureReason);
            return;
        }
        string formatPattern = globalContext.localisationRepository.GetTranslation("BuyProduct_FailedMessageFormat");
        // The localized format receives the store-specific product id as argument 0 and the
        // failure reason as argument 1.
        string rawMessage = string.Format(formatPattern, product.definition.storeSpecificId, failureReason);
        
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        ShowNativePopup("BuyProduct_FailureTitle", null, rawMessage);
       
    }

    /// <summary>
    /// Always closes the transition screen first. The message is the translated messageId, the raw
    /// text, or both joined by a space; for example, a null messageId with rawMessage "x" gives
    /// "x".
    /// </summary>
    private void ShowNativePopup(string titleId, string messageId, string rawMessage = null)
    {
        ClosePurchaseTransitionScreen();

        string title = globalContext.localisationRepository.GetTranslation(titleId);

        string message = messageId != null ? globalContext.localisationRepository.GetTranslation(messageId) : string.Empty;
        if (rawMessage != null)
        {
            message = string.IsNullOrEmpty(message) ? rawMessage : message + " " + rawMessage;
        }
           
        string okText = globalContext.localisationRepository.GetTranslation("OK_Default");

        MNPopupHelper.ShowMNPopup(title, message, okText, null);
    }

    private void ClosePurchaseTransitionScreen()
    {       
        // The dialog is closed by name before the stored callback runs, so the callback sees the
        // transition screen already gone.
        globalContext.GetRootUI().CloseDialog("UITransitionDialog");
        if (closePurchaseTransitionCallback != null)
        {
            closePurchaseTransitionCallback();
        }
    }
}
