/*
 * The mirror of DestroyInBuilder: with a GameManager present and not the editor server, Awake
 * destroys the target. Otherwise it activates the target, falling back to this object.
 */
using UnityEngine;

public class DestroyInNonBuilder : MonoBehaviour {

	public GameObject gObjectToDestroy;

	// Use this for initialization
	void Awake () {
		if(GameManager.instance != null && !GameManager.isEditorServer)
		{
			if(gObjectToDestroy != null)
			{
				Destroy(gObjectToDestroy);
			}
			else
			{
				Destroy(gameObject);
			}
		}
		else if(gObjectToDestroy != null)
		{
			gObjectToDestroy.SetActive(true);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}
}
