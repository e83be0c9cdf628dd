/*
 * Holds a spawn point's item object and loaded flag. DestroyGameObject only logs a message and
 * clears the flag, leaving itemGameObject as it is.
 */
using UnityEngine;

public class SpawnPointBase : MonoBehaviour {

	[System.NonSerialized]
	public GameObject itemGameObject;
	[System.NonSerialized]
	public bool hasBeenLoaded = false;
	
	public void DestroyGameObject() {
        Debug.Log("destroying 2");
		hasBeenLoaded = false;
	}
}
