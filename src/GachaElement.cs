/*
 * Shows one gacha offer as a clickable tile with its name, description and image, and either a
 * price in the configured currency or a watch-video label for commercial-reward gachas.
 * InitDependencies must run before Init, because Init reads the localisation repository, UI
 * helper, config and local player that it stores. Init then finds the player's free gacha entry
 * for this gacha and passes it to UpdateFreeGachaDisplay. That method locks a commercial-reward
 * tile while no free ad gacha is available and starts a countdown coroutine. When the countdown
 * ends, the coroutine clears its handle and checks availability again, which either unlocks the
 * tile or starts a new countdown.
 */
using System.Collections.Generic;
using common;
using snake.game.model;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.UI;


public class GachaElement : MonoBehaviour
{
    private UIHelper uiHelper;
    private LocalisationRepository localisationRepository;
    private GameLogicHandler gameLogicHandler;
    private GameConfigHandler gameConfigHandler;
    private UserProfile localPlayer;
    private ClockTime clockTime;

    [SerializeField]
    private Button button;
    [SerializeField]
    private TMPro.TextMeshProUGUI nameText;
    [SerializeField]
    private TMPro.TextMeshProUGUI descriptionText;
    [SerializeField]
    private Image[] costCurrencyImages;
    [SerializeField]
    private TMPro.TextMeshProUGUI priceText;
    [SerializeField]
    private Image gachaImage;
    [SerializeField]
    private TMPro.TextMeshProUGUI remainingTimeText;
    private Coroutine remainingTimeRoutine;
    [SerializeField]
    private Image backgroundImage;

    [Header("Locking/unlocking")]
    [SerializeField]
    private GameObject[] lockedOnly;
    [SerializeField]
    private GameObject[] unlockedOnly;
    [SerializeField]
    private Sprite unlockedBackgroundSprite;
    [SerializeField]
    private Sprite lockedBackgroundSprite;
    [SerializeField]
    private Graphic[] greyWhenUnavailable;
    [SerializeField]
    private Material unavailableMaterial;
    [SerializeField]
    private TMPro.TextMeshProUGUI nextVideoLabel;


    private GatchaTemplate gacha;

    private const string videoIconName = "Graphic_Video_Camera";

    public GatchaTemplate gachaTemplate {  get { return gacha; } }

    private bool m_Unlocked;
    /// <summary>
    /// The setter toggles the locked-only and unlocked-only objects, the button's interactivity and
    /// the grey material together, so the tile's look always matches the flag.
    /// </summary>
    public bool unlocked
    {
        get
        {
            return m_Unlocked;
        }
        set
        {
            m_Unlocked = value;

            for (int i = 0; i < lockedOnly.Length; i++)
            {
                lockedOnly[i].SetActive(!value);
            }
            for (int i = 0; i < unlockedOnly.Length; i++)
            {
                unlockedOnly[i].SetActive(value);
            }

            button.interactable = value;

            // This reads gacha, so unlocked must not be assigned before Init sets it. Only
            // commercial-reward tiles swap their background sprite.
            if (gacha.isCommercialReward)
            {
                if (value && backgroundImage.sprite != unlockedBackgroundSprite)
                {
                    backgroundImage.sprite = unlockedBackgroundSprite;
                }
                else if (!value && backgroundImage.sprite != lockedBackgroundSprite)
                {
                    backgroundImage.sprite = lockedBackgroundSprite;
                }
            }

            // Make text and image grey:
            for (int i = 0; i < greyWhenUnavailable.Length; i++)
            {
                // A null material makes the Graphic fall back to its default material, which
                // undoes the grey look.
                greyWhenUnavailable[i].material = value ? null : unavailableMaterial;
            }
        }
    }

    public void InitDependencies(GlobalContext globalContext)
    {
        uiHelper = globalContext.uiHelper;
        localisationRepository = globalContext.localisationRepository;
        gameLogicHandler = globalContext.GetGameLogicHandler();
        gameConfigHandler = globalContext.gameConfigHandler;
        localPlayer = globalContext.GetLocalPlayer();
        clockTime = globalContext.serverTime;
    }

