/*
 * Mirrors sourceSlider onto targetSlider after a delay. Each source change is queued with the time
 * it becomes due. One coroutine applies due entries in order to a SmoothedFloat, and Update copies
 * its smoothed value to targetSlider every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DelayedSlider : MonoBehaviour {

	[SerializeField]
	Slider sourceSlider;

	[SerializeField]
	Slider targetSlider;

	public float delay = 1;

	Coroutine delayedChangeRoutine;

	[SerializeField]
	SmoothedFloat currentValue = new SmoothedFloat(0.1f);

	List<SliderChange> changeQueue = new List<SliderChange>();

	void Awake()
	{
		if(sourceSlider != null)
		{
			sourceSlider.onValueChanged.AddListener(OnSourceValueChanged);
			targetSlider.maxValue = sourceSlider.maxValue;
		}
	}

	void OnSourceValueChanged(float sourceValue)
	{
		targetSlider.maxValue = sourceSlider.maxValue;
		// With a delay of 1, a change at time 3 is applied at time 4 or later. A routine that is
		// already running picks up new entries without a restart.
		changeQueue.Add(new SliderChange(Time.time + delay, sourceValue));

		if(delayedChangeRoutine == null)
		{
			delayedChangeRoutine = StartCoroutine(DelayedChange());
		}
	}

	IEnumerator DelayedChange()
	{
		while(changeQueue.Count > 0)
		{
			while(Time.time < changeQueue[0].time)
			{
				yield return null;
			}

			currentValue.UpdateValue(changeQueue[0].value);
			changeQueue.RemoveAt(0);
		}

		delayedChangeRoutine = null;
	}

	void Update()
	{
		currentValue.UpdateSmoothing();

		targetSlider.value = currentValue.smoothedValue;
	}

	private class SliderChange
	{
		public float time;
		public float value;

		public SliderChange(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}
}
