/*
 * Hands the object to Spawner.Destroy ten seconds after each enable, restarting the count on
 * reuse.
 */
using UnityEngine;
public class SimpleDeadBody : MonoBehaviour {

	private float			spawnTime;

	private float lifeTime=10f;
	

	void OnEnable(){
		spawnTime=Time.time;
	}
	void Update () {
	
		if(Time.time>spawnTime+lifeTime){
			Spawner.Destroy (gameObject);										
		}
	
	}
}
