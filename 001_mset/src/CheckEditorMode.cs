using UnityEngine;

public class CheckEditorMode : MonoBehaviour {

	public GameObject temporaryCamera;

	// Use this for initialization
	void Awake () {
		
		// In the builder the temporary camera is shown; in a game session this object is removed.
		if(GameManager.instance != null && GameManager.isEditorServer)
		{
			SetCameraTrue();
		}

		//if we aren't editor server, destroy the prefabs because they're not needed
		else if(GameManager.instance != null && !GameManager.isEditorServer)
		{
			Destroy(this.gameObject);
		}

		//otherwise check for having the temp camera
		else
		{
			SetCameraTrue();
		}
	}
	
	private void SetCameraTrue()
	{
		if(temporaryCamera != null)
		{
			temporaryCamera.SetActive(true);
			// Assumes the camera object has an AudioListener component.
			temporaryCamera.GetComponent<AudioListener>().enabled = true;
		}
	}	
}
