/*
 * A hero slot in the battle deck's selectable list, showing owned heroes with use and profile
 * buttons, or locked heroes with an unavailable material. Selection sets an animator flag and lets
 * the child canvas sort above neighbouring slots. Replacement mode adds a DraggableUIElement at
 * runtime and destroys it when the mode ends. While dragging, the slot stops taking raycasts; when
 * the drag ends it snaps back and reports cancellation. InitDependencies must run first, because
 * it caches the RectTransform and leaves replacement mode.
 */
using System;
using DarkTonic.MasterAudio;
using DG.Tweening;
using snake.game.model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BattleDeckSelectableHeroElement : BattleDeckHeroElement {
    [SerializeField]
    public Button useHeroButton;
    [SerializeField]
    public Button showProfileButton;
    [SerializeField]
    private Canvas childCanvas;
    public bool isSelected { get; private set; }
    /// <summary>
    /// Not serialized; it is added and destroyed by SetReplacementMode.
    /// </summary>
    private DraggableUIElement draggableUIElement;

    [SerializeField]
    private Material unavailableMaterial;
    [SerializeField]
    private GameObject menuParent;
    [SerializeField]
    private GameObject[] lockedOnly;

    private Vector2 originalPosition;
    private RectTransform rectTransform;
    private Action draggingCancelledAction;

    public override void InitDependencies (GlobalContext globalContext) {
        base.InitDependencies (globalContext);
        rectTransform = GetComponent < RectTransform > ();
        // Leaving replacement mode here also resets overrideSorting and the animator flag, giving
        // a known starting state.
        SetReplacementMode (false);
    }

    public virtual void ShowAvailableHero (PlayerHeroTO playerHero, Action<string> OnHeroClicked, Action<string, CurrencyChange> OnHeroUpgraded, Action<string> OnUsed, Action OnDraggingCancelled) {
        base.ShowAvailableHero (playerHero, OnHeroClicked);

        if(useHeroButton != null) {
            useHeroButton.onClick.RemoveAllListeners();
            // OnUsed is invoked without a null check, so callers must pass it whenever
            // useHeroButton exists.
            useHeroButton.onClick.AddListener (() => {
                OnUsed.Invoke(heroTemplate.id);
            });

            TMPro.TextMeshProUGUI buttonText = useHeroButton.GetComponentInChildren<TMPro.TextMeshProUGUI> ();
            if (buttonText != null) {
                buttonText.text = globalContext.localisationRepository.GetTranslation ("UseHero_BattleDeckPanel");
            }
        }
        if (showProfileButton != null) {
            showProfileButton.onClick.RemoveAllListeners();
            showProfileButton.onClick.AddListener (() => {
                ShowHeroStatsDialog (OnUsed, OnHeroUpgraded);
            });

            TMPro.TextMeshProUGUI buttonText2 = showProfileButton.GetComponentInChildren<TMPro.TextMeshProUGUI> ();
            if (buttonText2 != null) {
                buttonText2.text = globalContext.localisationRepository.GetTranslation ("ShowHeroProfile_BattleDeckPanel");
            }
        }

        // Owned heroes hide the locked-only objects that ShowLockedHero shows.
        for (int i = 0; i < lockedOnly.Length; i++) {
            lockedOnly[i].SetActive(false);
        }

        draggingCancelledAction = OnDraggingCancelled;
    }
    public void ShowLockedHero (string heroTemplateId, Action<BattleDeckHeroElement> OnHeroClicked) {

        heroTemplate = globalContext.gameConfigHandler.config.HeroById (heroTemplateId);
        if (heroTemplate == null) {
            ShowEmpty ();
            return;
        }
        // The locked hero is built from the template only for display, and isOwned stays false.
        playerHero = heroTemplate.CreateNewPlayerHero(1);
        isOwned = false;
        profileImage.material = unavailableMaterial;
        spellImage.material = profileImage.material;
        button.onClick.RemoveAllListeners ();
        if (OnHeroClicked != null) {
            button.onClick.AddListener (() => {
                OnHeroClicked.Invoke (this);
            });
        }
        for (int i = 0; i < lockedOnly.Length; i++) {
            lockedOnly[i].SetActive(true);
        }
        playerHeroDisplay.ShowHero (playerHero, false);
        // Shows the template's first spell, so the template must list at least one spell id.
        spellDisplay.ShowBasicSpell (heroTemplate.spellsTemplateId [0]);
        SetUpgradeIndicator ();
    }

    /// <summary>
    /// Replaces every click path with one callback: the use button is left with no listener, while
    /// the profile button and the main button both invoke the callback.
    /// </summary>
    public void OverrideOnClickCallback (Action callback) {
        useHeroButton.onClick.RemoveAllListeners ();
        showProfileButton.onClick.RemoveAllListeners ();

        showProfileButton.onClick.AddListener (() => {
            callback.Invoke ();
        });

        button.onClick.RemoveAllListeners ();

        button.onClick.AddListener (() => {
            callback.Invoke ();
        });
    }

    public GameObject GetShowProfileButton () {
        return showProfileButton.gameObject;
    }

    public void SetSelected (bool selected) {
        isSelected = selected;

        // The animator and sorting change only while active; menuParent is shown on selection but
        // never hidden here.
        if(animator != null && animator.gameObject.activeInHierarchy) {
            animator.SetBool ("selected", selected);
            childCanvas.overrideSorting = selected;
        }
        if(selected && menuParent != null) {
            menuParent.SetActive (true);
        }
    }
    public override void SetReplacementMode (bool replacementMode) {
        if (replacementMode) {
            // Entering replacement mode clears the selection first.
            SetSelected (false);
            if(draggableUIElement == null) {
                draggableUIElement = gameObject.AddComponent<DraggableUIElement> ();

                draggableUIElement.onDraggingBegan.AddListener (OnDraggingBegan);
                draggableUIElement.onDraggingEnded.AddListener (OnDraggingEnded);
            }
        } else {
            if (draggableUIElement != null) {
                Destroy (draggableUIElement);
            }
        }
        childCanvas.overrideSorting = replacementMode;
        if (animator.gameObject.activeInHierarchy) {
            animator.SetBool ("replacementMode", replacementMode);
        }
    }
    private void OnDraggingBegan(Component beginDragHandler) {
        // The start position is recorded so the drag end can restore it. Turning off raycastTarget
        // on the button graphic lets pointer events reach the elements under the dragged slot.
        originalPosition = rectTransform.anchoredPosition;
        childCanvas.overrideSorting = true;
        button.targetGraphic.raycastTarget = false;
    }
    private void OnDraggingEnded(Component endDragHandler) {
        // Every drag end, a successful drop included, returns the slot to its start and invokes
        // draggingCancelledAction.
        rectTransform.anchoredPosition = originalPosition;
        button.targetGraphic.raycastTarget = true;

        if (draggingCancelledAction != null) {
            draggingCancelledAction.Invoke ();
        }
    }

    public override HeroProfilePopup ShowHeroStatsDialog (Action<string> OnSelectedHeroUsed = null, Action<string, CurrencyChange> OnUpgradedHeroCallback = null) {
        // Deselects the slot before the popup opens.
        SetSelected (false);
        return base.ShowHeroStatsDialog (OnSelectedHeroUsed, OnUpgradedHeroCallback);
    }

}
