/*
 * Marks a point where the player can enter a vehicle. Start names it with a position-based ID.
 * About once per second, FixedUpdate measures the player's distance, asks the GameManager for the
 * helicopter when a soldier-mode player comes close, and shows or hides the vehicle mesh by the
 * game's see distance. SetVehicleInUse hides the mesh while the vehicle is occupied.
 */
using UnityEngine;

public class VehicleEntrancePoint : MonoBehaviour 	{
	private GameManager gameManager;
	[System.NonSerialized]
    public string vehicleID;
    [System.NonSerialized]
    public Vector3 spawnPosition = new Vector3(0,0,0);
   	[System.NonSerialized]
    public Quaternion spawnRotation = new Quaternion(0,0,0,0);
	[System.NonSerialized]
	public bool vehicleInUse = false;

	private bool areaEntered;
	
	public Renderer vehicleMeshRenderer;
	
	private int distanceToEnterVehicle = 10;

	private int _distanceToSee = 500;
	private int distanceToSee = 500;
	
	private Transform target;
	float dist = 0.0f;


	void Start () {
		if(GameManager.instance != null) {
			gameManager = GameManager.instance;
	        spawnPosition = transform.position;
	        spawnRotation = transform.rotation;
			// Built the same way as pickup IDs. A point at (5.9, 0.4, -7.6) becomes "v5|0|-7".
			vehicleID = "v" + ((int)spawnPosition.x).ToString() + "|" + ((int)spawnPosition.y).ToString() + "|" + ((int)spawnPosition.z).ToString();
	        gameObject.name = vehicleID;
		}
	}
	
	float updateFrequency =1.0f;
	float lastTime = -1;
 
	void FixedUpdate () {
		// Without a GameManager instance the point never updates.
		if(GameManager.instance != null) {

		if(Time.time > lastTime)
        {
			if(VehicleManager.currentFPSPlayer != null) {
				// dist is only refreshed while an FPS player exists. Otherwise the last measured
				// value keeps driving the renderer checks below.
				dist = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
			}
            // Check if the player is close enough to enter the vehicle.
			if(VehicleManager.currentFPSPlayer != null && VehicleManager.currentVehicleType == VehicleManager.VehicleTypes.Soldier && !vehicleInUse) {
				
		        // Within 10 units, RequestHelicopter is sent once per entry. areaEntered is reset
		        // on leaving, but only while the player is in soldier mode and the vehicle is
		        // free.
		        if(dist < distanceToEnterVehicle) {
					if(!areaEntered) {
						gameManager.RequestHelicopter(vehicleID);
						areaEntered = true;
					}
				} else {
					areaEntered = false;
				}
			}
			
			// At exactly the see distance neither branch runs and the renderer keeps its state.
			if(dist < GameManager.playerSeeDistance && !vehicleMeshRenderer.enabled && !vehicleInUse) {
				vehicleMeshRenderer.enabled = true;
			} else if(dist > GameManager.playerSeeDistance && vehicleMeshRenderer.enabled) {
					vehicleMeshRenderer.enabled = false;
			}
			
            lastTime = Time.time + updateFrequency;
        }
		
		}
	}

	/// <summary>
	/// Releasing the vehicle shows the mesh even if the player is far away. The next tick hides it
	/// again if the distance exceeds the see distance.
	/// </summary>
	public void SetVehicleInUse(bool passedVehicleInUse) {
		vehicleInUse = passedVehicleInUse;
		
		if(vehicleInUse) {
			vehicleMeshRenderer.enabled = false;
		} else {
			vehicleMeshRenderer.enabled = true;
		}
	}
	
	public void ResetPosition() {
		transform.position = spawnPosition;
		transform.rotation = spawnRotation;
	}
}
