/*
 * Polls the keyboard every frame and turns full screen on when F is pressed. Nothing here ever
 * turns it back off.
 */
using UnityEngine;

public class OptionsKeys : MonoBehaviour {
	
	public GameObject soldierPlayer;
	public Camera soldierCamera;
	public Camera soldierWeaponCamera;

	void Start () {
	}
	
	void Update () {
		// Full screen is F
		if(Input.GetKeyDown(KeyCode.F)) {
			Screen.fullScreen = true;
		}
	}
}
