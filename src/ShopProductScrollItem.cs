/*
 * Abstract base for a shop card that sells an amount of a currency. InitDependencies takes
 * services from the GlobalContext. A subclass supplies the sprite sheet, product id, currency and
 * price text. The protected Init fills in the image, name, price, amount and amount colour and
 * wires the click. UpdatePrice can later replace the price with a store-localised one.
 */
using snake.game.model;
using snake.gameconfig;
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class ShopProductScrollItem : MonoBehaviour
{
    protected GlobalContext globalContext;
    protected GameConfigHandler gameConfigHandler;
    protected UIHelper uiHelper;
    protected LocalisationRepository localisationRepository;

    [SerializeField]
    protected Button button;
    [SerializeField]
    protected Image productImage;
    [SerializeField]
    protected TMPro.TextMeshProUGUI productDescriptionText;
    [SerializeField]
    protected TMPro.TextMeshProUGUI productValueText;
    [SerializeField]
    protected TMPro.TextMeshProUGUI priceText;
    [SerializeField]
    private Color premiumColor = Color.white;
    [SerializeField]
    private Color coinColor = Color.white;


    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        gameConfigHandler = globalContext.gameConfigHandler;
        localisationRepository = globalContext.localisationRepository;
        uiHelper = globalContext.uiHelper;
    }

    protected abstract string spritesheetName { get; }

    public abstract string productId { get; }

    public abstract Currency currency { get; }

    public abstract void Init(string productId, Action<string> OnProductClicked);

    protected virtual void Init(string productName, string spriteName, Currency currency, Action<string> OnProductClicked)
    {
        // An empty sprite name hides the image instead of loading one.
        if(string.IsNullOrEmpty(spriteName))
        {
            productImage.enabled = false;
        }
        else
        {
            productImage.enabled = true;
            uiHelper.SetSpriteImage(spritesheetName, spriteName, productImage);
        }

        productDescriptionText.text = localisationRepository.GetProductName(productName);
        priceText.text = GetPrice();
        // "0,0" groups thousands, so 2500 shows as 2,500 where the culture groups with commas.
        productValueText.text = currency.amount.ToString("0,0");

        if (OnProductClicked != null)
        {
            button.onClick.AddListener(() =>
            {
                // The click reports productId, read from the subclass property at the moment of
                // the press.
                OnProductClicked(productId);
            });
        }

        // Coins use coinColor and premium currency uses premiumColor; any other type, or a
        // currency missing from config, stays white.
        Color color = Color.white;
        if (gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out CurrencyTemplate currencyTemplate))
        {
            if (currencyTemplate.currencyType == CurrencyType.Coins)
            {
                color = coinColor;
            }
            else if (currencyTemplate.currencyType == CurrencyType.Premium)
            {
                color = premiumColor;
            }
        }
        productValueText.color = color;
    }

    protected abstract string GetPrice();

    public void UpdatePrice(string localPrice)
    {
        // A null or empty local price keeps the text from GetPrice.
        if (!string.IsNullOrEmpty(localPrice))
            priceText.text = localPrice;
    }
}
