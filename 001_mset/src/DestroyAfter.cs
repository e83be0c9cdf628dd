/*
 * Destroys its game object destroyAfter seconds, 15 by default, after Start.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour {
	
	public float destroyAfter = 15.0f;
	
	void Start () 
	{
		Destroy(gameObject, destroyAfter);
	}
}
