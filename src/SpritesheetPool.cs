using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprites by sprite sheet (a Resources path whose sprites are loaded together) and sprite name.
/// A sheet is loaded the first time one of its sprites is asked for; RefreshCache keeps only the
/// given sheets, loaded. A name the sheet does not hold gives null.
/// </summary>
public class SpritesheetPool
{
	private Dictionary<string, Dictionary<string, Sprite>> spritesheets = new Dictionary<string, Dictionary<string, Sprite>>();

	public Sprite GetSprite(string spritesheetName, string spriteName)
	{
		Sprite sprite;
		if (spriteName != null && LoadSpritesheet(spritesheetName).TryGetValue(spriteName, out sprite))
		{
			return sprite;
		}
		return null;
	}

	/// <summary>
	/// Drops the sheets not in spritesheetNames and loads the ones missing; onFinished (may be null)
	/// runs once they are all in.
	/// </summary>
	public void RefreshCache(List<string> spritesheetNames, Action onFinished)
	{
		foreach (string cachedName in new List<string>(spritesheets.Keys))
		{
			if (!spritesheetNames.Contains(cachedName))
			{
				spritesheets.Remove(cachedName);
			}
		}
		foreach (string spritesheetName in spritesheetNames)
		{
			LoadSpritesheet(spritesheetName);
		}
		if (onFinished != null)
		{
			onFinished();
		}
	}

	private Dictionary<string, Sprite> LoadSpritesheet(string spritesheetName)
	{
		Dictionary<string, Sprite> sprites;
		if (!spritesheets.TryGetValue(spritesheetName, out sprites))
		{
			sprites = new Dictionary<string, Sprite>();
			foreach (Sprite sprite in Resources.LoadAll<Sprite>(spritesheetName))
			{
				sprites[sprite.name] = sprite;
			}
			spritesheets.Add(spritesheetName, sprites);
		}
		return sprites;
	}
}
