/*
 * Sends a TriggerNear message to its own object once each time the player comes within
 * distanceToTrigger, checking updateFrequency times a second; leaving the range rearms it.
 * Distance uses VehicleManager.currentFPSPlayer when set, else a Player or TemporaryPlayer object
 * found at Start.
 */
using UnityEngine;

public class TriggerNear : MonoBehaviour {

	private Transform			target;
	[System.NonSerialized]
	public	bool				isTriggered=false;
	public	float				distanceToTrigger=3f;
	private float				currentDistanceToSee=3f;
	private	float				dist=999f;
	public	float				updateFrequency			=	1;
	private	float				updateInterval=1f;
	private	float				lastTime						= -1;

	private string 				methodToTrigger="TriggerNear";
	
	void Start () {
		// A frequency of 2 checks every half second.
		updateInterval=1/updateFrequency;
		if(GameObject.FindWithTag("Player")!=null){
			target=GameObject.FindWithTag("Player").transform;
		}else if(GameObject.FindWithTag("TemporaryPlayer")!=null){
			target=GameObject.FindWithTag("TemporaryPlayer").transform;
		}

	}

	void Update () {

	if(Time.time>lastTime+updateInterval){

		currentDistanceToSee=distanceToTrigger;
		// With no player at all, dist keeps its last value, initially 999, so nothing triggers.
		if(VehicleManager.currentFPSPlayer!=null){
			dist=Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position,transform.position);
		}else if(target!=null){
			dist=Vector3.Distance(target.transform.position,transform.position);

		}
		
		
		if(dist<currentDistanceToSee){
		if(!isTriggered){
			isTriggered=true;
		
		gameObject.SendMessage(methodToTrigger);
		
		}
		}else{
		if(isTriggered){
		isTriggered=false;
		}		
		}
		
	lastTime=Time.time;
	}
	
	}
}
