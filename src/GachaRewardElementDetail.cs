/*
 * Fills in a gacha reward card with the details that sit on top of the base GachaRewardElement:
 * title and type labels, one extra panel per currency type, an animated currency total, a
 * skin-piece progress bar, and new-hero markers. InitDependencies has to run first, because it
 * builds the map from currency type to panel that InitCurrency looks up. Each entry point
 * (InitCurrency, InitIcon, ShowNewHero) sets its own labels and turns off the markers it does not
 * use, so one card can show a different reward each time without leftover state.
 */
using snake.game.model;
using snake.game;
using snake.game.proto;
using snake.gameconfig;
using common;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using System.Collections.Generic;
using TMPro;

public class GachaRewardElementDetail : GachaRewardElement
{
    [SerializeField]
    GameObject typeTextObject;
    [SerializeField]
    protected TextMeshProUGUI title;
    [SerializeField]
    protected TextMeshProUGUI typeText;

    [Space]
    [SerializeField]
    protected GameObject extraObjectParent;
    [SerializeField]
    Dictionary<CurrencyType, GameObject> extraObjects;
    [SerializeField]
    GameObject heroPieceObject;
    [SerializeField]
    GameObject skinPieceObject;
    [SerializeField]
    GameObject gameCurrencyObject;
    [SerializeField]
    Image currencyIconImage;
    [SerializeField]
    CurrencyAnimator gameCurrencyAmountText;
    [Space]
    [SerializeField]
    GameObject heroLevelUpgradeIndicator;
    [SerializeField]
    UpgradeBar skinPiecesBar;

    [Space]
    [SerializeField]
    private GameObject[] newHeroObjects;

    public override void InitDependencies(GlobalContext globalContext)
    {
        base.InitDependencies(globalContext);
        skinPiecesBar.InitDependencies(globalContext.prefabPool);

        // The map is rebuilt on every call, and only panels that exist are added. Premium, coins
        // and stardust all point at the same gameCurrencyObject, so any of those three types shows
        // the one shared panel. A type with no panel is left out, which makes InitCurrency hide
        // the whole parent for it.
        extraObjects = new Dictionary<CurrencyType, GameObject>();
        if (heroPieceObject != null)
        {
            extraObjects[CurrencyType.HeroPiece] = heroPieceObject;
        }
        if (skinPieceObject != null)
        {
            extraObjects[CurrencyType.SkinPiece] = skinPieceObject;
        }
        if (gameCurrencyObject != null)
        {
            extraObjects[CurrencyType.Premium] = gameCurrencyObject;
            extraObjects[CurrencyType.Coins] = gameCurrencyObject;
            extraObjects[CurrencyType.Stardusts] = gameCurrencyObject;
        }
    }

    public override void InitCurrency(Currency currency)
    {
        // Labels are cleared before the template lookup, so an early return on a missing template
        // leaves the card blank rather than showing text from a previous reward.
        SetTextLabels(string.Empty, string.Empty);
        CurrencyTemplate ct;
        if (!gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out ct))
        {
            FPLogger.Error(10016, "currency template " + currency.currencyTemplateId + " is not found");
            return;
        }

        for (int i = 0; i < newHeroObjects.Length; i++)
            newHeroObjects[i].SetActive(false);

        GameObject go;
        if (extraObjects.TryGetValue(ct.currencyType, out go))
        {
            extraObjectParent.SetActive(true);
            go.SetActive(true);
            // The shared currency panel can appear up to three times in Values, so the item != go
            // check is needed to keep the panel that was just turned on from being switched off
            // again.
            foreach (var item in extraObjects.Values)
            {
                if (item != go)
                {
                    item.SetActive(false);
                }
            }
        }
        else if (extraObjectParent != null)
        {
            extraObjectParent.SetActive(false);
        }

        if (ct.currencyType == CurrencyType.Coins || ct.currencyType == CurrencyType.Premium || ct.currencyType == CurrencyType.Stardusts)
        {
            int totalAmount = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, ct.currencyType);
            // Counts up from the amount held before this reward to the current total: with a total
            // of 150 and a reward of 50, the counter runs from 100 to 150.
            gameCurrencyAmountText.BeginAnimation(totalAmount - currency.amount, totalAmount);

