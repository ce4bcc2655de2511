using TMPro;
using UnityEngine;

/// <summary>
/// A small bubble with a text, shown over the element it points at.
/// </summary>
public class Callout : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI text;

	public void Open(string text)
	{
		this.text.text = text;
		gameObject.SetActive(true);
	}
}
