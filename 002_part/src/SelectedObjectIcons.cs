/*
 * A text marker that turns to face the main camera and is shown only on an editor server:
 * SetVisibility has effect there alone, and FixedUpdate hides the renderer elsewhere.
 */
using UnityEngine;

public class SelectedObjectIcons : MonoBehaviour {

public static SelectedObjectIcons thisInstance;

    private Transform target;
	
	void Start () {

	thisInstance=this;
		
		renderer.material.color=ColorsCustom.blueBright;
		renderer.enabled=false;
		
		
		

		if(GameObject.FindWithTag("Player")!=null){
			target=GameObject.FindWithTag("Player").transform;
		}else if(GameObject.FindWithTag("TemporaryPlayer")!=null){
			target=GameObject.FindWithTag("TemporaryPlayer").transform;
		}
	
	}
	
	public void SetVisibility(bool passedVisibility){
		if(GameManager.isEditorServer){renderer.enabled=passedVisibility;}
	
	
	}
	
	void FixedUpdate(){if(!GameManager.isEditorServer && renderer.enabled){renderer.enabled=false;}}
	
	void Update () {

	
		// The target is this position mirrored away from the camera, so forward points the way the
		// camera looks.
		transform.LookAt(2*transform.position - Camera.mainCamera.transform.position);
	}

	public void SetText(string passedText){
	
		GetComponent<TextMesh>().text=passedText;
	}
	
	
}
