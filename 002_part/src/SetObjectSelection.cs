/*
 * Lets a clicked collider select a builder object in Edit or List mode, when there is no game or
 * on an editor server. A press records its time unless UI is under the pointer, and a release
 * within 0.8 seconds sets the selected ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetObjectSelection : MonoBehaviour {

	public GameObject objectToSelect;
	private float lastMouseDownUpdateTime;
	private bool canSelect = false;

	void OnMouseDown(){
		if (GameManager.instance == null || (GameManager.instance != null && GameManager.isEditorServer)){
			if (BuilderManager.instance.currentBuilderMode == BuilderModes.Edit ||
		    	BuilderManager.instance.currentBuilderMode == BuilderModes.List ||
		    	BuilderManager.instance.currentBuilderMode == BuilderModes.List){
				
				lastMouseDownUpdateTime = Time.time;
				canSelect = true;
				RaycastHit hit = new RaycastHit();
				
				Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
				// A hit on the UI camera's own layer means the press landed on UI, which blocks
				// selection.
				if (Physics.Raycast(ray, out hit, 2000f)){
					if (hit.transform.gameObject.layer == UICamera.currentCamera.gameObject.layer){
						canSelect = false;
					}
				}
			}
		}
	}
	
	void OnMouseUpAsButton(){
		if (GameManager.instance == null || (GameManager.instance != null && GameManager.isEditorServer)){
			if (BuilderManager.instance.currentBuilderMode == BuilderModes.Edit ||
		    	BuilderManager.instance.currentBuilderMode == BuilderModes.List ||
		    	BuilderManager.instance.currentBuilderMode == BuilderModes.List){	
				if (canSelect && (Time.time < (lastMouseDownUpdateTime + 0.8f))){
					if (objectToSelect != null){
						// The ID is parsed from the object's name, so the name must be a whole
						// number; long.Parse throws otherwise.
						BuilderManager.instance.selectedObjectID = long.Parse(objectToSelect.name);
					}
					else{
						BuilderManager.instance.selectedObjectID = long.Parse(this.gameObject.name);
					}
				}
			}
		}
	}
}
