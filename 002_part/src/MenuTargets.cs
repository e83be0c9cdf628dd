/*
 * Switches the menu between screens by writing one GameManagerMenu.DisplayScreenTypes value into
 * GameManagerMenu.thisInstance.displayScreenType, one public parameterless method per screen. The
 * only shared state is that single field, so the last call wins, and repeating a call writes the
 * same value again. The three room-list screens also ask GameManager to fetch their rooms, and the
 * exit screen preloads an ad. Every method except ClosePopUp dereferences
 * GameManagerMenu.thisInstance, so that instance must exist before they are called.
 */
using UnityEngine;

public class MenuTargets : MonoBehaviour {

	/// <summary>
	/// Set in Awake; if several MenuTargets exist in a scene, the last one to wake is kept.
	/// </summary>
	public static MenuTargets instance;

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	public void ClosePopUp(){
		// Only hides the pop-up through MenuManager; the current display screen value is left as
		// it was.
		MenuManager.instance.ShowPopUp(false);
	}

	public void Register(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.RegisterScreen;
	}

	public void PasswordRecovery(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.PasswordRecoveryScreen;
	}

	public void SocialMenu(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.SocialMenu;
	}

	public void Deploy(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
	}

	public void NetPlayerProfile(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.NetPlayerProfile;
	}

	public void FinalScoreboard(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.FinalScoreboard;
	}
	
	public void ExitConfirm(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ExitConfirm;
		
		// Asks Chartboost to preload an interstitial for the Quit location as soon as the exit
		// confirmation is requested, before the player has answered it.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Quit);
	}

	public void ChatroomScreen(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ChatroomScreen;
	}

	public void WinScreen(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.WinScreen;
	}

	public void GraphicsOptions(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.GraphicsOptions;
	}

	public void Controls(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.Controls;
	}

	public void Audio(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.Audio;
	}

	public void ServerList(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
		// The room list is requested after the screen value is set, and again on every call, so
		// repeated clicks request it again.
		GameManager.instance.ListRooms();
	}
	
	public void ServerCreatorMaps(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerCreatorMaps;
	}
	
	public void ServerCreatorOptions(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerCreatorOptions;
	}

	public void BuilderServerList(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.BuilderServerList;
		// Same pattern as ServerList, but asks GameManager for the editor room list.
		GameManager.instance.ListEditorRooms();
	}
	
	public void BuilderServerCreatorMaps(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.BuilderServerCreatorMaps;
	}
	
	public void BuilderServerCreatorOptions(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.BuilderServerCreatorOptions;
	}


	public void VoiceMenu(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
	}
	
	public void VoiceServerList(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
		// Same pattern for the voice room list.
		GameManager.instance.ListVoiceRooms();
	}
	
	public void VoiceServerCreatorOptions(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerCreatorOptions;
	}


	public void LoadingMapProcessingScreen(){
		// The three processing screens are set like any other screen; nothing here starts or ends
		// the work they stand for.
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoadingMapProcessingScreen;
	}

	public void LoadingMainAssetsProcessingScreen(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoadingMainAssetsProcessingScreen;
	}

	public void JoinRoomProcessingScreen(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
	}

	public void ClanMenu(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMenu;

	}

	public void ClanCreator(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanCreator;
	}

	public void ClanList(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanList;
	}

	public void ClanApplications(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanApplications;
	}

	public void ClanMemberList(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMemberList;
	}

	public void ClanProfile(){
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanProfile;
	}
}
