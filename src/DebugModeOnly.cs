/*
 * Switches its GameObject off whenever it is enabled in a non-development build.
 */
using UnityEngine;

public class DebugModeOnly : MonoBehaviour {

    public DebugModeOnly()
    {
    }
    private void OnEnable() {
	    if(!Debug.isDebugBuild) {
	    	gameObject.SetActive(false);
	    }
	}
	
}
