/*
 * Base for color swappers. Subclasses supply how a color is read and applied, and Awake records
 * the starting color that ResetColor restores.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ObjectColorChanger : MonoBehaviour {

	public Color alternateColor = Color.white;
	protected Color originalColor;
	private bool originalColorStored;

	protected abstract Color GetCurrentColor();
	protected abstract void ApplyColor(Color color);

	protected virtual void Awake()
	{
		originalColor = GetCurrentColor();
		originalColorStored = true;
	}

	public virtual void UseAlternateColor()
	{
		ApplyColor(alternateColor);
	}

	public virtual void ChangeColor(Color color)
	{
		ApplyColor(color);
	}

	public virtual void ResetColor()
	{
		// Before Awake has run, nothing is stored, so the reset does nothing.
		if(originalColorStored)
		{
			ApplyColor(originalColor);
		}
	}
}
