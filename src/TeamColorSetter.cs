/*
 * Tints every graphic in its serialized list with one of two inspector-set colours; SetColors
 * picks the ally colour when its flag is true and the enemy colour otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints its graphics in the ally team's colour or the enemy team's.
/// </summary>
public class TeamColorSetter : MonoBehaviour
{
	[SerializeField]
	private Graphic[] graphics;
	[SerializeField]
	private Color allyColor = new Color(0.161f, 0.671f, 0.886f, 1f);
	[SerializeField]
	private Color enemyColor = new Color(0.757f, 0.153f, 0.176f, 1f);

	private BattleModel battleModel;
	private BattleInitSettingsHelper battleInitSettingsHelper;

	public void InitDependencies(BattleModel battleModel, BattleInitSettingsHelper battleInitSettingsHelper)
	{
		this.battleModel = battleModel;
		this.battleInitSettingsHelper = battleInitSettingsHelper;
	}

	public void SetColors(bool isAllyTeam)
	{
		for (int i = 0; i < graphics.Length; i++)
		{
			// One colour goes to each graphic and replaces its current one, so calling again with
			// the other flag switches them all back.
			graphics[i].color = isAllyTeam ? allyColor : enemyColor;
		}
	}
}
