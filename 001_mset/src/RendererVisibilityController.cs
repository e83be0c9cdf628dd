/*
 * Turns this object's renderer on or off every frame depending on how far it is from the main
 * camera, with the range growing with the game quality setting.
 */
using UnityEngine;

public class RendererVisibilityController : MonoBehaviour {
    	private Transform player;
    	private GameObject thisObject;
	private bool currentVisibility;
	
	// 150 plus multiplier
	private float visibilityDistance = 20.0f;
 	
	void Start () {
		if(Camera.main != null) {
			player = Camera.main.transform;
		} else {
			// With no main camera, the object tagged TemporaryCamera is used. If neither exists,
			// player stays null and CheckVisibility never changes anything.
			player = GameObject.FindWithTag("TemporaryCamera").transform;
		}
		
		currentVisibility = renderer.enabled;
		CheckVisibility();
	}
	
	void Update () {
		CheckVisibility();
	}
	
	void CheckVisibility(){
		if(player != null) {
	       		float dist = Vector3.Distance(transform.position, player.transform.position);
	       		if(dist < 150.0f + (visibilityDistance * GameManager.cachedGameQuality)) {
				SetVisibility(true);
	       		} else {
				SetVisibility(false);
	       		}
		}
	}
	
	void SetVisibility(bool passedVisibility) {
		// The renderer is touched only on change. currentVisibility starts as the renderer's state.
		if(currentVisibility != passedVisibility) {
			currentVisibility = passedVisibility;
			renderer.enabled = passedVisibility;
		}
	}
}
