/*
 * Shows one bundle offer in a dialog. InitDependencies caches services from the shared context and
 * passes that context to the embedded bundle item, and it must run before Init. Init wires the
 * cancel button, sets the localised labels and hands the bundle data to the item.
 */
using common;
using snake.game.model;
using snake.game.proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BundlePurchaseDialog : GameUIDialog {

    private GlobalContext globalContext;
    private LocalisationRepository localisationRepository;
    private UIHelper uiHelper;
    private GameConfigHandler gameConfigHandler;
    private RootUI rootUI;
    private ClockTime clockTime;

    [SerializeField]
    private ShopBundleItem shopBundleItem;

    [SerializeField]
    private Button closeButton;
    [SerializeField]
    private Button purchaseButton;
    [SerializeField]
    private TextMeshProUGUI specialOfferLabel;

    private bool hasChangedToLocalPrice = false;

    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.localisationRepository = globalContext.localisationRepository;
        this.uiHelper = globalContext.uiHelper;
        this.gameConfigHandler = globalContext.gameConfigHandler;
        this.rootUI = globalContext.GetRootUI();
        this.clockTime = globalContext.serverTime;
        this.shopBundleItem.InitDependencies(globalContext);
    }

    public void Init(BundleInfoTO bundleInfoTO)
    {
        // Clearing the listeners first stops repeated Init calls from stacking several Close
        // handlers on one button.
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(Close);
        uiHelper.SetControlLabel(closeButton.gameObject, "Cancel_BundlePurchaseDialog", localisationRepository);
        specialOfferLabel.text = localisationRepository.GetTranslation("SpecialOffer_BundlePurchaseDialog");

        // The same handler is passed for both item callbacks, so either one closes the dialog; the
        // product id it receives is ignored.
        shopBundleItem.Init(bundleInfoTO, OnNoLongerActive, OnNoLongerActive);
    }

    private void OnNoLongerActive(string productId)
    {
        Close();
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "BundlePurchaseDialog";
    }
}
