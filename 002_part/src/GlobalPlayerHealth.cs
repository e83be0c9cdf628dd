using UnityEngine;

/// <summary>
/// The local player's health: SpawnPlayer brings the player in at full health and reports the
/// respawn, Die ends the life and returns to the deploy screen. Sits on a GameObject named
/// "GlobalPlayerHealth", which the menus find by name.
/// </summary>
public class GlobalPlayerHealth : MonoBehaviour {

	public static GlobalPlayerHealth instance;
	public static int hitPoints = 100;
	public int maxHitPoints = 100;
	// where the player rests while the menu is shown
	public Transform globalMenuPosition;
	[System.NonSerialized]
	public bool isAlive = false;
	[System.NonSerialized]
	public int currentGameMode = 0;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	public void SetGameMode (int passedGameMode) {
		currentGameMode = passedGameMode;
	}

	public void SetHealth (int passedHealth) {
		hitPoints = Mathf.Clamp(passedHealth, 0, maxHitPoints);
		if (HUDManager.instance != null) {
			HUDManager.instance.SetHealth(hitPoints.ToString());
		}
	}

	public void SpawnPlayer () {
		SetHealth(maxHitPoints);
		isAlive = true;
		GameManager.instance.PlayerHasRespawned();
	}

	public void Die () {
		if (!isAlive) {
			return;
		}
		isAlive = false;
		SetHealth(0);
		GameManager.instance.SendMessage("SetVehicleType", VehicleManager.VehicleTypes.None);
		GameManager.instance.SetDeadControls();
		SetGlobalMenuPosition();
	}

	public void SetGlobalMenuPosition () {
		if (globalMenuPosition != null && VehicleManager.currentFPSPlayer != null) {
			VehicleManager.currentFPSPlayer.transform.position = globalMenuPosition.position;
			VehicleManager.currentFPSPlayer.transform.rotation = globalMenuPosition.rotation;
		}
	}
}
