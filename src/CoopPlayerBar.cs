/*
 * Shows one player in the co-op roster. SetPlayer fills the player display and number, and it
 * marks the local player with its own graphic instead of the number. It also wires the button so a
 * local player whose snake is dead can spectate this player. SetPlayerKilled shows the killed
 * marker and greys the name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using snake.model;

public class CoopPlayerBar : MonoBehaviour
{
  [SerializeField]
  private PlayerElement playerDisplay;
  [SerializeField]
  private GameObject playerKilled;
  [SerializeField]
  private Button playerBtn;
  [SerializeField]
  private TextMeshProUGUI playerNumber;
  [SerializeField]
  private Graphic ownPlayerGraphic;

  private const string killedPlayerNameColor = "#B6B6B6FF";

  public void SetPlayer(BattleContext battleContext, BattlePlayerInitTO playerInit)
  {
    if (playerDisplay != null)
    {
      playerDisplay.InitDependencies(battleContext.globalContext);
      playerDisplay.Init(playerInit);
    }

    playerKilled.SetActive(false);
    // The number stays hidden for the local player, who is marked by ownPlayerGraphic instead.
    playerNumber.text = playerInit.mappedPlayerId.ToString();

    BattleInitSettingsHelper battleInitSettingsHelper = battleContext.battleRepositoryFactory.battleInitSettingsHelper;
    BattleModel battleModel = battleContext.battleModel;

    bool self = battleInitSettingsHelper.IsLocalMappedPlayer(battleModel, playerInit.mappedPlayerId);
    ownPlayerGraphic.enabled = self;
    playerNumber.enabled = !self;

    // Each call adds another listener. The check reads the local player's snake at click time, so
    // spectating switches only once that snake is dead.
    playerBtn.onClick.AddListener(() =>
    {
      SnakeTO playerSnakeTO = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);
      if (playerSnakeTO.IsDead())
      {
        battleContext.battleView.UpdateSpectatingMappedPlayerId(playerInit.mappedPlayerId);
      }
    });
  }

  public void SetPlayerKilled()
  {
    if (!playerKilled.activeInHierarchy)
    {
      playerKilled.SetActive(true);
    }

    // In Unity, `Equals(null)` is true for a destroyed object, so this skips a name text that has
    // been destroyed as well as a missing one.
    if (playerDisplay != null && playerDisplay.playerNameText != null && !playerDisplay.playerNameText.Equals(null))
    {
      playerDisplay.playerNameText.color = ColorX.FromHex(killedPlayerNameColor);
    }
  }
}
