/*
 * Shows one currency in the top bar: an icon, an amount label and an optional icon caption. Its
 * lazily cached RectTransforms let TopBarPanel position its animated copy and aim currency
 * particles.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using snake.gameconfig;

internal class TopBarElement : MonoBehaviour 
{
	private GlobalContext globalContext;
    private UIHelper uiHelper;
    private PlayerBasicService playerBasicService;
    private UserProfile localPlayer;
    private common.unity.PrefabPool prefabPool;

	[SerializeField]
	private Image icon;
	[SerializeField]
	private TextMeshProUGUI amountText;
	[SerializeField]
	private TextMeshProUGUI iconText;

	/// <summary>
	/// Starts at -1, so the first UpdateAmount with any other value writes the label; Init writes
	/// the label without touching this.
	/// </summary>
	int currencyAmount = -1;
	CurrencyType currencyType;
	GameObject currencyBoostObject;

    RectTransform m_RectTransform;
    public RectTransform rectTransform
    {
        get
        {
            if (m_RectTransform == null)
            {
                m_RectTransform = GetComponent<RectTransform>();
            }
            return m_RectTransform;
        }
    }

    RectTransform m_CurrencyIconTransform;
    public RectTransform currencyIconTransform
    {
        get
        {
            // Stays null when no icon is assigned, and the lookup is retried on each access until
            // one is.
            if (m_CurrencyIconTransform == null && icon != null)
            {
                m_CurrencyIconTransform = icon.GetComponent<RectTransform>();
            }
            return m_CurrencyIconTransform;
        }
    }

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
        localPlayer = globalContext.GetLocalPlayer();
        uiHelper = globalContext.uiHelper;
        playerBasicService = globalContext.playerBasicService;
        prefabPool = globalContext.prefabPool;
	}

	public void Init(CurrencyTemplate currencyTemplate, int amount, string iconText = null)
	{
        currencyType = currencyTemplate.currencyType;
		uiHelper.SetSpriteImage(currencyTemplate.spritesheetName, currencyTemplate.icon, icon);
		amountText.text = amount.ToString();

		// The caption object is only activated here and never hidden, so a null or empty caption
		// leaves it as it was.
		if(iconText != null && !string.IsNullOrEmpty(iconText))
		{
			this.iconText.gameObject.SetActive(true);
			this.iconText.text = iconText;
		}
	}  

	public void UpdateAmount(int amount)
	{
        // Skips the label write when the amount matches the last value passed to this method.
        if (amount != currencyAmount)
        {
            currencyAmount = amount;
            amountText.text = amount.ToString();
        }
    }

	/// <summary>
	/// Sets the text without activating the caption object.
	/// </summary>
	public void UpdateIconText(string iconText)
	{
		this.iconText.text = iconText;
	}
}
