using UnityEngine;
public class SimpleBullet : MonoBehaviour {

	private float spawnTime;
	private float lifeTime=1;
	private float dist=1000;
	
	private Transform transformCache;
	private float speed=200;
	
	private float totalTime=1;
	
	void OnEnable () {
		transformCache=transform;
		// Counts lifeTime from each enable, so a reused bullet restarts its timer.
		totalTime=Time.time+lifeTime;

	}

	void Update () {
	
	
	// At 200 units per second the bullet covers about 200 units before removal.
	transformCache.position += transformCache.forward*speed*Time.deltaTime;
	
		if(Time.time>totalTime){
			Spawner.Destroy (gameObject);										
		}
	}
}
