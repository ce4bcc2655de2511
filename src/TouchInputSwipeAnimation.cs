/*
 * Loops a swipe hint on an Image: it fades in, pauses, moves to a fixed local position and fades
 * out, and repeats until the object is destroyed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TouchInputSwipeAnimation : MonoBehaviour {
    [SerializeField]
    private float translationAmountX = 160;
    [SerializeField]
    private float translationAmountY;
    [SerializeField]
    private float translationDurationSec = 2;

    [SerializeField]
    private Image thumb;

    private const float fadeDurationSec = 0.5f;
    private const float pauseDurationSec = 0.25f;

    private Sequence mySequence;

    void Start() {
        Init();
        PlayAnimation();
    }

    private void OnDestroy() {
        if (mySequence != null)
            mySequence.Kill(false);
    }

    private void Init() {
        var toBeColor = thumb.color;
        toBeColor.a = 0;
        thumb.color = toBeColor;
    }

    /// <summary>
    /// With the defaults, the fade-in runs from 0 to 0.5 s, the pause to 0.75 s and the move from
    /// 0.75 to 2.75 s. The fade-out is inserted at fade + translation = 2.5 s, so it overlaps the
    /// last 0.25 s of the move and ends at 3 s. The move targets an absolute local position, not an
    /// offset.
    /// </summary>
    private void PlayAnimation() {
        mySequence = DOTween.Sequence();
        mySequence.Append(DOTween.To(() => thumb.color.a, (float x) => {
            var curColor = thumb.color;
            curColor.a = x;
            thumb.color = curColor;
        }, 1f, fadeDurationSec));
        mySequence.AppendInterval(pauseDurationSec);
        mySequence.Append(thumb.transform.DOLocalMove(new Vector3(translationAmountX, translationAmountY, 0), translationDurationSec));
        mySequence.Insert(fadeDurationSec + translationDurationSec, DOTween.To(() => thumb.color.a, (float x) => {
            var curColor = thumb.color;
            curColor.a = x;
            thumb.color = curColor;
        }, 0f, fadeDurationSec));
        mySequence.SetLoops(-1);
        mySequence.Play();
    }
}
