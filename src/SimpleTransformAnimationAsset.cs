/*
 * Holds a set of named key animation clips for one RectTransform and plays them by name. Awake
 * clones each serialized clip with Instantiate, binds the clone to the target and indexes it by
 * the asset's name. Start marks the component ready and then plays either the default clip or the
 * last Play request made before it. The name of the last clip that started drives isPlaying, Stop
 * and GoToLastFrame.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleTransformAnimationAsset : MonoBehaviour, IAnimationSystem
{
	[SerializeField]
	protected RectTransform targetTransform;
	
	public bool playAutomatically;

	public string defaultClipName;

	[SerializeField]
	private KeyAnimationClipAsset[] animationClips;

	private bool initialized;

	/// <summary>
	/// Clip name requested before Start; only the latest request is kept.
	/// </summary>
	protected string playWhenInitialized;

	protected Dictionary<string, KeyAnimationClipAsset> clipsByName = new Dictionary<string, KeyAnimationClipAsset>();

	protected string m_CurrentClipName;
	public virtual string currentClipName
	{
		get {
			return m_CurrentClipName;
		}
	}

	protected KeyAnimationClipAsset currentClip
	{
		get
		{
			if (string.IsNullOrEmpty(currentClipName))
			{
				return null;
			}
			KeyAnimationClipAsset clip;
			clipsByName.TryGetValue(currentClipName, out clip);
			return clip;
		}
	}

	public virtual bool isPlaying
	{
		get {
			if (string.IsNullOrEmpty(currentClipName))
			{
				return false;
			}
			KeyAnimationClipAsset clip;
			if (clipsByName.TryGetValue(currentClipName, out clip))
			{
				return currentClip.isPlaying;
			}

			return false;
		}
	}

	public float defaultClipLength
	{
		get {
			if (string.IsNullOrEmpty(defaultClipName))
				return 0f;
			KeyAnimationClipAsset clip;
			if (clipsByName.TryGetValue(defaultClipName, out clip))
			{
				return clip.length;
			}

			return 0f;
		}
	}

	void Awake()
	{
		List<KeyAnimationClipAsset> allClips = GetAllAnimationClips();
		for (int i = 0; i < allClips.Count; i++)
		{
			if (!string.IsNullOrEmpty(allClips[i].name))
			{
				// Each component gets its own clone, so play state is not shared through the
				// asset; clips with empty names are skipped, and a later clip with the same name
				// replaces an earlier one.
				KeyAnimationClipAsset clip = (KeyAnimationClipAsset)Instantiate(allClips[i]);
				clip.Init(targetTransform);
				clipsByName[allClips[i].name] = clip;
			}
		}
	}

	private void Start()
	{
		initialized = true;

		// playAutomatically takes precedence over a deferred request, and the request is cleared
		// either way.
		if (playAutomatically)
		{
			Play();
		}
		else if (!string.IsNullOrEmpty(playWhenInitialized))
		{
			Play(playWhenInitialized);
		}
		playWhenInitialized = null;
	}

	public void Play()
	{
		Play(defaultClipName);
	}

	public void Play(string clipName)
	{
		if (!initialized)
		{
			playWhenInitialized = clipName;
			return;
		}
		playWhenInitialized = null;
		KeyAnimationClipAsset clip;
		// The call is ignored when the target is inactive, the name is unknown or that clip is
		// already playing; the current clip name changes only when a clip actually starts.
		if (targetTransform.gameObject.activeInHierarchy && clipsByName.TryGetValue(clipName, out clip) && !clip.isPlaying)
		{
			m_CurrentClipName = clipName;
			clip.Play();
		}
	}

	public void Stop()
	{
		KeyAnimationClipAsset clip;
		// Only a playing current clip is stopped and reposed; a pending pre-Start request is
		// dropped as well.
		if (isPlaying && clipsByName.TryGetValue(currentClipName, out clip))
		{
			clip.Stop();
		}
		playWhenInitialized = null;
	}

	public void GoToLastFrame()
	{
		KeyAnimationClipAsset clip;
		if (!string.IsNullOrEmpty(currentClipName) && clipsByName.TryGetValue(currentClipName, out clip))
		{
			clip.GoToLastFrame();
		}
	}

	public KeyAnimationClipAsset GetClip(string clipName)
	{
		KeyAnimationClipAsset clip;
		clipsByName.TryGetValue(clipName, out clip);
		return clip;
	}

	public KeyAnimationClipAsset GetDefaultClip()
	{
		return GetClip(defaultClipName);
	}

	public float GetDefaultClipDuration()
	{
		// Unlike defaultClipLength, the indexer throws KeyNotFoundException when the default name
		// is not a clip; the result is in real seconds, matching speedAdjustedLength.
		KeyAnimationClipAsset defaultClip = clipsByName[defaultClipName];
		return defaultClip.length / defaultClip.speed;
	}

	protected virtual List<KeyAnimationClipAsset> GetAllAnimationClips()
	{
		// Returns a new list over the serialized array; subclasses can override it to supply other
		// clips.
		return new List<KeyAnimationClipAsset>(animationClips);
	}
}
