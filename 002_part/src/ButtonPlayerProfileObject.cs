/*
 * On click, sets a processing message, clears GameManager.showProfiles, and records playerID. It
 * then requests that player's extended profile from GameManager and switches the menu to the net
 * player profile screen.
 */
using System;
using UnityEngine;

public class ButtonPlayerProfileObject : MonoBehaviour 
{
	[NonSerialized]
	public string playerID = string.Empty;

	void OnClick()
	{
		// An empty playerID is only logged, and nothing is requested.
		if(playerID != string.Empty)
		{
			GameManagerMenu.thisInstance.loginTitleMessage = "Processing Player Profile Request";
			GameManager.showProfiles = false;

			GameManagerMenu.thisInstance.netPlayerProfileID = playerID;

			GameManager.instance.RequestExtendedPlayerProfile(this.playerID);
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.NetPlayerProfile;
		}
		else
		{
			Debug.Log("No objectID");
		}
	}

}
