/*
 * Writes the latest lag in milliseconds to a label, but only while active.
 */
using TMPro;
using UnityEngine;

public class LagPanel : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI lagLbl;

	public void ShowLag(long lag)
	{
		if (gameObject.activeSelf)
		{
			lagLbl.text = "Lag: " + lag + " ms";
		}
	}
}
