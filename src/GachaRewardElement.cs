/*
 * Shows one gacha reward, either a currency or a player or alliance icon, as an icon with an
 * optional frame, mask, hero display and quantity. InitDependencies must run before InitCurrency
 * or InitIcon, because both read the cached services and the mask's Image. Each Init call resets
 * the shared visual parts before applying its own case, so one element can be reused for a run of
 * different rewards. Hero pieces and skin pieces add a framed, rarity-coloured hero display
 * through protected virtual helpers that subclasses may override.
 */
using common;
using snake.gameconfig;
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GachaRewardElement : MonoBehaviour
{
    protected GlobalContext globalContext;
    protected UIHelper uiHelper;
    protected GameConfigHandler gameConfigHandler;
    protected GameLogicHandler gameLogicHandler;
    protected UserProfile localPlayer;
    protected LocalisationRepository localisationRepository;

    [SerializeField] protected PlayerHeroDisplay playerHeroDisplay;
    [SerializeField] protected Image icon;
    [SerializeField] protected Mask iconMask;
    /// <summary>
    /// Image on the mask object, fetched in InitDependencies and switched on and off together with
    /// the mask.
    /// </summary>
    protected Image iconMaskImage;
    [SerializeField] protected Image frame;
    [SerializeField] protected TextMeshProUGUI quantityText;

    [Header("Sprites")]
    [SerializeField] protected Sprite heroSkinMask;
    [SerializeField] protected Sprite heroSkinFrame;
    [SerializeField] protected Sprite heroMask;
    [SerializeField] protected Sprite heroFrame;


    /*
     * SHARED ACROSS ALL ELEMENTS
     **/
    public virtual void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.uiHelper = globalContext.uiHelper;
        this.gameConfigHandler = globalContext.gameConfigHandler;
        this.gameLogicHandler = globalContext.GetGameLogicHandler();
        this.localisationRepository = globalContext.localisationRepository;
        this.localPlayer = globalContext.GetLocalPlayer();

        iconMaskImage = iconMask.GetComponent<Image>();
        playerHeroDisplay.InitDependencies(globalContext);
    }

    /*
     * CALLED EXTERNALLY
     **/
    public virtual void InitCurrency(Currency currency)
    {
        CurrencyTemplate currencyTemplate;
        // A currency id with no template logs an error and leaves the element's previous visuals
        // unchanged.
        if (!gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out currencyTemplate))
        {
            FPLogger.Error(Err.CannotFindGatchaDropTemplate, "currency template " + currency.currencyTemplateId + " is not found");
            return;
        }

        uiHelper.SetSpriteImage(currencyTemplate.spritesheetName, currencyTemplate.icon, icon);
        // Resets the mask, frame, hero display and icon for reuse before the type-specific branch
        // adjusts them.
        iconMask.enabled = true;
        iconMaskImage.enabled = true;
        frame.enabled = true;
        playerHeroDisplay.ShowEmpty();
        icon.enabled = true;

        if (currencyTemplate.currencyType == CurrencyType.SkinPiece)
        {
            ShowSkinPiece(currency, currencyTemplate);
        }
        else if (currencyTemplate.currencyType == CurrencyType.HeroPiece)
        {
            ShowHeroXP(currency, currencyTemplate);
        }
        else
        {
            // Other currencies show only the icon and quantity, with no frame or mask.
            frame.enabled = false;
            iconMask.enabled = false;
            iconMaskImage.enabled = false;
        }

        quantityText.gameObject.SetActive(true);
        quantityText.text = currency.amount.ToString();
    }

    public virtual void InitIcon(string iconId)
    {
        // Looks the id up as a player icon first and falls back to an alliance icon. Both sprites
        // come from the same sheet.
        IconTemplate iconTemplate = this.gameConfigHandler.config.GetPlayerIconTemplate(iconId);
        string spritesheet = "AllianceAndPlayerIcons";

        string rewardGroup = this.localisationRepository.GetTranslation("PlayerProfileIcon_Currency");

        iconMask.enabled = false;
        iconMaskImage.enabled = false;
        playerHeroDisplay.ShowEmpty();
        icon.enabled = true;
        if (iconTemplate == null)
        {
            iconTemplate = this.gameConfigHandler.config.GetAllianceIconTemplate(iconId);
            spritesheet = "AllianceAndPlayerIcons";
            rewardGroup = this.localisationRepository.GetTranslation("AllianceIcon_Currency");
        }

        if (iconTemplate == null)
        {
            // If neither lookup finds the id, the error is logged after the mask and hero display
            // have already been reset.
            FPLogger.Error(Err.CannotFindGatchaDropTemplate, "icon template " + iconId + " is not found");
            return;
        }

        this.uiHelper.SetSpriteImage(spritesheet, iconTemplate.spriteName, icon);
        this.iconMaskImage.sprite = icon.sprite;
        // Icons carry no amount, so the quantity is hidden and its text cleared.
        this.quantityText.gameObject.SetActive(false);
        this.frame.enabled = false;
        this.quantityText.text = string.Empty;
    }

    #region Show specific reward

    /// <summary>
    /// Shows the hero this piece belongs to. If the player hasn't unlocked that hero, a new player
    /// hero is built from the template so the display still has one to show.
    /// </summary>
    protected virtual void ShowHeroXP(Currency currency, CurrencyTemplate currencyTemplate)
    {
        var playerHero = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(currencyTemplate.bindToTemplateId);
        var heroTemplate = gameConfigHandler.config.HeroById(currencyTemplate.bindToTemplateId);

        if (playerHero == null)
        {
            playerHero = heroTemplate.CreateNewPlayerHero(1);
        }

        playerHeroDisplay.ShowHero(playerHero);
        frame.enabled = true;
        frame.sprite = heroFrame;
        iconMaskImage.sprite = heroMask;
        // The frame colour comes from the hero's rank shifted down by one and read as a rarity.
        // Rank 1 uses (CurrencyRarity)0 and rank 3 uses (CurrencyRarity)2.
        frame.color = ColorX.FromHex(GameConfigConstants.RarityColors[(CurrencyRarity)(heroTemplate.rank - 1)]);
    }

    /// <summary>
    /// Frames the piece with the skin's rarity colour and the skin frame and mask sprites. It shows
    /// the hero that the config's skin lookup gives for the skin id.
    /// </summary>
    protected virtual void ShowSkinPiece(Currency currency, CurrencyTemplate currencyTemplate)
    {
        var skinTemplate = gameConfigHandler.config.SkinById(currencyTemplate.bindToTemplateId);

        if (skinTemplate == null)
        {
            Debug.Log("skin template: " + currencyTemplate.bindToTemplateId + " cannot be found");
        }

        frame.enabled = true;
        frame.color = ColorX.FromHex(GameConfigConstants.RarityColors[skinTemplate.rarity]);
        frame.sprite = heroSkinFrame;
        iconMaskImage.sprite = heroSkinMask;

        var skinLookup = gameConfigHandler.config.GetSkinLookupDictionary();
        var heroTemplate = skinLookup[currencyTemplate.bindToTemplateId];
        playerHeroDisplay.ShowHero(heroTemplate.id);
    }

    #endregion
}
