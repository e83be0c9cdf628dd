/*
 * LoadPrefab toggles: one call instantiates the prefab as a child of this object, and the next
 * call destroys it.
 */
using UnityEngine;

public class LoadSunshine : MonoBehaviour {
	public GameObject prefabToLoad;
	private bool isLoaded = false;
	private GameObject loadedPrefab;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void LoadPrefab()
	{
		if(!isLoaded)
		{
			if(prefabToLoad != null)
			{
				loadedPrefab = Instantiate(prefabToLoad) as GameObject;
				loadedPrefab.transform.parent = gameObject.transform;
			}
			// The flag flips even when no prefab is assigned.
			isLoaded = true;
		}
		else
		{
			Destroy(loadedPrefab);
			isLoaded = false;
		}
	}
}
