/*
 * A numbered deck button: Init shows the deck's number and makes clicks report the zero-based deck
 * index, while Select and Deselect drive the animator's selected flag.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DeckSelectionButton : MonoBehaviour
{
    public Button button;
    private Image deckIcon;
    public Animator animator;
    public TextMeshProUGUI numberText;

    public void Init(int deckIndex, Action<int> OnDeckNumberClicked)
    {
        if (OnDeckNumberClicked != null)
        {
            button.onClick.AddListener(() =>
            {
                OnDeckNumberClicked(deckIndex);
            });
        }
        // The shown number is one-based, so deck index 0 reads 1.
        numberText.text = (deckIndex + 1).ToString();
    }

    public void Select()
    {
        animator.SetBool("selected", true);
    }
    public void Deselect()
    {
        animator.SetBool("selected", false);
    }
}
