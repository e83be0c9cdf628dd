/*
 * Awake builds a static name-to-DoorKey lookup from the inspector array, keyed by each key
 * object's name. Entries with a null key or null key object are skipped, and on a duplicate name
 * the first entry wins. Awake also resets one ownership flag per key colour. GetKey returns null
 * until the lookup exists or when the name is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyManager : MonoBehaviour
{
public enum KeyIdentifier { None, All, Gold, Silver, Red, Blue, Green, Magenta };
	
public static KeyManager thisInstance;
	
	public DoorKey[] keys;
	private static Dictionary<string, DoorKey> _keys;
	
	/// <summary>
	/// Eight colours, the same count and order as KeyIdentifier.
	/// </summary>
	public static Color[] keyColors = new Color[]{
		Color.black,
		Color.white,
		Color.yellow,
		Color.gray,
		Color.red,
		Color.blue,
		Color.green,
		Color.magenta
	};
	public static bool[] keyOwnership;
	
	void Awake()
	{
		_keys = new Dictionary<string, DoorKey>();	
		for(int i = 0; i < keys.Length; i++)
		{
			if (keys[i] != null && keys[i].keyObject != null && !_keys.ContainsKey(keys[i].keyObject.name))
			{
				// The name is copied into the DoorKey so each entry carries its own lookup key.
				keys[i].name = keys[i].keyObject.name;
				_keys.Add(keys[i].name, keys[i]);	 
			}
		}
		
		keyOwnership = new bool[keyColors.Length];
		
		for(int i = 0; i < keyColors.Length; i++)
		{
			keyOwnership[i] = false;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// thisInstance is set in Start, after every Awake, so other Awake methods still see null
		// here.
		thisInstance = this;
	}
	
	public static DoorKey GetKey(string name)
	{
		if (_keys == null) return null;
		if (!_keys.ContainsKey(name)) return null;
		
		return _keys[name];
	}

}


[System.Serializable]
public class DoorKey
{
	public KeyController keyObject;
	public KeyManager.KeyIdentifier keyIdentifier;
	[System.NonSerialized]
	public string name = string.Empty;
}
