/*
 * Each frame until it succeeds, looks for a SunShafts component on the main camera and points its
 * sunTransform at this object. After that it stops checking.
 */
using UnityEngine;

public class SunShaftGetMainCamera : MonoBehaviour {
	
	private bool isSet;

	// Update is called once per frame
	void Update () {
		if(!isSet) {
			if(Camera.main.gameObject.GetComponent<SunShafts>() != null) {
				Debug.Log("called");
				Camera.main.gameObject.GetComponent<SunShafts>().sunTransform = gameObject.transform;
				isSet = true;
			}
		}
	}
}
