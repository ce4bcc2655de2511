using common.unity;
using snake.gameconfig;
using UnityEngine;

/// <summary>
/// Hero prefabs for screens outside the battle world, by hero template and skin (no skin: the
/// hero's own prefab), from the global hero prefab pool.
/// </summary>
public class PlayerHeroViewService
{
	private PrefabPool heroPrefabPool;

	public PlayerHeroViewService(PrefabPool heroPrefabPool)
	{
		this.heroPrefabPool = heroPrefabPool;
	}

	public GameObject LoadHeroPrefab(HeroTemplate heroTemplate, string skinId)
	{
		string path;
		if (string.IsNullOrEmpty(skinId))
		{
			path = PrefabPathHelper.GetHeroPrefabPath(heroTemplate);
		}
		else
		{
			path = PrefabPathHelper.GetHeroPrefabPathWithSkin(heroTemplate, skinId);
		}
		return heroPrefabPool.LoadPrefab(path);
	}
}
