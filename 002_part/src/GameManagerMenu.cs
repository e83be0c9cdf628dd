/*
 * Runs the menu layer on top of the game. Awake picks quality presets and HUD timing from the
 * processor count. Start settles the screen DPI and allocates the group lists. Update opens or
 * closes a menu screen on Tab, or on the flags that ShowMenu and ShowChat raise. OnGUI scales a
 * 480x320 virtual canvas to the screen and hands drawing to the window method for the current
 * displayScreenType. The property setters for screen type, team titles and bullet count push each
 * change out to MenuManager, HUDManager or ScoreboardManager when those instances exist.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PlayerIOClient;

public partial class GameManagerMenu : MonoBehaviour {

	/// <summary>
	/// Backing field for displayScreenType. None means OnGUI draws nothing and Update's Tab check
	/// can open a screen. Assign through the property so MenuManager hears about changes.
	/// </summary>
	private GameManagerMenu.DisplayScreenTypes _displayScreenType = GameManagerMenu.DisplayScreenTypes.None;
	private bool showEditorDetails = false;

	[System.NonSerialized] public DisplayProfileTypes currentDisplayProfileType;
	
	public AssetBundleSceneLoader assetBundleSceneLoader;
	[System.NonSerialized] public MapManager mapManager;
	public GameManager gameManager;
	public GUISkin chatSkin;
	public GUISkin miniEventSkin;

	public GUISkin loginSkin;
	public GUISkin globalMenuSkin;
	public GUISkin editorMenuSkin;
	public GUISkin titleMenuSkin;
	public GUISkin createServerGuiSkin;
	
	string showButtonsLabel = "SHOW BUTTONS";
	private bool showApplyButtons = true;
	bool showFilters = false;
	private bool showButtons = false;
	private int qualityToSet;
	/// <summary>
	/// The numeric suffix is how many buttons share a 470-wide row; each width times its count
	/// stays within 470, for example 3 × 150 = 450 and 6 × 70 = 420.
	/// </summary>
	private int globalButtonSpacer = 0;
	private int globalScrollableAreaHeight = 307;
	private int globalButtonHeight = 39;
	private int globalButtonWidth_6 = 70;
	private int globalButtonWidth_5 = 80;
	private int globalButtonWidth_4 = 110;
	private int globalButtonWidth_3 = 150;
	private int globalButtonWidth_2 = 230;
	private int globalButtonWidth_1 = 470;
	private int globalButtonWidth_assigned = 470;
	
	private int globalButtonHeight_assigned = 470;
	
	private int globalActionButtonHeight = 39;
	
	private int globalTopNavigationButtonHeight = 34;
	/// <summary>
	/// Top-bar counterparts of the row widths, sized against the same 470 width used by
	/// globalTopNavigationRect.
	/// </summary>
	private int globalTopNavigationButtonWidth_5 = 86;
	private int globalTopNavigationButtonWidth_4 = 110;
	private int globalTopNavigationButtonWidth_3 = 150;
	private int globalTopNavigationButtonWidth_2 = 230;
	private int globalTopNavigationButtonWidth_1 = 470;
	private Rect globalTopNavigationRect = new Rect(5, -4, 470, 34);
	
	
	/// <summary>
	/// Editor top bar widths for six and seven buttons: 6 × 78 = 468 and 7 × 67 = 469, both just
	/// inside 470.
	/// </summary>
	private int editorTopNavigationButtonWidth_6 = 78;
	private int editorTopNavigationButtonWidth_7 = 67;
	
	Vector2 scrollPosition;
	Vector2 miniEventScrollPosition;
	ArrayList entries = new ArrayList();
	ArrayList  miniEventEntries = new ArrayList();
	string chatTextInputField = string.Empty;
	[System.NonSerialized] public bool chatIsVisible = false;
	[System.NonSerialized] public  bool allowChatVisibility = true;
	Rect chatWindow = new Rect(0.0f, 0.0f, 240.0f, 150.0f);
	Rect miniEventWindow = new Rect(0.0f, 0.0f, 240.0f, 150.0f);
	
	[System.NonSerialized] public bool saveUserName = false;
	[System.NonSerialized] public bool autoLogin = false;
	Rect loginWindowRect = new Rect(0,0,800,600);
	
	[System.NonSerialized] public string usernameInputField = string.Empty;
	[System.NonSerialized] public string passwordInputField = string.Empty;
	[System.NonSerialized] public string emailInputField = string.Empty;
	
	[System.NonSerialized] public string selectedSceneName = string.Empty;
	
	Vector2 editorListPosition;
	Vector2 voiceServerListPosition;
	Vector2 voiceMenuListPosition;
	Vector2 clanServerListPosition;
	Vector2 clanApplicationsListPosition;
	Vector2 serverListPosition;
	Vector2 deployListPosition;
	Vector2 clanProfileListPosition;
	Vector2 clanListPosition;
	Vector2 clanMembersListPosition;
	Vector2 clanMembersOnlineListPosition;
	Vector2 optionsListPosition;
	Vector2 finalScoreboardPosition;
	Vector2 playerProfileListPosition;
	
	bool showingConfirmKick = false;

	[System.NonSerialized] public bool belongsToCreatorsClan = false;

	[System.NonSerialized] public int selectedMapProfileListID = 0;

	[System.NonSerialized] public string serverNameInputField = string.Empty;
	[System.NonSerialized] public int selectedMaxPlayersListID = 0;

	[System.NonSerialized] public string roomNameToSend = string.Empty;
	/// <summary>
	/// Room defaults used when creating a server, until the creator screens overwrite them.
	/// </summary>
	[System.NonSerialized] public string selectedMapID = "The Docks";
	[System.NonSerialized] public int maxPlayersToSend = 64;
	[System.NonSerialized] public Dictionary<string, string> roomDataToSend = new Dictionary<string, string>();

	public string netPlayerProfileID = string.Empty;

	string pushToTalkLabel = "PUSH TO TALK";
	
	[System.NonSerialized] public string voiceRoomNameToSend = string.Empty;
	public Dictionary<string, string> voiceRoomDataToSend = new Dictionary<string, string>();

	int newestVersion = 0;
	[System.NonSerialized] public string newestVersionDisplay = string.Empty;
	
	private int roomLength;
	private int playersLength;
	
	// Clan stuff
	[System.NonSerialized] public string clanNameInputField = string.Empty;
	[System.NonSerialized] public string clanTagInputField = string.Empty;
	[System.NonSerialized] public string clanWebSiteInputField = string.Empty;
	[System.NonSerialized] public string clanDescriptionInputField = string.Empty;
	
	[System.NonSerialized] public string loginTitleMessage = string.Empty;

	[System.NonSerialized] public string processingMessage = string.Empty;

	[System.NonSerialized] public string processingMessageProgress = string.Empty;
	public int loginAttempts = 0;
	
	[System.NonSerialized] public bool showProcessingMessageProgress = false;

	[System.NonSerialized] public string processingTypeMessage = string.Empty;

	private bool mapObjectListDisplayALL = false;
	
	public Texture2D bgBlack;
	public Texture2D loadingMapLogo;
	public Texture2D loginMenuBG;

	[System.NonSerialized] public Texture2D checkOn;
	[System.NonSerialized] public Texture2D checkOff;

	// don't interefere with player profiles
	List<PlayerProfile> team1PlayersList = new List<PlayerProfile>();
	List<PlayerProfile> team2PlayersList = new List<PlayerProfile>();
	
	List<MapObject> mapObjectList = new List<MapObject>();
	
	string mapObjectListDisplayByCategory = string.Empty;
	
	string mapObjectListDisplayBySubCategory = string.Empty;
	
	[System.NonSerialized] public List<PlayerIOClient.RoomInfo> roomInfoList = new List<PlayerIOClient.RoomInfo>();
	
	[System.NonSerialized] public List<PlayerIOClient.RoomInfo> voiceRoomInfoList = new List<PlayerIOClient.RoomInfo>();
	
	int listCounter = 0;
	
	int offlineListCounter = 0;
	
	[System.NonSerialized] public PlayerIOClient.RoomInfo[] clanRoomInfoArray;
	

	[System.NonSerialized] public GameManager.GameModeTypes filterGameModeType;
	[System.NonSerialized] public string filterGameMode = "ALL GAME MODES";
	private bool setPause = false;

	private bool setChat = false;
	
	[System.NonSerialized] public bool viewingIsClanServer = false;
	
	[System.NonSerialized] public bool viewingIsClanMemberList = false;
	
	public static bool viewingMyServer = false;

	public static bool forceCloseAfterAd;

	[System.NonSerialized] public GameManager.GameModeTypes selectedGameMode;
	[System.NonSerialized] public int selectedGameModeListID = 0;

	private int maxQualityLimit = 5;
	/// <summary>
	/// Sixteen slots, but Start only allocates index 0 and indices groupIDStart through groupIDEnd
	/// (1 to 8 with these defaults). The remaining slots stay null until something assigns them.
	/// </summary>
	private List<PlayerProfile>[] groupListArray = new List<PlayerProfile>[16];
	private int groupIDStart = 1;
	private int groupIDEnd = 8;
	
	private string _team1TitleMessage = "Team 1";
	/// <summary>
	/// Setting the title always refreshes HUD team scores when a HUD exists. Scoreboard titles are
	/// refreshed only while the Deploy screen is showing.
	/// </summary>
	public string team1TitleMessage
	{
		get{
			return _team1TitleMessage;
		}
		set{
			_team1TitleMessage=value;
			
			if (HUDManager.instance!=null) 
				HUDManager.instance.UpdateTeamScores();
			if (ScoreboardManager.instance!=null && displayScreenType==DisplayScreenTypes.Deploy)
				ScoreboardManager.instance.SetScoreboardTitles();
		}
	}
	private string _team2TitleMessage = "Team 2";
	/// <summary>
	/// Same notification rules as team1TitleMessage.
	/// </summary>
	public string team2TitleMessage
	{
		get{
			return _team2TitleMessage;
		}
		set{
			_team2TitleMessage=value;
			
			if (HUDManager.instance!=null) 
				HUDManager.instance.UpdateTeamScores();
			if (ScoreboardManager.instance!=null && displayScreenType==DisplayScreenTypes.Deploy)
				ScoreboardManager.instance.SetScoreboardTitles();
		}
	}

	public Texture2D greenBar;
	public Texture2D whiteMarker;
	Rect greenRect;

	public Texture gridToolIcon;
	public Texture moveToolIcon;

	public MapObject tempMapObject;

	float margin = 30;

	/// <summary>
	/// Physical screen size in inches, pixels divided by DPI: 480 / 252 ≈ 1.905, 480 / 180 ≈ 2.667,
	/// 320 / 180 ≈ 1.778.
	/// </summary>
	float inchesOfScreenHeight800x480x252dpi = 1.9047619f;

	float inchesOfScreenWidth480x320x180dpi = 2.6666667f;
	float inchesOfScreenHeight480x320x180dpi = 1.7777778f;


	[System.NonSerialized] public static string errorMessage = string.Empty;

	public static float optionSensitivityMultiplier = 12f;
	public static float optionZoomSensitivityMultiplier = 12f;
	public static float guiScaleOffset = 0f;
	public static float guiYOffset = 0f;
	public static float guiXOffsetLeftSide = 25;
	public static float guiXOffsetRightSide = 25;

	int optionScaleMultiplier;
	
	float screenDPI = 0;

	float screenHeightFloat = 0;

	float differenceScaleMultiplier;

	float scaleMultiplier;

	float uiWidth = 0;
	float uiHeight = 0;
	
	float hpDisplayDelay = 3f;
	float chatDisplayDelay = 3f;
	float eventDisplayDelay = 3f;

	float tempDiffMultiplier = 1f;

	/// <summary>
	/// Set in Awake, so if more than one instance wakes, the last one wins.
	/// </summary>
	public static GameManagerMenu thisInstance = null;

	public static float lastHPTime = 0;
	float lastChatTime = 0;
	float lastEventTime = 0;

	bool displayChatWithEvent = true;
	bool allowEventDisplay = true;

	GUIStyle labelStyle;
	string labelText;
	float labelWidth;
	int linesToDisplay = 3;
	string voiceText;
	string tempPlayerID;


	public static int _bulletCount = 0;
	public static int magazineCount = 0;

	/// <summary>
	/// The setter pushes the new count to the HUD as text. Writing _bulletCount directly skips that
	/// HUD update.
	/// </summary>
	public static int bulletCount
	{
		get{
			return _bulletCount;
		}
		set{
			_bulletCount=value;
			
			if (HUDManager.instance!=null)
				HUDManager.instance.SetAmmo(bulletCount.ToString());
		}
	}

	/// <summary>
	/// Chooses presets by core count: 1 core gives quality level 0, 2 cores level 2, 3 or 4 cores
	/// level 3, more than 4 level 4. SetQualityLevel is called with applyExpensiveChanges false.
	/// </summary>
	void Awake()
	{
		GameManagerMenu.thisInstance = this;

		if(SystemInfo.processorCount == 1)
		{
			// shitty
			QualitySettings.SetQualityLevel( 0, false );
			GameManager.allowHDTextures = false;
			GameManager.allowEffectGlare = false;
			GameManager.allowBloodEffects = false;
			GameManager.allowHealthIndicator = true;
			
			QualityManager.cameraDrawDistanceSelectedID = 0;
			QualityManager.shaderQualitySelectedID = 1;
			QualityManager.textureQualitySelectedID = 0;
			QualityManager.frameRateSelectedID = 0;
		}
		else if(SystemInfo.processorCount == 2)
		{
			// meh
			QualitySettings.SetQualityLevel( 2, false );
			GameManager.allowHDTextures = false;
			GameManager.allowEffectGlare = false;
			GameManager.allowBloodEffects = false;
			GameManager.allowHealthIndicator = true;
			
			QualityManager.cameraDrawDistanceSelectedID = 0;
			QualityManager.textureQualitySelectedID = 1;
			QualityManager.frameRateSelectedID = 1;
			
			// Exact string match on the vendor name; any other vendor, including an empty string,
			// takes the else branch.
			if(SystemInfo.graphicsDeviceVendor == "Imagination Technologies")
			{
				// powervr
				QualityManager.shaderQualitySelectedID = 0;
			}
			else
			{
				// nvidia tegra
				QualityManager.shaderQualitySelectedID = 2;
			}
		}
		else if(SystemInfo.processorCount <= 4)
		{
			// awesome
			QualitySettings.SetQualityLevel( 3, false );
			GameManager.allowHDTextures = false;
			GameManager.allowEffectGlare = false;
			GameManager.allowBloodEffects = false;
			GameManager.allowHealthIndicator = true;
			
			QualityManager.cameraDrawDistanceSelectedID = 1;
			QualityManager.shaderQualitySelectedID = 2;
			QualityManager.textureQualitySelectedID = 3;
			QualityManager.frameRateSelectedID = 3;
		}
		else if(SystemInfo.processorCount > 4)
		{
			// amazing
			QualitySettings.SetQualityLevel( 4, false );
			GameManager.allowEffectGlare = false;
			GameManager.allowBloodEffects = false;
			GameManager.allowHealthIndicator = true;
			
			QualityManager.cameraDrawDistanceSelectedID = 3;
			QualityManager.shaderQualitySelectedID = 2;
			QualityManager.textureQualitySelectedID = 3;
			QualityManager.frameRateSelectedID = 3;
		}
		
		// Reads back the level actually in effect after the branches above, so the cached value
		// and the pending update target start equal.
		GameManager.cachedGameQuality = QualitySettings.GetQualityLevel();
		GameManager.updateToGameQuality = GameManager.cachedGameQuality;

		// Bullet frequency is 1 / (2q + 1) for quality level q; level 3 gives 1/7 ≈ 0.143 and
		// level 0 gives 1.
		GameManager.instance.bulletFrequency = (GameManager.cachedGameQuality*2+1);
		GameManager.instance.bulletFrequency = 1.0f / GameManager.instance.bulletFrequency;

		// These tests cover 1, 2 and 4 or more cores. With exactly 3 cores none match, so the
		// field defaults stay: chat shown with events, 3 lines, 3-second delays.
		if(SystemInfo.processorCount == 1)
		{
			// shitty
			displayChatWithEvent = false;
			
			linesToDisplay = 2;
			
			hpDisplayDelay = 16f;
			chatDisplayDelay = 5f;
			eventDisplayDelay = 6f;
		}
		else if(SystemInfo.processorCount == 2)
		{
			// usually a shitty Tegra
			displayChatWithEvent = true;
			
			linesToDisplay = 2;
			
			hpDisplayDelay = 16f;

			chatDisplayDelay = 10f;
			eventDisplayDelay = 6f;
		}
		else if(SystemInfo.processorCount >= 4)
		{
			// decent by default
			displayChatWithEvent = true;
			
			linesToDisplay = 2;
			
			hpDisplayDelay = 16f;
						
			chatDisplayDelay = 10f;
			eventDisplayDelay = 6f;
		}

		// Starts the HP, chat and event display timers from the moment the component wakes.
		GameManagerMenu.lastHPTime = Time.time;
		lastChatTime = Time.time;
		lastEventTime = Time.time;
	}
	
	// Use this for initialization
	void Start ()
	{	
		// Taken in Start rather than in a field initializer, so it is read after every object's
		// Awake has run.
		mapManager = MapManager.instance;

		screenDPI = Screen.dpi;
		
		// Screen.dpi is 0 when Unity cannot determine it. The fallback keys on pixel height: 240
		// gives 127, 320 gives 180, 480 gives 252, and every other height, 600 included, gives
		// 170.
		if(Screen.dpi == 0)
		{
			if(Screen.height == 240)
			{
				// Desire
				screenDPI = 127;
			}
			else if(Screen.height == 320)
			{
				// evo4g
				screenDPI = 180;
			}
			else if(Screen.height == 480)
			{
				// nexus s
				screenDPI = 252;
			}
			else if(Screen.height == 600)
			{
				// samsung tab
				screenDPI = 170;
			}
			else
			{
				// evo3d?
				screenDPI = 170;
			}
		}

		// Index 0 is set up separately because the loop below starts at groupIDStart.
		groupListArray[0] = new List<PlayerProfile>();
		
		for(int tempValue=groupIDStart; tempValue<=groupIDEnd; tempValue++)
		{
			groupListArray[tempValue] = new List<PlayerProfile>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// && binds tighter than ||, so setPause or setChat alone enters the block, ignoring the
		// scoreboard, the current screen, Tab and the fire buttons. Tab can only open a screen;
		// closing one needs setPause or setChat. Trace: with a menu open, ShowChat closes it this
		// frame but leaves setChat true. On the next frame the screen is None, so the chatroom
		// opens and setChat is cleared.
		if (!gameManager.showingFinalScoreboard && 
		    displayScreenType == DisplayScreenTypes.None &&
		    Input.GetKeyDown(KeyCode.Tab) && !Input.GetButton("Fire1") && !Input.GetButton("Fire2") && !Input.GetButton("Fire3") || setPause || setChat)
		{
			setPause = false;
			
			if (displayScreenType==DisplayScreenTypes.None)
			{
				if (setChat) {
					setChat = false;
					displayScreenType = DisplayScreenTypes.ChatroomScreen;
				} else {
					displayScreenType = DisplayScreenTypes.Deploy;
				}
				gameManager.activateMenu();

			}
			else
			{
				displayScreenType = DisplayScreenTypes.None;
				gameManager.deActivateMenu();
			}
			
			
		}
	}

	/// <summary>
	/// Only raises a flag; Update performs the toggle on the next frame.
	/// </summary>
	void ShowMenu()
	{
		setPause = true;
	}

	/// <summary>
	/// Only raises a flag; Update opens the chatroom, closing any open screen first, as traced
	/// above.
	/// </summary>
	void ShowChat()
	{
		setChat = true;
	}
	
	/// <summary>
	/// Converts screen-space rects into the 480x320 virtual canvas by dividing by the scale OnGUI
	/// last computed; OffsetUIScaleMultiply is the inverse. Example: on a 640-high screen the
	/// multiplier is 2, so (100, 50, 20, 20) becomes (50, 25, 10, 10). Before OnGUI first runs with
	/// a screen open, the multiplier is still 1.
	/// </summary>
	Rect OffsetUIScale(Rect passedRect)
	{
		return new Rect(passedRect.x/tempDiffMultiplier,
		                            passedRect.y/tempDiffMultiplier,
		                            passedRect.width/tempDiffMultiplier, 
		                            passedRect.height/tempDiffMultiplier);
	}

	Rect OffsetUIScaleMultiply(Rect passedRect)
	{
		return new Rect(passedRect.x*tempDiffMultiplier,
		                            passedRect.y*tempDiffMultiplier,
		                            passedRect.width*tempDiffMultiplier, 
		                            passedRect.height*tempDiffMultiplier);
	}

	/// <summary>
	/// Skipping everything on None means no GUI skin, matrix or window work happens during normal
	/// play.
	/// </summary>
	void OnGUI()
	{
		if (displayScreenType == DisplayScreenTypes.None)
			return;

		// Scale comes from height alone, with 320 virtual units filling the screen height. A
		// 720-high screen gives 2.25.
		tempDiffMultiplier = Screen.height / 320f;

		// Centres the scaled 480x320 canvas. On 1280x720 the canvas is 1080x720, offset x = 640 −
		// 540 = 100 and y = 360 − 360 = 0, leaving 100-pixel margins on the left and right.
		GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width*0.5f - 240f*tempDiffMultiplier,
		                                       Screen.height*0.5f - 160f*tempDiffMultiplier,
		                                       0f),
		                           Quaternion.identity,
		                           new Vector3(tempDiffMultiplier, tempDiffMultiplier, 1f));

		switch(displayScreenType)
		{
		case DisplayScreenTypes.DetectingAutoLoginScreen:
			LoginMenuWindowGUI(480, 320, GlobalDetectingAutoLoginScreen);
			break;
		case DisplayScreenTypes.RegisterScreen:
			LoginMenuWindowGUI(480, 320, GlobalRegisterScreen);
			break;
		case DisplayScreenTypes.PasswordRecoveryScreen:
			LoginMenuWindowGUI(480, 320, GlobalPasswordRecoveryScreen);
			break;
		case DisplayScreenTypes.LoginProcessingScreen:
			LoginMenuWindowGUI(480, 320, GlobalProcessingScreen);
			break;
		case DisplayScreenTypes.JoinRoomProcessingScreen:
			// Join-room processing uses the full 320 height, while map loading and profile
			// requests below share the same drawing method at height 180.
			LoadingMapWindowGUI(480, 320, LoadingMapProcessingScreen);
			break;
		case DisplayScreenTypes.LoadingMapProcessingScreen:
			// Reassigned every frame while loading, so any other text placed there is overwritten
			// while this screen is active.
			processingTypeMessage = "LOADING";
			LoadingMapWindowGUI(480, 180, LoadingMapProcessingScreen);
			break;
		case DisplayScreenTypes.RequestPlayerProfileProcessingScreen:
			LoadingMapWindowGUI(480, 180, LoadingMapProcessingScreen);
			break;
		case DisplayScreenTypes.LoginFailedRetryingScreen:
			LoginMenuWindowGUI(480, 180, GlobalFailedLoginRetryingScreen);
			break;
		case DisplayScreenTypes.NetPlayerProfile:
			GlobalMenuWindowGUI(480, 320, NetPlayerProfile);
			break;
		case DisplayScreenTypes.FinalScoreboard:
			GlobalMenuWindowGUI(480, 320, FinalScoreboard);
			break;
		case DisplayScreenTypes.WinScreen:
			GlobalMenuWindowGUI(480, 320, WinScreen);
			break;
		case DisplayScreenTypes.GraphicsOptions:
			GlobalMenuWindowGUI(480, 320, GraphicsOptions);
			break;
		case DisplayScreenTypes.Controls:
			GlobalMenuWindowGUI(480, 320, Controls);
			break;
		case DisplayScreenTypes.Audio:
			GlobalMenuWindowGUI(480, 320, Audio);
			break;
		case DisplayScreenTypes.VoiceMenu:
			GlobalMenuWindowGUI(480, 320, VoiceMenu);
			break;
		case DisplayScreenTypes.VoiceServerList:
			GlobalMenuWindowGUI(480, 320, VoiceServerList);
			break;
		case DisplayScreenTypes.VoiceServerCreatorOptions:
			LoginMenuWindowGUI(480, 320, VoiceServerCreatorOptions);
			break;
		// Builder server screens reuse the same window methods as the regular server screens; only
		// the screen type differs.
		case DisplayScreenTypes.BuilderServerList:
			GlobalMenuWindowGUI(480, 320, ServerList);
			break;
		case DisplayScreenTypes.BuilderServerCreatorMaps:
			LoginMenuWindowGUI(480, 320, ServerCreatorMaps);
			break;
		case DisplayScreenTypes.BuilderServerCreatorOptions:
			LoginMenuWindowGUI(480, 320, ServerCreatorOptions);
			break;
		case DisplayScreenTypes.ServerList:
			GlobalMenuWindowGUI(480, 320, ServerList);
			break;
		case DisplayScreenTypes.ServerCreatorMaps:
			LoginMenuWindowGUI(480, 320, ServerCreatorMaps);
			break;
		case DisplayScreenTypes.ServerCreatorOptions:
			LoginMenuWindowGUI(480, 320, ServerCreatorOptions);
			break;
		case DisplayScreenTypes.ChatroomScreen:
			LoginMenuWindowGUI(480, 320, ChatroomScreen);
			break;
		case DisplayScreenTypes.MainMenu:
			GlobalMenuWindowGUI(480, 320, MainMenu);
			break;
		case DisplayScreenTypes.ClanCreator:
			LoginMenuWindowGUI(480, 320, ClanCreator);
			break;
		case DisplayScreenTypes.ClanMenu:
			GlobalMenuWindowGUI(480, 320, ClanMenu);
			break;
		case DisplayScreenTypes.ClanList:
			GlobalMenuWindowGUI(480, 320, ClanList);
			break;
		case DisplayScreenTypes.ClanApplications:
			GlobalMenuWindowGUI(480, 320, ClanApplications);
			break;
		case DisplayScreenTypes.ClanProfile:
			GlobalMenuWindowGUI(480, 320, ClanProfile);
			break;
		case DisplayScreenTypes.ClanMemberList:
			GlobalMenuWindowGUI(480, 320, ClanMemberList);
			break;
		case DisplayScreenTypes.None:
			break;
		}
	}
	
	/// <summary>
	/// Notifies MenuManager only on a real change, so assigning the current screen again does not
	/// trigger UpdateScreen.
	/// </summary>
	public DisplayScreenTypes displayScreenType
	{
		get{
			return _displayScreenType;
		}
		set{
			if (_displayScreenType!=value)
			{
				_displayScreenType = value;
				if (MenuManager.instance!=null)
					MenuManager.instance.UpdateScreen();
			}
		}
	}

	/// <summary>
	/// Draws the background over the whole virtual canvas, then the window. The rect is rebuilt on
	/// every call, so the window stays anchored at the canvas origin at the given size whatever
	/// GUI.Window returned on the last frame. The id 999 is fixed for every screen this method
	/// draws.
	/// </summary>
	void GlobalMenuWindowGUI(int loginWindowWidth, int loginWindowHeight, GUI.WindowFunction passedWindowFunction)
	{
		GUI.skin = globalMenuSkin;
		
		GUI.DrawTexture(new Rect(0, 0, 480, 320), loginMenuBG);
		
		loginWindowRect = new Rect(0,0,loginWindowWidth,loginWindowHeight);
		
		loginWindowRect = GUI.Window(999, loginWindowRect, passedWindowFunction,string.Empty);
	}
	/// <summary>
	/// Calls GlobalTopButtonsNavigationWindow with 0 as its only argument, so callers need no
	/// argument of their own.
	/// </summary>
	void GobalTopButtonsNavigation()
	{
		GlobalTopButtonsNavigationWindow(0);
	}
}
