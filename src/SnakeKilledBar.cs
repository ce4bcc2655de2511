/*
 * Shows one kill notice with the attacker's and victim's profile icons, fading in while rising to
 * its rest position, then after a delay fading out while rising further. ShowSnakeKilled stops any
 * running fade or pending hide before starting new ones, so a bar can be reused mid-animation.
 * Visibility is judged by the CanvasGroup alpha, not by the GameObject's active state.
 * InitDependencies must run before ShowSnakeKilled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SnakeKilledBar : MonoBehaviour
{
	private BattleContext battleContext;
    private UIHelper uiHelper;
    [SerializeField] private Image attackerImage;
    [SerializeField] private Image killedPlayerImage;
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private RectTransform animationTransform; //Separate object for anim so if we want to use parent elsewhere, we can do that

    public bool isActive => canvasGroup.alpha > 0;

    public float distanceToRise = 10f; //Relative to Anchored Position of transform.
    public float timeToShow = 1f;
    public float disappearTime = 0.5f;
    private Vector2 originalTransformPos; //Assumes the transform will always be in this spot
    private Coroutine waitingToDisappearRoutine;
    private Coroutine fadingRoutine;

    void Awake()
    {
        // The rest position is captured once in Awake; every fade measures its heights from it.
        originalTransformPos = animationTransform.anchoredPosition;
    }

    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        uiHelper = battleContext.globalContext.uiHelper;
    }
    
    public void ShowSnakeKilled(int attackerPlayerMappedId, int victimPlayerMappedId)
    {
        if (waitingToDisappearRoutine != null)
        {
            StopCoroutine(waitingToDisappearRoutine);
        }

        if (fadingRoutine != null)
        {
            StopCoroutine(fadingRoutine);   
        }

        fadingRoutine = StartCoroutine(FadeRoutine(true));
        
        var attackerInitTO = battleContext.battleModel.battle.initSettings.GetPlayer(attackerPlayerMappedId);
        var victimInitTO = battleContext.battleModel.battle.initSettings.GetPlayer(victimPlayerMappedId);

        // A player missing from the settings leaves that image with its previous icon.
        if (attackerInitTO != null)
        {
            uiHelper.SetPlayerProfileIconByID(attackerInitTO.playerProfileIconId, attackerImage, battleContext.globalContext.gameConfigHandler);
        }

        if (victimInitTO != null)
        {
            uiHelper.SetPlayerProfileIconByID(victimInitTO.playerProfileIconId, killedPlayerImage, battleContext.globalContext.gameConfigHandler);
        }
        
        // The wait covers the fade-in too: with timeToShow 1 and disappearTime 0.5 the fade-out
        // starts at 1.5 s, after about 1 s fully shown.
        waitingToDisappearRoutine = StartCoroutine(DisappearAfterDelay());
    }
    
    public void Disappear()
    {
        if (fadingRoutine != null)
        {
            StopCoroutine(fadingRoutine);
        }

        fadingRoutine = StartCoroutine(FadeRoutine(false));
    }

    private IEnumerator FadeRoutine(bool fadeIn)
    {
        float targetAlpha = fadeIn ? 1 : 0;
        // With rest y 0 and distanceToRise 10, fading in moves from -10 to 0 and fading out from 0
        // to 10; both take about disappearTime seconds.
        float startHeight = fadeIn ? originalTransformPos.y - distanceToRise : originalTransformPos.y;
        float endHeight = fadeIn ? originalTransformPos.y : originalTransformPos.y + distanceToRise;

        // Alpha starts from its current value, so an interrupted fade resumes from there, while
        // the height always starts from the fixed start point.
        float currentAlpha = canvasGroup.alpha;
        float originalAlpha = currentAlpha;
        
        Vector3 currentPosition = animationTransform.anchoredPosition;

        float currentTime = 0f;

        // The loop also ends if anything else changes the alpha between frames, so a competing
        // fade does not fight this one.
        while (currentTime < 1 && canvasGroup.alpha == currentAlpha)
        {
            currentTime += Time.deltaTime / disappearTime;
            currentAlpha = Mathf.Lerp(originalAlpha, targetAlpha, currentTime);
            canvasGroup.alpha = currentAlpha;

            currentPosition.y = Mathf.Lerp(startHeight, endHeight, currentTime);
            animationTransform.anchoredPosition = currentPosition;
            yield return null;
        }
    }

    private IEnumerator DisappearAfterDelay()
    {
        yield return new WaitForSeconds(timeToShow + disappearTime);
        Disappear();
    }
    
}