            uiHelper.SetSpriteImage(ct.spritesheetName, ct.icon, currencyIconImage);
        }

        title.text = localisationRepository.GetCurrencyName(ct.id);

        base.InitCurrency(currency);
        if (heroLevelUpgradeIndicator != null)
        {
            // Lit only for hero pieces, and only when the bound hero now has enough pieces to
            // level up.
            heroLevelUpgradeIndicator.SetActive(ct.currencyType == CurrencyType.HeroPiece && gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, ct.bindToTemplateId));
        }
    }

    public override void InitIcon(string iconId)
    {
        if (extraObjectParent != null)
            extraObjectParent.SetActive(false);

        for (int i = 0; i < newHeroObjects.Length; i++)
            newHeroObjects[i].SetActive(false);

        base.InitIcon(iconId);

        IconTemplate playerIconTemplate = gameConfigHandler.config.GetPlayerIconTemplate(iconId);
        // The type label depends on whether iconId resolves to a player icon template; any other
        // id is labelled as an alliance icon.
        string typeTextValue = playerIconTemplate != null ? localisationRepository.GetTranslation("PlayerProfileIcon_Currency") : localisationRepository.GetTranslation("AllianceIcon_Currency");

        SetTextLabels(typeTextValue, string.Empty);
    }

    public void ShowNewHero(string heroTemplateId)
    {
        HeroTemplate heroTemplate = gameConfigHandler.config.HeroById(heroTemplateId);

        playerHeroDisplay.ShowHero(heroTemplateId, false);
        frame.enabled = true;
        frame.sprite = heroFrame;
        iconMaskImage.sprite = heroMask;
        // Hero rank is 1-based while the rarity colour table is indexed from zero, so rank 1 maps
        // to CurrencyRarity value 0.
        frame.color = ColorX.FromHex(GameConfigConstants.RarityColors[(CurrencyRarity)(heroTemplate.rank - 1)]);
        extraObjectParent.SetActive(false);

        for (int i = 0; i < newHeroObjects.Length; i++)
            newHeroObjects[i].SetActive(true);

        SetTextLabels(localisationRepository.GetHeroName(heroTemplateId), localisationRepository.GetTranslation("NewHero_GachaReward"));
    }

    protected override void ShowSkinPiece(Currency currency, CurrencyTemplate currencyTemplate)
    {
        base.ShowSkinPiece(currency, currencyTemplate);
        SkinTemplate skinTemplate = gameConfigHandler.config.SkinById(currencyTemplate.bindToTemplateId);
        if (skinTemplate == null)
        {
            Debug.Log("skin template: " + currencyTemplate.bindToTemplateId + " cannot be found");
        }

        var skinLookup = gameConfigHandler.config.GetSkinLookupDictionary();
        HeroTemplate binderHero = skinLookup[currencyTemplate.bindToTemplateId];

        int totalAmount = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.SkinPiece, skinTemplate.id);
        int requiredPieces = skinTemplate.piecesRequired;

        PlayerHeroTO data = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(binderHero.id);
        bool skinUnlocked = data != null && data.unlockedSkinIds.Contains(skinTemplate.id);
        // The skin-piece panel and bar are shown only while the skin is still locked for the hero
        // that owns it.
        skinPieceObject.SetActive(skinUnlocked == false);

        if (!skinUnlocked)
        {
            // The bar maximum is held at 1 or more, so a skin that needs 0 pieces still gets a
            // maximum of 1. Example: 10 required, total 8, reward 3 gives a bar that starts at 5,
            // animates to 8 over one second, and has its third argument false because 8 < 10.
            skinPiecesBar.Init(Mathf.Max(requiredPieces, 1), totalAmount - currency.amount, totalAmount >= requiredPieces);
            skinPiecesBar.AnimateToValue(totalAmount, 1f);
        }

        SetTextLabels(localisationRepository.GetEnum(currencyTemplate.currencyType.ToString()), localisationRepository.GetHeroName(binderHero.id));
    }

    protected override void ShowHeroXP(Currency currency, CurrencyTemplate currencyTemplate)
    {
        base.ShowHeroXP(currency, currencyTemplate);

        playerHeroDisplay.AnimateHeroXP(currency.amount);
        SetTextLabels(localisationRepository.GetHeroName(currencyTemplate.bindToTemplateId), localisationRepository.GetEnum(currencyTemplate.currencyType.ToString()));
    }

    /// <summary>
    /// The two overloads differ only in the quantity label: this one clears it and the other writes
    /// the number. In both, the type row is hidden when the type text is empty.
    /// </summary>
    void SetTextLabels(string titleTextValue, string typeTextValue)
    {
        title.text = titleTextValue;
        typeText.text = typeTextValue;
        quantityText.text = string.Empty;

        typeTextObject.SetActive(!string.IsNullOrEmpty(typeTextValue));
    }

    void SetTextLabels(string titleTextValue, string typeTextValue, int quantityValue)
    {
        title.text = titleTextValue;
        typeText.text = typeTextValue;
        quantityText.text = quantityValue.ToString();

        typeTextObject.SetActive(!string.IsNullOrEmpty(typeTextValue));
    }
}
