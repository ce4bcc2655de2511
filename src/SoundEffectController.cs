using UnityEngine;

/// <summary>
/// Mutes the sound effects of its object (every AudioSource in it and its children) while the
/// player's settings have sound effects off; the settings are read each frame.
/// </summary>
public class SoundEffectController : MonoBehaviour
{
	private UserProfile localPlayer;

	public void Init(UserProfile localPlayer)
	{
		this.localPlayer = localPlayer;
	}

	void Update()
	{
		if (localPlayer == null || localPlayer.player == null || localPlayer.player.additionalInfo == null || localPlayer.player.additionalInfo.settings == null)
		{
			return;
		}
		bool mute = !localPlayer.player.additionalInfo.settings.soundEffectsOn;
		foreach (AudioSource audioSource in GetComponentsInChildren<AudioSource>(true))
		{
			audioSource.mute = mute;
		}
	}
}
