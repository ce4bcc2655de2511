/*
 * Builds the in-battle revive dialog, with a free path and a premium-currency path. Init sets the
 * localized texts, wires the revive and cancel buttons to the caller's callbacks and then shows
 * the local player's starting deck. On the paid path the revive button opens a purchase
 * confirmation, and the revive callback only runs through BuyRevive after confirmation; a failed
 * purchase shows a message and takes the cancel callback. InitDependencies must run before Init.
 */
using System;
using snake.gameconfig;
using snake.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RevivePopup : BattleUIDialog
{
    BattleModel                     battleModel;

    LocalisationRepository          localisationRepository;
    GlobalContext                   globalContext;
    UserProfile                     localPlayer;
    GameLogicHandler                gameLogicHandler;
    BattleConfigHandler             battleConfigHandler;

    RootUI                          rootUI;
    UIHelper                        uiHelper;
    
    [SerializeField]
    private TextMeshProUGUI         titleText;

    [SerializeField]
    private TextMeshProUGUI         descriptionText;

    [SerializeField]
    private GameObject              costArea;
    
    [SerializeField]
    private Button                  premiumReviveBtn;
    
    [SerializeField]
    private TextMeshProUGUI         premiumText;

    [SerializeField]
    private Button                  cancelBtn;

    [SerializeField]
    private HeroDisplay[]           heroDisplays;

    public override void InitDependencies(BattleContext battleContext)
    {
        battleModel             = battleContext.battleModel;
        localisationRepository  = battleContext.globalContext.localisationRepository;
        globalContext           = battleContext.globalContext;
        localPlayer             = battleContext.globalContext.GetLocalPlayer();
        gameLogicHandler        = battleContext.globalContext.GetGameLogicHandler();
        battleConfigHandler     = battleContext.battleRepositoryFactory.battleConfigHandler;
        rootUI                  = battleContext.globalContext.GetRootUI();
        uiHelper                = globalContext.uiHelper;
    }

    public virtual void Init(bool reviveForFree, Action OnRevivePressed = null, Action OnCancelPressed = null)
    {
        // The same cost fills the description placeholder and the button label on the paid path.
        int premiumCost = battleConfigHandler.config.root.battleConfig.revivePremiumCost;
        
        titleText.text = localisationRepository.GetTranslation("Title_RevivePopup");
        uiHelper.SetControlLabel(premiumReviveBtn.gameObject, "ReviveButton_RevivePopup", localisationRepository);
        uiHelper.SetControlLabel(cancelBtn.gameObject, "ExitButton_RevivePopup", localisationRepository);

        costArea.SetActive(!reviveForFree);

        // Free path: the cancel button is hidden, so reviving is the only choice offered.
        if (reviveForFree)
        {
            cancelBtn.gameObject.SetActive(false);
            descriptionText.text = localisationRepository.GetTranslation("DescriptionFree_RevivePopup");
            premiumText.text = localisationRepository.GetTranslation("Free");

            // Listeners run in the order added, so the dialog closes before the revive callback
            // runs. Each Init call adds listeners without removing earlier ones.
            premiumReviveBtn.onClick.AddListener(Close);

            premiumReviveBtn.onClick.AddListener(() =>
            {
                OnRevivePressed.Invoke();
            });
        }
        else
        {
            descriptionText.text = string.Format(localisationRepository.GetTranslation("Description_RevivePopup"), premiumCost);
            premiumText.text = battleConfigHandler.config.root.battleConfig.revivePremiumCost.ToString();

            if (OnRevivePressed != null)
            {
                premiumReviveBtn.onClick.AddListener(() =>
                {
                    // invoke purchase popup
                    string confirmationTitle = localisationRepository.GetTranslation("Confirm_Title_RevivePopup");
                    string confirmationDesc = localisationRepository.GetTranslation("Confirm_RevivePopup");
                    ConfirmationPurchasePopup purchasePopup = rootUI.ShowPurchaseConfirmationPopup();

                    // The confirm action passed here runs once the purchase is confirmed; the
                    // trailing null and premiumCost go through to the purchase popup.
                    purchasePopup.Init(confirmationTitle, confirmationDesc, CurrencyType.Premium, () =>
                    {
                        Close();
                        // The revive callback goes to the purchase call rather than being run
                        // here, so the revive follows the purchase result. Without the premium the
                        // player is told so and the battle goes on as on cancel.
                        gameLogicHandler.BuyRevive(localPlayer, OnRevivePressed, () =>
                        {
                            rootUI.messageDisplayer.ShowMessage(localisationRepository.GetTranslation(UILabelConstants.NotEnoughCurrency_PurchaseConfirmationPopup));
                            if (OnCancelPressed != null)
                            {
                                OnCancelPressed.Invoke();
                            }
                        });
                        // The revive is logged as soon as BuyRevive returns, without checking
                        // which of its callbacks ran.
                        globalContext.analyticsHelper.LogBattleRevive(false, globalContext.gameConfigHandler.config.root.battleConfig.revivePremiumCost);
                    }, null, premiumCost);
                });
            }
            else
            {
                // When the revive function cannot be used
                premiumReviveBtn.onClick.AddListener(Close);
            }
            
            // Cancel closes the dialog first and then, if one was given, runs the cancel callback.
            cancelBtn.onClick.AddListener(Close);
            
            if (OnCancelPressed != null)
            {
                cancelBtn.onClick.AddListener(() =>
                {
                    OnCancelPressed.Invoke();
                });
            }
        }

        // Heroes come from the battle's starting settings for the local player, not from the live
        // battle state.
        BattlePlayerInitTO playerInitTO = battleModel.battle.initSettings.GetPlayerById(localPlayer.playerId);
        ShowPlayerHeroes(playerInitTO);
    }

    void ShowPlayerHeroes(BattlePlayerInitTO playerInitTO)
    {
        // If the local player is missing from the battle settings, the displays are left as they
        // are.
        if (playerInitTO != null)
        {
            // With 3 deck heroes and 5 displays, displays 0 to 2 show heroes and the second loop
            // hides 3 and 4; with more heroes than displays the extra heroes are not shown.
            for (int i = 0; i < playerInitTO.initDeckHeros.Count && i < heroDisplays.Length; i++)
            {
                string heroTemplateId = playerInitTO.initDeckHeros[i].heroTemplateId;
                HeroTemplate heroTemplate = battleConfigHandler.config.HeroById(heroTemplateId);
                heroDisplays[i].InitDependencies(globalContext);
                heroDisplays[i].ShowHero(heroTemplateId, false);
            }
            
            for (int i = playerInitTO.initDeckHeros.Count; i < heroDisplays.Length; i++)
            {
                heroDisplays[i].gameObject.SetActive(false);
            }
        }
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "RevivePvE";
    }
}
