/*
 * Plays keyframed position, scale and rotation tracks on a RectTransform, as a ScriptableObject
 * bound to its target through Init. Play records a start time and starts one coroutine per track
 * on a MonoBehaviour of the target's GameObject. Each coroutine snaps to its first key, waits for
 * that key's time, then hands off to a DOTween chain whose OnComplete callback picks the next key
 * from the current wrapped sample time. Tweens carry ids built from the instance id and play
 * count, which Pause uses to kill them. Stop and GoToLastFrame pause first and then pose the
 * target at a track's start or end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

[System.Serializable]
public class KeyAnimationClipAsset : ScriptableObject 
{
	public bool viewportSpace;

	public WrapMode wrapMode;

	public float speed
	{
		get {
			// Non-positive speeds are replaced by 0.1 and written back, so the divisions by speed
			// elsewhere do not divide by zero or by a negative.
			if (m_Speed <= 0)
			{
				m_Speed = 0.1f;
			}
			return m_Speed;
		}

		set {
			m_Speed = value;
		}
	}
	public CanvasScaler canvasScaler
	{
		get {
			// Looked up lazily from the root canvas above the target and then cached; if no canvas
			// is found it stays null and the lookup repeats on the next access. Needs Init to have
			// set targetTransform first.
			if (_canvasScaler == null)
			{
				Canvas rootCanvas = targetTransform.GetComponentInParent<Canvas>();
				if (rootCanvas != null)
				{
					_canvasScaler = rootCanvas.rootCanvas.GetComponent<CanvasScaler>();
				}
			}
			return _canvasScaler;
		}
	}

	/// <summary>
	/// Set by Init; Play does nothing while it is null.
	/// </summary>
	protected RectTransform targetTransform;

	private int gameObjectInstanceId;

	[SerializeField]
	private float m_Speed = 1.0f;

	private CanvasScaler _canvasScaler;

	[SerializeField]
	private Vector3AnimationTrack positionAnimation;

	[SerializeField]
	private Vector3AnimationTrack scaleAnimation;

	[SerializeField]
	private Vector3AnimationTrack rotationAnimation;

	/// <summary>
	/// Coroutines started by Play, kept so Pause can stop them on the same MonoBehaviour.
	/// </summary>
	private List<Coroutine> animationRoutines = new List<Coroutine>();

	private float animationStartTime;
	private int animationPlayCount;

	/// <summary>
	/// Per-track flags set when a track starts and cleared when its tween chain ends or Pause runs;
	/// isPlaying ORs them.
	/// </summary>
	private bool isPlayingPosition = false;
	private bool isPlayingScale = false;
	private bool isPlayingRotation = false;

	private string positionTweenId
	{
		get
		{
			return tweenIdStem + "PositionAnimation";
		}
	}

	private string scaleTweenId
	{
		get
		{
			return tweenIdStem + "ScaleAnimation";
		}
	}

	private string rotationTweenId
	{
		get
		{
			return tweenIdStem + "RotationAnimation";
		}
	}

	protected string tweenIdStem
	{
		get
		{
			// Joins the GameObject instance id with the play count, so each Play gives its tweens
			// new ids; e.g. id 1234 on the third play yields the stem 12343.
			return string.Format("{0}{1}", gameObjectInstanceId, animationPlayCount.ToString());
		}
	}

	public float time
	{
		get {
			// Clip time in animation units: elapsed seconds times speed, e.g. 1.5 s at speed 2
			// gives 3.
			return (Time.time - animationStartTime) * speed;
		}
	}

	protected float sampleTime
	{
		get {
			// Maps time into the clip by wrap mode. With length 2 and time 5, Loop gives 1,
			// ClampForever gives 2 and PingPong gives 1; any other mode returns 5 unchanged, which
			// lets the tween chains see time past the end and stop.
			if (wrapMode == WrapMode.Loop)
				return Mathf.Repeat(time, length);
			if (wrapMode == WrapMode.ClampForever)
				return Mathf.Clamp(time, 0, length);
			if (wrapMode == WrapMode.PingPong)
				return Mathf.PingPong(time, length);
			return time;
		}
	}

	public virtual float length
	{
		get {
			// The longest of the three tracks, so shorter tracks finish while the clip keeps its
			// full length.
			return Mathf.Max(Mathf.Max(positionAnimation.length, scaleAnimation.length), rotationAnimation.length);
		}
	}

	/// <summary> Evaluate the animation length, factoring in speed modifications </summary>
	public float speedAdjustedLength
	{
		get
		{
			// Real seconds the clip lasts, e.g. length 3 at speed 1.5 takes 2 s.
			return length / speed;
		}
	}

	protected bool reversePingPong
	{
		get {
			// Counts completed half-cycles; an odd count means the ping-pong is on its backward
			// leg. With length 2, time 3 gives 1 (backward) and time 5 gives 2 (forward).
			int numLoops = Mathf.FloorToInt(time / length);
			return wrapMode == WrapMode.PingPong && (numLoops % 2) > 0;
		}
	}

	public virtual bool isPlaying 
	{ 
		get
		{
			return isPlayingPosition || isPlayingScale || isPlayingRotation;
		} 
	}

	public virtual void Init(RectTransform targetTransform)
	{
		this.targetTransform = targetTransform;
		// Pausing right away clears the flags and kills any tweens under the current ids.
		Pause();
	}

	public virtual void Play()
	{
		if (targetTransform == null)
		{
			return;
		}
		// Pause runs before the play count changes, so it kills the previous play's tweens by
		// their old ids.
		Pause();
		animationStartTime = Time.time;
		animationPlayCount++;
		// The coroutines and the instance id come from the first MonoBehaviour found on the
		// target's GameObject, so one must exist there.
		MonoBehaviour parentMonoBehaviour = targetTransform.GetComponent<MonoBehaviour>();
		gameObjectInstanceId = parentMonoBehaviour.gameObject.GetInstanceID();
		animationRoutines.Add(parentMonoBehaviour.StartCoroutine(BeginPositionAnimation()));
		animationRoutines.Add(parentMonoBehaviour.StartCoroutine(BeginScaleAnimation()));
		animationRoutines.Add(parentMonoBehaviour.StartCoroutine(BeginRotationAnimation()));
	}

	private IEnumerator BeginPositionAnimation() {
		// Snaps to the first key at or after time 0, then waits real seconds until that key's
		// time; e.g. a key at 0.5 with speed 2 and time 0 waits 0.25 s. With no key the track is
		// never marked playing.
		Vector3AnimationKey nextKey = positionAnimation.GetNextKeyAtTime(0);
		if (nextKey != null) {
			isPlayingPosition = true;
			targetTransform.anchoredPosition = GetPositionFromKey(nextKey.value);
			// Like scale and rotation, the raw key time is compared against time.
			float nextKeyTime = nextKey.time;
			if (nextKeyTime > time)
			{
				yield return new WaitForSeconds((nextKeyTime - time) / speed);
			}
			AnimateNextPositionKey();
		}
	}

	private IEnumerator BeginScaleAnimation() {
		Vector3AnimationKey nextKey = scaleAnimation.GetNextKeyAtTime(0);
		if (nextKey != null) {
			isPlayingScale = true;
			targetTransform.localScale = nextKey.value;
			float nextKeyTime = nextKey.time;
			if (nextKeyTime > time)
			{
				yield return new WaitForSeconds((nextKeyTime - time) / speed);
			}
			// Advances the track's key cursor before the tween chain begins.
			scaleAnimation.IncrementKey();
			AnimateNextScaleKey();
		}
	}

	private IEnumerator BeginRotationAnimation() {
		Vector3AnimationKey nextKey = rotationAnimation.GetNextKeyAtTime(0);
		if (nextKey != null) {
			isPlayingRotation = true;
			targetTransform.localEulerAngles = nextKey.value;
			float nextKeyTime = nextKey.time;
			if (nextKeyTime > time)
			{
				yield return new WaitForSeconds((nextKeyTime - time) / speed);
			}
			rotationAnimation.IncrementKey();
			AnimateNextRotationKey();
		}
	}

	private void AnimateNextPositionKey()
	{
		// Re-evaluated on every OnComplete, so each tween is planned from the actual sample time.
		// Leaving the range [0, length) ends the chain and snaps to the key found; in Loop mode
		// Mathf.Repeat keeps sampleTime below a positive length, so there the chain ends only when
		// no next key is found.
		Vector3AnimationKey expectedKeyAtEndOfThisTween = positionAnimation.GetNextKeyAtTime(sampleTime);
		if (sampleTime >= this.length || sampleTime < 0)
		{
			if (expectedKeyAtEndOfThisTween != null)
			{
				targetTransform.anchoredPosition = GetPositionFromKey(expectedKeyAtEndOfThisTween.value);
			}
			isPlayingPosition = false;
			return;
		}
		if (expectedKeyAtEndOfThisTween == null)
		{
			isPlayingPosition = false;
			return;
		}
		Vector3AnimationKey expectedKeyAtBeginningOfThisTween = positionAnimation.GetPreviousKeyAtTime(sampleTime);
		// On the backward ping-pong leg the tween runs from the later key back to the earlier one.
		if (reversePingPong)
		{
			Vector3AnimationKey temp = expectedKeyAtBeginningOfThisTween;
			expectedKeyAtBeginningOfThisTween = expectedKeyAtEndOfThisTween;
			expectedKeyAtEndOfThisTween = temp;
		}

		if (expectedKeyAtBeginningOfThisTween != null)
		{
			targetTransform.anchoredPosition = GetPositionFromKey(expectedKeyAtBeginningOfThisTween.value);
		}
		// Real seconds until the target key, e.g. key at 1.0, sampleTime 0.4 and speed 2 give 0.3
		// s; Abs covers the backward leg, where the target key lies before sampleTime.
		float duration = Mathf.Abs((expectedKeyAtEndOfThisTween.time - sampleTime) / speed);
		Vector2 expectedPostion = GetPositionFromKey(expectedKeyAtEndOfThisTween.value);
		// The tween starts from the current anchoredPosition and uses the end key's ease; its id
		// lets Pause kill it, and OnComplete plans the following segment.
		DOTween.To(() => { return targetTransform.anchoredPosition; }, newValue => { targetTransform.anchoredPosition = newValue; }, expectedPostion, duration).SetEase(expectedKeyAtEndOfThisTween.easeMode).OnComplete(AnimateNextPositionKey).SetId(positionTweenId);
	}

	private void AnimateNextScaleKey()
	{
		// Same chaining as the position track, applied to localScale with no viewport conversion.
		Vector3AnimationKey expectedKeyAtEndOfThisTween = scaleAnimation.GetNextKeyAtTime(sampleTime);
		if (sampleTime >= this.length || sampleTime < 0)
		{
			if (expectedKeyAtEndOfThisTween != null)
			{
				targetTransform.localScale = expectedKeyAtEndOfThisTween.value;
			}
			isPlayingScale = false;
			return;
		}
		if (expectedKeyAtEndOfThisTween == null)
		{
			isPlayingScale = false;
			return;
		}
		Vector3AnimationKey expectedKeyAtBeginningOfThisTween = scaleAnimation.GetPreviousKeyAtTime(sampleTime);
		if (reversePingPong)
		{
			Vector3AnimationKey temp = expectedKeyAtBeginningOfThisTween;
			expectedKeyAtBeginningOfThisTween = expectedKeyAtEndOfThisTween;
			expectedKeyAtEndOfThisTween = temp;
		}

		targetTransform.localScale = expectedKeyAtBeginningOfThisTween.value;
		float duration = Mathf.Abs((expectedKeyAtEndOfThisTween.time - sampleTime) / speed);
		DOTween.To(() => { return targetTransform.localScale; }, newValue => { targetTransform.localScale = newValue; }, expectedKeyAtEndOfThisTween.value, duration).SetEase(expectedKeyAtEndOfThisTween.easeMode).OnComplete(AnimateNextScaleKey).SetId(scaleTweenId);
	}

	private void AnimateNextRotationKey()
	{
		// Same chaining as the position track, applied to localEulerAngles.
		Vector3AnimationKey expectedKeyAtEndOfThisTween = rotationAnimation.GetNextKeyAtTime(sampleTime);
		if (sampleTime >= this.length || sampleTime < 0)
		{
			if (expectedKeyAtEndOfThisTween != null)
			{
				targetTransform.localEulerAngles = expectedKeyAtEndOfThisTween.value;
			}
			isPlayingRotation = false;
			return;
		}
		if (expectedKeyAtEndOfThisTween == null)
		{
			isPlayingRotation = false;
			return;
		}
		Vector3AnimationKey expectedKeyAtBeginningOfThisTween = rotationAnimation.GetPreviousKeyAtTime(sampleTime);
		if (reversePingPong)
		{
			Vector3AnimationKey temp = expectedKeyAtBeginningOfThisTween;
			expectedKeyAtBeginningOfThisTween = expectedKeyAtEndOfThisTween;
			expectedKeyAtEndOfThisTween = temp;
		}

		targetTransform.localEulerAngles = expectedKeyAtBeginningOfThisTween.value;
		float duration = Mathf.Abs((expectedKeyAtEndOfThisTween.time - sampleTime) / speed);

		// Uses DOTween's DOLocalRotate shortcut instead of a getter/setter tween.
		targetTransform.DOLocalRotate(expectedKeyAtEndOfThisTween.value, duration).SetEase(expectedKeyAtEndOfThisTween.easeMode).OnComplete(AnimateNextRotationKey).SetId(rotationTweenId);
	}

	protected Vector2 GetPositionFromKey(Vector2 keyValue)
	{
		// In viewport space keys are fractions of the CanvasScaler reference resolution, e.g.
		// (0.5, 0.25) at 1920x1080 gives (960, 270); this needs a CanvasScaler on the root canvas.
		if (viewportSpace)
		{
			return new Vector2(keyValue.x * canvasScaler.referenceResolution.x, keyValue.y * canvasScaler.referenceResolution.y);
		}
		return keyValue;
	}

	public virtual void Pause()
	{
		isPlayingPosition = false;
		isPlayingScale = false;
		isPlayingRotation = false;
		// Without a target there are no coroutines to stop, but the tweens are still killed.
		if (targetTransform != null)
		{
			MonoBehaviour monoBehaviour = targetTransform.GetComponent<MonoBehaviour>();
			for (int i = 0; i < animationRoutines.Count; i++)
			{
				if (animationRoutines[i] != null)
				{
					monoBehaviour.StopCoroutine(animationRoutines[i]);
				}
			}
			animationRoutines.Clear();
		}
		// Killing with complete false leaves the target where the tween was; Play resets the start
		// time, so playback restarts from the beginning rather than resuming.
		DOTween.Kill(scaleTweenId, false);
		DOTween.Kill(positionTweenId, false);
		DOTween.Kill(rotationTweenId, false);
	}

	public void Stop()
	{
		Pause();
		// After resetting, the target is posed at the key each track reports as next, skipping
		// tracks that report none.
		positionAnimation.Reset();
		scaleAnimation.Reset();
		rotationAnimation.Reset();

		if (positionAnimation.nextKey != null)
		{
			targetTransform.anchoredPosition = GetPositionFromKey(positionAnimation.nextKey.value);
		}
		if (scaleAnimation.nextKey != null)
		{
			targetTransform.localScale = scaleAnimation.nextKey.value;
		}
		if (rotationAnimation.nextKey != null)
		{
			targetTransform.localEulerAngles = rotationAnimation.nextKey.value;
		}
	}

	public void GoToLastFrame()
	{
		Pause();
		// A track's last key is applied only when the track still reports a next key after its
		// GoToLastFrame.
		positionAnimation.GoToLastFrame();
		scaleAnimation.GoToLastFrame();
		rotationAnimation.GoToLastFrame();

		if (positionAnimation.nextKey != null)
		{
			targetTransform.anchoredPosition = GetPositionFromKey(positionAnimation.GetLastKey().value);
		}
		if (scaleAnimation.nextKey != null)
		{
			targetTransform.localScale = scaleAnimation.GetLastKey().value;
		}
		if (rotationAnimation.nextKey != null)
		{
			targetTransform.localEulerAngles = rotationAnimation.GetLastKey().value;
		}
	}
}
