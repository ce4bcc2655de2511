using UnityEngine;

/// <summary>
/// An effect whose lifetime the spawner sets (VFXService writes the duration it was spawned
/// with); the effect's parts read it.
/// </summary>
public class DurationSpecific : MonoBehaviour
{
	public int durationMS;
}
