/*
 * At Start, hides this object's renderer when a GameManager exists and this is not the editor
 * server.
 */
using UnityEngine;

public class DisableMeshRendererInNonBuilder : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(GameManager.instance != null && !GameManager.isEditorServer && transform.renderer != null)
		{
			transform.renderer.enabled = false;
		}
	}
}
