/*
 * Draws a boss entry in the map level list. After the base class sets up the item, it picks the
 * background: a highlight for completed levels, or the sprite cached in Awake otherwise. It then
 * sets the boss icon from the first boss snake and fills in the localised description.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BossScrollItem : MapLevelScrollItem
{
    [SerializeField]
    private TextMeshProUGUI descriptionText;

    // Assign this on awake from the base MapLevelScrollItem.image so that we can restore it
    Sprite standardBgSprite;

    private void Awake()
    {
        standardBgSprite = image.sprite;
    }

    public override void InitMapLevel(string mapLevelId, System.Action<string> onClicked, int difficulty)
    {
        base.InitMapLevel(mapLevelId, onClicked, difficulty);

        // Awake must run before this, so the cached sprite exists to undo a highlight from an
        // earlier initialisation.
        if (levelCompleted)
            uiHelper.HighlightListItem(image);
        else
            image.sprite = standardBgSprite;

        if (battleModeIcon != null 
            && mapLevelTemplate.IsBossMap() 
            && mapLevelTemplate.bossSnake != null
            && mapLevelTemplate.bossSnake.Count > 0 )
        {
			globalContext.uiHelper.SetBossIcon(mapLevelTemplate.bossSnake[0].bossProfileIcon, battleModeIcon);
        }

        descriptionText.text = localisationRepository.GetTranslation("BossDescription_MapPanel");
    }
}
