/*
 * Sets the main-menu toggle that matches the screen type reported by GameManagerMenu.
 */
using UnityEngine;


public class UpdateMainMenuToggle : MonoBehaviour {
	
	public UIToggle serversUIToggle;
	public UIToggle buildMapUIToggle;
	public UIToggle exitUIToggle;
	public UIToggle socialUIToggle;
	public UIToggle customizeUIToggle;
	public UIToggle deployUIToggle;
	
	bool firstRun = true;
	
	/// <summary>
	/// The first call only clears firstRun; later calls refresh the toggles.
	/// </summary>
	public void OnEnable11111()
	{
		if(firstRun)
		{
			firstRun = false;
		}
		else
		{
			UpdateToggle();
		}
	}
	
	
	public void UpdateToggle()
	{
		// Only two screen types turn on a toggle; any other type changes nothing.
		switch(GameManagerMenu.thisInstance.displayScreenType)
		{
			case GameManagerMenu.DisplayScreenTypes.CustomizeCharacter:
				customizeUIToggle.value = true;
				break;
			case GameManagerMenu.DisplayScreenTypes.SocialMenu:
				socialUIToggle.value = true;
				break;
		}
		
	}
	
	
}
