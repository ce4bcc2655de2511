using System.Collections.Generic;

/// <summary>
/// Keys of one Vector3 property (position, scale or rotation) sorted by time, and the key that is
/// next in playback.
/// </summary>
[System.Serializable]
public class Vector3AnimationTrack
{
	public List<Vector3AnimationKey> keys = new List<Vector3AnimationKey>();

	private int nextKeyIndex;

	/// <summary> Time of the last key; 0 without keys. </summary>
	public float length
	{
		get { return keys.Count > 0 ? keys[keys.Count - 1].time : 0f; }
	}

	public Vector3AnimationKey nextKey
	{
		get { return nextKeyIndex < keys.Count ? keys[nextKeyIndex] : null; }
	}

	/// <summary>
	/// The first key at or after the time; past the last key, the last key; null without keys.
	/// </summary>
	public Vector3AnimationKey GetNextKeyAtTime(float time)
	{
		for (int i = 0; i < keys.Count; i++)
		{
			if (keys[i].time >= time)
			{
				return keys[i];
			}
		}
		return GetLastKey();
	}

	/// <summary>
	/// The last key before the time; null when the time is at or before the first key.
	/// </summary>
	public Vector3AnimationKey GetPreviousKeyAtTime(float time)
	{
		Vector3AnimationKey previous = null;
		for (int i = 0; i < keys.Count && keys[i].time < time; i++)
		{
			previous = keys[i];
		}
		return previous;
	}

	public Vector3AnimationKey GetLastKey()
	{
		return keys.Count > 0 ? keys[keys.Count - 1] : null;
	}

	public void IncrementKey()
	{
		if (nextKeyIndex < keys.Count)
		{
			nextKeyIndex++;
		}
	}

	public void Reset()
	{
		nextKeyIndex = 0;
	}

	public void GoToLastFrame()
	{
		nextKeyIndex = keys.Count > 0 ? keys.Count - 1 : 0;
	}
}
