using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of spawned objects by prefab: Destroy deactivates an object and keeps it, and the next
/// Spawn of the same prefab reuses it, so pooled scripts reset themselves in OnEnable.
/// </summary>
public static class Spawner {

	static Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();
	static Dictionary<GameObject, GameObject> prefabByObject = new Dictionary<GameObject, GameObject>();

	public static GameObject Spawn(GameObject passedPrefab, Vector3 passedPosition, Quaternion passedRotation) {
		Stack<GameObject> pool;
		if (!pools.TryGetValue(passedPrefab, out pool)) {
			pool = new Stack<GameObject>();
			pools[passedPrefab] = pool;
		}
		// Pooled objects destroyed with their scene are skipped
		while (pool.Count > 0) {
			GameObject pooled = pool.Pop();
			if (pooled != null) {
				pooled.transform.position = passedPosition;
				pooled.transform.rotation = passedRotation;
				pooled.SetActive(true);
				return pooled;
			}
		}
		GameObject spawned = Object.Instantiate(passedPrefab, passedPosition, passedRotation) as GameObject;
		prefabByObject[spawned] = passedPrefab;
		return spawned;
	}

	/// <summary>
	/// An object that was not spawned here is destroyed as usual.
	/// </summary>
	public static void Destroy(GameObject passedObject) {
		GameObject prefab;
		if (!prefabByObject.TryGetValue(passedObject, out prefab)) {
			Object.Destroy(passedObject);
			return;
		}
		if (passedObject.activeSelf) {
			passedObject.SetActive(false);
			pools[prefab].Push(passedObject);
		}
	}
}
