/*
 * Fades a CanvasGroup in or out with a DOTween tween over durationMS milliseconds, easing out
 * cubically, then runs an optional callback. Every tween step also writes the alpha into the
 * _Alpha value of each UIMeshAnimated material found under the group.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class TransitionUI : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvasGroup;

    private Coroutine animationTask;

    private const string transitionAnimationId = "transitionId";

    private const float openAlpha = 1.0f;
    private const float closeAlpha = 0.0f;

    public readonly float durationMS = 500f;

    private UIMeshAnimated[] listMeshes;

    public void PlayOpenAnimation(Action callbackToPlayAfterAnimation = null)
    {
        // Open and close share one tween id, so starting either kills any fade still running, and
        // the killed fade's callback does not run.
        if (DOTween.IsTweening(transitionAnimationId))
        {
            DOTween.Kill(transitionAnimationId);
        }

        // The mesh list is searched once and cached, and searched again only while it is empty.
        if (listMeshes == null || listMeshes.Length == 0)
        {
            listMeshes = canvasGroup.GetComponentsInChildren<UIMeshAnimated>();
        }

        PlayAnimation(closeAlpha, openAlpha, callbackToPlayAfterAnimation);
    }

    public void PlayCloseAnimation(Action callbackToPlayAfterAnimation = null)
    {
        if (DOTween.IsTweening(transitionAnimationId))
        {
            DOTween.Kill(transitionAnimationId);
        }

        if (listMeshes == null || listMeshes.Length == 0)
        {
            listMeshes = canvasGroup.GetComponentsInChildren<UIMeshAnimated>();
        }

        PlayAnimation(openAlpha, closeAlpha, callbackToPlayAfterAnimation);
    }

    private void PlayAnimation(float fromAlpha, float toAlpha, Action callbackToPlayAfterAnimation)
    {
        // Alpha jumps to the start value first, so each fade runs its full range, 0 to 1 when
        // opening.
        canvasGroup.alpha = fromAlpha;
        // durationMS / 1000 turns 500 ms into the 0.5 s that DOTween expects.
        DOTween.To(() => canvasGroup.alpha, (newValue) =>
        {
            ChangeAlphaForMeshUIs(newValue);
            canvasGroup.alpha = newValue;
        }, toAlpha, durationMS / 1000).SetEase(Ease.OutCubic)
            .SetId(transitionAnimationId).OnComplete(() =>
        {
            callbackToPlayAfterAnimation?.Invoke();
        });
    }

    #region Private Methods

    //used to circumvent the fact that mesh ui's can't be set to transparent
    //through color or canvasgroup. They have to have the alpha set through their 
    //range values
    private void ChangeAlphaForMeshUIs(float alpha)
    {
        for(int i = 0; i < listMeshes.Length; i++)
        {
            UIMeshAnimated meshObject = listMeshes[i];
            meshObject.material.SetFloat("_Alpha", alpha);
        }
    }

    #endregion  

}
