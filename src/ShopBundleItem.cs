/*
 * Shows one time-limited bundle offer made of a gacha and several currencies, runs its purchase
 * and counts down to its end. InitDependencies must come first: it finds the main dialog and
 * subscribes to the purchaser's bundle-success event, which OnDestroy removes. Init reads the
 * bundle and its gacha from config, starts the countdown, wires the purchase button and builds one
 * currency display per bundle currency, adding plus signs a frame later. Every frame, Update tries
 * to swap the configured price for the store's localised one. A completed purchase of this card's
 * product grants the gacha and marks the bundle complete.
 */
using common;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.iap;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class ShopBundleItem : MonoBehaviour
{
    private GlobalContext globalContext;
    private LocalisationRepository localisationRepository;
    private UIHelper uiHelper;
    private GameConfigHandler gameConfigHandler;
    private RootUI rootUI;
    private MainDialog mainDialog;
    private ClockTime clockTime;

    [SerializeField]
    private Button purchaseButton;
    [Header("Close time")]
    [SerializeField]
    private TMPro.TextMeshProUGUI remainingTimeLabel;
    [SerializeField]
    private TMPro.TextMeshProUGUI remainingTimeText;
    private Coroutine remainingTimeRoutine;
    [Header("Bundle Info")]
    [SerializeField]
    private TMPro.TextMeshProUGUI priceText;
    [SerializeField]
    private TMPro.TextMeshProUGUI bundleNameText;
    [Header("Products")]
    [SerializeField]
    private Image gachaImage;
    [SerializeField]
    private TMPro.TextMeshProUGUI gachaNameText;
    [SerializeField]
    private OfferCurrencyDisplay bundleCurrencyPrefab;
    [SerializeField]
    private Transform plusPrefab;
    [SerializeField]
    private Transform bundleCurrencyParent;
    [SerializeField]
    private HorizontalOrVerticalLayoutGroup plusSignLayout;

    private BundleInfoTO bundleInfoTO;
    private BundleProduct bundleProduct;
    private Action<string> onPurchaseComplete;
    private Action<string> onTimeExpired;
    /// <summary>
    /// Set once the store's localised price has been shown; after that UpdatePrice stops polling
    /// the purchaser.
    /// </summary>
    private bool hasChangedToLocalPrice;

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        localisationRepository = globalContext.localisationRepository;
        uiHelper = globalContext.uiHelper;
        gameConfigHandler = globalContext.gameConfigHandler;
        rootUI = globalContext.GetRootUI();
        clockTime = globalContext.serverTime;
        mainDialog = rootUI.GetDialog("MainDialog").GetComponent<MainDialog>();
        // Every bundle card listens; each one acts only on its own product.
        mainDialog.purchaser.purchaseBundleSuccessListerner += OnBundleProductPurchased;
    }

    private void OnDestroy()
    {
        if (mainDialog != null)
        {
            mainDialog.purchaser.purchaseBundleSuccessListerner -= OnBundleProductPurchased;
        }
    }

    public void Init(BundleInfoTO bundleInfoTO, Action<string> onPurchaseComplete = null, Action<string> onTimeExpired = null)
    {
        this.bundleInfoTO = bundleInfoTO;
        this.onPurchaseComplete = onPurchaseComplete;
        this.onTimeExpired = onTimeExpired;

        // A bundle missing from config, or one naming an unknown gacha, leaves the card with no
        // timer, button handler or contents. In the first case bundleProduct stays null, which
        // OnBundleProductPurchased checks before acting.
        if (!gameConfigHandler.config.bundles.TryGetValue(bundleInfoTO.iapId, out bundleProduct))
            return;

        if (!gameConfigHandler.config.availableGatchas.TryGetValue(bundleProduct.gachaId, out GatchaTemplate gachaTemplate))
            return;

        remainingTimeLabel.text = localisationRepository.GetTranslation("OfferEndLabel_BundlePurchaseDialog");
        remainingTimeRoutine = StartCoroutine(UpdateTimeLeft(bundleInfoTO.availableUntilTime));

        // Listeners are cleared first so that calling Init again does not stack purchase handlers.
        purchaseButton.onClick.RemoveAllListeners();
        purchaseButton.onClick.AddListener(OnPurchaseClicked);
        uiHelper.SetControlLabel(purchaseButton.gameObject, "Purchase_BundlePurchaseDialog", localisationRepository);

        bundleNameText.text = localisationRepository.GetProductName(bundleProduct.name);

        string gachaName = localisationRepository.GetGachaName(gachaTemplate.gatchaId);
        gachaNameText.text = string.Format(localisationRepository.GetTranslation("GachaNameFormat"), gachaName);

        uiHelper.SetSpriteImage("HomeScreen", gachaTemplate.spriteName, gachaImage);

        // Only the first created currency display is kept, as the size sample for placing the plus
        // signs.
        Transform firstCurrency = null;
        for (int i = 0; i < bundleProduct.currencies.Count; i++)
        {
            OfferCurrencyDisplay offerCurrencyDisplay = Instantiate(bundleCurrencyPrefab);
            offerCurrencyDisplay.transform.SetParent(bundleCurrencyParent, false);
            offerCurrencyDisplay.InitDependencies(globalContext);
            offerCurrencyDisplay.ShowCurrency(bundleProduct.currencies[i]);

            if (firstCurrency == null)
                firstCurrency = offerCurrencyDisplay.transform;
        }

        // With no currencies, no plus signs are laid out.
        if (firstCurrency != null)
            StartCoroutine(AddPlusSigns(firstCurrency));

    }

    private IEnumerator AddPlusSigns(Transform currencyItem)
    {
        // Waits one frame before reading the first currency display's width, so the displays
        // created in Init are in place under their layout.
        yield return null;

        var currencyBoxLayout = bundleCurrencyParent.GetComponent<HorizontalOrVerticalLayoutGroup>();

        // One plus sign fewer than there are currencies: three currencies get two signs.
        for (int i = 0; i < bundleProduct.currencies.Count - 1; i++)
        {
            var plusSign = Instantiate(plusPrefab);
            plusSign.SetParent(plusSignLayout.transform, false);
        }

        // The plus-sign row steps by one currency width plus the currency row's own spacing; a
        // width of 120 and spacing of 20 give 140.
        plusSignLayout.spacing = currencyItem.GetComponent<RectTransform>().sizeDelta.x + currencyBoxLayout.spacing;

        // As the last sibling, the plus-sign row is drawn after the other children of its parent,
        // and so over them.
        plusSignLayout.transform.SetAsLastSibling();
    }

    private void UpdatePrice()
    {
        if (hasChangedToLocalPrice)
            return;

        Product unityProduct = null;

        // The store product is only requested once the purchaser reports it is initialised; until
        // then the configured price stands.
        if (mainDialog.purchaser.IsInitialized())
            unityProduct = mainDialog.purchaser.GetUnityProduct(bundleInfoTO.iapId);

        if (unityProduct != null)
        {
            hasChangedToLocalPrice = true;
            priceText.text = unityProduct.metadata.localizedPriceString;
        }
        else if (string.IsNullOrEmpty(priceText.text))
        {
            // The configured price is written only while the label is empty, so it is set once
            // rather than every frame. It is split by /100 and %100 into the two placeholders of
            // the PriceFormat text; for an integer value of 499 these are 4 and 99.
            priceText.text = string.Format(localisationRepository.GetTranslation("PriceFormat"), (bundleProduct.usdPrice / 100).ToString(), (bundleProduct.usdPrice % 100).ToString());
        }
    }

    private void Update()
    {
        // Polled every frame because the store can finish initialising after the card is shown.
        UpdatePrice();
    }

    private void OnPurchaseClicked()
    {
        // The button is disabled and a transition dialog shown while the store purchase started
        // here runs.
        purchaseButton.interactable = false;
        rootUI.ShowDialogByDefault<UITransitionDialog>("UI/WaitingToStart/UITransitionDialog");
        mainDialog.purchaser.BuyProductID(bundleInfoTO.iapId);
    }

    /// <summary>
    /// Only a Complete result for this card's bundle grants the gacha and marks the bundle complete in the local player
    /// data.
    /// </summary>
    private void OnBundleProductPurchased(string productId, string gachaTemplateId, PurchaseProcessingResult result)
    {
        // Every bundle card receives this event, so the product id check ignores other cards'
        // purchases, and the null check covers cards whose Init stopped early.
        if (result == PurchaseProcessingResult.Complete && bundleProduct != null && productId == bundleProduct.iapId)
        {
            mainDialog.gachaPurchaser.BuyGacha(gachaTemplateId, productId);
            globalContext.GetLocalPlayer().player.additionalInfo.bundles[productId].state = snake.game.model.BundleState.Complete;
            onPurchaseComplete?.Invoke(productId);
        }
    }

    private IEnumerator UpdateTimeLeft(long endTimeMS)
    {
        DateTime startTime = DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
        DateTime endTime = DateUtils.UnixMsToDateTime(endTimeMS);

        // A span already at or below zero skips the loop and expires the offer at once.
        TimeSpan span = endTime.Subtract(startTime);

        while (span.Ticks > 0)
        {
            // Beyond one day the span goes through TimeFormatHelper and refreshes every 10 s.
            // Below that it shows a clock refreshed every 0.5 s, so 5 h 3 min 9 s reads 05:03:09.
            if (span.TotalDays > 1)
            {
                remainingTimeText.text = TimeFormatHelper.FormatTimeSpan(span, localisationRepository);
                yield return new WaitForSeconds(10);
            }
            else
            {
                remainingTimeText.text = span.Hours.ToString("D2") + ":" + span.Minutes.ToString("D2") + ":" + span.Seconds.ToString("D2");
                yield return new WaitForSeconds(0.5f);
            }

            // Re-measured from the server clock after each wait, so waits that run long do not
            // drift the countdown.
            DateTime currentTime = DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
            span = endTime.Subtract(currentTime);
        }

        remainingTimeRoutine = null;

        // On expiry the time text is blanked and the owner receives the bundle's iap id.
        remainingTimeText.text = string.Empty;

        onTimeExpired?.Invoke(bundleInfoTO.iapId);
    }
}
