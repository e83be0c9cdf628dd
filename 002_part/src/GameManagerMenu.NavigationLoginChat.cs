using System;
using PlayerIOClient;

using UnityEngine;

public partial class GameManagerMenu : MonoBehaviour {

	void GlobalTopButtonsNavigationWindow(int id){

		if(GameManager.joinedroom){

			GUILayout.BeginArea(globalTopNavigationRect);
			GUILayout.BeginHorizontal();

			if(GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AppleIOS||GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidGooglePlay){
				globalButtonWidth_assigned = globalTopNavigationButtonWidth_5;
			} else {
				globalButtonWidth_assigned = globalTopNavigationButtonWidth_4;
			}

			if(GUILayout.Button("MENU", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalTopNavigationButtonHeight))){
				displayScreenType = DisplayScreenTypes.MainMenu;
			}
			GUILayout.Space(10);

			if(GUILayout.Button(Localization.Get("VoiceChat"), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalTopNavigationButtonHeight))){

				if(gameManager.currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate){
					loginTitleMessage = "Voice Chat is for Mobile Only";
					processingTypeMessage = "Voice Chat is for Mobile Only";
					processingMessage = "Voice Chat is for Mobile Only";
				} else {

					if(GameManager.joinedVoiceRoom){

						voiceMenuListPosition = new Vector2(0,0);
						displayScreenType = DisplayScreenTypes.VoiceMenu;
						showButtons = false;
						
					} else {

						voiceServerListPosition = new Vector2(0,0);
						displayScreenType = DisplayScreenTypes.VoiceServerList;
						gameManager.ListVoiceRooms();
					}
				}
			}

