/*
 * Static-batches every object tagged Building or Terrain, with all their descendants, under this
 * object, then unloads unused assets. Start does this unless disableStartBatch is set; then a
 * caller can run BatchObjects through the static instance, which is set only while the component
 * is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaticBatcher : MonoBehaviour {

	public bool disableStartBatch=false;
	public static StaticBatcher instance;
	
	List<GameObject> gameObjectsToBatch =new List<GameObject>(10);
	
		void OnEnable(){
		instance=this;
		}
		
		void OnDisable(){
		instance=null;
		}
	
	void Start () {
	
	if(disableStartBatch==false){
	BatchObjects();
	}
	
	
	
	}
	

	public void BatchObjects () {
	
	AddGameObjectsByTag("Building");
	AddGameObjectsByTag("Terrain");
	
	StaticBatchingUtility.Combine( gameObjectsToBatch.ToArray(), this.gameObject );
	
	Resources.UnloadUnusedAssets();
	
	}
	
	void AddGameObjectsByTag(string passedTag){
	
	GameObject[] tmpGameObjectsToBatch;
	tmpGameObjectsToBatch=GameObject.FindGameObjectsWithTag(passedTag);
	
	if(tmpGameObjectsToBatch.Length==0){return;}
	
	
	for(int i=0;i<tmpGameObjectsToBatch.Length;i++){
	AddChildrenToList(tmpGameObjectsToBatch[i]);
	}

	}
	
	/// <summary>
	/// Adds the object before recursing, giving a depth-first list that includes every descendant,
	/// not only direct children.
	/// </summary>
	void AddChildrenToList(GameObject passedGameObject){
	
		gameObjectsToBatch.Add(passedGameObject);
	
		if(passedGameObject.transform.childCount > 0){
			
		for(int i=0;i <passedGameObject.transform.childCount; i++){
		AddChildrenToList(passedGameObject.transform.GetChild(i).gameObject);
		}
		
		}
	
	}
	
	
}
