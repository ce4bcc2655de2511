/*
 * Colors a level difficulty button as selected or unselected, and reports its stored index to a
 * callback when clicked.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class LevelDifficutyButton : MonoBehaviour
{
    /// <summary>
    /// Hex colours for the selected and unselected background, converted by ColorX.FromHex on each
    /// Select or UnSelect.
    /// </summary>
    public const string LevelDifficultSelectColor = "#00FFF8FF";
    public const string LevelDifficultUnSelectColor = "#022230FF";

    public const string TextSelectColor = "#043547FF";
    public const string TextUnSelectColor = "#FFFFFFFF";

    [SerializeField]
    private Image bg;

    [SerializeField]
    private TextMeshProUGUI text;

    [SerializeField]
    public Button button;

    private int index;

    /// <summary>
    /// Each Init call adds another click listener. The lambda reads this.index at click time, and a
    /// null callback is skipped.
    /// </summary>
    public void Init(int index, Action<int> OnSelect)
    {
        this.index = index;
        this.button.onClick.AddListener(() =>
        {
            OnSelect?.Invoke(this.index);
        });
    }

    public void Select()
    {
        bg.color = ColorX.FromHex(LevelDifficultSelectColor);
        text.color = ColorX.FromHex(TextSelectColor);
    }

    public void UnSelect()
    {
        bg.color = ColorX.FromHex(LevelDifficultUnSelectColor);
        text.color = ColorX.FromHex(TextUnSelectColor);
    }
}
