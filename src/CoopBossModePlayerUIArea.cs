/*
 * Shows the co-op boss battle. InitDependencies builds one player bar per starting player and
 * loads the boss icon. Init starts the battle timer and fills the boss health bar from the first
 * boss snake's lead hero. UpdatePlayerUI greys out the bar of any player who has died and moves
 * the boss bar to that hero's current hit points.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using snake.gameconfig.wins;
using snake.model;

public class CoopBossModePlayerUIArea : PlayerUIArea
{
  [SerializeField]
  private Transform playerBarParent;
  [SerializeField]
  private CoopPlayerBar playerBarPrefab;
  [SerializeField]
  private Image normalCountdown;
  [SerializeField]
  private Image finalCountdown;
  [SerializeField]
  private Image bossIcon;
  [SerializeField]
  private Image bossHealth;
  [SerializeField]
  private UpgradeBar bossHealthBar;
  [SerializeField]
  private TextMeshProUGUI bossHealthAmount;

  private const int playersPerParent = 2;

  /// <summary>
  /// Keyed by mapped player id. A repeated id replaces the earlier entry, but the earlier bar stays
  /// in the hierarchy.
  /// </summary>
  private Dictionary<int, CoopPlayerBar> playerBarLookup = new Dictionary<int, CoopPlayerBar>();

  public override void InitDependencies(BattleContext battleContext)
  {
    base.InitDependencies(battleContext);

    List<BattlePlayerInitTO> players = battleContext.battleModel.battle.initSettings.players;
    for (int i = 0; i < players.Count; ++i)
    {
      CoopPlayerBar parent = Instantiate(playerBarPrefab);
      parent.transform.SetParent(playerBarParent, false);

      BattlePlayerInitTO player = players[i];
      parent.SetPlayer(battleContext, player);
      playerBarLookup[player.mappedPlayerId] = parent;
    }

    // Reads the first entry of bossSnake, so the level must define at least one boss snake.
    battleContext.globalContext.uiHelper.SetBossIcon(battleContext.battleModel.mapLevelTemplate.bossSnake[0].bossProfileIcon, bossIcon);

    // The health bar receives the prefab pool here, before Init sets its range.
    bossHealthBar.InitDependencies(battleContext.globalContext.prefabPool);
  }

  public override void Init(long targetTick, bool isReplayMode, System.Action callback)
  {
    timeText.text = string.Empty;

    // OnLastSeconds is handed to the timer so it can switch to the final countdown image.
    battleContext.StartCoroutine(battleContext.battleViewService.Timer_Routine(battleContext.battleModel, targetTick, false, timeText, callback, OnLastSeconds));

    for (int i = 0; i < battleContext.battleModel.battle.progress.snakes.Count; ++i)
    {
      SnakeTO snakeTO = battleContext.battleModel.battle.progress.snakes[i];
      // Only the first boss snake is used, and the loop stops there even if that snake has no
      // heroes. In that case the bar is not initialised.
      if (snakeTO.isBossSnake)
      {
        if (snakeTO.heroes.Count > 0)
        {
          HeroTO bossHead = snakeTO.heroes[0];
          int heroMaxHp = battleContext.battleRepositoryFactory.heroService.GetHeroMaxHealth(bossHead);
          int currentHp = bossHead.hp;
          bossHealthBar.Init(heroMaxHp, currentHp, false);
        }
        break;
      }
    }

    StartCoroutine(ShowBattleMessage(battleContext.globalContext.localisationRepository.GetTranslation("WinCondition_Coop")));
  }

  public override void UpdatePlayerUI()
  {
    ShowLastMinuteAndSpellBoostMsgs();

    BattleModel battleModel = battleContext.battleModel;
    List<BattlePlayerInitTO> players = battleContext.battleModel.battle.initSettings.players;
    for (int i = 0; i < players.Count; ++i)
    {
      BattlePlayerInitTO playerInit = players[i];
      // Indexed directly, so the progress must hold an entry for every starting player. One death
      // is enough to mark the bar killed.
      BattlePlayerOngoingTO ongoingTO = battleModel.battle.progress.playerProgress[playerInit.mappedPlayerId];
      if (ongoingTO.numberOfTimesDied > 0)
      {
        playerBarLookup[playerInit.mappedPlayerId].SetPlayerKilled();
      }
    }

    for (int i = 0; i < battleContext.battleModel.battle.progress.snakes.Count; ++i)
    {
      SnakeTO snakeTO = battleContext.battleModel.battle.progress.snakes[i];
      if (snakeTO.isBossSnake)
      {
        if (snakeTO.heroes.Count > 0)
        {
          HeroTO bossHead = snakeTO.heroes[0];
          int currentHp = bossHead.hp;
          bossHealthBar.currentValue = currentHp;
        }
        else
        {
          // A boss snake with no heroes left shows as zero health.
          bossHealthBar.currentValue = 0;
        }
        break;
      }
    }
  }

  /// <summary>
  /// Acts only when finalCountdown is assigned. It then shows the final image in place of the
  /// normal one.
  /// </summary>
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
