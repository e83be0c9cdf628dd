/*
 * Removes this object's collider in Awake when no GameManager instance exists or the game runs as
 * the editor server.
 */
using UnityEngine;

public class RemoveColiderInBuilder : MonoBehaviour {

	void Awake () {
		if(GameManager.instance == null || GameManager.instance != null && GameManager.isEditorServer) {
			Destroy(collider);
		}
	}
}
