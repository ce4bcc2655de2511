/*
 * Lights the first numberOfBars images in a fixed green and sets the rest white; zero or fewer
 * lights none, and counts past the array light all.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignalIndicator : MonoBehaviour
{
	[SerializeField] 
	private Image[] indicatorImages;

	public const string activeColor = "#51CE00FF";
	
	public void SetSignal(int numberOfBars)
    {
		for (int i = 0; i < indicatorImages.Length; i++)
		{
			if (i < numberOfBars)
            {
				indicatorImages[i].color = ColorX.FromHex(activeColor);
            }
			else
            {
				indicatorImages[i].color = Color.white;
			}
		}
	}
}
