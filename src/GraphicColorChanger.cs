/*
 * Lets ObjectColorChanger read and set the color of one UI Graphic.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicColorChanger : ObjectColorChanger {

	[SerializeField]
	private Graphic graphic;

	protected override Color GetCurrentColor()
	{
		return graphic.color;
	}

	protected override void ApplyColor(Color color)
	{ 
		graphic.color = color;
	}
}
