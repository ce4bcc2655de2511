/*
 * Fills the icon, label and description of a battle mode panel from a world map node.
 * InitDependencies must run before Init, because it supplies the localisation repository and UI
 * helper that Init uses.
 */
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle mode of a map node: its icon, its label and its description.
/// </summary>
public class BattleModeInfo : MonoBehaviour
{
	private LocalisationRepository localisationRepository;
	private UIHelper uiHelper;

	[SerializeField]
	private Image battleModeIcon;
	[SerializeField]
	private TextMeshProUGUI battleModeLabel;
	[SerializeField]
	private TextMeshProUGUI battleModeDescription;

	public void InitDependencies(GlobalContext globalContext)
	{
		localisationRepository = globalContext.localisationRepository;
		uiHelper = globalContext.uiHelper;
	}

	public void Init(WorldMapNode worldMapNode, MapLevelTemplate mapLevelTemplate)
	{
		uiHelper.SetBattleModeIcon(worldMapNode.battleModeSpriteName, battleModeIcon);
		// The label is looked up by the mode's enum name, and the description by the node's
		// battleDescId.
		battleModeLabel.text = localisationRepository.GetBattleModeLabel(worldMapNode.battleMode.ToString());
		battleModeDescription.text = localisationRepository.GetTranslation(worldMapNode.battleDescId);
	}
}
