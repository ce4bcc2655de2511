/*
 * Reparents this object, keeping local layout, and places it first among siblings.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBackground : MonoBehaviour
{
	public void Init(Transform parent)
	{
		var t = this.transform;
		t.SetParent(parent, false);

		t.SetAsFirstSibling();
	}
}
