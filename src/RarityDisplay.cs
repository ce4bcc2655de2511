using snake.gameconfig;
using UnityEngine;

/// <summary>
/// Stars for a rarity: one star for Common up to four for Legendary. Without an argument it shows
/// the rarity set on the component.
/// </summary>
public class RarityDisplay : MonoBehaviour
{
	[SerializeField]
	private GameObject[] stars;
	[SerializeField]
	private CurrencyRarity rarity;

	public void InitDependencies(GlobalContext globalContext)
	{
	}

	public void ShowStars()
	{
		ShowStars(rarity);
	}

	public void ShowStars(CurrencyRarity rarity)
	{
		this.rarity = rarity;
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(i <= (int)rarity);
		}
	}

	public void ClearStars()
	{
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(false);
		}
	}
}
