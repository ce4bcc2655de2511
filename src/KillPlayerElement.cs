/*
 * Shows one player in a lives-based battle. SetPlayer takes the lives limit from whichever of the
 * two lives win conditions the level uses, and it sets the slider range and the spectate button.
 * UpdatePlayerDeaths turns a death count into remaining lives and switches to the dead look when
 * the lives run out.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using snake.model;
using snake.gameconfig.wins;

public class KillPlayerElement : MonoBehaviour
{
  [SerializeField]
  private Image playerNumberGraphic;
  [SerializeField]
  private Sprite deadPlayerNumberSprite;
  [SerializeField]
  private GameObject deadObject;
  [SerializeField]
  private TextMeshProUGUI playerNumber;
  [SerializeField]
  private Button playerBtn;
  [SerializeField]
  private Graphic ownPlayerGraphic;
  [SerializeField]
  private Slider lifeSlider;

  /// <summary>
  /// Stays 0 when the win condition is neither KillPlayerSnake nor KillPlayerTeam, which gives the
  /// slider a range of zero.
  /// </summary>
  private int maxLives;

  public void SetPlayer(BattleContext battleContext, BattlePlayerInitTO playerInit)
  {
    playerNumber.text = playerInit.mappedPlayerId.ToString();

    BattleInitSettingsHelper battleInitSettingsHelper = battleContext.battleRepositoryFactory.battleInitSettingsHelper;
    BattleModel battleModel = battleContext.battleModel;

    bool self = battleInitSettingsHelper.IsLocalMappedPlayer(battleModel, playerInit.mappedPlayerId);
    ownPlayerGraphic.enabled = self;
    playerNumber.enabled = !self;

    KillPlayerSnake killPlayerSnake = battleContext.battleModel.mapLevelTemplate.winCondition as KillPlayerSnake;
    if (killPlayerSnake != null)
    {
      maxLives = killPlayerSnake.totalPlayerLives;
    }
    else
    {
      KillPlayerTeam KillPlayerTeam = battleContext.battleModel.mapLevelTemplate.winCondition as KillPlayerTeam;
      if (KillPlayerTeam != null)
      {
        maxLives = KillPlayerTeam.totalPlayerLives;
      }
    }
    lifeSlider.maxValue = maxLives;

    deadObject.SetActive(false);
    // The listener reads the local snake at click time, so spectating this player works only while
    // the local snake is dead.
    playerBtn.onClick.AddListener(() =>
    {
      SnakeTO playerSnakeTO = battleContext.battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleContext.battleModel.localMappedPlayerId);
      if (playerSnakeTO.IsDead())
      {
        battleContext.battleView.UpdateSpectatingMappedPlayerId(playerInit.mappedPlayerId);
      }
    });
  }

  /// <summary>
  /// For example, 3 lives and 1 death give a value of 2, and 3 deaths give 0 and the dead look.
  /// Nothing here restores the alive look; only SetPlayerAlive does that.
  /// </summary>
  public void UpdatePlayerDeaths(int timesDied)
  {
    lifeSlider.value = maxLives - timesDied;
    if (timesDied >= maxLives)
    {
      SetPlayerKilled();
    }
  }

  public void SetPlayerKilled()
  {
    lifeSlider.value = 0;
    playerNumberGraphic.overrideSprite = deadPlayerNumberSprite;
    deadObject.SetActive(true);
  }

  public void SetPlayerAlive(int numLives)
  {
    lifeSlider.value = numLives;
    // Clearing the override returns the Image to its own sprite.
    playerNumberGraphic.overrideSprite = null;
    deadObject.SetActive(false);
  }

  /// <summary>
  /// Reads the slider value. Because a Unity Slider clamps to its range, the result stays between 0
  /// and maxLives.
  /// </summary>
  public float GetLives()
  {
    return lifeSlider.value;
  }
}
