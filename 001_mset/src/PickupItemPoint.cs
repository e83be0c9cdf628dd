/*
 * Places a pickup point whose prop, pickup and respawn are driven by the player's distance and by
 * messages exchanged with the GameManager. Start derives a position-based ID. FixedUpdate then
 * runs a throttled check: near enough, it asks the manager for the item type, and closer still,
 * for a pickup. SetItemClass must be called before SetItemType, which spawns the visible prop.
 * SetItemPickedUp removes the prop and starts the respawn timer. Once that timer runs out, the
 * flags are cleared so the cycle can repeat. A static flag shared by all points spreads the
 * distance checks across frames.
 */
using UnityEngine;

public class PickupItemPoint : MonoBehaviour {

    private GameManager gameManager;
    private GameObject weaponManager;
	
	[System.NonSerialized]
	public string itemID;
	[System.NonSerialized]
	public string itemClass;
	[System.NonSerialized]
	public string itemType;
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
	private bool pickupAreaEntered;
 	[System.NonSerialized]
   	public GameObject itemGameObject;
	
	/// <summary>
	/// Distances are in world units from the player. Within 25 the respawn timer is checked, within
	/// 22 the item type is requested, and within 4 a pickup is requested. Respawn comes 120 seconds
	/// after the prop was removed.
	/// </summary>
	private int distanceToUpdate = 25;
	private int distanceToSeeItem = 22;
	private int distanceToPickupItem = 4;
	private float itemDestroyedAtTime;
	private float respawnTime = 120.0f;
	
    private float itemDistance = 999.0f;
    private float updateFrequency = 1.0f;
    private float lastTime = -1;
	
	/// <summary>
	/// Shared by every pickup point. A tick that finds it set does the distance check and clears
	/// it, while a tick that finds it clear only sets it. Ticks across all points therefore
	/// alternate between arming and checking.
	/// </summary>
	private static int allowedToUpdateState = 0;
		
	void Start () {
		if(GameManager.instance != null) {
			gameManager = GameManager.instance;
	        spawnPosition = transform.position;
	        spawnRotation = transform.rotation;
			// The casts truncate toward zero, so a point at (12.7, -3.2, 40.9) gets the ID
			// "i12|-3|40". Two points in the same whole-unit cell would share an ID. If no
			// GameManager exists, nothing is set here and the else branch below never arms the
			// point.
			itemID = "i" + ((int)spawnPosition.x).ToString() + "|" + ((int)spawnPosition.y).ToString() + "|" + ((int)spawnPosition.z).ToString();
	        gameObject.name = itemID;
		}
	}
	
	void FixedUpdate () {
		// While the player is in any other vehicle type the point does nothing, and its throttle
		// time is not advanced.
		if(VehicleManager.currentVehicleType != VehicleManager.VehicleTypes.Soldier) {
			return;
		}
		
		if(Time.time > lastTime)
        {
            // lastTime holds the next allowed time rather than the last one, so each point runs at
            // most once per second of game time.
            lastTime = Time.time +updateFrequency;
			
	        if(allowedToUpdateState > 0) {
				if(VehicleManager.currentFPSPlayer != null) {
					
					// The flag is cleared before the check, so the next point to tick only re-arms
					// it.
					allowedToUpdateState = 0;
		            itemDistance = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
		        	
					// Respawn is only noticed while the player is within 25 units. For example, a
					// prop removed at t=300 respawns on the first check after t=420 with the
					// player in range, which also clears both request flags so the type is asked
					// for again.
					if(itemDistance < distanceToUpdate) {
						// Item respawn timer
						if(itemDestroyedAtTime != 0.0f && Time.time >  itemDestroyedAtTime + respawnTime) {
							itemDestroyedAtTime = 0.0f;
							itemPickedUp = false;
							itemTypeSetRequested = false;
							itemPickUpRequested = false;
						}
					}
					
					if(!itemPickedUp) {
						if(itemDistance < distanceToPickupItem) {
							// Pickup!
							if(!pickupAreaEntered) {
								
								// itemPickUpRequested stays set until respawn, so leaving and
								// re-entering the 4-unit area sends no second request.
								// pickupAreaEntered only records whether the player was inside on
								// the last check.
								if(!itemPickUpRequested) {
									itemPickUpRequested = true;
									gameManager.SendMessage("RequestItemPickup",itemID);
								}
								pickupAreaEntered = true;
							}
						} else if(itemDistance < distanceToSeeItem) {
							// The type is requested once per respawn cycle. The reply reaching
							// SetItemType is what creates the prop.
							if(!itemTypeSetRequested) {
								itemTypeSetRequested = true;
								gameManager.SendMessage("RequestItemType",itemID);
							}
							pickupAreaEntered = false;
						} else {
							pickupAreaEntered = false;
						}
					}
				}
			} else {
				// Arming needs a player and a manager. On the editor server the point instead
				// destroys itself as soon as both exist.
				if(VehicleManager.currentFPSPlayer != null 
					&& gameManager != null
					&& !GameManager.isEditorServer)
				{
					allowedToUpdateState = 1;
				} else if(VehicleManager.currentFPSPlayer != null 
					&& gameManager != null)
				{
					if(GameManager.isEditorServer) {
						Destroy(gameObject);
					}
				}
			}
        }
	}
	
