using DG.Tweening;
using UnityEngine;

/// <summary>
/// One key of a Vector3 track: the value reached at a time, with the ease of the way there.
/// </summary>
[System.Serializable]
public class Vector3AnimationKey
{
	public Vector3 value;
	public float time;
	public Ease easeMode = Ease.Linear;
}