    public void Init(GatchaTemplate gacha, Color textColor, System.Action<GatchaTemplate, System.Action> onPurchaseClicked)
    {
        this.gacha = gacha;

        if (nameText != null && !nameText.Equals(null))
        {
            nameText.text = localisationRepository.GetGachaName(gacha.gatchaId);
            nameText.color = textColor;
        }
        if (nextVideoLabel!=null)
        {
            nextVideoLabel.text = localisationRepository.GetTranslation("NextVideo_GachaPanel");
        }
        uiHelper.SetSpriteImage("HomeScreen", gacha.spriteName, gachaImage);
        if (descriptionText != null && !descriptionText.Equals(null))
        {
            descriptionText.text = localisationRepository.GetGachaDescription(gacha.gatchaId);
        }

        // The tile starts unlocked, and UpdateFreeGachaDisplay below may lock it again.
        this.unlocked = true;

        if (gacha.isCommercialReward)
        {
            priceText.text = localisationRepository.GetTranslation("WatchVideo_GachaPanel");
            for (int i = 0; i < costCurrencyImages.Length; ++i)
                costCurrencyImages[i].enabled = false;
        }
        else
        {
            CurrencyTemplate currencyTemplate = null;
            // Currency icons are shown only if the config has a template for the required currency
            // type. Otherwise they are hidden, and the price text is still set below.
            if (gameConfigHandler.config.currencies.TryGetValue(CurrencyHelper.CurrencyTemplateId(gacha.requiredCurrencyType, null), out currencyTemplate))
            {
                for (int i = 0; i < costCurrencyImages.Length; ++i)
                {
                    costCurrencyImages[i].enabled = true;
                    uiHelper.SetSpriteImage(currencyTemplate.spritesheetName, currencyTemplate.icon, costCurrencyImages[i]);
                }
            }
            else
            {
                for (int i = 0; i < costCurrencyImages.Length; ++i)
                {
                    costCurrencyImages[i].enabled = false;
                }
            }
        
            // Any currency type other than Coins is priced with costPremium. A cost of zero shows
            // the localised "Free" label: costCoins 0 gives "Free", and 150 gives "150".
            if (gacha.requiredCurrencyType == CurrencyType.Coins)
            {
                priceText.text = gacha.costCoins == 0 ? localisationRepository.GetTranslation("Free") : gacha.costCoins.ToString();
            }
            else // otherwise assume it's premium
            {
                priceText.text = gacha.costPremium == 0 ? localisationRepository.GetTranslation("Free") : gacha.costPremium.ToString();
            }
        }

        // The listener passes this tile's template and a null second argument to the purchase
        // callback.
        button.onClick.AddListener(() =>
        {
            onPurchaseClicked(gacha, null);
        });

        // Only an entry whose id matches this gacha updates the display. If none match, the tile
        // stays unlocked and no countdown runs.
        List<FreeGachaTO> freeGachas = localPlayer.player.additionalInfo.freeGachas;
        foreach (FreeGachaTO freeGacha in freeGachas)
        {
            if (freeGacha.gatchaId == gacha.gatchaId)
            {
                UpdateFreeGachaDisplay(freeGacha);
            }
        }
    }

    /// <summary>
    /// This leaves the unlocked flag and the locked-only and unlocked-only objects as they are.
    /// Only the button and the grey materials change.
    /// </summary>
    public void DisableInteraction()
    {
        button.interactable = false;

        for (int i = 0; i < greyWhenUnavailable.Length; i++)
        {
            greyWhenUnavailable[i].material = unavailableMaterial;
        }
    }

    public void UpdateFreeGachaDisplay(FreeGachaTO freeGacha)
    {
        // Entries for other gachas are ignored, so callers can pass any free gacha entry to every
        // tile.
        if (freeGacha.gatchaId != gacha.gatchaId)
        {
            return;
        }
        // A gacha that is not a commercial reward is never locked here, whatever its free gacha
        // entry holds.
        bool isGachaLocked = gacha.isCommercialReward && !gameLogicHandler.IsFreeAddGachaAvailable(gacha, localPlayer);

        if (isGachaLocked)
        {
            // Checking the handle first keeps a second countdown from starting while one is
            // already running.
            if (remainingTimeRoutine == null)
            {
                remainingTimeRoutine = StartCoroutine(UpdateTimeLeft(freeGacha));
            }
        }
        else
        {
            if (remainingTimeRoutine != null)
            {
                StopCoroutine(remainingTimeRoutine);
                remainingTimeRoutine = null;
            }
        }

        unlocked = !isGachaLocked;
    }

    private System.Collections.IEnumerator UpdateTimeLeft(FreeGachaTO freeGacha)
    {
        // The remaining time is endTimeMS minus the server clock time, both converted from Unix
        // milliseconds.
        System.DateTime startTime = DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
        System.DateTime endTime = DateUtils.UnixMsToDateTime(freeGacha.endTimeMS);
        System.TimeSpan span = endTime.Subtract(startTime);

        // If the end time has already passed, the loop body never runs, and the display is checked
        // again at once.
        while (span.Ticks > 0)
        {
            remainingTimeText.text = TimeFormatHelper.FormatTimeSpanText(span, localisationRepository, true);

            // With 5 minutes left the text refreshes every 10 seconds. With exactly 2 minutes or
            // less, for example 90 seconds, it refreshes every 0.1 seconds.
            if (span.TotalMinutes > 2)
            {
                yield return new WaitForSeconds(10f);
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
            }

            // The span is recomputed from the clock on each pass, not reduced by the wait length,
            // so it follows server time even when frames run long.
            System.DateTime currentTime = DateUtils.UnixMsToDateTime(clockTime.GetCurrentTimeLongMs());
            span = endTime.Subtract(currentTime);
        }

        // The handle is cleared before the recheck, so UpdateFreeGachaDisplay can start a new
        // countdown if the gacha is still unavailable.
        this.remainingTimeRoutine = null;
        UpdateFreeGachaDisplay(freeGacha);
    }
}