			if(GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AppleIOS||GameManager._currentBuildTarget == GameManager.BuildTargetTypes.AndroidGooglePlay){

				GUILayout.Space(10);

				if(GUILayout.Button(Localization.Get("Exit"), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalTopNavigationButtonHeight))){
					displayScreenType = DisplayScreenTypes.ExitConfirm;
				}
			}

			GUILayout.Space(10);			
			if(GUILayout.Button(Localization.Get("Clan"),  GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalTopNavigationButtonHeight))){
				
				GameManager.instance.RequestClanMembersListOnline(GameManager.yourClanID);
				GameManager.instance.RequestExtendedPlayerProfile(GameManager.yourPlayerID);
				displayScreenType = DisplayScreenTypes.ClanMenu;
				showButtons = false;
			}

			GUILayout.Space(10);
			if(GUILayout.Button(Localization.Get("Deploy"), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalTopNavigationButtonHeight))){	
				if(gameManager.showingFinalScoreboard){
					deployListPosition = new Vector2(0,0);
					displayScreenType = DisplayScreenTypes.FinalScoreboard;
					showButtons = false;
				} else {
					deployListPosition = new Vector2(0,0);
					displayScreenType = DisplayScreenTypes.Deploy;
					showButtons = false;
				}
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();

		} else {

			GUILayout.BeginArea(globalTopNavigationRect);
			GUILayout.BeginHorizontal();
			
			if(GUILayout.Button(Localization.Get("Servers"), GUILayout.Width(globalTopNavigationButtonWidth_3+5), GUILayout.Height(globalTopNavigationButtonHeight))){
				serverListPosition = new Vector2(0,0);
				displayScreenType = DisplayScreenTypes.ServerList;
				gameManager.ListRooms();
			}
			
			GUILayout.Space(3);
			
			if(GameManager._currentBuildTarget != GameManager.BuildTargetTypes.AppleIOS){
				if(GUILayout.Button(Localization.Get("BuildMap"), GUILayout.Width(globalTopNavigationButtonWidth_3+5), GUILayout.Height(globalTopNavigationButtonHeight))){
					serverListPosition = new Vector2(0,0);
					displayScreenType = DisplayScreenTypes.BuilderServerList;
					gameManager.ListEditorRooms();
				}
			} else {
				GUILayout.Space(globalTopNavigationButtonWidth_3+5);
			}
			
			GUILayout.Space(3);

			if(GUILayout.Button(Localization.Get("VoiceChat"), GUILayout.Width(globalTopNavigationButtonWidth_3+5), GUILayout.Height(globalTopNavigationButtonHeight))){

				if(gameManager.currentBuildTarget == GameManager.BuildTargetTypes.WebPlayerKongregate){
					loginTitleMessage = "Voice Chat is for Mobile Only";
					processingTypeMessage = "Voice Chat is for Mobile Only";
					processingMessage = "Voice Chat is for Mobile Only";
				} else {
				
					if(GameManager.joinedVoiceRoom){

						voiceMenuListPosition = new Vector2(0,0);
						displayScreenType = DisplayScreenTypes.VoiceMenu;
					} else {

						voiceServerListPosition = new Vector2(0,0);
						displayScreenType = DisplayScreenTypes.VoiceServerList;
						gameManager.ListVoiceRooms();
					}
				}
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
	}
		
	void LoginMenuWindowGUI(int loginWindowWidth, int loginWindowHeight, GUI.WindowFunction passedWindowFunction){
		
		GUI.skin = loginSkin;
		GUI.DrawTexture(new Rect(0,0,480,320), loginMenuBG);
		
		loginWindowRect = new Rect(0,0, loginWindowWidth, loginWindowHeight);
		loginWindowRect = GUI.Window(999, loginWindowRect, passedWindowFunction, string.Empty);
	}
		
	void LoadingMapWindowGUI(int loginWindowWidth, int loginWindowHeight, GUI.WindowFunction passedWindowFunction){
		
		GUI.skin = titleMenuSkin;
		
		GUI.DrawTexture(new Rect(-2048,-1024,2048,2048), bgBlack);
		GUI.DrawTexture(new Rect(0,-1024,2048,2048), bgBlack);

		GUI.DrawTexture(new Rect(0,40,480,240), loadingMapLogo);
		
		GUI.contentColor = ColorsCustom.cyanBright;
		GUI.Label(new Rect(-160, 0, 800, 35), GameManager.GameModeStringTypes[(int)GameManager.currentGameMode]); 
		GUI.contentColor = Color.white;
		
		if(GameManager.isEditorServer){
			GUI.Label (new Rect (-160, 35, 800, 35), MapManager.GetMapProfileEdit("18").mapName);
		} else {
			GUI.Label (new Rect (-160, 35, 800, 35), MapManager.GetMapProfile(GameManager.mapNameToDownload, false).mapName);
		}
		
		GUI.contentColor = ColorsCustom.cyanBright;
		GUI.Label(new Rect(-160, 250, 800, 35), processingTypeMessage);
		GUI.contentColor = Color.white;
		
		string displayText = string.Empty;
		if(showProcessingMessageProgress){
			if(AssetBundleSceneLoader.thisInstance.async != null){
				if(AssetBundleSceneLoader.thisInstance.async.isDone){
					AssetBundleSceneLoader.thisInstance.LoadSceneFinished();
				}
				processingMessageProgress = string.Format("{0:N0}%", AssetBundleSceneLoader.thisInstance.async.progress * 100);
			}
			displayText = processingMessage + " : " + processingMessageProgress;
		} else {
			displayText = processingMessage;
		}
		
		GUI.Label (new Rect (-160, 285, 800, 35), displayText);
	}
	
	void LoadingMapProcessingScreen(int id){}		
		
	void GlobalChatWindow(int id){
		
		if(!GameManager.joinedroom){
			return;
		} 
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		int entriesLeft = entries.Count;
		foreach(ChatEntry entry in entries) {
			
			if(entriesLeft <= linesToDisplay){
				
				GUILayout.BeginHorizontal();
				if(!entry.mine){ 
					
					if(entry == entries[entries.Count - 1]){
						
						GUI.contentColor = ColorsCustom.cyanBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
						
					} else {
						
						GUI.contentColor = ColorsCustom.cyanBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
					}
					
				} else {
					
					if(entry == entries[entries.Count - 1]){
						
						GUI.contentColor = ColorsCustom.greenBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
						
					} else {
						
						GUI.contentColor = ColorsCustom.greenBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
					}
				}
				
				GUILayout.EndHorizontal();
			}
			
			entriesLeft = entriesLeft - 1;
		}
		
		GUILayout.EndScrollView();
	} 
	
	public void ChatText(string str, bool own) {

		lastChatTime = Time.time;

		// Only the name before ": " loses the markers, not the message.
		string newString = str.Substring(0, str.IndexOf(": ")); 
		newString = newString.Replace("simple", string.Empty);
		newString = newString.Replace("kong", string.Empty);
		newString += str.Substring(str.IndexOf(": "));

		ChatEntry newEntry = new ChatEntry();
		newEntry.text = newString;
		newEntry.mine = own;
		entries.Add(newEntry);

		if(entries.Count > 50)
			entries.RemoveAt(0);

		scrollPosition.y = 1000000.0f;
	}
		
	void MiniEventWindow(int id){
		
		if(!GameManager.joinedroom){
			return;
		} 
		
		miniEventScrollPosition = GUILayout.BeginScrollView(miniEventScrollPosition);
		int entriesLeft = miniEventEntries.Count;
		foreach(ChatEntry entry in miniEventEntries) {
			
			if(entriesLeft < linesToDisplay){
				
				GUILayout.BeginHorizontal();

				switch(entry.entryType){

					case ChatEntry.EntryTypes.None:
						GUI.contentColor = Color.white;					
						break;

					case ChatEntry.EntryTypes.MyKill:
						GUI.contentColor = ColorsCustom.greenBright;
						break;

					case ChatEntry.EntryTypes.MyDeath:
						GUI.contentColor = Color.yellow;
						break;

					case ChatEntry.EntryTypes.AllyKill:
						GUI.contentColor = ColorsCustom.cyanBright;
						break;

					case ChatEntry.EntryTypes.EnemyKill:
						GUI.contentColor = ColorsCustom.redBright;
						break;

				} 

				GUILayout.Box(entry.text);
				GUI.contentColor = Color.white;
				
				GUILayout.EndHorizontal();
			}
			entriesLeft = entriesLeft - 1;
		}

		GUILayout.EndScrollView();
	}
	
	public void MiniEventText(string str, bool own) {
		HUDManager.instance.AddMiniEventMessage(str);
	}

	public void MiniEventTextCompleted(string str, bool own, ChatEntry.EntryTypes passedEntryType) {
		HUDManager.instance.AddMiniEventMessage(str);	
	}
		
	void ChatroomScreen(int id){
		
		
		GobalTopButtonsNavigation();
		
		GUI.SetNextControlName("chatTextInputField");
		chatTextInputField = GUILayout.TextField(chatTextInputField);
		
		GUILayout.Space(15);

		GUILayout.BeginHorizontal();
		if(gameManager.playerIsAlive){
			
			globalButtonWidth_assigned = globalButtonWidth_2;
			
			if(GUILayout.Button("CLOSE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
				displayScreenType = DisplayScreenTypes.None;
				gameManager.deActivateMenu();
			}
			
			GUILayout.Space(10);

		} else {
			globalButtonWidth_assigned = globalButtonWidth_1;
		}
		
		if(GUILayout.Button("SEND MESSAGE", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))){
			
			if(chatTextInputField.Length > 0){
				
				HUDManager.instance.AddChatMessage(GameManager.yourPlayerID, chatTextInputField);
				
				ChatText(GameManager.yourPlayerID + ": " + chatTextInputField, true);
				
				GameManager.instance.Chat(chatTextInputField);
				chatTextInputField = string.Empty;
			}
		}
		GUILayout.EndHorizontal();

		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		int entriesLeft = entries.Count;
		foreach(ChatEntry entry in entries) {
			
			if(entriesLeft < 14){
				
				GUILayout.BeginHorizontal();
				if(!entry.mine){ 
					
					if(entry == entries[entries.Count - 1]){
						
						GUI.contentColor = ColorsCustom.cyanBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
						
					} else {
						
						GUI.contentColor = ColorsCustom.cyanBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
					}
					
				} else {
					
					if(entry == entries[entries.Count - 1]){
						
						GUI.contentColor = ColorsCustom.greenBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
						
					} else {
						
						GUI.contentColor = ColorsCustom.greenBright;
						GUILayout.Box(entry.text);
						GUI.contentColor = Color.white;
					}
				}
				
				GUILayout.EndHorizontal();
			}
			entriesLeft = entriesLeft - 1;
		}
		
		GUILayout.EndScrollView();
		
		GUI.DragWindow ();
	} 

	void TopStatusTitleMessage () {
		
		Rect topStatusRect = new Rect (5, -1, 470, 34);
		GUILayout.BeginArea(topStatusRect);
		GUILayout.BeginVertical();
		
		GUILayout.Label(loginTitleMessage);
		
		GUILayout.Label (errorMessage);
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	void GlobalLoginScreen(int id){

		TopStatusTitleMessage();

		GUILayout.BeginHorizontal();
		GUILayout.Label ("Username:");
		GUILayout.Label ("Password:");
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		GUI.SetNextControlName("usernameInputField");
		usernameInputField = GUILayout.TextField (usernameInputField, 14, GUILayout.Width (230));
		
		GUILayout.Space (10);
		GUI.SetNextControlName("passwordInputField");
		passwordInputField = GUILayout.PasswordField (passwordInputField, "*" [0], 14, GUILayout.Width (230));

		GUILayout.EndHorizontal();
		
		GUILayout.Space (10);
		
		if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return && passwordInputField.Length > 0 && usernameInputField.Length > 0) {

			gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleLogin);
		}

		GUILayout.BeginHorizontal();
		
		globalButtonWidth_assigned = globalButtonWidth_2;
		if (GUILayout.Button ("Login", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {

			gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleLogin);
		}
		GUILayout.Space(10);
		if (GUILayout.Button ("Play as Guest", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
			
			gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.GuestLogin);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		
		saveUserName = GUILayout.Toggle (saveUserName, saveUserName ? checkOn : checkOff);
		
		GUILayout.BeginVertical ();
		GUILayout.Label ("Save");
		GUILayout.Label ("Username");
		GUILayout.EndVertical ();
		
		autoLogin = GUILayout.Toggle (autoLogin, autoLogin ? checkOn : checkOff);
		
		GUILayout.BeginVertical ();
		GUILayout.Label ("Save");
		GUILayout.Label ("Password");
		GUILayout.EndVertical ();
		
		if (autoLogin) {
			saveUserName = true;
		}

		GUILayout.EndHorizontal();

		GUILayout.Space(8);
		
		GUILayout.BeginHorizontal();
		
		globalButtonWidth_assigned = globalButtonWidth_2;
		if (GUILayout.Button ("Register", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
			
			displayScreenType = DisplayScreenTypes.RegisterScreen;
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		
		#if !UNITY_IPHONE
		if(SystemInfo.graphicsDeviceVendor != "Imagination Technologies"){
			GUILayout.BeginHorizontal();
			
			if (GUILayout.Button ("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
				QualityManager.textureQualitySelectedID = QualityManager.textureQualitySelectedID - 1;
			}
			
			GUILayout.BeginVertical();
			GUILayout.Label ("TEXTURE QUALITY", GUILayout.Width(140)); 
			GUILayout.Label (QualityManager.textureQuality [QualityManager.textureQualitySelectedID], GUILayout.Width(140)); 
			GUILayout.EndVertical();
			
			if (GUILayout.Button (">",  GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
				QualityManager.textureQualitySelectedID = QualityManager.textureQualitySelectedID + 1;
			}
			
			GUILayout.EndHorizontal();
			
			GUILayout.Space(15);
		}
		#endif
		
		optionScaleMultiplier = SettingsIntSlider("Scale Menu",optionScaleMultiplier, 0, 15, 210);

		GUILayout.EndHorizontal();
		
		GUILayout.Space(10);
		
		GUILayout.BeginHorizontal();
		
		GUILayout.BeginHorizontal();
		
		if (GUILayout.Button ("<", GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
			QualityManager.shaderQualitySelectedID = QualityManager.shaderQualitySelectedID - 1;
		}
		
		GUILayout.BeginVertical();
		GUILayout.Label ("SHADER QUALITY", GUILayout.Width(140)); 
		GUILayout.Label (QualityManager.shaderQuality [QualityManager.shaderQualitySelectedID], GUILayout.Width(210)); 
		GUILayout.EndVertical();
		
		if (GUILayout.Button (">",  GUILayout.Width(40), GUILayout.Height(globalButtonHeight))) {
			QualityManager.shaderQualitySelectedID = QualityManager.shaderQualitySelectedID + 1;
		}
		
		GUILayout.EndHorizontal();		
		
		GUILayout.EndHorizontal();
		
		GUI.DragWindow ();
	} 

	void GlobalRegisterScreen(int id){
		
		TopStatusTitleMessage();
		
		GUILayout.BeginHorizontal();
		GUILayout.Label ("Username:");
		GUILayout.Label ("Password:");
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUI.SetNextControlName("usernameInputField");
		usernameInputField = GUILayout.TextField (usernameInputField, 14, GUILayout.Width (230));
		GUILayout.Space(6);
		
		GUI.SetNextControlName("passwordInputField");
		passwordInputField = GUILayout.PasswordField (passwordInputField, "*" [0], 14, GUILayout.Width (230));
		GUILayout.EndHorizontal();

		GUILayout.Space(10);
		GUILayout.Label ("Email: (Required for Password Recovery)");
		GUI.SetNextControlName("emailInputField");
		emailInputField = GUILayout.TextField (emailInputField);
		
		GUILayout.Space(3);

		GUILayout.BeginHorizontal();
		
		//Back
		globalButtonWidth_assigned = globalButtonWidth_2;
		if (GUILayout.Button (Localization.Get("Back"), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
			displayScreenType = DisplayScreenTypes.LoginScreen;
		}

		GUILayout.Space(10);

		if (GUILayout.Button ("Register", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
			
			gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleRegisterLogin);
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.Space(3);
		
		GUILayout.BeginHorizontal();

		saveUserName = GUILayout.Toggle (saveUserName, saveUserName ? checkOn : checkOff);

		GUILayout.BeginVertical ();
		GUILayout.Label ("Save");
		GUILayout.Label ("Username");
		GUILayout.EndVertical ();

		autoLogin = GUILayout.Toggle (autoLogin, autoLogin ? checkOn : checkOff);

		GUILayout.BeginVertical ();
		GUILayout.Label ("Save");
		GUILayout.Label ("Password");
		GUILayout.EndVertical ();

		if (autoLogin) {
			saveUserName = true;
		}

		GUILayout.EndHorizontal();
		
		GUI.DragWindow ();
	} 

	
	void GlobalPasswordRecoveryScreen(int id){
		
		TopStatusTitleMessage();
		
		GUILayout.Label ("Username:");
		GUI.SetNextControlName("usernameInputField");
		usernameInputField = GUILayout.TextField (usernameInputField);
		GUILayout.Space (15);
		
		GUILayout.BeginHorizontal();
		
		//back
		globalButtonWidth_assigned = globalButtonWidth_2;
		if (GUILayout.Button (Localization.Get("Back"), GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
			displayScreenType = DisplayScreenTypes.LoginScreen;
		}

		GUILayout.Space(10);

		if (GUILayout.Button ("Recover Password", GUILayout.Width(globalButtonWidth_assigned), GUILayout.Height(globalButtonHeight))) {
	
			gameManager.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimplePasswordRecovery);
		}
		
		GUILayout.EndHorizontal();
		
		GUI.DragWindow ();
	}

}
