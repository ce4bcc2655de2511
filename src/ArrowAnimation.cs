/*
 * Bobs a transform up and down forever with a linear yoyo tween on its local Y. The tween is
 * tagged with animationName so it can be killed by that id, and disabling puts the transform back
 * at its captured start position.
 */
using DG.Tweening;
using UnityEngine;

public class ArrowAnimation : MonoBehaviour {
    [SerializeField]
    private Transform arrow;

    [SerializeField]
    private bool shouldPlayOnEnabled = true;

    [SerializeField]
    private float durationSecs = 0.5f;

    [SerializeField]
    private float YTarget = 20;

    public string animationName = "tutorial_arrow_animation";

    private Vector3? basePosition;

    private void OnEnable() {
        if (shouldPlayOnEnabled)
            PlayAnimation();
    }

    private void OnDisable() {
        DOTween.Kill(animationName);
        if (basePosition.HasValue) {
            arrow.localPosition = basePosition.Value;
            basePosition = null;
        }
    }

    /// <summary>
    /// Kills any running tween with this id, then captures the current local position as the rest
    /// point and tweens YTarget units above it; with the default 20 the arrow swings between y and
    /// y + 20.
    /// </summary>
    public void PlayAnimation() {
        if (DOTween.IsTweening(animationName))
            DOTween.Kill(animationName);

        basePosition = arrow.localPosition;
        var nextPosition = arrow.localPosition;
        nextPosition.y += YTarget;

        DOTween.To(
            () => arrow.localPosition,
            (newValue) => { arrow.localPosition = newValue; },
            nextPosition,
            durationSecs)
                .SetLoops(-1, LoopType.Yoyo)
                .SetEase(Ease.Linear).SetId(animationName);
    }
}
