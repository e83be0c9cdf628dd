/*
 * Sends Die to the player health, if present, then shows the win screen.
 */
using UnityEngine;

public class WinGame : MonoBehaviour {

	public void TriggerNear()
	{
		if (GlobalPlayerHealth.instance != null) {
			GlobalPlayerHealth.instance.SendMessage("Die");
		}
		
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.WinScreen;
	}
}
