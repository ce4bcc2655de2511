using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a piece of battle UI (e.g. a kill report's side) as the local player's team or as the
/// enemy's.
/// </summary>
public class TeamColorSetter : MonoBehaviour
{
  public Graphic[] graphics;
  public Color allyColor = Color.blue;
  public Color enemyColor = Color.red;

  private BattleModel battleModel;
  private BattleInitSettingsHelper battleInitSettingsHelper;

  public void InitDependencies(BattleModel battleModel, BattleInitSettingsHelper battleInitSettingsHelper)
  {
    this.battleModel = battleModel;
    this.battleInitSettingsHelper = battleInitSettingsHelper;
  }

  public void SetColors(bool isAlly)
  {
    foreach (Graphic graphic in graphics)
    {
      graphic.color = isAlly ? allyColor : enemyColor;
    }
  }
}
