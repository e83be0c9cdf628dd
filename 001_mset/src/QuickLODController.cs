/*
 * Once per second, switches between two model LODs and a weapon renderer based on the distance
 * from the player to this object, hiding all of them beyond the game's see distance.
 */
using UnityEngine;

public class QuickLODController : MonoBehaviour {
	
    private Transform target;
	
	private int lod0SeeDistanceOrigin;
	public Renderer lod0;
	private int lod0SeeDistance;
	public Renderer lod1;
	public Renderer weaponLod0;
	
    float dist = 0.0f;
    float updateFrequency = 1.0f;
    float lastTime = -1;
    	
	void Start () {
		if(GameObject.FindWithTag("Player") != null) {
			target = GameObject.FindWithTag("Player").transform;
		} else if(GameObject.FindWithTag("TemporaryPlayer") != null) {
			target = GameObject.FindWithTag("TemporaryPlayer").transform;
		}
	}
	
	void Update () {
		// With updateFrequency at 1, the body runs when more than one second has passed since the
		// last run.
		if(Time.time > lastTime + (1.0f / updateFrequency))
		{
			// lod0SeeDistanceOrigin keeps its default of zero, so at cachedGameQuality 5 the close
			// LOD shows within 15 units.
			lod0SeeDistance = lod0SeeDistanceOrigin + (GameManager.cachedGameQuality * 3);
			
		    // The FPS player is preferred over the tagged target found in Start. If neither
		    // exists, dist keeps its last value, which starts at 0 and so selects the close LOD.
		    if(VehicleManager.currentFPSPlayer != null) {
				dist = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
			} else if(target != null) {
				dist = Vector3.Distance(target.transform.position, transform.position);
			}
    		
			// Beyond the see distance, hide everything.
			if(dist > GameManager.playerSeeDistance) {
				if(lod0.enabled || lod1.enabled) {
					lod0.enabled = false;
					lod1.enabled = false;
					weaponLod0.enabled = false;
				}
			} else if(dist > lod0SeeDistance) {
				if(lod0.enabled || !lod1.enabled) {
					lod0.enabled = false;
					lod1.enabled = true;
				}
				// In the far-LOD band, the weapon stays visible only within a third of the see
				// distance.
				if(dist > GameManager.playerSeeDistance / 3) {
					weaponLod0.enabled = false;
				} else {
					weaponLod0.enabled = true;
				}
			} else {
				if(!lod0.enabled || lod1.enabled) {
					lod1.enabled = false;
					lod0.enabled = true;
					weaponLod0.enabled = true;
				}
			}

		    lastTime = Time.time;
		}
	}
}
