/*
 * Holds a boundary collider and four groups of scene objects that callers switch on or off
 * together, one method per group. Awake falls back to the object's own collider only when no
 * boundary was assigned. Each toggle does nothing for a null array but expects every element in
 * the array to be non-null.
 */
using UnityEngine;

public class MapObjectProperties : MonoBehaviour {
	public Collider boundaryCollider;
	public GameObject[] firstFloorOnly;
	public GameObject[] firstFloorExcluded;
	public GameObject[] roofOnly;
	public GameObject[] roofBlockers;
	public MapObjectProperties(){

	}
	void Awake(){
		if(boundaryCollider == null && gameObject.collider!=null){
			boundaryCollider = gameObject.collider;
		}
	}
	public void EnableFirstFloorOnlyObjects(bool passedEnable){
		if(firstFloorOnly!=null){
			for(int i=0; i<firstFloorOnly.Length; i++){
				firstFloorOnly[i].SetActive(passedEnable);
			}
		}
	}

	public void EnableFirstFloorExcludedObjects(bool passedEnable){
		if(firstFloorExcluded!=null){
			for(int i=0; i<firstFloorExcluded.Length; i++){
				firstFloorExcluded[i].SetActive(passedEnable);
			}
		}
	}

	public void EnableRoofOnlyObjects(bool passedEnable){
		if(roofOnly!=null){
			for(int i=0; i<roofOnly.Length; i++){
				roofOnly[i].SetActive(passedEnable);
			}
		}
	}
	
	public void EnableRoofBlockers(bool passedEnable){
		if(roofBlockers!=null){
			for(int i=0; i<roofBlockers.Length; i++){
				roofBlockers[i].SetActive(passedEnable);
			}
		}
	}
}
