/*
 * Indexes the prefabs assigned to npcPrefabs by GameObject name in Awake, so GetNPCPrefab can
 * return one by name. The first prefab with a given name wins, and later duplicates are skipped.
 */
using UnityEngine; 
using System.Collections.Generic;

#region NPCPrefabs

public class NPCPrefabs : MonoBehaviour 
{
	public GameObject[] npcPrefabs;
	
	static Dictionary<string, GameObject> _npcPrefabs;
	static public NPCPrefabs instance;
	
	void Awake()
	{	
		_npcPrefabs = new Dictionary<string, GameObject>();
		for(int i = 0; i < npcPrefabs.Length; i++)
		{
			if(!_npcPrefabs.ContainsKey(npcPrefabs[i].name))
			{
				_npcPrefabs.Add(npcPrefabs[i].name, npcPrefabs[i]);		
			}
		}
	    instance = this; 
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// Returns null before any Awake has run, or for an unknown name.
	/// </summary>
	static public GameObject GetNPCPrefab(string name)
	{
		if(_npcPrefabs == null)
		{
			return null;
		}
		
		if(!_npcPrefabs.ContainsKey(name)) 
		{
			return null;
		}
		else
		{
			return _npcPrefabs[name];
		}
	}
	
} 

#endregion  
