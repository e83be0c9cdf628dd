/*
 * On Start, moves every child up to this object's parent, or to the scene root when there is no
 * parent, then destroys this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class DetachChildrenAndDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(transform.parent == null)
		{
			transform.DetachChildren();
		}
		else
		{
			List<Transform> removeChildren = new List<Transform>();
			
			foreach(Transform child in transform) removeChildren.Add(child);
			
			foreach(Transform child in removeChildren)
			{
				child.parent = transform.parent;
			}
		}
		Destroy(gameObject);
	}
}
