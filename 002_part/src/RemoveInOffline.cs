/*
 * Destroys its GameObject on Start unless the session is an editor server that this player created
 * and the player is not a guest. When GameManager.instance is absent, nothing is removed.
 */
using UnityEngine;

public class RemoveInOffline : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (GameManager.instance != null){
			if (!GameManager.isEditorServer || 
			    BuilderUtils.IsGuest () ||
			    (GameManager.isEditorServer && GameManager.instance.gameServerCreator != GameManager.yourPlayerID)){
				Debug.Log("RemoveInOffline = " + this.gameObject.name);
				Debug.Log("GameManager.isEditorServer = " + GameManager.isEditorServer.ToString());
				Debug.Log("GameManager.gameServerCreator = " + GameManager.instance.gameServerCreator);
				Debug.Log("GameManager.yourPlayerID = " + GameManager.yourPlayerID);
				Destroy (this.gameObject);	
			}
		}
	}
}
