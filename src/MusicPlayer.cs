using UnityEngine;

/// <summary>
/// Plays the music of the current screen or battle on the root UI. The music is muted while the
/// player's settings have it off (the settings are read each frame, so a change in the settings
/// popup takes effect at once; before login there are no settings and the music plays).
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	private UserProfile localPlayer;
	private AudioSource audioSource;

	public void Init(UserProfile localPlayer)
	{
		this.localPlayer = localPlayer;
		audioSource = GetComponent<AudioSource>();
		if (audioSource == null)
		{
			audioSource = gameObject.AddComponent<AudioSource>();
		}
	}

	/// <summary>
	/// The clip already playing goes on without restarting.
	/// </summary>
	public void PlayAudio(AudioClip clip, bool loop)
	{
		if (audioSource.clip == clip && audioSource.isPlaying)
		{
			return;
		}
		audioSource.clip = clip;
		audioSource.loop = loop;
		audioSource.mute = !IsMusicOn();
		audioSource.Play();
	}

	void Update()
	{
		if (audioSource != null)
		{
			audioSource.mute = !IsMusicOn();
		}
	}

	private bool IsMusicOn()
	{
		if (localPlayer == null || localPlayer.player == null || localPlayer.player.additionalInfo == null || localPlayer.player.additionalInfo.settings == null)
		{
			return true;
		}
		return localPlayer.player.additionalInfo.settings.musicOn;
	}
}
