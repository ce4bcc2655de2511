/*
 * Extends the hero display with player progress: level text, a hero-piece progress bar, a pieces
 * label and an upgrade indicator. Both hero transfer types funnel into one protected overload,
 * which first runs the template-only ShowHero to reset these widgets and then fills them from the
 * level-up config for the next level and the local player's hero pieces. SetHeroPieces,
 * AddHeroPieces and AnimateHeroXP later adjust only the progress bar.
 */
using System;
using common;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHeroDisplay : HeroDisplay
{
    private GameConfig gameConfig;
    private PlayerBasicService playerBasicService;
    private UserProfile localPlayer;
    private GameLogicHandler gameLogicHandler;
    [SerializeField] private TextMeshProUGUI heroLevelText;
    [SerializeField] private UpgradeBar levelSlider;
    [SerializeField] private TextMeshProUGUI heroNextLevelResources;
    [SerializeField] private GameObject upgradeIndicator;
    [SerializeField] private bool useLevelPrefix = true;

    /// <summary>
    /// The base call comes first so the inherited context and helpers exist; the local player and
    /// config are cached here for later ShowHero calls.
    /// </summary>
    public override void InitDependencies(GlobalContext globalContext)
    {
        base.InitDependencies(globalContext);

        playerBasicService = globalContext.playerBasicService;
        localPlayer = globalContext.GetLocalPlayer();
        gameLogicHandler = globalContext.GetGameLogicHandler();
        gameConfig = globalContext.gameConfigHandler.config;

        if (levelSlider != null)
        {
            levelSlider.InitDependencies(globalContext.prefabPool);
        }
    }

    /// <summary>
    /// Template-only view: clears the progress widgets so nothing from a previously shown hero
    /// lingers.
    /// </summary>
    public override void ShowHero(string heroTemplateId, bool asHexagon = false)
    {
        base.ShowHero(heroTemplateId, asHexagon);
        if (heroLevelText != null)
        {
            heroLevelText.text = string.Empty;
        }

        if (levelSlider != null)
        {
            levelSlider.InitEmpty(string.Empty);
        }

        if (upgradeIndicator != null)
        {
            upgradeIndicator.SetActive(false);
        }
    }

    public virtual void ShowHero(snake.game.model.PlayerHeroTO playerHero, bool asHexagon = false)
    {
        ShowHero(playerHero.heroTemplateId, playerHero.level, asHexagon);
    }

    public virtual void ShowHero(snake.model.BattlePlayerInitHeroTO playerHero, bool asHexagon = false)
    {
        ShowHero(playerHero.heroTemplateId, playerHero.level, asHexagon);
    }

    protected virtual void ShowHero(string heroTemplateId, int currentHeroLevel, bool asHexagon = false)
    {
        // Resets the widgets before they are filled below.
        ShowHero(heroTemplateId, asHexagon);

        // Looks up the entry for the next level, e.g. level 4 reads the rank's level-5 entry; null
        // means no further level, which blanks the level text and slider and hides the pieces
        // label.
        var nextLevelData = gameConfig.GetHeroLevelUpMatrix(heroTemplate.rank, currentHeroLevel + 1);

        // Hero Level
        if (heroLevelText != null)
        {
            if (nextLevelData != null)
            {
                if (useLevelPrefix)
                {
                    string levelPrefix = localisationRepository.GetTranslation("HeroLevelPrefix");
                    heroLevelText.text = $"{levelPrefix} {currentHeroLevel.ToString()}";
                }
                else
                {
                    heroLevelText.text = $"{currentHeroLevel.ToString()}";
                }
            }
            else
            {
                heroLevelText.text = string.Empty;
            }
        }

        // Next Hero Level Piece Requirements
        if (heroNextLevelResources != null)
        {
            if (nextLevelData != null)
            {
                int requiredPieces = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo,CurrencyType.HeroPiece, heroTemplateId);
                // Reads as available pieces over required, e.g. "12 / 20".
                heroNextLevelResources.text = $"{requiredPieces.ToString()} / {nextLevelData.piecesRequired.ToString()}";
            }
            else
            {
                heroNextLevelResources.gameObject.SetActive(false);
            }
        }

        // Hero XP Slider
        if (levelSlider != null)
        {
            if (nextLevelData == null)
            {
                levelSlider.InitEmpty(String.Empty);
            }
            else
            {
                var ownedHeroPieces = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(
                    globalContext.GetLocalPlayer().player.coreInfo,
                    CurrencyType.HeroPiece,
                    heroTemplate.id);
                
                // The bar takes the required amount, the owned amount and whether enough pieces
                // exist to level up.
                levelSlider.Init(
                    nextLevelData.piecesRequired,
                    ownedHeroPieces,
                    gameLogicHandler.EnoughPiecesToIncreaseHeroLevel(localPlayer, heroTemplate.id));
            }
        }

        // Upgrade Indicator
        if (upgradeIndicator != null)
        {
            // The indicator shows when the player has enough pieces for any upgrade of this hero.
            bool anyRankUpgradeAffordable = PlayerHeroHelper.EnoughPiecesToUpgradeAnything(
                heroTemplateId,
                globalContext.GetGameLogicHandler(),
                globalContext.GetLocalPlayer());
            upgradeIndicator.SetActive(anyRankUpgradeAffordable);
        }
    }

    public override void ShowEmpty()
    {
        base.ShowEmpty();
        if (heroLevelText != null)
        {
            heroLevelText.text = string.Empty;
        }

        if (rarityDisplay != null)
        {
            rarityDisplay.ClearStars();
        }

        if (upgradeIndicator != null)
        {
            upgradeIndicator.SetActive(false);
        }
    }

    public void SetHeroPieces(int heroPieces)
    {
        if (levelSlider != null)
        {
            levelSlider.currentValue = heroPieces;
            // The upgrade flag follows whether the new value fills the bar.
            levelSlider.canUpgrade = levelSlider.isSliderAtMax;
        }
    }

    public void AddHeroPieces(int heroPieces, bool animate = false)
    {
        if (levelSlider != null)
        {
            if (animate)
            {
                // The animated path moves from the current value to the sum over one second.
                levelSlider.AnimateToValue(levelSlider.currentValue + heroPieces, 1f);
            }
            else
            {
                levelSlider.currentValue = levelSlider.currentValue + heroPieces;
                levelSlider.canUpgrade = levelSlider.isSliderAtMax;
            }
        }
    }

    public void AnimateHeroXP(int amountAdded)
    {
        // Replays a gain: with 30 pieces and 10 added, the bar drops to 20 and animates back to 30
        // over one second.
        var prevValue = levelSlider.currentValue;
        levelSlider.currentValue -= amountAdded;
        levelSlider.AnimateToValue(prevValue, 1f);
    }
}
