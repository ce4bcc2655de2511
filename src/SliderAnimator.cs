using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a bar's value from one number to another after a delay, handing each frame's value to the
/// bar and telling it when the run is over. A new run replaces the one under way.
/// </summary>
public class SliderAnimator : MonoBehaviour
{
	[SerializeField]
	private float animationTime = 0.5f;

	private Coroutine animationRoutine;

	public bool isAnimating { get; private set; }

	public void AnimateValueFrom(float fromValue, float toValue, float delayTime, bool wrapValue, Action<float> onValueChanged, Action onFinished)
	{
		if (animationRoutine != null)
		{
			StopCoroutine(animationRoutine);
		}
		isAnimating = true;
		animationRoutine = StartCoroutine(AnimateValue(fromValue, toValue, delayTime, onValueChanged, onFinished));
	}

	private IEnumerator AnimateValue(float fromValue, float toValue, float delayTime, Action<float> onValueChanged, Action onFinished)
	{
		onValueChanged(fromValue);
		yield return new WaitForSeconds(delayTime);
		float time = 0f;
		while (time < animationTime)
		{
			onValueChanged(Mathf.Lerp(fromValue, toValue, time / animationTime));
			yield return null;
			time += Time.deltaTime;
		}
		isAnimating = false;
		animationRoutine = null;
		onFinished();
	}
}
