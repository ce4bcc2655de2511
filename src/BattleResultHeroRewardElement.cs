/*
 * Shows a hero's icon and a progress bar of owned hero pieces against the pieces needed for its
 * next level, then animates the bar as rewards come in. InitDependencies must run first; Init
 * reads the local player's unlocked hero and the level-up matrix for the next level.
 */
using snake.gameconfig;
using snake.game.model;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultHeroRewardElement : MonoBehaviour
{
	private UIHelper uiHelper;
	private GameLogicHandler gameLogicHandler;
	private GameConfigHandler gameConfigHandler;
	private PlayerBasicService playerBasicService;
    
	[SerializeField] private Image heroIcon;
	[SerializeField] private UpgradeBar progressBar;

	private int currentPieces;
	
	public void InitDependencies(GlobalContext globalContext)
	{
		uiHelper = globalContext.uiHelper;
		gameLogicHandler = globalContext.GetGameLogicHandler();
		gameConfigHandler = globalContext.gameConfigHandler;
		playerBasicService = globalContext.playerBasicService;
		progressBar.InitDependencies(globalContext.prefabPool);
	}

	public void Init(HeroTemplate heroTemplate, UserProfile localPlayer)
	{
		uiHelper.SetHeroHexIcon(heroTemplate, heroIcon);

		PlayerHeroTO heroTO = localPlayer.player.heroes.GetUnlockedHeroByTemplateId(heroTemplate.id);
		
		// A locked hero, or one with no matrix for the next level, gets only its icon; the bar and
		// currentPieces are left unset.
		if (heroTO == null)
			return;
		
		RankLevelUpMatrix rankLevelUpMatrix = gameConfigHandler.config.GetHeroLevelUpMatrix(heroTemplate.rank, heroTO.level + 1);
		
		if (rankLevelUpMatrix == null)
			return;

		currentPieces = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.HeroPiece, heroTemplate.id);
		bool allowUpgrade = gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, heroTemplate.id);
		progressBar.Init(rankLevelUpMatrix.piecesRequired, currentPieces, allowUpgrade);
	}

	public void AddXp(int amountToAdd)
	{
		// currentPieces is not updated here, so calls do not add up: from 40, AddXp(10) goes to 50
		// and a later AddXp(5) goes to 45.
		progressBar.AnimateToValue(currentPieces + amountToAdd, 1f);
	}

	public void SetXPValue(int newValue)
	{
		progressBar.AnimateToValue(newValue, 1f);
	}
}
