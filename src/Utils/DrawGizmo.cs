/*
 * Draws a half-transparent red sphere of the set radius at this object's position in the Scene
 * view.
 */
using UnityEngine;

namespace Utils {
	public class DrawGizmo : MonoBehaviour {
		public float radius = 0.025f;

	    public DrawGizmo()
	    {
	    }
	    private void OnDrawGizmos () {
			Gizmos.color = new Color(1, 0, 0, 0.5F);
			Gizmos.DrawSphere (transform.position, radius);
		}
	}
}
