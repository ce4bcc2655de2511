/*
 * Base for battle-deck hero slots: it binds a player hero to the portrait, spell and button views,
 * or clears them to an empty state. ShowAvailableHero looks up the hero template in the game
 * config and falls back to ShowEmpty when the id is unknown. A null heroTemplate is therefore what
 * isEmpty and heroTemplateId report. InitDependencies must run before any Show call, because the
 * config, displays and services all come from the stored context. ShowHeroStatsDialog opens the
 * profile popup and reports player XP gains when it closes.
 */
using System;
using snake.game.model;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.UI;

public abstract class BattleDeckHeroElement : MonoBehaviour {
    protected GlobalContext globalContext;
    [SerializeField]
    protected PlayerHeroDisplay playerHeroDisplay;
    [SerializeField]
    protected SpellDisplay spellDisplay;
    [SerializeField]
    protected Button button;
    public bool buttonInteractable { get { return button.interactable; } set { button.interactable = value; } }
    [SerializeField]
    protected Image profileImage;
    [SerializeField]
    protected Image spellImage;
    [SerializeField]
    protected GameObject upgradeIndicator;
    protected PlayerHeroTO playerHero;
    public HeroTemplate heroTemplate;
    protected bool isOwned;
    /// <summary>
    /// Uses the Animator assigned in the inspector, or else fetches it from this GameObject once
    /// and caches it.
    /// </summary>
    public Animator animator { 
        get {
            if (m_Animator == null) {
                m_Animator = GetComponent<Animator> ();
            }
            return m_Animator;
        }
    }
    [SerializeField]
    private Animator m_Animator;
    /// <summary>
    /// An empty string, not null, when no hero is shown.
    /// </summary>
    public string heroTemplateId { get { return heroTemplate == null ? string.Empty : heroTemplate.id; } }
    public bool isEmpty { get { return heroTemplate == null; } }
    public bool canUpgrade { get; private set; }

    protected virtual void Awake () {
        // Hidden at start; SetUpgradeIndicator turns it on only when an upgrade is possible.
        upgradeIndicator.SetActive (false);
    }
    public virtual void InitDependencies (GlobalContext globalContext) {
        this.globalContext = globalContext;
        playerHeroDisplay.InitDependencies (globalContext);
        spellDisplay.InitDependencies (globalContext);
    }

    public virtual void ShowAvailableHero (PlayerHeroTO playerHero, Action<string> OnHeroClicked) {
        this.playerHero = playerHero;

        heroTemplate = globalContext.gameConfigHandler.config.HeroById (playerHero.heroTemplateId);
        if (heroTemplate == null) {
            ShowEmpty ();
            return;
        }
        isOwned = true;
        // A null material puts the images back on the default UI material, which clears the
        // unavailable material a locked slot sets.
        profileImage.material = null;
        spellImage.material = profileImage.material;
        // Listeners are cleared first so that repeated calls on a reused slot do not stack click
        // handlers.
        button.onClick.RemoveAllListeners ();
        if (OnHeroClicked != null) {
            button.onClick.AddListener (() => {
                OnHeroClicked.Invoke (heroTemplate.id);
            });
        }
        playerHeroDisplay.ShowHero (playerHero, false);
        spellDisplay.ShowBasicSpell (playerHero.currentSpellTemplateId);
        SetUpgradeIndicator ();
    }

    public virtual void ShowEmpty () {
        heroTemplate = null;
        isOwned = false;
        profileImage.material = null;
        button.onClick.RemoveAllListeners ();
        upgradeIndicator.SetActive (false);
        playerHeroDisplay.ShowEmpty();
        spellDisplay.ShowEmpty ();
    }

    public virtual HeroProfilePopup ShowHeroStatsDialog (Action<string> OnSelectedHeroUsed = null, Action<string, CurrencyChange> onHeroModifiedCallback = null) {

        // XP is read before the popup opens so that the close action can compare against it. For
        // example, 120 before and 150 after invokes the callback with CurrencyChange(PlayerXP,
        // 120, 150); no gain, or a loss, invokes nothing.
        int previousPlayerXP = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount (globalContext.GetLocalPlayer ().player.coreInfo, CurrencyType.PlayerXP);

        HeroProfilePopup popup = globalContext.GetRootUI ().ShowPopupImmediate<HeroProfilePopup> ("UI/HeroProfile/HeroProfilePopup");
        popup.InitDependencies (globalContext);
        popup.Init (playerHero, OnSelectedHeroUsed);
        if (onHeroModifiedCallback != null) {
            popup.AddCloseAction (() => {
                int newXP = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount (globalContext.GetLocalPlayer ().player.coreInfo, CurrencyType.PlayerXP);
                if (newXP > previousPlayerXP) {
                    onHeroModifiedCallback.Invoke (heroTemplateId, new CurrencyChange (CurrencyType.PlayerXP, previousPlayerXP, newXP));
                }
            });
        }
        return popup;
    }

    public void SetUpgradeIndicator () {
        if (heroTemplate == null) {
            upgradeIndicator.SetActive (false);
            return;
        }

        // The result is kept in canUpgrade for callers and also drives the indicator.
        canUpgrade = PlayerHeroHelper.EnoughPiecesToUpgradeAnything(heroTemplateId, globalContext.GetGameLogicHandler (), globalContext.GetLocalPlayer ());

        upgradeIndicator.SetActive (canUpgrade);
    }

    public abstract void SetReplacementMode (bool replacementMode);
}
