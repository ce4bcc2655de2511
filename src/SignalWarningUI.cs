/*
 * Blinks the attached image's alpha as a warning that lasts for a time-to-live, which each
 * StartBlinking call extends. The tween is found by a string id that is global in DOTween, so
 * every instance of this component sees and stops the same blinking tween. Update counts the
 * time-to-live down while the tween runs and kills the tween at zero; the kill callback then hides
 * the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SignalWarningUI : MonoBehaviour 
{
    const string blinkingTweenName = "warn_blinking";
    Image image;

    public float durationCycleSeconds = 0.5f;
    public float TTLStepIncreaseSeconds = 3f;
    float target;
    float blinkingTTL;
    float origin = 1f;

	// Use this for initialization
	void Start()
	{
	    image = GetComponent<Image>();
	}

    void Update()
    {
        if (DOTween.IsTweening(blinkingTweenName))
        {
            if (blinkingTTL > 0)
            {
                blinkingTTL -= Time.deltaTime;
            }
            else
            {
                StopBlinking();
            }
        }
    }

    public void StartBlinking()
    {
        transform.gameObject.SetActive(true);
        if (DOTween.IsTweening(blinkingTweenName))
        {
            // Calling again while blinking adds time: started at 0 s and again at 1 s leaves 5 s,
            // so blinking stops near 6 s.
            blinkingTTL += TTLStepIncreaseSeconds;
        }
        else
        {
            blinkingTTL = TTLStepIncreaseSeconds;
            // Loops forever between the current alpha and target, one leg per
            // durationCycleSeconds; only the time-to-live check in Update ends it.
            DOTween.To(() => image.color.a, (newValue) =>
            {
                var col = image.color;
                col.a = newValue;
                image.color = col;
            }, target, durationCycleSeconds)
                .SetLoops(-1, LoopType.Yoyo)
                .SetId(blinkingTweenName)
                .OnKill(() =>
                {
                    // Equals(null) also catches a Unity object that is destroyed but still
                    // referenced, so SetActive is not called on it.
                    if (transform != null && transform.gameObject != null && !transform.gameObject.Equals(null))
                    {
                        transform.gameObject.SetActive(false);
                    }
                });
        }

    }

    void StopBlinking()
    {
        if (DOTween.IsTweening(blinkingTweenName))
        {
            DOTween.Kill(blinkingTweenName);
        }
    }

    void OnDestroy()
    {
        // Killing the tween on destroy keeps it from writing to the image after the component is
        // gone.
        if (DOTween.IsTweening(blinkingTweenName))
        {
            DOTween.Kill(blinkingTweenName);
        }
    }
}
