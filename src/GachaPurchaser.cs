/*
 * Buys a gacha from the game server and applies the result to the local player.
 * BuyGachaWithCurrencyCheck compares the price with the player's total of the required currency,
 * then either calls BuyGacha or shows a purchase popup explaining the shortfall. BuyGacha sends a
 * PlayGatchaCommand, marks a request as pending and opens the reward dialog at once. When the
 * reply arrives, OnPlayGatchaResponded grants the rewards, fills the dialog, logs analytics, calls
 * the registered listeners and clears the pending flag. InitDependencies must run before any
 * purchase.
 */
using System;
using System.Collections.Generic;
using snake.game.proto;
using snake.game.model;
using protobuf;
using snake.gameconfig;

public class GachaPurchaser
{
    private GlobalContext globalContext;
    private UserProfile localPlayer;
    private PlayerBasicService playerBasicService;
    private GameConfigHandler gameConfigHandler;
    private GameLogicHandler gameLogicHandler;
    private LocalisationRepository localisationRepository;
    private RootUI rootUI;
    /// <summary>
    /// While true, both buy methods return early, so only one gacha request is ever in flight.
    /// </summary>
    bool waitingForResponse;
    /// <summary>
    /// A set, so adding the same delegate a second time does not make it run twice.
    /// </summary>
    private HashSet<Action<RespPlayGatcha>> buyGachaResponseListeners = new HashSet<Action<RespPlayGatcha>>();

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.localPlayer = globalContext.GetLocalPlayer();
        this.playerBasicService = globalContext.playerBasicService;
        this.gameConfigHandler = globalContext.gameConfigHandler;
        this.localisationRepository = globalContext.localisationRepository;
        this.gameLogicHandler = globalContext.GetGameLogicHandler();
        rootUI = globalContext.GetRootUI();
    }

    

    public void AddResponseListener(Action<RespPlayGatcha> listener)
    {
        buyGachaResponseListeners.Add(listener);
    }

    public void BuyGacha(string gachaTemplateId, string bundleId = null)
    {
        if (waitingForResponse)
        {
            return;
        }
        var purchasedGacha = gameConfigHandler.config.GatchaById(gachaTemplateId);
        PlayGatchaCommand command = new PlayGatchaCommand(purchasedGacha.gatchaId, bundleId);
        command.OnResponded = (resp) => OnPlayGatchaResponded(purchasedGacha, resp);
        // A failed request only clears the pending flag; no reward is applied.
        command.OnRequestFailure = (rpcResponse) => this.waitingForResponse = false;
        // The flag is set before sending, so a second tap during the request is dropped; it is
        // cleared by the response handler, or when the request fails.
        this.waitingForResponse = true;
        globalContext.GetGameRpcService().ExecuteCmd(command);
        // The dialog opens before the reply and gets only the template for now; the results are
        // filled in once the reply arrives.
        var dialog = rootUI.ShowDialogByDefault<GachaRewardDialog>("UI/Gatcha/GachaRewardDialog");
        dialog.LoadGacha(purchasedGacha);
    }

    public bool BuyGachaWithCurrencyCheck(string gachaTemplateId)
    {
        if (waitingForResponse)
        {
            return false;
        }
        var purchasedGacha = gameConfigHandler.config.GatchaById(gachaTemplateId);
        int totalCurrencyAmmount = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, purchasedGacha.requiredCurrencyType);
        // An equal amount is enough: a price of 100 with 100 available goes ahead.
        if (purchasedGacha.price <= totalCurrencyAmmount)
        {
            BuyGacha(gachaTemplateId);
            return true;
        }
        else
        {
            var title = globalContext.localisationRepository.GetTranslation("OpenFailedTitle_GachaPanel");
            var additionalMessage = string.Empty;
            // Only Stardusts gets an extra message line; any other currency shows just the title.
            if (purchasedGacha.requiredCurrencyType == CurrencyType.Stardusts)
            {
                additionalMessage = localisationRepository.GetTranslation("NotEnoughStardusts_GachaPanel");
            }
            var popup = rootUI.ShowPurchaseConfirmationPopup();
            popup.Init(title, null, purchasedGacha.requiredCurrencyType, offerBasedProduct: null, product: null,
                amount: purchasedGacha.price, queryPurchaseServer: false, productId: null, additionalMessage: additionalMessage);
        }
        // Returns false both while a request is pending and when funds fall short.
        return false;
    }

    private void OnPlayGatchaResponded(GatchaTemplate purchasedGacha, RespPlayGatcha resp)
    {
        // A free gacha is recorded and a local notification scheduled only when the reply carries
        // one and the template is a commercial reward.
        if (resp.freeGacha != null && purchasedGacha.isCommercialReward)
        {
            gameLogicHandler.AddFreeAddGachaAvailable(resp.freeGacha, localPlayer);
            LocalNotificationHelper.ScheduleLocalNotification(purchasedGacha.resetTimeMin, localisationRepository.GetTranslation("FreeVideoGachaAvailable"));
        }
        // Currencies and icons are applied before the hero unlock pass, and the lists returned
        // here feed both the dialog and the analytics event.
        List<Currency> addedCurrencies = gameLogicHandler.HandleGachaCurrencies(purchasedGacha, localPlayer, resp.currencies);
        List<string> icons = gameLogicHandler.OnIconsRewardedInGacha(resp.icons, localPlayer);
        gameLogicHandler.UnlockHeroesThatAreLocked(localPlayer);
        var dialog = rootUI.ShowDialogByDefault<GachaRewardDialog>("UI/Gatcha/GachaRewardDialog");
        dialog.ShowGachaData(addedCurrencies, icons, resp.newlyUnlockedHeroes);
        globalContext.analyticsHelper.LogEventOpenGacha(purchasedGacha, purchasedGacha.oneTimeGacha, addedCurrencies, icons);
        // Listeners run while the pending flag is still set, so a BuyGacha call made from a
        // listener is dropped.
        foreach (var buyGachaRespListener in buyGachaResponseListeners)
        {
            buyGachaRespListener.Invoke(resp);
        }
        this.waitingForResponse = false;
    }
}
