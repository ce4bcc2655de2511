using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class restrict handle of targetSlider in steps (ceil to nearest step) when movin handle of sourceSlider
/// If you move handle of sourceSlider to left (new position less than current position)
/// targetSlider handle will set at left near step
/// </summary>
public class SteppedSlider : MonoBehaviour
{
	public float endTolerance = 0.01f;

	public int steps; //number of steps
	public Slider sourceSlider;
	public Slider targetSlider;

	/// <summary>
	/// Interval between steps
	/// </summary>
	private float interval
	{
		get
		{
			return (steps <= 0) ? 0 : 1.0f / steps;
		}
	}

	private void OnEnable()
	{
		// Syncs the target once on enable and keeps it off zero, since nothing updates it before
		// the first change.
		targetSlider.value = Mathf.Clamp( sourceSlider.value, endTolerance, 1f);

		// OnEnable has no matching RemoveListener, so each enable adds another listener.
		sourceSlider.onValueChanged.AddListener(OnSourceValueChanged);
	}

	/// <summary>
	/// Rounds new vaule of source slider to next step and set left vaule of target 
	/// </summary>
	/// <param name='newValue'>
	/// New value - new value of source slider
	/// </param>
	public void OnSourceValueChanged(float newValue)
	{
		// Values at or under the tolerance pin to the tolerance, so the target never reaches zero.
		if (newValue <= endTolerance) {
			targetSlider.value = endTolerance;
		} else {
			// Rounds up to the next step, e.g. 4 steps and 0.3 give ceil(1.2)=2, so 0.5.
			var st = Mathf.Ceil(newValue / interval);
			targetSlider.value = st * interval;
		}
	}
}
