/*
 * Shows a player-versus-NPC battle: a slider tracking NPC snakes killed against the win target,
 * the local player's collected loot, and the battle timer. UpdatePlayerUI compares the progress
 * against cached counts, so the slider only moves when the kill count rises.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using snake.gameconfig.wins;
using snake.model;
using common;

public class KillNpcModePlayerUIArea : PlayerUIArea
{
  public GameObject tutorialArrow;

  [SerializeField]
  private Image normalCountdown;
  [SerializeField]
  private Image finalCountdown;
  [SerializeField]
  private UpgradeBar npcKilledSlider;
  [SerializeField]
  private TextMeshProUGUI lootAmount;
  [SerializeField]
  private PlayerElement playerDisplay;

  private KillNPCSnakes winCondition;
  private int currentKilledNpcNum;
  private int currentLootAmount;

  public override void InitDependencies(BattleContext battleContext)
  {
    base.InitDependencies(battleContext);

    // Set with an `as` cast, so the level must use a KillNPCSnakes win condition for Init to read
    // its target.
    winCondition = battleContext.battleModel.mapLevelTemplate.winCondition as KillNPCSnakes;

    npcKilledSlider.InitDependencies(battleContext.globalContext.prefabPool);
  }

  public override void Init(long targetTick, bool isReplayMode, System.Action callback)
  {
    timeText.text = string.Empty;
    lootAmount.text = 0.ToString();

    battleContext.StartCoroutine(battleContext.battleViewService.Timer_Routine(battleContext.battleModel, targetTick, false, timeText, callback, OnLastSeconds));

    // The slider range is the kill target. The starting value is the cached count, which is zero
    // on the first Init.
    npcKilledSlider.Init(winCondition.numOfNPCSnakesToKill, currentKilledNpcNum, false);

    StartCoroutine(ShowBattleMessage(string.Format(localisation.GetTranslation("WinCondition_PvE"), winCondition.numOfNPCSnakesToKill)));
  }

  public override void UpdatePlayerUI()
  {
    ShowLastMinuteAndSpellBoostMsgs();

    BattleModel battleModel = battleContext.battleModel;
    // Only increases are applied, so a smaller value in the progress leaves the slider unchanged.
    if (battleModel.battle.progress.numOfKilledNPCSnakes > currentKilledNpcNum)
    {
      currentKilledNpcNum = battleModel.battle.progress.numOfKilledNPCSnakes;
      npcKilledSlider.currentValue = currentKilledNpcNum;
    }


    // The local player's snake is read every update to refresh the loot text.
    SnakeTO playerSnakeTO = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);

    if (playerSnakeTO.lootCollected > currentLootAmount)
    {
      lootAmount.text = playerSnakeTO.lootCollected.ToString();
    }
  }

  private void OnLastSeconds()
  {
    if (finalCountdown != null)
    {
      finalCountdown.gameObject.SetActive(true);
      normalCountdown.gameObject.SetActive(false);
    }
  }

  public override void OnCountDownStarted()
  {
    if (finalCountdown != null)
    {
      finalCountdown.gameObject.SetActive(false);
    }
  }

  public override void OnCountDownStopped()
  {
    if (finalCountdown != null)
    {
      finalCountdown.gameObject.SetActive(true);
    }
  }
}
