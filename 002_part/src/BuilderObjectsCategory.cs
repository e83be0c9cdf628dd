/*
 * In Start, registers its inspector-set prefab array with BuilderObjects, so
 * BuilderObjects.instance must already exist by then.
 */
using UnityEngine;

public class BuilderObjectsCategory : MonoBehaviour
{
	public MapObjectPrefab[] mapObjectPrefabs;
	
    public void Start()
    {
		BuilderObjects.instance.AddObjectArrayToObjectDictionary(mapObjectPrefabs);
    }
}
