/*
 * In Awake, with a GameManager present and not the editor server, activates the target. Otherwise
 * it destroys the target. The target falls back to this object when unset.
 */
using UnityEngine;

public class DestroyInBuilder : MonoBehaviour {

	public GameObject gObjectToDestroy;

	// Use this for initialization
	void Awake () {
		if(GameManager.instance != null && !GameManager.isEditorServer)
		{
			if(gObjectToDestroy != null)
			{
				gObjectToDestroy.SetActive(true);
			}
			else
			{
				gameObject.SetActive(true);
			}
		}
		else if(gObjectToDestroy != null)
		{
			Destroy(gObjectToDestroy);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
