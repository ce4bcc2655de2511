/*
 * Shows one currency-boost offer card in the shop and keeps it in step with the player's boosts.
 * InitDependencies must run first to pull services from the GlobalContext. Init then binds a boost
 * template, sets the fixed texts and the coin material, and calls UpdateDisplay. UpdateDisplay
 * picks an available, active or greyed state from the player's current boosts, and for an active
 * boost starts the UpdateTimeLeft coroutine. That coroutine counts down, fires the expiry callback
 * and calls UpdateDisplay again, while OnEnable refreshes the card and OnDisable stops the
 * countdown so a later refresh can restart it.
 */
using snake.game.model;
using snake.gameconfig;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShopBoostCurrencyScrollItem : MonoBehaviour
{
	private GlobalContext globalContext;
	private GameConfigHandler gameConfigHandler;
	private UIHelper uiHelper;
	private LocalisationRepository localisationRepository;
	private PlayerBasicService playerBasicService;

	private UserProfile localPlayer;
	private common.ClockTime clockTime;

	[SerializeField]
	private Button button;
	[SerializeField]
	private TMPro.TextMeshProUGUI productValueText;
	[SerializeField]
	private TMPro.TextMeshProUGUI priceText;
	[SerializeField]
	private TMPro.TextMeshProUGUI durationText;
	[SerializeField]
	private TMPro.TextMeshProUGUI remainingTimeText;
	[SerializeField]
	private TMPro.TextMeshProUGUI nameText;
	[SerializeField]
	private TMPro.TextMeshProUGUI productDescriptionText;
    [SerializeField]
    private TMPro.TextMeshProUGUI activeText;
	[SerializeField]
	private Image costCurrencyImage;
	[SerializeField]
	private Image boostCurrencyImage;
	[SerializeField]
	private Image backgroundImage;
	[SerializeField]
	private GameObject priceObject;
	[SerializeField]
	private GameObject remainingTimeObject;
	[SerializeField]
	private Animator animator;

	[SerializeField]
    private Material normalCoinMaterial;
	[SerializeField]
	private Material videoCoinMaterial;
	[SerializeField]
	private Material disabledMaterial;

	[SerializeField]
	private Sprite availableBgSprite;
	[SerializeField]
	private Sprite activeBgSprite;

	[SerializeField]
	private UIMeshAbstract coinGraphic;
	[SerializeField]
	private Graphic[] greyWhenDisabled;
	[SerializeField]
	private Graphic[] greyTextWhenDisabled;

	[SerializeField]
	private GameObject availableOnlyObjects;
	[SerializeField]
	private GameObject activeOnlyObjects;

	private CurrencyBoostTemplate currencyBoostTemplate;
	private CurrencyTemplate currencyTemplate;

	private Coroutine remainingTimeRoutine;
	private Action onExpiredAction;
	/// <summary>
	/// Per-card copy of a coin material, so setting _Greyscale on it in UpdateDisplay changes only
	/// this card; Init destroys the previous copy and OnDestroy the last one.
	/// </summary>
	private Material coinMaterialInstance;

	private const string videoIconName = "Graphic_Video_Camera";

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		gameConfigHandler = globalContext.gameConfigHandler;
		localisationRepository = globalContext.localisationRepository;
		uiHelper = globalContext.uiHelper;
		playerBasicService = globalContext.playerBasicService;
		localPlayer = globalContext.GetLocalPlayer();
		clockTime = globalContext.serverTime;
	}

	public void Init(CurrencyBoostTemplate currencyBoostTemplate, Action<CurrencyBoostTemplate, ShopBoostCurrencyScrollItem> OnBoostClicked, Action onBoostExpired)
    {
		this.currencyBoostTemplate = currencyBoostTemplate;
		// TryGetValue leaves currencyTemplate null when the boosted currency is not configured,
		// and the description and icon lines below read its fields, so a configured currency is a
		// precondition of Init.
		gameConfigHandler.config.currencies.TryGetValue(CurrencyHelper.CurrencyTemplateId(currencyBoostTemplate.boostedCurrency), out currencyTemplate);
		onExpiredAction = onBoostExpired;

		// A premium cost of zero marks a video-reward boost: the price shows the free label, the
		// cost icon becomes the video camera sprite and the coin uses the video material.
		bool isFreeBoost = currencyBoostTemplate.costPremium == 0;

		// Paid prices use the "0,0" pattern with a group separator, so a cost of 1500 shows as
		// 1,500 where the culture groups with commas.
		priceText.text = isFreeBoost ? localisationRepository.GetTranslation("FreeBoost_ShopPanel") : currencyBoostTemplate.costPremium.ToString("0,0");

		if (coinMaterialInstance != null)
		{
			Destroy(coinMaterialInstance);
		}

        if (isFreeBoost)
        {
			uiHelper.SetSpriteImage("CommonUI", videoIconName, costCurrencyImage);
			coinMaterialInstance = new Material(videoCoinMaterial);
        }
		else
        {
			coinMaterialInstance = new Material(normalCoinMaterial);
        }
		coinGraphic.material = coinMaterialInstance;

		// The click passes both the template and this card, so the receiver can tell which card
		// was pressed.
		if (OnBoostClicked != null)
		{
			button.onClick.AddListener(() =>
			{
				OnBoostClicked(currencyBoostTemplate, this);
			});
		}

		nameText.text = localisationRepository.GetProductName(currencyBoostTemplate.id);
		productDescriptionText.text = string.Format(localisationRepository.GetTranslation("CurrencyBoostDescription_ShopPanel"), localisationRepository.GetCurrencyName(currencyTemplate.id));
        activeText.text = localisationRepository.GetTranslation("BoostActive_ShopPanel");

		uiHelper.SetSpriteImage(currencyTemplate.spritesheetName, currencyTemplate.icon, boostCurrencyImage);

		UpdateDisplay();
	}

	private void OnEnable()
	{
		// OnEnable can fire before InitDependencies has supplied the services, so the refresh
		// waits until they are set; Init does the first refresh itself.
		if (globalContext == null)
		{
			return;
		}

		UpdateDisplay();
	}

	private void OnDisable()
	{
		// Nulling the reference matters because UpdateDisplay only starts a countdown when the
		// field is null; a stale reference after deactivation would stop the timer from restarting
		// on re-enable.
		if (remainingTimeRoutine != null)
		{
			StopCoroutine(remainingTimeRoutine);
			remainingTimeRoutine = null;
		}
	}

	private void OnDestroy()
	{
		if (coinMaterialInstance != null)
		{
			Destroy(coinMaterialInstance);
		}
	}

	public void UpdateDisplay()
    {
		// Turns the percentage into a multiplier: 50 gives 50/100 + 1 = 1.5, shown as "x1.5"; 100
		// gives 2, which "#.#" prints as "x2".
		productValueText.text = "x" + ((float)currencyBoostTemplate.boostPercentage / 100f + 1f).ToString("#.#");

		// Availability comes from the player service, using the player's stored boost data, this
		// template and the server clock; only an available card is clickable.
		bool isAvailable = playerBasicService.IsCurrencyBoostAvailable(localPlayer.player.additionalInfo, currencyBoostTemplate, clockTime);
		bool isActive = false;

		button.interactable = isAvailable;
		animator.SetBool("available", isAvailable);

		if (isAvailable)
		{
			// An available card has no running boost, so any leftover countdown is stopped.
			if (remainingTimeRoutine != null)
			{
				StopCoroutine(remainingTimeRoutine);
				remainingTimeRoutine = null;
			}

			priceObject.SetActive(true);
			remainingTimeObject.SetActive(false);

			if(durationText != null)
            {
				// The duration is built from minutes alone; 90 minutes becomes a span of 1 h 30
				// min before formatting.
				TimeSpan duration = new TimeSpan(0, currencyBoostTemplate.boostDurationMins, 0);
				durationText.text = TimeFormatHelper.FormatTimeSpanText(duration, localisationRepository);
			}

			availableOnlyObjects.SetActive(true);
			activeOnlyObjects.SetActive(false);

			backgroundImage.sprite = availableBgSprite;
		}
		else
        {
			// A player boost counts as this card's when both its currency and its percentage match
			// the template. Only the first match starts a countdown, since the field is set after
			// that. With no match, the card shows its price and available background but is greyed
			// out below.
			foreach (var boost in localPlayer.player.additionalInfo.currencyBoosts)
			{
				if(boost.currencyType == currencyBoostTemplate.boostedCurrency &&
					boost.boostedPercentage == currencyBoostTemplate.boostPercentage)
                {
					isActive = true;
					if(remainingTimeRoutine == null)
                    {
						remainingTimeRoutine = StartCoroutine(UpdateTimeLeft(boost));
                    }
				}
            }

			priceObject.SetActive(!isActive);
			remainingTimeObject.SetActive(isActive);

			availableOnlyObjects.SetActive(!isActive);
			activeOnlyObjects.SetActive(isActive);

			backgroundImage.sprite = isActive ? activeBgSprite : availableBgSprite;
        }

		for (int i = 0; i < greyWhenDisabled.Length; i++)
		{
			// Grey styling applies only when the card is neither available nor active; otherwise
			// the material is set to null so the graphic uses its default.
			greyWhenDisabled[i].material = !isAvailable && !isActive ? disabledMaterial : null;
		}

		for (int i = 0; i < greyTextWhenDisabled.Length; i++)
		{
			Color textcolor = greyTextWhenDisabled[i].color;
			// Disabled text keeps its colour but drops to 60% opacity.
			textcolor.a = !isAvailable && !isActive ? 0.6f : 1f;
			greyTextWhenDisabled[i].color = textcolor;
		}

		//triggers grey overlay for non-mesh ui parent object's children who are materials (boost coin without icon)
		coinGraphic.material.SetFloat("_Greyscale", !isAvailable && !isActive ? 1f : 0f);
	}

	private IEnumerator UpdateTimeLeft(BoostedCurrentyTO boosted)
	{
		// The remaining span is measured against the server clock, not local time.
		DateTime startTime = common.DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
		DateTime endTime = common.DateUtils.UnixMsToDateTime(boosted.endTimeMS);

		// A span already at or below zero skips the loop and goes straight to expiry.
		TimeSpan span = endTime.Subtract(startTime);

		while (span.Ticks > 0)
		{
			remainingTimeText.text = TimeFormatHelper.FormatTimeSpanText(span, localisationRepository);

			// Refreshes every 10 s while more than two minutes remain, then every 0.1 s for the
			// last stretch; the span is re-measured after each wait, so long waits do not drift
			// the count.
			if (span.TotalMinutes > 2)
			{
				yield return new WaitForSeconds(10);
			}
			else
			{
				yield return new WaitForSeconds(0.1f);
			}

			DateTime currentTime = common.DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
			span = endTime.Subtract(currentTime);
		}

		// The field is cleared before UpdateDisplay runs, so if the player still has a matching
		// boost a fresh countdown can start.
		remainingTimeRoutine = null;

		// The owner hears of the expiry first, then the card re-reads the player's state to show
		// its new look.
		onExpiredAction?.Invoke();

		UpdateDisplay();
	}
}
