/*
 * Shows a signal-strength icon picked by index from a sprite array, and can blink it by tweening
 * the icon's alpha with DOTween.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NetSignalPanel : MonoBehaviour
{
	[SerializeField] private Sprite[] signals;
	[SerializeField] private Image currentSignal;

	public void ShowSignal(int index)
	{
		if (signals.Length == 0)
		{
			return;
		}

		// Indices past the end clamp to the last sprite: index 5 with 4 sprites shows sprite 3.
		if (index >= signals.Length)
		{
			currentSignal.sprite = signals[signals.Length - 1];
		}
		else
		{
			currentSignal.sprite = signals[index];
		}
	}

	public void BlinkSignal()
	{
		// Fades alpha to 0.1 over one second, runs that twice, then fades back to full opacity
		// over one second.
		DOTween.To(SignalAlphaGetter, SignalAlphaSetter, 0.1f, 1f)
		.SetLoops(2).OnComplete(() =>
		{
			DOTween.To(SignalAlphaGetter, SignalAlphaSetter, 1, 1f);
		});
	}

	private float SignalAlphaGetter()
	{
		return currentSignal.color.a;
	}

	private void SignalAlphaSetter(float a)
	{
		// Only alpha changes; because Color is a struct, the whole color is reassigned.
		currentSignal.color = new Color(currentSignal.color.r,
												currentSignal.color.g,
												currentSignal.color.b,
												a);
	}
}
