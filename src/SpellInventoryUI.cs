/*
 * Drives the row of spell buttons: sets them up, refreshes them every frame and shows the cancel
 * area only while some button is aiming. It also places tutorial arrows on a button by index and
 * mirrors the cancel area when its arrow sits left of the world origin. InitDependencies must run
 * before Init, which gives each button its index.
 */
using System;
using common.unity;
using snake.model;
using UnityEngine;
using UnityEngine.UI;

public class SpellInventoryUI : MonoBehaviour
{
    [SerializeField]
    private InventorySpellButton[]          spellButtons;

    [SerializeField]
    private Transform                       cancelObjectParent;
    
    private PrefabPool prefabPool;
    
    public void InitDependencies(BattleContext battleContext)
    {
        prefabPool = battleContext.battleViewService.prefabPool;
        
        for (int i = 0; i < spellButtons.Length; i++)
        {
            spellButtons[i].InitDependencies(battleContext);
        }

        cancelObjectParent.gameObject.SetActive(false); // will be activated by buttons if needed
    }

    public void EnableTutorialComponents()
    {
        for (int i = 0; i < spellButtons.Length; i++)
        {
            // Equals(null) also skips buttons that Unity has destroyed but the array still holds.
            if (spellButtons[i] != null && !spellButtons[i].Equals(null))
            {
                spellButtons[i].EnableTutorialComponent();
            }
        }
    }
    
    /// <summary>
    /// buttonIndex must be a valid index into the button array; the prefab is loaded from the pool
    /// on every call.
    /// </summary>
    public void ShowTutorialArrowOnButtons(int buttonIndex)
    {
        GameObject go = prefabPool.LoadPrefab("UI/Tutorial/TargetSelector");
        spellButtons[buttonIndex].tutorialSpellButton.ShowTutorialArrow(go);
    }
        
    public void HideTutorialArrowOnButtons(int buttonIndex)
    {
        if (spellButtons[buttonIndex].tutorialSpellButton != null)
        {
            spellButtons[buttonIndex].tutorialSpellButton.HideTutorialArrow();
        }
    }

    public void Init()
    {
        for (int i = 0; i < spellButtons.Length; i++)
        {
            spellButtons[i].Init(i);
            spellButtons[i].RefreshButton();
        }

        //Flip arrow if needed
        Graphic arrow = cancelObjectParent.GetComponentInChildren<Graphic>();
        // The cancel area is mirrored on x and the arrow gets the area's scale from before the
        // flip: a (1,1,1) area becomes (-1,1,1) and the arrow is set to (1,1,1).
        if (arrow.transform.position.x < 0 && cancelObjectParent != null)
        {
            var localScale = cancelObjectParent.localScale;
            localScale.x *= -1;
            cancelObjectParent.localScale = localScale;
            
            var reverseScale = cancelObjectParent.localScale;
            reverseScale.x *= -1;
            arrow.transform.localScale = reverseScale;
        }
    }

    public void RefreshButtons()
    {
        bool anythingAiming = false;
        for (int i = 0; i < spellButtons.Length; i++)
        {
            if (spellButtons[i] != null && !spellButtons[i].Equals(null))
            {
                spellButtons[i].RefreshButton();
                if (spellButtons[i].aiming)
                {
                    anythingAiming = true;
                }
            }
        }
        // Set on every refresh, so the cancel area hides as soon as no button is aiming.
        cancelObjectParent.gameObject.SetActive(anythingAiming);
    }

    private void Update()
    {
        RefreshButtons();
    }
}
