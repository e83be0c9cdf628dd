using UnityEngine; 
using System.Collections.Generic;

/// <summary>
/// A name-keyed table of the item prefabs that pickup points spawn.
/// </summary>
public class ItemManager : MonoBehaviour 
{
	public GameObject[] itemPrefabs;
	
	static Dictionary<string, GameObject> _itemPrefabs;
	
	void Awake()
	{	
		_itemPrefabs = new Dictionary<string, GameObject>();
		for(int i = 0; i < itemPrefabs.Length; i++)
		{
			if(!_itemPrefabs.ContainsKey(itemPrefabs[i].name))
			{
				_itemPrefabs.Add(itemPrefabs[i].name, itemPrefabs[i]);		
			}
		}
	}
	
	/// <summary>
	/// Returns null before any Awake has run and for an unknown name.
	/// </summary>
	static public GameObject GetItem(string name)
	{
		if(_itemPrefabs == null || !_itemPrefabs.ContainsKey(name))
		{
			return null;
		}
		return _itemPrefabs[name];
	}
}
