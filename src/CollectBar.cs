/*
 * Shows a team's collected loot as a number plus a row of bar segments, one segment per unit up to
 * the number of segments. Init clears every segment and the count; UpdateBar then moves from the
 * stored count to a new amount, emptying or filling only the segments in between, and plays the
 * change animation only when the amount rises.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CollectBar : MonoBehaviour
{
    public int teamId;

    private int collected;

    [SerializeField]
    private CollectBarGrid[] bars;
    [SerializeField]
    private TextMeshProUGUI lootAmount;
    [SerializeField]
    private SimpleTransformAnimation valueChangeAnimation;

    public void Init()
    {
        EmptyAllBars();
        lootAmount.text = collected.ToString();
    }

    void EmptyAllBars()
    {
        for (int i = 0; i < bars.Length; i++)
        {
            bars[i].Empty();
        }
        collected = 0;
    }

    public void UpdateBar(int amount)
    {
        // Going down from 5 to 2 empties bars[4], bars[3] and bars[2]; the range check skips
        // counts above bars.Length, and a negative amount is stored as 0.
        if (collected > amount)
        {
            for (int i = collected; i > amount; i--)
            {
                if (i > 0 && i <= bars.Length)
                {
                    bars[i - 1].Empty();
                }
            }

            collected = amount;

            if (collected < 0)
            {
                collected = 0;
            }

            lootAmount.text = collected.ToString();
        }
        else if (collected < amount)
        {
            lootAmount.text = amount.ToString();

            // The text shows the true amount, but only bars.Length bars can be filled. For example,
            // with 5 bars and 8 loot it shows 8 with 5 filled.
            int filled = amount;
            if (filled > bars.Length)
            {
                filled = bars.Length;
            }

            for (int i = collected + 1; i <= filled; i++)
            {
                if (i <= 0) continue;
                bars[i - 1].Fill();
            }

            collected = amount;

            if (valueChangeAnimation != null)
            {
                valueChangeAnimation.Play();
            }
        }
    }
}
