using UnityEngine;

/// <summary>
/// A door's object, found by name when the server opens it. An open door is hidden.
/// </summary>
public class DoorController : MonoBehaviour {

	public void OpenDoor () {
		gameObject.SetActive(false);
	}
}
