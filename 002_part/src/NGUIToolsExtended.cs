/*
 * Static helpers for NGUI placement that map a world point seen by one camera into the UI camera's
 * world space and floor vector components.
 */
using UnityEngine;

public class NGUIToolsExtended : MonoBehaviour
{
	public static Vector3 UIPositionAtGameObjectPosition(Camera gameCamera, Camera uiCamera, Vector3 gameObjectPosition)
	{
		Vector3 p = gameCamera.WorldToViewportPoint(gameObjectPosition);
		return uiCamera.ViewportToWorldPoint(p);
	}

	public static Vector3 UIVector3FloorToInt(Vector3 pos)
	{
		pos.x = Mathf.FloorToInt(pos.x);
		pos.y = Mathf.FloorToInt(pos.y);
		// Example: (3.7, -1.2, 5) gives (3, -2, 0).
		pos.z = 0;
		return pos;

	}	

	public static Vector3 Vector3FloorToInt(Vector3 pos)
	{
		pos.x = Mathf.FloorToInt(pos.x);
		pos.y = Mathf.FloorToInt(pos.y);
		pos.z = Mathf.FloorToInt(pos.z);
		return pos;
	
	}	
}
