/*
 * Resets BuilderManager's scroll view position on Start and each time this object is enabled,
 * skipping the call when the manager or view is missing.
 */
using UnityEngine;

public class SetScrollReset : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ResetUIScrollViewPosition();
	}

	void OnEnable(){
		ResetUIScrollViewPosition();
	}


	void ResetUIScrollViewPosition(){
		if (BuilderManager.instance != null){
			if (BuilderManager.instance.uiScrollView != null){
				BuilderManager.instance.uiScrollView.ResetPosition();
			}
		}
	}
}
