using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Audio clips by name, loaded once from Resources: music from "BattleMusic/", sound effects from
/// "SFX/".
/// </summary>
public class AudioClipPool
{
	private const string MusicFolder = "BattleMusic/";
	private const string SoundEffectFolder = "SFX/";

	private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	public AudioClip GetAudioClip(string clipName, bool isMusic = false)
	{
		string path = (isMusic ? MusicFolder : SoundEffectFolder) + clipName;
		AudioClip clip;
		if (!clips.TryGetValue(path, out clip))
		{
			clip = Resources.Load<AudioClip>(path);
			clips.Add(path, clip);
		}
		return clip;
	}
}
