/*
 * Activates the assigned target object on Awake if it is inactive; with no target, it only logs.
 */
using UnityEngine;

public class SetActiveOnAwake : MonoBehaviour {
	
	public GameObject targetObject;

	// Use this for initialization
	void Awake () {
		if (targetObject == null){
			Debug.Log("targetObject is null");
			return;
		}

		if (!targetObject.activeSelf){
			targetObject.SetActive(true);
		}		
	}
}
