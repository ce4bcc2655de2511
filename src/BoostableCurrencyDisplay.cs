/*
 * Extends the plain currency display so that, when the local player's currency of the shown type
 * is boosted at the current server time, the regular icon is hidden and a boost prefab for that
 * currency type is placed under it. When the boost has ended, that prefab is destroyed.
 * InitDependencies must run before ShowCurrency, because it caches the context and the local
 * player that the boost check reads.
 */
using snake.game.model;
using snake.gameconfig;
using UnityEngine;

public class BoostableCurrencyDisplay : CurrencyDisplay
{
    GlobalContext globalContext;
    UserProfile localPlayer;

	protected GameObject currencyBoostObject;

    public override void InitDependencies(GlobalContext globalContext)
    {
        base.InitDependencies(globalContext);
        this.globalContext = globalContext;
        localPlayer = globalContext.GetLocalPlayer();
    }

    public override void ShowCurrency(Currency currency)
    {
        base.ShowCurrency(currency);
        bool boosted = globalContext.playerBasicService.IsCurrencyBoosted(localPlayer.player.additionalInfo, currencyTemplate.currencyType, globalContext.serverTime);
        currencyImage.enabled = !boosted;
        // The null check stops repeated calls from creating extra copies. Because only the Image
        // component is disabled, the child prefab stays visible, and parenting with
        // worldPositionStays false puts it in the image's local layout.
        if (boosted && currencyBoostObject == null)
        {
            GameObject borrowed = globalContext.prefabPool.LoadPrefab("UI/CurrencyBoosts/" + currencyTemplate.currencyType.ToString());
            currencyBoostObject = Instantiate(borrowed);
            currencyBoostObject.transform.SetParent(currencyImage.transform, false);
        }
        else if (!boosted && currencyBoostObject != null)
        {
            Destroy(currencyBoostObject);
            currencyBoostObject = null;
        }
    }
}
