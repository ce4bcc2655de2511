/*
 * Pulses a transform's scale with an endless linear yoyo tween tagged by animationName, and
 * restores the scale captured at start when the component is disabled.
 */
using DG.Tweening;
using UnityEngine;

public class BattleTutorialTargetScaleAnimation : MonoBehaviour {
    [SerializeField]
    private Transform target;

    [SerializeField]
    private bool shouldPlayOnEnabled = true;

    [SerializeField]
    private float durationSecs = 0.5f;

    [SerializeField]
    private float scaleTargetAdd = 0.1f;

    public string animationName = "tutorial_battle_target_scale_animation";

    private Vector3? baseScale;

    private void OnEnable() {
        if (shouldPlayOnEnabled)
            PlayAnimation();
    }

    private void OnDisable() {
        DOTween.Kill(animationName);
        if (baseScale.HasValue) {
            target.localScale = baseScale.Value;
            baseScale = null;
        }
    }

    /// <summary>
    /// Does nothing while a tween with this id runs, so baseScale keeps the first captured value.
    /// Each axis grows by scaleTargetAdd, so a scale of 1 swings between 1 and 1.1 with the default
    /// 0.1.
    /// </summary>
    public void PlayAnimation() {
        if (DOTween.IsTweening(animationName))
            return;

        baseScale = target.localScale;
        var targetScale = target.localScale;
        targetScale.x += scaleTargetAdd;
        targetScale.y += scaleTargetAdd;
        targetScale.z += scaleTargetAdd;

        DOTween.To(
            () => target.localScale,
            (newValue) => { target.localScale = newValue; },
            targetScale,
            durationSecs)
                .SetLoops(-1, LoopType.Yoyo)
                .SetEase(Ease.Linear).SetId(animationName);
    }
}
