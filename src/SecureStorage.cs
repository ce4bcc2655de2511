using UnityEngine;

/// <summary>
/// The account ids the player logged in with (guest id, Facebook, Google Play, Game Center), kept on
/// the device across runs, so the next start logs in with the same account. An id never stored is
/// null.
/// </summary>
public class SecureStorage
{
	private const string GuestUserIdKey = "guestUserId";
	private const string FacebookIdKey = "facebookId";
	private const string GooglePlayIdKey = "googlePlayId";
	private const string GameCenterIdKey = "gameCenterId";

	public string GetGuestUserId()
	{
		return Get(GuestUserIdKey);
	}

	public void SetGuestUserId(string guestUserId)
	{
		Set(GuestUserIdKey, guestUserId);
	}

	public string GetFacebookId()
	{
		return Get(FacebookIdKey);
	}

	public void SetFacebookId(string facebookId)
	{
		Set(FacebookIdKey, facebookId);
	}

	public string GetGooglePlayId()
	{
		return Get(GooglePlayIdKey);
	}

	public void SetGooglePlayId(string googlePlayId)
	{
		Set(GooglePlayIdKey, googlePlayId);
	}

	public string GetGameCenterId()
	{
		return Get(GameCenterIdKey);
	}

	private string Get(string key)
	{
		return PlayerPrefs.GetString(key, null);
	}

	private void Set(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
