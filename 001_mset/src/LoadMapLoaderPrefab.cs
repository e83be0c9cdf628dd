using UnityEngine;

/// <summary>
/// Holds no behaviour; it only marks the object it sits on.
/// </summary>
public class LoadMapLoaderPrefab : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