	public void SetItemClass(string passedItemClass) {
		itemClass = passedItemClass;
	}
	
	/// <summary>
	/// Picks a prefab by class, then type, spawns it at the point's current position and rotation,
	/// and labels it. itemClass must already be set, or the last branch is taken.
	/// </summary>
	public void SetItemType(string passedItemType) {
		itemType = passedItemType;

		if(itemClass == "Health") {
			if(itemType == "Pain Killers") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemPainKillers"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);			
			} else if(itemType == "Antibiotics") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemAntibiotics"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else if(itemType == "Money") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemMoney"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else {
				// Unknown health types reuse the money prefab and get a " (Coming Soon)" suffix on
				// the tag.
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemMoney"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType + " (Coming Soon)");	
			}
		} else if(itemClass == "Weapons") {
			// Every listed weapon except Axe uses the generic weapon prefab, so only the name tag
			// tells them apart.
			if(itemType == "Scar-H") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",itemType);	
			} else if(itemType == "Scar-H Silenced") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",itemType);	
			} else if(itemType == "Double Barreled Shotgun") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else if(itemType == "AWM Sniper") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else if(itemType == "Axe") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemAxe"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else if(itemType == "Pistol") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else if(itemType == "WA 2000 Sniper") {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType);	
			} else {
				itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemWeaponUnknown"), transform.position, transform.rotation);
				itemGameObject.SendMessage("SetNameTagText",passedItemType + " (Coming Soon)");	
			}
		} else {
			// Any other class, including an unset one, falls back to the money prefab with the
			// suffix.
			itemGameObject = (GameObject)Instantiate(ItemManager.GetItem("ItemMoney"), transform.position, transform.rotation);
			itemGameObject.SendMessage("SetNameTagText",passedItemType + " (Coming Soon)");	
		}
	}

	/// <summary>
	/// Marks the item taken whatever the argument is. Only true forwards the type to WeaponManager.
	/// Both paths destroy the prop if one exists and start the respawn timer.
	/// </summary>
	public void SetItemPickedUp(bool passedItemIsPickedUp) {
		itemPickedUp = true;
		if(passedItemIsPickedUp) {
			if(itemGameObject != null) {
				Destroy(itemGameObject);
			}
			itemDestroyedAtTime = Time.time;
			// The weapon manager is found by object name on each pickup. Nothing is sent if it
			// does not exist or no type was ever set.
			if(itemType != null && GameObject.Find("WeaponManager")) {
				weaponManager = GameObject.Find("WeaponManager");
				weaponManager.SendMessage("PickupWeapon",itemType);
			}
		} else {
			if(itemGameObject != null) {
				Destroy(itemGameObject);
			}
			itemDestroyedAtTime = Time.time;
		}
	}

	/// <summary>
	/// Restores the transform captured in Start. Those values are only captured if a GameManager
	/// instance existed at that time.
	/// </summary>
	public void ResetPosition() {
		transform.position = spawnPosition;
		transform.rotation = spawnRotation;
	}
}
