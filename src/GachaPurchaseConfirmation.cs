/*
 * Shows a popup that confirms a gacha purchase. It fills in the gacha's name, image and contents,
 * the price label and the icon of the currency paid with, and enables the OK button only when the
 * gacha is free or the player has enough of the required currency. InitDependencies must run
 * before Init, because Init reads the cached services, config and local player. Init registers
 * both callbacks. Closing through the overridden Close runs the cancel callback, while the OK path
 * closes through the base Close and skips it.
 */
using System;
using snake.game.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class GachaPurchaseConfirmation : UIPopup
{
    LocalisationRepository localisationRepository;
    UIHelper uiHelper;
    GameConfig gameConfig;
    PlayerBasicService playerBasicService;
    UserProfile localPlayer;

    [Header("Gacha")]
    [SerializeField] TextMeshProUGUI gachaNameText;
    [SerializeField] Image gachaImage;

    [Header("OK button")]
    [SerializeField] Button okButton;
    [SerializeField] TextMeshProUGUI priceLabel;
    [SerializeField] Image purchaseCurrencyIcon;
    /// <summary>
    /// Stored by Init and run by the Close override, so any close other than the OK path reports a
    /// cancel.
    /// </summary>
    Action cancelAction;

    [Header("Currency amount bars")]
    [SerializeField] TextMeshProUGUI heroXPLabel;
    [SerializeField] TextMeshProUGUI skinPieceLabel;
    [SerializeField] TextMeshProUGUI stardustLabel;
    [SerializeField] Image stardustImage;
    [SerializeField] TextMeshProUGUI heroXPValueText;
    [SerializeField] TextMeshProUGUI skinPieceValueText;
    [SerializeField] TextMeshProUGUI stardustValueText;

    [Header("Text labels")]
    [SerializeField] TextMeshProUGUI chanceToUnlockTitle;
    [SerializeField] TextMeshProUGUI rareHeroLabel;
    [SerializeField] TextMeshProUGUI newIconLabel;
    [SerializeField] TextMeshProUGUI heroSkinLabel;


    public override void InitDependencies(GlobalContext globalContext)
    {
        localisationRepository = globalContext.localisationRepository;
        uiHelper = globalContext.uiHelper;
        gameConfig = globalContext.gameConfigHandler.config;
        playerBasicService = globalContext.playerBasicService;
        localPlayer = globalContext.GetLocalPlayer();
    }

    public void Init(GatchaTemplate gachaTemplate, Action OnOKPressed, Action OnCancelPressed)
    {
        cancelAction = OnCancelPressed;
        // Button label
        int gachaPrice = gachaTemplate.GetRequiredCurrency().amount;
        // A price of zero or below counts as free. The label then shows the translated "Free" text
        // and the currency icon is hidden.
        bool isFree = gachaPrice <= 0;
        string priceLabelText = isFree ? localisationRepository.GetTranslation("Free") : gachaPrice.ToString();
        // Compares the player's total of the gacha's required currency type with the price. For
        // example, 90 available against a price of 100 gives false, and the OK button below is
        // then disabled with a red price.
        bool playerCanAfford = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, gachaTemplate.requiredCurrencyType) >= gachaPrice;
        
        priceLabel.text     = priceLabelText;
        gachaNameText.text  = localisationRepository.GetGachaName(gachaTemplate.gatchaId);

        CurrencyTemplate icon = gameConfig.currencies[CurrencyHelper.CurrencyTemplateId(CurrencyType.Stardusts)];
        uiHelper.SetSpriteImage("HomeScreen", gachaTemplate.spriteName, gachaImage);
        uiHelper.SetSpriteImage(icon.spritesheetName, icon.icon, stardustImage);

        heroXPLabel.text = localisationRepository.GetTranslation("HeroXP_Currency");
        skinPieceLabel.text = localisationRepository.GetTranslation("SkinPiece_Currency");
        stardustLabel.text = localisationRepository.GetCurrencyName(CurrencyHelper.CurrencyTemplateId(CurrencyType.Stardusts));
        stardustValueText.text = gachaTemplate.containedStardust;
        skinPieceValueText.text = gachaTemplate.containedSkinPieces;
        heroXPValueText.text = gachaTemplate.containedHeroXP;

        // The key for the chance title is built from the gacha id, so each gacha needs its own
        // translation entry.
        chanceToUnlockTitle.text = localisationRepository.GetTranslation(gachaTemplate.gatchaId + "_Chance_GachaPurchaseConfirmation");
        rareHeroLabel.text = localisationRepository.GetTranslation("UnlockHeroes_GachaPurchaseConfirmation");
        newIconLabel.text = localisationRepository.GetTranslation("UnlockIcons_GachaPurchaseConfirmation");
        heroSkinLabel.text = localisationRepository.GetTranslation("UnlockSkins_GachaPurchaseConfirmation");
        
        // OK and cancel buttons
        if (isFree || playerCanAfford)
        {
            priceLabel.color = Color.white;
            okButton.interactable = true;
            if (OnOKPressed != null)
                okButton.onClick.AddListener(() => OnOKPressed());
        }
        else
        {
            priceLabel.color = Color.red;
            okButton.interactable = false;
        }
        // Added after the OK callback, so it runs second. It blocks further clicks and closes
        // through ConfirmAndClose, which skips the cancel callback. When the player can't afford
        // the gacha the button is not interactable, so Unity raises none of these listeners.
        okButton.onClick.AddListener(() => { okButton.interactable = false; this.ConfirmAndClose(); });

        // Icon for how you're paying (if not free)
        if (isFree)
        {
            purchaseCurrencyIcon.gameObject.SetActive(false);
        }
        else
        {
            CurrencyTemplate currencyTemplate;
            string currencyTemplateString = CurrencyHelper.CurrencyTemplateId(gachaTemplate.requiredCurrencyType);
            // If the required currency has no template in the config, the icon is hidden and only
            // the price text remains.
            if (gameConfig.currencies.TryGetValue(currencyTemplateString, out currencyTemplate))
            {
                purchaseCurrencyIcon.gameObject.SetActive(true);
                uiHelper.SetSpriteImage(currencyTemplate.spritesheetName, currencyTemplate.icon, purchaseCurrencyIcon);
            }
            else
            {
                purchaseCurrencyIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs the cancel callback before the base close, so dismissing the popup by any route that
    /// calls Close reports a cancel.
    /// </summary>
    public override void Close()
    {
        if (cancelAction != null)
            cancelAction();
        base.Close();
    }

    /// <summary>
    /// Calls the base close directly to bypass the override above, so a confirmed purchase doesn't
    /// also fire the cancel callback.
    /// </summary>
    private void ConfirmAndClose()
    {
        base.Close();
    }
}
