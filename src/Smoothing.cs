using System;
using UnityEngine;

/// <summary>
/// A smoothed float that always trys to approach its "raw" value.
/// Useful when a value should be changed immediately to new value but still smoothly display the change.
/// </summary>
[Serializable]
public class SmoothedFloat
{
	protected float velocity;     // tracked to calculate the smoothed value

	[Range(0f, 1f)]
	public float smoothing = 0.2f;        // smoothTime

	public SmoothedFloat(float smoothing)
	{
		this.smoothing = smoothing;
	}

	public SmoothedFloat(float smoothing, float rawValue)
		: this(smoothing)
	{
		this.rawValue = rawValue;
		this.smoothedValue = rawValue;
	}

	public float rawValue { get; private set; }

	public float smoothedValue { get; protected set; }

	public bool smoothingInProgress
	{
		// Approximate comparison, so the value counts as settled once it is within float tolerance
		// of the target instead of needing to match exactly.
		get { return !Mathf.Approximately(smoothedValue, rawValue); }
	}

	/// <summary>
	/// Directly update and ignore smoothing and smoothTime.
	/// Same as UpdateValue but doesn't smooth; useful to reset the value or for testing.
	/// </summary>
	public virtual void UpdateWithoutSmoothing(float newValue)
	{
		rawValue = newValue;
		smoothedValue = rawValue;
		velocity = 0;
	}

	/// <summary>
	/// Update the raw value of the SmoothedFloat but don't run any smoothing logic.
	/// </summary>
    public virtual void UpdateValue(float newValue)
    {
		rawValue = newValue;
    }

	/// <summary>
	/// Run one step of smoothing - call the method each frame until the SmoothingInProgress property returns false.
	/// </summary>
    public virtual void UpdateSmoothing()
    {
		// Takes one step toward rawValue, using the stored velocity as state across frames.
		// Without this call every frame, smoothedValue never moves.
		smoothedValue = Mathf.SmoothDamp(smoothedValue, rawValue, ref velocity, smoothing);
    }

}

/// <summary>
/// A smoothed Vector2 that always tries to approach its "raw" value.
/// Useful when a value should be changed immediately to new value but still smoothly display the change.
/// </summary>
[Serializable]
public class SmoothedVector2
{
	private Vector2 velocity;     // tracked to calculate the smoothed value

	[Range(0f, 1f)]
	public float smoothing = 0.2f;        // smoothTime

	public SmoothedVector2(float smoothing)
	{
		this.smoothing = smoothing;
	}

	public SmoothedVector2(float smoothing, Vector2 rawValue)
		: this(smoothing)
	{
		this.rawValue = rawValue;
		this.smoothedValue = rawValue;
	}

	public Vector2 rawValue { get; private set; }

	public Vector2 smoothedValue { get; private set; }

	public bool smoothingInProgress
	{
		// Smoothing is reported as in progress while either axis is still off its target.
		get { return !Mathf.Approximately(smoothedValue.x, rawValue.x) || !Mathf.Approximately(smoothedValue.y, rawValue.y); }
	}

	/// <summary>
	/// Directly update and ignore smoothing and smoothTime.
	/// Same as UpdateValue but doesn't smooth; useful to reset the value or for testing.
	/// </summary>
	public void UpdateWithoutSmoothing(Vector2 newValue)
	{
		rawValue = newValue;
		smoothedValue = rawValue;
		velocity = Vector2.zero;
	}

	/// <summary>
	/// Update the raw value of the SmoothedVector2 and run one frame of smoothing.<br />
	/// Alternatively call UpdateWithoutSmoothing to <i>not</i> smooth this update.
	/// </summary>
	public void UpdateValue(Vector2 newValue)
	{
		rawValue = newValue;
		// Unlike SmoothedFloat, setting a value also advances the smoothing by one frame.
		UpdateSmoothing();
	}

	/// <summary>
	/// Run one step of smoothing - call the method each frame until the SmoothingInProgress property returns false.
	/// </summary>
	public void UpdateSmoothing()
	{
		// Passes Time.deltaTime explicitly and sets no speed limit. The step size depends on the
		// current frame time, so this must be called from a frame update.
		smoothedValue = Vector2.SmoothDamp(smoothedValue, rawValue, ref velocity, smoothing, Mathf.Infinity, Time.deltaTime);
	}
}
