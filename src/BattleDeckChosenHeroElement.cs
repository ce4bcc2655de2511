/*
 * A battle-deck slot that shows either a chosen hero or an empty state, and lets heroes be swapped
 * by drag and drop. When a drop lands here, the ids of both heroes go to the swap callback given
 * in ShowAvailableHero. OnPointerEnter and OnPointerExit move the drag preview while another hero
 * element hovers. InitDependencies must run first, since it wires the drop and drag listeners.
 */
using System;
using DarkTonic.MasterAudio;
using DG.Tweening;
using snake.game.model;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BattleDeckChosenHeroElement : BattleDeckHeroElement {
    [SerializeField]
    private GameObject[] hideWhenEmpty;
    [SerializeField]
    private GameObject[] showWhenEmpty;
    [SerializeField]
    private DraggableUIElement m_DraggableUIElement;
    [SerializeField]
    private UIDropArea uiDropArea;
    /// <summary>
    /// Receives this slot's template id first and the dropped element's template id second.
    /// </summary>
    private Action<string, string> heroSwappedAction;
    public DraggableUIElement draggableUIElement { get { return m_DraggableUIElement; } private set { m_DraggableUIElement = value; } }


    public override void InitDependencies (GlobalContext globalContext) {
        base.InitDependencies (globalContext);
        if (uiDropArea != null) {
            uiDropArea.onDrop.AddListener (OnReceivedDragAndDrop);
        }
        if(draggableUIElement != null) {
            draggableUIElement.onDraggingBegan.AddListener ((beginDragEvent) => {
                // Reparenting with worldPositionStays true keeps the dragged element in place on
                // screen while lifting it out of this slot; SetAsLastSibling makes it draw over
                // the sibling slots.
                draggableUIElement.rectTransform.SetParent (transform.parent, true);
                draggableUIElement.rectTransform.SetAsLastSibling ();
            });
        }
    }

    public virtual void ShowAvailableHero (PlayerHeroTO playerHero, Action<string> OnHeroClicked, Action<string, string> OnHeroSwapped) {
        if (draggableUIElement != null) {
            // A drag in progress is cancelled before the slot's content changes.
            draggableUIElement.CancelDragging (true);
        }
        base.ShowAvailableHero (playerHero, OnHeroClicked);
        heroSwappedAction = OnHeroSwapped;
        if(draggableUIElement != null) {
            draggableUIElement.draggingEnabled = true;
        }
        // The two lists are toggled in opposite directions, and ShowEmpty reverses both.
        for (int i = 0; i < hideWhenEmpty.Length; i++) {
            hideWhenEmpty [i].SetActive (true);
        }
        for (int i = 0; i < showWhenEmpty.Length; i++) {
            showWhenEmpty [i].SetActive (false);
        }
    }

    public override void ShowEmpty () {
        if (draggableUIElement != null) {
            draggableUIElement.CancelDragging (true);
        }
        base.ShowEmpty ();
        if (draggableUIElement != null) {
            draggableUIElement.draggingEnabled = false;
        }
        for (int i = 0; i < hideWhenEmpty.Length; i++) {
            hideWhenEmpty [i].SetActive (false);
        }
        for (int i = 0; i < showWhenEmpty.Length; i++) {
            showWhenEmpty [i].SetActive (true);
        }
    }
    private void OnReceivedDragAndDrop (Component pointerEnter) {
        BattleDeckHeroElement battleDeckHeroElement = pointerEnter.GetComponent<BattleDeckHeroElement> ();
        // A drop of this element on itself, or of a component without a BattleDeckHeroElement, is
        // ignored. For example, if this slot holds B and the dropped element holds A, the callback
        // gets (B, A).
        if (heroSwappedAction != null && battleDeckHeroElement != null && battleDeckHeroElement != this) {
            heroSwappedAction.Invoke (heroTemplateId, battleDeckHeroElement.heroTemplateId);
        }
    }

    public override void SetReplacementMode (bool replacementMode) {
        // The animator flag is only set while the object is active in the hierarchy; otherwise the
        // call does nothing.
        if (gameObject.activeInHierarchy) {
            animator.SetBool("replacementMode", replacementMode);
        }
    }

    public void OnPointerEnter(IDragHandler pointerEnter) {
        BattleDeckHeroElement battleDeckHeroElement = (pointerEnter as Component).GetComponent<BattleDeckHeroElement> ();
        if (battleDeckHeroElement != null && battleDeckHeroElement != this) {
            // The offset is the other element's anchored position minus this one's; other at (300,
            // 0) and this at (100, 0) gives (200, 0).
            Vector2 offset = battleDeckHeroElement.GetComponent<RectTransform> ().anchoredPosition - GetComponent<RectTransform> ().anchoredPosition;
            draggableUIElement.SetPositionOffset (offset, false);
        }
    }
    public void OnPointerExit(IDragHandler pointerExit) {
        BattleDeckHeroElement battleDeckHeroElement = (pointerExit as Component).GetComponent<BattleDeckHeroElement> ();
        if (battleDeckHeroElement != null && battleDeckHeroElement != this) {
            // This is the counterpart of the offset set on enter.
            draggableUIElement.RestoreTransform ();
        }
    }

}
