using snake.gameconfig;

/// <summary>
/// Config ids of currencies: the currency type's name, followed for hero and skin pieces by the id
/// of the hero or skin they belong to ("Coins", "HeroPiecearcher").
/// </summary>
public static class CurrencyHelper
{
	public static string CurrencyTemplateId(CurrencyType currencyType, string bindToTemplateId = null)
	{
		if (currencyType != CurrencyType.HeroPiece && currencyType != CurrencyType.SkinPiece)
		{
			return currencyType.ToString();
		}
		return currencyType.ToString() + bindToTemplateId;
	}
}
