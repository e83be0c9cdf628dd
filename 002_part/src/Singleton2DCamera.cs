/*
 * Keeps the first object to run Start as the shared one and deactivates each later copy.
 */
using UnityEngine;


public class Singleton2DCamera : MonoBehaviour
{
	public static GameObject singletonGameObject;

	// Use this for initialization
	void Start () {
		if (singletonGameObject == null) {
			singletonGameObject = this.gameObject;
		} else {
			this.gameObject.SetActive(false);
		}
	}
}
