/*
 * Start records the spawn pose and names the object by an ID built from its coordinates. Without a
 * GameManager, it destroys itself instead. Every two seconds FixedUpdate measures the player's
 * distance until the point is loaded. Inside 100 units, it instantiates the named enemy one unit
 * above the point as a child and gives the enemy's AINPCBase a back-reference. ResetPosition
 * restores the recorded pose.
 */
using UnityEngine;

public class NPCSpawnPoint : SpawnPointBase
{
	public bool showDebug;

	[System.NonSerialized]
	public string itemID;
	[System.NonSerialized]
	public Vector3 spawnPosition = new Vector3(0,0,0);
	[System.NonSerialized]
	public Quaternion spawnRotation = new Quaternion(0,0,0,0);
	[System.NonSerialized]
	public bool itemPickedUp = false;
	[System.NonSerialized]
	public bool itemPickUpRequested = false;
	[System.NonSerialized]
	public bool itemTypeSetRequested = false;

	[System.NonSerialized]
	private bool pickupAreaEntered = false;
	private float itemDestroyedAtTime = 0;
	private float updateFrequencyDivided;
	private float lastTime = 0;
	private int distanceToUpdate = 80;
	private int distanceToSeeItem = 60;
	private int distanceToPickupItem = 3;
	private float respawnTime = 120.0f;
	private float itemDistance = 999;
	private Vector3 instantiatePosition;

	public string enemyToSpawn = "NPCZombieBasic";

	void Start ()
	{
		if(GameManager.instance != null)
		{
			spawnPosition = transform.position;
			spawnRotation = transform.rotation;
			
			// Casting to int truncates toward zero. Example: position (12.7, -3.4, 5.0) gives
			// "12|-3|5", and points closer than one unit can share an ID.
			itemID = ((int)spawnPosition.x).ToString() + "|" + ((int)spawnPosition.y).ToString() + "|" + ((int)spawnPosition.z).ToString();
			name = itemID;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	private static int allowedToUpdateState = 0;

	void FixedUpdate ()
	{		
		if(!hasBeenLoaded && Time.time > lastTime)
		{
			itemDistance = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
				if(itemDistance < 100)
				{
					// Set before the prefab lookup, so a missing prefab ends the checks rather
					// than retrying.
					hasBeenLoaded = true;
					if(NPCPrefabs.instance != null && NPCPrefabs.GetNPCPrefab(enemyToSpawn) != null)
					{
						if(showDebug) Debug.Log("instatiating");
						instantiatePosition = transform.position;
						instantiatePosition.y += 1;
						itemGameObject = Instantiate(NPCPrefabs.GetNPCPrefab(enemyToSpawn), instantiatePosition, transform.rotation) as GameObject;
						itemGameObject.transform.parent = transform;
						
						// GetComponentInChildren finds the AINPCBase anywhere under the spawned
						// enemy, not only on its root.
						itemGameObject.GetComponentInChildren<AINPCBase>().parentSpawnPoint = this;
						name = "Spawned | "+itemID;
					}
				}
			// Throttles the distance check: the next check happens at least two seconds later.
			lastTime = Time.time + 2.0f;
		}
	}
	
	public void	ResetPosition()
	{
		transform.position = spawnPosition;
		transform.rotation = spawnRotation;
	}
}
