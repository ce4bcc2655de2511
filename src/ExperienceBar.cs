/*
 * Shows progress toward the next player level on an upgrade bar, using the next level's required
 * XP as the bar maximum and either setting or animating the current XP into it.
 */
using UnityEngine;
using snake.gameconfig;


public class ExperienceBar : MonoBehaviour
{
    private GameConfigHandler gameConfigHandler;
    private UserProfile localPlayer;
    private Coroutine sliderCoroutine;

    public UpgradeBar upgradeBar;

    private const float timeToFillBar = 2;

    public float animationDelayTime { get; set; }

    public bool isAnimating { get { return upgradeBar.GetSliderAnimator().isAnimating && !upgradeBar.isSliderAtMax; } }

    private int playerLevel;
    /// <summary>
    /// -1 acts as a sentinel so the first UpdateXpBar(0) from InitDependencies is not skipped by
    /// the same-value check.
    /// </summary>
    private int currentXp = -1;

    public void InitDependencies(GlobalContext globalContext)
    {
        this.gameConfigHandler = globalContext.gameConfigHandler;
        this.localPlayer = globalContext.GetLocalPlayer();

        this.playerLevel = localPlayer.player.coreInfo.level;
        this.currentXp = -1;

        UpdateXpBar(0, false);
    }

    public void UpdateXpBar(int currentXp, bool animate = false)
    {
        if (currentXp == this.currentXp)
            return;

        playerLevel = localPlayer.player.coreInfo.level;
        this.currentXp = currentXp;

        PlayerLevelTemplate playerLevelTemplate = gameConfigHandler.config.GetPlayerLevelTemplate(playerLevel + 1);

        // E.g. at level 4 the template for level 5 is read; requiredXp 500 with 120 XP sets max
        // 500 and value 120, while zero or less empties the bar.
        if (playerLevelTemplate.requiredXp > 0)
        {
            upgradeBar.maxValue = playerLevelTemplate.requiredXp;

            int newValue = currentXp;
            if (animate)
            {
                upgradeBar.AnimateToValue(newValue, animationDelayTime);
            }
            else
            {
                upgradeBar.currentValue = newValue;
            }
        }
        else
        {
            upgradeBar.InitEmpty();
        }
    }
}
