/*
 * Shows the health of the local team's tower and the opposing tower as text and as sliders holding
 * a fraction of maximum health. UpdateTowerHealth runs during InitDependencies and on every
 * UpdatePlayerUI. It resets both displays to zero and then fills them from the towers still listed
 * in the progress. Init starts the battle timer and swaps to the final countdown image in the last
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using snake.gameconfig.wins;
using snake.model;

public class KillTowerModePlayerUIArea : PlayerUIArea
{
  [SerializeField]
  private Image normalCountdown;
  [SerializeField]
  private Image finalCountdown;
  [SerializeField]
  private TextMeshProUGUI allyTowerHealth;
  [SerializeField]
  private TextMeshProUGUI enemyTowerHealth;
  [SerializeField]
  private Slider allyHealthSlider;
  [SerializeField]
  private Slider enemyHealthSlider;

  public override void InitDependencies(BattleContext battleContext)
  {
    base.InitDependencies(battleContext);

    UpdateTowerHealth(battleContext);

    // Slider values are fractions, so a maximum of 1 means a full bar.
    allyHealthSlider.maxValue = 1;
    enemyHealthSlider.maxValue = 1;
  }

  private void UpdateTowerHealth(BattleContext battleContext)
  {
    BattleOngoingTO progress = battleContext.battleModel.battle.progress;
    int localTeamId = progress.teams[battleContext.battleModel.localMappedPlayerId].teamId;

    // Both sides are reset first, so a side whose tower is no longer in the bases list reads zero.
    TowerDied(allyHealthSlider, allyTowerHealth);
    TowerDied(enemyHealthSlider, enemyTowerHealth);
    foreach (HeroTO tower in progress.bases)
    {
      PlayerTeamTO team;
      // A tower whose owner has no team entry gets a null team and falls to the enemy side.
      progress.teams.TryGetValue(tower.mappedPlayerId, out team);

      if (team != null && team.teamId == localTeamId)
      {
        // If several towers belong to one side, the last one listed decides that side's display.
        UpdateHealth(allyHealthSlider, allyTowerHealth, tower);
      }
      else
      {
        UpdateHealth(enemyHealthSlider, enemyTowerHealth, tower);
      }
    }
  }

  private void TowerDied(Slider healthSlider, TextMeshProUGUI towerHealth)
  {
    towerHealth.text = "0";
    healthSlider.value = 0;
  }

  private void UpdateHealth(Slider healthBar, TextMeshProUGUI towerHealth, HeroTO tower)
  {
    towerHealth.text = tower.hp.ToString();
    int baseMaxHealth = battleContext.battleRepositoryFactory.heroService.GetHeroMaxHealth(tower);
    // The float cast avoids integer division; for example, 750 of 1000 hit points gives 0.75
    // rather than 0.
    float healthAmount = tower.hp / (float)baseMaxHealth;
    healthBar.value = healthAmount;
  }

  public override void Init(long targetTick, bool isReplayMode, System.Action callback)
  {
    timeText.text = string.Empty;

    battleContext.StartCoroutine(battleContext.battleViewService.Timer_Routine(battleContext.battleModel, targetTick, false, timeText, callback, OnLastSeconds));

    StartCoroutine(ShowBattleMessage(localisation.GetTranslation("WinCondition_KillTower")));
  }

  private void OnLastSeconds()
  {
    if (finalCountdown != null)
    {
      finalCountdown.gameObject.SetActive(true);
      normalCountdown.gameObject.SetActive(false);
    }
  }

  public override void UpdatePlayerUI()
  {
    UpdateTowerHealth(battleContext);
    ShowLastMinuteAndSpellBoostMsgs();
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
