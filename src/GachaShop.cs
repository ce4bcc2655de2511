/*
 * Builds the gacha shop list from config and sends clicks on to a purchase. RefreshGachas destroys
 * the existing entries, sorts templates by shopOrder and creates one element for each template
 * that ShouldAddGatcha accepts. Commercial-reward templates reuse the single videoGachaElement
 * instead of creating a new instance. Init must provide the GachaPurchaser before any click,
 * because OnPurchaseConfirmed calls it; Init also listens for play responses so free-gacha
 * displays stay current. availableGachas stores the ids that UpdateNotifications has already seen
 * as openable, so HasNotifications reports only gachas that became openable since then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using snake.gameconfig;
using DG.Tweening;
using snake.game;
using snake.game.model;
using snake.game.proto;

public class GachaShop : MonoBehaviour
{
    GlobalContext globalContext;
    RootUI rootUI;
    GameConfigHandler gameConfigHandler;
    UserProfile localPlayer;
    LocalisationRepository localisationRepository;
    FyberComponent fyberComponent;
    GachaPurchaser gachaPurchaser;
    /// <summary>
    /// Holds the instantiated shop elements plus the video element when one is used; the video
    /// element is not a child of gachaElementParent.
    /// </summary>
    List<GachaElement> gachaElements = new List<GachaElement>();
    /// <summary>
    /// Nothing here removes ids, so once a gacha is recorded it does not raise a notification
    /// again.
    /// </summary>
    HashSet<string> availableGachas = new HashSet<string>();
    [SerializeField]
    private GachaElement gachaElementPrefab;
    [SerializeField]
    private Transform gachaElementParent;
    [SerializeField]
    List<Color> gachaShopElementColours = new List<Color>();
    [SerializeField]
    GameObject videoGachaParent;
    [SerializeField]
    GachaElement videoGachaElement;
    GatchaTemplate selectedGatcha;
    PopUpDialog purchaseDialog;

    GameObject tutorialGatcha;

    [Space]
    [SerializeField]
    AutoScroller autoScroller;

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        rootUI = globalContext.GetRootUI();
        gameConfigHandler = globalContext.gameConfigHandler;
        localPlayer = globalContext.GetLocalPlayer();
        localisationRepository = globalContext.localisationRepository;
        fyberComponent = globalContext.fyberComponent;

        RefreshGachas();
    }

    public void RefreshGachas()
    {
        var tutorialGatchaId = gameConfigHandler.config.root.tutorialConfig.tutorialGatchaId;
        // Unity's Destroy takes effect at the end of the frame, so the old children are still
        // present while the new ones are being added.
        gachaElements.Clear();
        foreach (Transform child in gachaElementParent)
        {
            Destroy(child.gameObject);
        }

        List<GatchaTemplate> gachaTemplates = new List<GatchaTemplate>(gameConfigHandler.config.availableGatchas.Values);
        gachaTemplates.Sort((a, b) => { return a.shopOrder.CompareTo(b.shopOrder); });

        int gachaColourIndex = 0;
        bool hasVideoGacha = false;
        foreach (GatchaTemplate gachaTemplate in gachaTemplates)
        {
            if (ShouldAddGatcha(gachaTemplate, tutorialGatchaId))
            {
                if (gachaTemplate.isCommercialReward)
                {
                    videoGachaElement.InitDependencies(globalContext);
                    videoGachaElement.Init(gachaTemplate, Color.white, OnGachaElementClicked);
                    hasVideoGacha = true;
                    gachaElements.Add(videoGachaElement);
                }
                else
                {
                    GachaElement gachaElement = Instantiate<GachaElement>(gachaElementPrefab);
                    gachaElement.InitDependencies(globalContext);
                    // Colours cycle only across regular elements: with three colours, the fourth
                    // regular element reuses the first one. The video element is always white and
                    // does not move the index forward.
                    gachaElement.Init(gachaTemplate, gachaShopElementColours[gachaColourIndex], OnGachaElementClicked);
                    gachaElement.transform.SetParent(gachaElementParent, false);
                    if (gachaTemplate.gatchaId == tutorialGatchaId)
                    {
                        tutorialGatcha = gachaElement.gameObject;
                    }
                    gachaElements.Add(gachaElement);
                    gachaColourIndex = (gachaColourIndex + 1) % gachaShopElementColours.Count;
                }
            }
        }

        // The video section is hidden when no commercial-reward template was accepted.
        videoGachaParent.SetActive(hasVideoGacha);
    }

    public void Init(GachaPurchaser gachaPurchaser)
    {
        this.gachaPurchaser = gachaPurchaser;
        gachaPurchaser.AddResponseListener((RespPlayGatcha resp) => {
            UpdateGachaElements(resp.freeGacha);
        });
    }

    public GameObject GetFirstKeyGachaElement()
    {
        foreach (GachaElement child in gachaElements)
        {
            // Returns the first element in shop order that costs coins and no premium currency.
            if (child.gachaTemplate.costPremium == 0 && child.gachaTemplate.costCoins > 0)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    public void UpdateNotifications()
    {
        foreach (GachaElement child in gachaElements)
        {
            if (!availableGachas.Contains(child.gachaTemplate.gatchaId) &&
                child.gachaTemplate.CanBeOpened(globalContext.playerBasicService, globalContext.GetGameLogicHandler(), localPlayer))
            {
                availableGachas.Add(child.gachaTemplate.gatchaId);
            }
        }
    }

    bool ShouldAddGatcha(GatchaTemplate gacha, string tutorialGatchaId)
    {
        // Until the tutorial's gacha stage is complete, only the tutorial box is listed,
        // whatever its shop flag says.
        if (localPlayer.player.battleProgress.lastCompletedTutorialStage < snake.model.tutorial.TutorialStage.OpenFirstGatcha)
        {
            return gacha.gatchaId == tutorialGatchaId;
        }
        return gacha.availableInShop;
    }

    public GameObject GetTutorialGatcha()
    {
        return tutorialGatcha;
    }

    void OnPurchaseConfirmed()
    {
        gachaPurchaser.BuyGacha(selectedGatcha.gatchaId);
    }

    public void OnGachaElementClicked(GatchaTemplate clickedGacha, Action onCancelCallback = null)
    {
        selectedGatcha = clickedGacha;

        // There are three paths: rewarded video, free items bought at once, or priced items
        // confirmed through a popup.
        if (selectedGatcha.isCommercialReward)
        {
            // The purchase happens only inside the video callback, so the gacha is bought only
            // when the ad component calls back.
            fyberComponent.ShowVideo(delegate { OnPurchaseConfirmed(); }, null);
        }
        else
        {
            if (clickedGacha.costPremium == 0 && clickedGacha.costCoins == 0)
            {
                OnPurchaseConfirmed();
            }
            else
            {
                // The caller's cancel callback is handed to the popup; confirming calls
                // OnPurchaseConfirmed, which buys selectedGatcha.
                rootUI.ShowPopup<GachaPurchaseConfirmation>("UI/OverlappingPopupDialog", "UI/Gatcha/GachaPurchaseConfirmation", true, (GachaPurchaseConfirmation confirmationPopup) => {
                    confirmationPopup.Init(clickedGacha, OnPurchaseConfirmed, onCancelCallback);
                });
            }
        }

        // On every path the list scrolls to the first element whose id matches the clicked
        // template.
        foreach (GachaElement child in gachaElements)
        {
            if (child.gachaTemplate.gatchaId == clickedGacha.gatchaId)
            {
                autoScroller.SnapToElement(child.GetComponent<RectTransform>(), false);
                break;
            }
        }
    }

    void UpdateGachaElements(FreeGachaTO freeGacha)
    {
        // A response with no free-gacha data leaves every element unchanged.
        if (freeGacha == null)
        {
            return;
        }

        foreach (GachaElement child in gachaElements)
        {
            if (localPlayer.HasFinishedTutorial())
            {
                child.UpdateFreeGachaDisplay(freeGacha);
            }
            else
            {
                // Tutorial active, don't show free gacha timers.
                child.DisableInteraction();
            }
        }
    }

    /// <summary>
    /// Uses the same test as UpdateNotifications but changes nothing, so after UpdateNotifications
    /// runs this returns false until another gacha becomes openable.
    /// </summary>
    public bool HasNotifications()
    {
        foreach (GachaElement child in gachaElements)
        {
            if (!availableGachas.Contains(child.gachaTemplate.gatchaId) &&
                child.gachaTemplate.CanBeOpened(globalContext.playerBasicService, globalContext.GetGameLogicHandler(), localPlayer))
            {
                return true;
            }
        }
        return false;
    }
}
