/*
 * Turns skin-piece currency top-ups into a delayed request to auto-unlock hero skins for the local
 * player, run on the shared coroutine runner after one second.
 */
using snake.game.model;
using snake.gameconfig;
using System.Collections;
using UnityEngine;

public class GainHeroSkinCurrencyListener {
	const float MaxWaitSec = 1.0f;

	GlobalContext globalContext;

	public GainHeroSkinCurrencyListener(GlobalContext globalContext){
		this.globalContext = globalContext;
	}

	public void OnTopupCurrencyEvent(Currency currency) {
		CurrencyTemplate currencyTemplate;
		globalContext.gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out currencyTemplate);
		
		// Unknown template ids leave the template null, so they are ignored like any other
		// currency type; each qualifying top-up starts its own delayed call.
		if (currencyTemplate == null || currencyTemplate.currencyType != CurrencyType.SkinPiece) {
			return;
		}
		
		globalContext.coroutineRepository.StartCoroutine(WaitToBatchEvent());
	}
	
	private IEnumerator WaitToBatchEvent(){
		yield return new WaitForSeconds(MaxWaitSec);
		
		var localPlayer = globalContext.GetLocalPlayer();
		globalContext.GetGameLogicHandler().AutoUnlockHeroSkins(localPlayer);
	}
}
