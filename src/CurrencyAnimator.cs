/*
 * Animates a currency counter in a TextMeshPro label from an old to a new value. It can play an
 * appearance clip, waits, counts up frame by frame while the adding animation plays, and can then
 * play a disappearance clip. BeginAnimation starts the sequence and returns at once, while
 * AnimateAndWait lets a calling coroutine wait for it to end. Both stop any running sequence
 * first, so only one sequence drives the label.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class CurrencyAnimator : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI currencyAmountText;

    [SerializeField]
    private float waitTimeBeforeAddingCurrency;

    [SerializeField]
    private SimpleTransformAnimationAsset appearanceAnimation;

    [SerializeField]
    private SimpleTransformAnimationAsset addingCurrencyAnimation;

    private const string appearAnimationName = "currencyAppearing";
    private const string disappearAnimationName = "currencyDisappearing";
    private const string addingAnimationName = "currencyAdding";


    private Coroutine valueAnimationRoutine;

    public void BeginAnimation(int previousValue, int newValue)
    {
        if (valueAnimationRoutine != null) StopCoroutine(valueAnimationRoutine);
        valueAnimationRoutine = StartCoroutine(UpdateCurrencyValueRoutine(previousValue, newValue));
    }

    public IEnumerator AnimateAndWait(int previousValue, int newValue)
    {
        if (valueAnimationRoutine != null) StopCoroutine(valueAnimationRoutine);
        // Yielding the started Coroutine makes the caller resume only after the whole sequence has
        // finished, disappearance included.
        yield return valueAnimationRoutine = StartCoroutine(UpdateCurrencyValueRoutine(previousValue, newValue));
    }

    private IEnumerator UpdateCurrencyValueRoutine(int previousValue, int newValue)
    {
        currencyAmountText.text = previousValue.ToString();

        // Waits one frame so the previous value is on screen before any animation starts.
        yield return null;

        if (appearanceAnimation != null)
        {
            appearanceAnimation.Play(appearAnimationName);
            yield return new WaitForSeconds(appearanceAnimation.GetClip(appearAnimationName).length);
        }
        
        yield return new WaitForSeconds(waitTimeBeforeAddingCurrency);

        if (addingCurrencyAnimation != null)
        {
            addingCurrencyAnimation.Play(addingAnimationName);
        }
        
        var currentValue = (float) previousValue;
        // The count rises by at least 30 per second, or by a sixth of the gain per second for
        // larger gains. For example, 0 to 600 gives 100 per second, about six seconds, and 0 to 60
        // gives 30 per second, about two seconds.
        var speed = Mathf.Max(30.0f, (newValue - previousValue) / 6.0f);
        // If newValue is not above previousValue, the loop is skipped and the label jumps straight
        // to newValue.
        while (currentValue < newValue)
        {

            currentValue += 1f * speed * Time.deltaTime;
            currentValue = Mathf.Min(currentValue, (float) newValue);
            currencyAmountText.text = Mathf.FloorToInt(currentValue).ToString();

            yield return null;
        }
        currentValue = newValue;
        currencyAmountText.text = Mathf.FloorToInt(newValue).ToString();

        if (addingCurrencyAnimation != null)
        {
            addingCurrencyAnimation.Stop();
        }

        if (appearanceAnimation != null)
        {
            yield return new WaitForSeconds(1.0f);
            appearanceAnimation.Play(disappearAnimationName);

            yield return new WaitForSeconds(appearanceAnimation.GetClip(disappearAnimationName).length);
        }
        valueAnimationRoutine = null;
    }
}
