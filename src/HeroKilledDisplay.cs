/*
 * Shows the heroes lost in a kill as a short-lived bar of icons. InitDependencies builds three
 * icons that ShowHero reuses in turn, so rapid calls past three recycle the oldest. Each ShowHero
 * restarts a three-second timer; when it runs out, all icons and the bar are hidden together.
 */
using snake.gameconfig;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HeroKilledDisplay : MonoBehaviour {
    private GlobalContext globalContext;

    public GameObject graphicObject;
    public HeroDisplay heroIconPrefab;

    [SerializeField]
    private Transform heroIconParent;
    private HeroDisplay[] heroIcons;

    private Coroutine visibilityCoroutine;
    private Coroutine hideBarCoroutine;
    public const float displayTime = 3f;

    private int nextHeroIndex;

    public void InitDependencies(GlobalContext globalContext) {
        this.globalContext = globalContext;

        // The icons are created without a parent and attached to the bar the first time each is
        // shown.
        heroIcons = new HeroDisplay[3];
        for (int i = 0; i < heroIcons.Length; i++) {
            heroIcons[i] = Instantiate(heroIconPrefab);
            heroIcons[i].gameObject.SetActive(false);
            heroIcons[i].InitDependencies(globalContext);
        }
    }

    public void Hide() {
        graphicObject.SetActive(false);
    }

    public void ShowHero(string heroTemplateId) {
        HeroDisplay hero = GetNextEmptyHero();
        if (hero != null) {
            hero.gameObject.SetActive(true);
            hero.transform.SetParent(heroIconParent, false);
            hero.transform.SetAsLastSibling();
            hero.ShowHero(heroTemplateId, true);
        }

        // Stopping the running timer before starting a new one keeps the bar up for a full three
        // seconds after the latest hero.
        if (hideBarCoroutine != null) {
            StopCoroutine(hideBarCoroutine);
        }
        hideBarCoroutine = StartCoroutine(HideBarCoroutine());
    }

    private IEnumerator HideBarCoroutine() {
        graphicObject.SetActive(true);
        yield return new WaitForSeconds(displayTime);

        // safety measure
        if (graphicObject != null) {
            for (int i = 0; i < heroIcons.Length; i++) {
                heroIcons[i].gameObject.SetActive(false);
            }
            graphicObject.SetActive(false);
        }
    }

    private HeroDisplay GetNextEmptyHero() {
        int returnIndex = nextHeroIndex;
        // Picks icons in a fixed rotation 0, 1, 2, 0, whether or not the chosen icon is still
        // showing, so it never returns null.
        nextHeroIndex = (nextHeroIndex + 1) % heroIcons.Length;
        return heroIcons[returnIndex];
    }
}
