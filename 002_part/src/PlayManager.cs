/*
 * Runs the play/deploy menu: the deploy and play button labels, whether the switch-teams button
 * shows, the 3D character preview, and deploying or resuming. UpdateDeployText picks its text from
 * the menu category, whether the player is alive, and whether spawning is allowed. While spawning
 * is blocked it starts a coroutine that runs it again 0.1 s later, and isCountingDown keeps more
 * than one such coroutine from running. DeployNow spawns a dead player when spawning is allowed,
 * and for a living player it just closes the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //for Lists 
using System;

public class PlayManager : MonoBehaviour {
	public static PlayManager instance;
	public GameObject switchTeamsButton;
	public UILabel deployButtonLabel;
	public UILabel playButtonLabel;
	public UILabel playButtonHighlight;

	[System.NonSerialized]
	public string deployString;
	public GameObject uiModel3DTarget;

	[System.NonSerialized]
	public bool isCountingDown = false;

	/// <summary>
	/// The instance is set in Start, so Awake code in other scripts runs before it is assigned.
	/// </summary>
	void Start () {
		instance = this;
	}
	
	/// <summary>
	/// In the Play category this button deploys at once; anywhere else it only switches the menu to
	/// the Deploy screen.
	/// </summary>
	public void OpenPlayMenu()
	{
		if(MenuManager.instance.currentMenuCategory==MenuCategoryTypes.Play){
			DeployNow();
		}else{
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
		}
	}

	public void UpdateAllPlayModules()
	{
		Update3DCharacterDisplay ();
		UpdateSwitchTeamsButton ();
	}

	public void SetMenuSelection()
	{
		UpdateAllPlayModules ();

		switch(GameManagerMenu.thisInstance.displayScreenType){
		case GameManagerMenu.DisplayScreenTypes.Deploy:
			ScoreboardManager.instance.SetCurrentScoreboards ();
			break;
		}
	}

	public void UpdateSwitchTeamsButton()
	{
		// The switch-teams button shows only in the team modes TDM and CTP.
		if(GameManager.currentGameMode==GameManager.GameModeTypes.TDM || GameManager.currentGameMode == GameManager.GameModeTypes.CTP){
			ShowSwitchTeamsButton(true);
		}else{
			ShowSwitchTeamsButton(false);
		}
	}

	public void ShowSwitchTeamsButton(bool showUIElement)
	{
		// Calls SetActive only when the state actually changes.
		if(switchTeamsButton.activeSelf!=showUIElement){
			switchTeamsButton.SetActive(showUIElement);
		}
	}

	public void Update3DCharacterDisplay()
	{
		CharacterCustomizer.instance.UpdateUIModel3D(CharacterCustomizer.instance.savedCharacterID,uiModel3DTarget.transform);
		CharacterCustomizer.instance.UpdateCharacterColorPreview (CharacterCustomizer.instance.savedCharacterID,CharacterCustomizer.instance.savedColor);
	}

	public void DeployNow(){
		if(GameManager.instance.playerIsAlive == false){
			if(GameManager.allowedToSpawn == true){

				// Sent through SendMessage, which by default logs an error when no receiver on the
				// GameManager object handles SetVehicleType.
				if(GameManager.isEditorServer == false && InGameMapWin.instance == null){
					//check to make sure server isn't forced soldier class in the preload content
					GameManager.instance.gameObject.SendMessage ("SetVehicleType",VehicleManager.VehicleTypes.Soldier);
				}
				
				GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.None;
				// When an in-game map window exists, the menu screen is cleared but the player is
				// not spawned.
				if(InGameMapWin.instance == null){
					// Needs an active object named GlobalPlayerHealth, because GameObject.Find
					// only finds active objects by name.
					GameObject.Find ("GlobalPlayerHealth").SendMessage("SpawnPlayer");
					GameManager.instance.showingFinalScoreboard = false;
					GameManager.instance.deActivateMenu ();
				}
			}
		}else{
			// A living player just resumes, so the menu is closed without spawning.
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.None;
			GameManager.instance.showingFinalScoreboard = false;
			GameManager.instance.deActivateMenu ();
		}
	}

	public void UpdateDeployText(){
		if(MenuManager.instance.currentMenuCategory==MenuCategoryTypes.Play){
			if(GameManager.instance.playerIsAlive == false){

					if(GameManager.allowedToSpawn == true){
						deployString = Localization.Get("DeployNow");
					}else{
						// For example, with 2.46 s left the F1 format shows "Deploy : 2.5", using
						// the localized word.
						deployString = Localization.Get("Deploy") + " : " + GameManager.spawnTimeLeft.ToString("F1");
						if(isCountingDown == false){
							isCountingDown = true;
							StartCoroutine(CountDown());
						}
					}
			}else{
				deployString = Localization.Get("Resume");
			}
			deployButtonLabel.text = deployString;
		}else{
			deployString = Localization.Get("Play");
		}
		// The play button labels are always updated, but deployButtonLabel is only updated in the
		// Play category.
		playButtonLabel.text = deployString;
		playButtonHighlight.text = deployString;
	}
	
	/// <summary>
	/// The flag is cleared before the refresh so that call can start the next tick if spawning is
	/// still blocked. The loop stops once spawning is allowed or the player is alive.
	/// </summary>
	public IEnumerator CountDown(){
		yield return new WaitForSeconds(0.1f);
		isCountingDown = false;
		UpdateDeployText();
	}
	 
	public void Suicide(){
		if(GlobalPlayerHealth.instance != null){
			GlobalPlayerHealth.instance.Die ();
		}
	}

	public void SwitchTeams(){
		GameManager.instance.SwitchPlayerTeam ();
	}
}
