/*
 * Forwards the first touch's screen position to static subscriber callbacks; each public method
 * reads Input.GetTouch(0), so it needs an active touch when called.
 */
using UnityEngine;

public class EventController : MonoBehaviour {

	public static System.Action<Vector2> OnTouchBegan;
	public static System.Action<Vector2> OnTouchMoved;
	public static System.Action<Vector2> OnTouchEnded;

	public EventController () {
		
	}
	
	public void TouchDown () {
		// Without subscribers, the touch is never read.
		if(OnTouchBegan != null) {
			Vector2 pos = NormalizeScreenPosition (Input.GetTouch (0).position);
			OnTouchBegan (pos);
		}
	}
	public void TouchMoved () {
		if(OnTouchMoved != null) {
			Vector2 pos = NormalizeScreenPosition (Input.GetTouch (0).position);
			OnTouchMoved (pos);
		}
	}
	
	public void TouchUp () {
		if(OnTouchEnded != null) {
			Vector2 pos = NormalizeScreenPosition (Input.GetTouch (0).position);
			OnTouchEnded (pos);
		}
	}

	private Vector2 NormalizeScreenPosition( Vector2 screenPosition ){
		// Returns the position unchanged, so subscribers get raw pixel coordinates.
		return screenPosition;
	}
}
