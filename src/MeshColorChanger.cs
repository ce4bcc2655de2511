/*
 * Lets ObjectColorChanger read and set a MeshRenderer's color through that renderer's own material
 * instance.
 */
using UnityEngine;

public class MeshColorChanger : ObjectColorChanger {

	[SerializeField]
	private MeshRenderer meshRenderer;

	protected override Color GetCurrentColor()
	{
		return meshRenderer.material.color;
	}

	protected override void ApplyColor(Color color)
	{ 
		meshRenderer.material.color = color;
	}
}
