/*
 * Runs the client side of an online team shooter. It logs in through PlayerIO, keeps up to three
 * room connections (game, voice and a shared info room) in netRooms, and mirrors server state into
 * many static fields that other scripts read. Each connection's OnMessage handler only appends to
 * that room's msgList; FixedUpdate drains every list, dispatches on the message type code, and
 * then throttles and sends the local player's state or map edits. The usual order is Awake, Start,
 * StartLoginConnection, then SetConnectionResults joining the info room and listing servers, then
 * SceneLoaded, EditorLoaded or VoiceLoaded opening a room. Most game handling waits for the "AP"
 * reply, which sets yourPlayerID and receivedMyPlayerID, and each small public method sends one
 * request code guarded by the matching joined flag.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using PlayerIOClient;
using DG.Tweening;
using ChartboostSDK;

/// <summary>
/// Meant to exist once per scene: Awake stores it in instance, and the static mob-damage helpers
/// and other scripts reach netRooms and the menus only through that reference.
/// </summary>
public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake; ApplyDamageToMob, ApplyDamageToMob100 and KilledMob dereference it, so
	/// they rely on Awake having run.
	/// </summary>
	public static GameManager instance;
	
	/// <summary>
	/// Taken from GameManagerMenu.thisInstance in Start; OnApplicationPause, the message handlers
	/// and the room-join methods all write screen and message fields through it, so they assume
	/// Start has already run.
	/// </summary>
	private GameManagerMenu gameManagerMenu;
	
	/// <summary>
	/// The inspector value goes into the instance field currentBuildTarget; Start may overwrite
	/// that field from the device model and then publishes the result in the static
	/// _currentBuildTarget, which the back-button, Nook quit and blood-effect logic read.
	/// </summary>
	public enum BuildTargetTypes
	{
		UnityEditor,
		WebPlayerKongregate,
		WebPlayerOther,
		AndroidGooglePlay,
		AndroidAmazon,
		AndroidNook,
		AndroidOther,
		AppleIOS
	}
	
	public enum ControllerTypes
	{
		Mouse,
		TouchOrUnityRemote
	}
	
	/// <summary>
	/// Inspector choice for the editor input scheme; Start copies it into the static
	/// _unityEditorController so other scripts can read it without a reference.
	/// </summary>
	public ControllerTypes unityEditorController = ControllerTypes.Mouse;
	public static ControllerTypes _unityEditorController = ControllerTypes.Mouse;
	
	/// <summary>
	/// Player options kept as statics so any script can read or toggle them; the values here are
	/// only starting defaults until other code assigns them.
	/// </summary>
	public static bool invertLook = false;
	public static bool autoLeveling = false;
	/// <summary>
	/// Rewritten every frame by Update: true while no finger touches the screen and false while any
	/// touch is active.
	/// </summary>
	public static bool allowAutoLeveling = true;
	public static bool allowTerrainSettings = false;
	public static bool isZoomingIn = false;
	/// <summary>
	/// Checked before a received voice packet reaches a speaker's proxy in the "3" handler; turning
	/// it off drops incoming voice without leaving the voice room.
	/// </summary>
	public static bool allowVoiceChat = true;
	/// <summary>
	/// Forced to false in Start for the AndroidOther, AndroidAmazon and AndroidNook build targets.
	/// </summary>
	public static bool allowBloodEffects = true;
	public static bool allowHealthIndicator = false;
	public static bool allowEffectBloom = false;
	public static bool allowEffectGlare = false;
	public static bool allowEffectFog = true;
	public static bool allowEffectColorCorrection = false;
	public static bool allowEffectShadows = false;
	public static bool allowEffectAntiAlias = false;
	public static bool allowEffectAdvancedTextures = true;
	public static bool allowEffectPointLights = true;
	public static bool allowEffectParticles = false;
	public static bool allowEffectGunLights = true;
	public static bool allowEffectAdvancedWater = false;
	public static bool allowHDTextures = true;
	/// <summary>
	/// Read by SceneLoaded to decide whether the map's song starts, played at musicVolume.
	/// </summary>
	public static bool allowMusic = false;
	public static float musicVolume = 0.5f;
	public static float soundVolume = 0.5f;
	public static float voiceVolume = 1.0f;
	/// <summary>
	/// Compared with zero in NetworkingPlayerShoot: at 0 a replayed remote shot only plays its
	/// sound, above 0 a bullet prefab is also spawned.
	/// </summary>
	public static int cachedGameQuality = 0;
	public static int updateToGameQuality = 0;

	/// <summary>
	/// Switches the client into map-editor mode: FixedUpdate then uploads changed map objects
	/// instead of the player state, the editor request methods only send while it is true,
	/// activateMenu and deActivateMenu leave the cursor alone, and newly joined players get a fixed
	/// height instead of the received one.
	/// </summary>
	public static bool isEditorServer = false;
	/// <summary>
	/// Overwritten by the "BA" message from the game room.
	/// </summary>
	public static bool allowEveryoneToEdit = true;
	
	
	/// <summary>
	/// How the current login is made; StartLoginConnection stores the chosen value in
	/// pioCurrentRoomConnectionType so that RestartLoginConnection can repeat the same kind of
	/// login after a failure.
	/// </summary>
	public enum pioCurrentRoomConnectionTypes
	{
		None,
		GuestLogin,
		KongregateLogin,
		SimpleLogin,
		SimpleRegisterLogin,
		SimplePasswordRecovery
	}
	[System.NonSerialized]
	public pioCurrentRoomConnectionTypes pioCurrentRoomConnectionType;
	
	/// <summary>
	/// Outcomes of login, room and list requests; each one goes through SetConnectionResults, which
	/// stores it in connectionResultType and moves the menu to the next screen or schedules a
	/// retry.
	/// </summary>
	public enum ConnectionResultTypes
	{
		None,
		ListRoomsSuccessful,
		ListRoomsFailed,
		RoomConnectionSucessful,
		RoomConnectionFailed,
		LoginConnectionSucessful,
		LoginConnectionFailed,
		LoginConnectionFailedRetrying,
		RegistrationFailed,
		PasswordRecoveryEmailed,
		PasswordRecoveryFailed,
		InfoRoomConnectionSuccessful,
		InfoRoomConnectionFailed
	}
	[System.NonSerialized]
	public ConnectionResultTypes connectionResultType;
	
	
	/// <summary>
	/// The server sends game modes as integers that are cast straight to this enum, so the member
	/// order is part of the protocol and must also match GameModeStringTypes and the three mode
	/// flag arrays built in Start.
	/// </summary>
	public enum GameModeTypes
	{
		NONE,
		SurvivalMMO,
		TDM,
		CTP,
		COOPSurvivalMMO,
		OFFLINE,
		TeamSurvivalMMO,
		FFA,
		TeamGunGame,
		WaveSurvival
	}
	/// <summary>
	/// Stays TDM until the game room's "AP" reply sets it from its second field.
	/// </summary>
	[System.NonSerialized]
	public static GameModeTypes currentGameMode = GameModeTypes.TDM;
	
	public enum GameTypes
	{
		NONE,
		FutureOpsOnline,
		ZombieOpsOnline,
		SoldierOpsOnline
	}
	
	public enum PlayerStateTypes
	{
		Idle,
		Shooting
	}
	/// <summary>
	/// Derived from isPlayerShooting by CheckPlayerState before each state send and transmitted as
	/// its integer value, so Idle is 0 and Shooting is 1.
	/// </summary>
	[System.NonSerialized]
	public static PlayerStateTypes currentPlayerState = PlayerStateTypes.Idle;
    /// <summary>
    /// Set by other scripts; FixedUpdate compares it with yourUpdatedIsShooting to decide whether a
    /// "2" state message is due.
    /// </summary>
    [System.NonSerialized]
	public static bool isPlayerShooting = false;
	
	/// <summary>
	/// One display name per GameModeTypes member, indexed by the enum's integer value: for example
	/// (int)GameModeTypes.CTP is 3, giving "Capture The Point".
	/// </summary>
	[System.NonSerialized]
	public static string[] GameModeStringTypes = {"None", "Survival MMO", "Team Deathmatch", "Capture The Point", "Co-op Mission", "Offline", "Team Survival MMO", "Free For All", "Team Gun Game", "Wave Survival"};
	/// <summary>
	/// Per-mode flags indexed like GameModeStringTypes; Start allocates all three arrays with
	/// GameModeStringTypes.Length entries and fills every index.
	/// </summary>
	[System.NonSerialized]
	public static bool[] gameModeAvailableTypes;
	[System.NonSerialized]
	public static bool[] gameModeDisplayTypes;
	[System.NonSerialized]
	public static bool[] gameModeIsHiddenTypes;

	[System.NonSerialized]
	public GameObject mapGuiDisplay;
	
	public GameObject PlayerVoicePrefab;
	
	public GameObject DeadSplashPrefab;
	
	private GameObject _DeadSplash;
	
	public GameObject allyBulletPrefab;
	/// <summary>
	/// Half-width in degrees of the random pitch and yaw spread added to each replayed remote shot
	/// in NetworkingPlayerShoot, so a bullet leaves within 1.5 degrees either side of the player's
	/// last received rotation.
	/// </summary>
	private float bulletConeAngle = 1.5f;
	public GameObject enemyBulletPrefab;
	
	/// <summary>
	/// Seconds between the FixedUpdate passes that replay a bullet for every remote player whose
	/// last known state is shooting; with 6, that pass fires once every six seconds, on top of
	/// shots replayed from damage and kill messages.
	/// </summary>
	[System.NonSerialized]
	public float bulletFrequency = 6f;
	/// <summary>
	/// Starts at -1 so the first FixedUpdate after joining already passes the Time.time check;
	/// afterwards it holds the time of the next replay pass.
	/// </summary>
	private float lastFireTime = -1f;
	
	/// <summary>
	/// Client returned by whichever PlayerIO login succeeded; every room list, room join and BigDB
	/// call goes through it, so those calls need a completed login.
	/// </summary>
	[System.NonSerialized]
	public PlayerIOClient.Client pioCurrentLoginClient;
	
	/// <summary>
	/// Indexed by the integer the server sends in the "BI" message, so that value must stay within
	/// 0 to 3.
	/// </summary>
	[System.NonSerialized]
	public string[] ItemTypesHealth = {"Pain Killers", "Antibiotics", "Money", "Money"};
	
	/// <summary>
	/// Indexed by the integer in the "BH" message, valid from 0 to 5.
	/// </summary>
	[System.NonSerialized]
	public string[] ItemTypesWeapons = {"Scar-H", "Scar-H Silenced", "Double Barreled Shotgun", "AWM Sniper", "WA 2000 Sniper", "Pistol"};
	
	/// <summary>
	/// Index 0 is passed with health items and index 1 with weapon items when the server reports an
	/// item's type.
	/// </summary>
	[System.NonSerialized]
	public string[] ItemClasses = {"Health", "Weapons"};
	
	public BuildTargetTypes currentBuildTarget;
	/// <summary>
	/// Static copy of the detected build target set in Start; unlike currentBuildTarget it keeps
	/// WebPlayerKongregate for web builds.
	/// </summary>
	public static BuildTargetTypes _currentBuildTarget = BuildTargetTypes.UnityEditor;
	public GameTypes currentGameType = GameTypes.FutureOpsOnline;
	/// <summary>
	/// Static copy of currentGameType made in Start.
	/// </summary>
	[System.NonSerialized]
	public static GameTypes _currentGameType = GameTypes.FutureOpsOnline;
	public IAPTargetTypes currentIAPTarget;
	/// <summary>
	/// Game id passed to every PlayerIO connect, register and password recovery call in
	/// StartLoginConnection.
	/// </summary>
	public string yourPlayerioGameID = "YourGameIDGoesHere";
	/// <summary>
	/// When true, CreateOrJoinRoomInfo points the PlayerIO client at a local development server;
	/// Start resets it to false.
	/// </summary>
	public bool forceDevServer;
	
	public bool thisVersionIsPremium;
	public static bool __thisVersionIsPremium = false;
	
	/// <summary>
	/// Static premium flag; Start copies thisVersionIsPremium into it, and assigning true also
	/// calls ExitManager.instance.ShowOptionalForceClose, so ExitManager must exist before Start
	/// runs on a premium build.
	/// </summary>
	public static bool _thisVersionIsPremium {
		get {
			return __thisVersionIsPremium;
		}
		set {
			__thisVersionIsPremium = value;
			if(__thisVersionIsPremium) {
				ExitManager.instance.ShowOptionalForceClose();
			}
		}
	}
	
	public bool _disableAds;
	
	/// <summary>
	/// Assigned from the "DA" message and from the player's stored "DA" value in CheckIfShowAds;
	/// setting it true also calls ExitManager.instance.ShowOptionalForceClose, and CheckIfShowAds
	/// only shows the startup ad while it is false.
	/// </summary>
	public bool disableAds {
		get {
			return _disableAds;
		}
		set {
			_disableAds = value;
			if(_disableAds) {
				ExitManager.instance.ShowOptionalForceClose();
			}
		}
	}
	
	/// <summary>
	/// Third field of the string passed to OnKongregateAPILoaded; sent with userid to
	/// KongregateConnect.
	/// </summary>
	private string gameAuthToken = string.Empty;
	
	/// <summary>
	/// While true, OnApplicationPause skips its whole disconnect and reconnect logic, so the app
	/// can lose focus during a purchase without dropping its rooms.
	/// </summary>
	public bool isPurchasing;
	
	/// <summary>
	/// Becomes true when an "AP" reply arrives from the voice room, or from a game room whose
	/// ScenePackageManager exists; most handlers ignore messages about other players, and the shot
	/// replay stays idle, until then.
	/// </summary>
	private bool receivedMyPlayerID;
	/// <summary>
	/// These three flags are set from network handlers and login code and acted on in the next
	/// Update, which clears each one before doing its work.
	/// </summary>
	[System.NonSerialized]
	private bool setSaveAccountInfo;
	[System.NonSerialized]
	private bool setMouseLock;
	[System.NonSerialized]
	private bool setMouseLockValue;
	[System.NonSerialized]
	private bool setGlobalMenuPosition;
	/// <summary>
	/// True between PlayerHasRespawned and SetDeadControls; every game or editor room join sets it
	/// false.
	/// </summary>
	[System.NonSerialized]
	public bool playerIsAlive;
	/// <summary>
	/// Lets the startup ad logic in SetConnectionResults run only on the first successful room
	/// list.
	/// </summary>
	private bool firstAdShown;
	
	/// <summary>
	/// Fixed name of the single info room every client joins; Start assigns it again, so an
	/// inspector value has no effect.
	/// </summary>
	[System.NonSerialized]
	public string serviceRoomName = "$service-room$";
	
	/// <summary>
	/// Room types passed to ListRooms and CreateJoinRoom, so the client only lists and joins rooms
	/// of exactly these types; infoServerVersion builds the info room type, "InfoV1001" with the
	/// default.
	/// </summary>
	public string serverVersionRoomTypeToJoin = "ServerV1009";
	public string serverVersionEditorRoomTypeToJoin = "EditorV1009";
	public string serverVersionVoiceRoomTypeToJoin = "ClanServerVoiceV1015";
	public int infoServerVersion = 1001;
	
	/// <summary>
	/// Empty means SceneLoaded and EditorLoaded create a new room; a name makes them join that room
	/// instead. Both join methods reset it to empty right after sending the request.
	/// </summary>
	[System.NonSerialized]
	public string roomNameToJoin = string.Empty;
	
	/// <summary>
	/// Same rule for VoiceLoaded: empty creates a voice room, otherwise OnlyJoinVoiceRoom joins the
	/// named one and clears it.
	/// </summary>
	[System.NonSerialized]
	public string voiceRoomNameToJoin = string.Empty;
	
	/// <summary>
	/// Updated with the sender of every "3" voice packet, including packets that are not played.
	/// </summary>
	[System.NonSerialized]
	public string usernameOfVoiceSpeaker = string.Empty;
	
	/// <summary>
	/// Login id: the first part of the web login string, "Guest" plus a random number for guests,
	/// or the typed username for account login and registration.
	/// </summary>
	[System.NonSerialized]
	public static string userid = string.Empty;
	
	[System.NonSerialized]
	public static string username = "Connecting";
	
	/// <summary>
	/// Team number from the game room; the tag, colour and team-icon code treat 1 as one side and
	/// any other number as the other side.
	/// </summary>
	public static int myTeamID = 0;
	public static int yourXP = 0;
	public static int yourXPNeededToLevel = 0;
	public static int _yourLevel = 0;
	
	/// <summary>
	/// Setting the level also refreshes the HUD account info when a HUDManager exists.
	/// </summary>
	public static int yourLevel {
		get {
			return _yourLevel;
		} 
		set {
			_yourLevel = value;
			if(HUDManager.instance != null) {
			
				HUDManager.instance.UpdateAccountInfo();
			}
		}
	}
	
	public static int userVirtualBalance = 0;
	public static int _userPremiumBalance = 0;
	
	/// <summary>
	/// The setter refreshes the balance display when a CustomizeManager exists; the "AQ" and "CE"
	/// handlers additionally call UpdateBalanceDisplay themselves, without that null check.
	/// </summary>
	public static int userPremiumBalance {
		get {
			return  _userPremiumBalance;
		}
		set {
			_userPremiumBalance = value;
			if(CustomizeManager.instance != null) {
				CustomizeManager.instance.UpdateBalanceDisplay();
			}
		}
	}
	
	/// <summary>
	/// Placeholder until SetConnectionResults copies the client's ConnectUserId after login; the
	/// "AP" reply from any room overwrites it again. Handlers compare incoming player ids with it
	/// to tell messages about you from messages about others.
	/// </summary>
	public static string yourPlayerID = "999999";
	/// <summary>
	/// Set when a game room sends its "AP" reply; OnApplicationPause only reconnects on resume once
	/// this is true.
	/// </summary>
	public static bool hasJoinedAGameAtleastOnce = false;
	public static bool joinedInfoRoom = false;
	
	
	[System.NonSerialized]
	public string gameModeName = "COOP MISSION";
	
	/// <summary>
	/// Set true only in the game and editor room success callbacks and false at the start of every
	/// join, pause, disconnect and kick; the game-room Send methods check it, so they do not run
	/// before a connection exists.
	/// </summary>
	public static bool joinedroom = false;
	public static bool joinedVoiceRoom = false;
	public static string currentVoiceRoomID = string.Empty;
	public static string mapNameToDownload = "The Docks";
	public static string mapNameToDisplay = "The Docks";
	
	/// <summary>
	/// Subtracted from the received Y of remote players before their models are placed or tweened,
	/// in the join and movement handlers.
	/// </summary>
	private float playerPrefabYOffsetToSubtract = 2.6f;
		
	/// <summary>
	/// Derived from the "Guest" prefix of the player id each time an "AP" reply or your own profile
	/// arrives.
	/// </summary>
	public static bool youAreAGuest = false;
	
	private string _gameServerCreator = string.Empty;
	/// <summary>
	/// Setting the creator id also recomputes isServerCreator by comparing it with yourPlayerID, so
	/// yourPlayerID must be current first; the "AP" handler sets the id before this. For example,
	/// with yourPlayerID "simpleA" a creator of "simpleA" makes you the creator and any other id
	/// clears it.
	/// </summary>
	public string gameServerCreator {
		get {
			return _gameServerCreator;
		} 
		set {
			_gameServerCreator = value;
			if (yourPlayerID == value)
			{
				isServerCreator = true;
			}
			else
			{
				isServerCreator = false;
			}
		}
	}
	
	private bool _isServerCreator = false;
	/// <summary>
	/// Each change refreshes the load and save buttons of whichever map windows currently exist.
	/// </summary>
	public bool isServerCreator {
		get {
			return _isServerCreator;
		} 
		set {
			_isServerCreator = value;
			if (MapWin.instance != null)
			{
				MapWin.instance.UpdateLoadSaveEnabled();
			}
			if (InGameMapWin.instance != null)
			{
				InGameMapWin.instance.UpdateLoadSaveEnabled();
			}
		}
	}
	
	public static bool isInAClan = false;
	public static bool isLoggedInAsGuest = false;
	
	/// <summary>
	/// Game room clan settings from the "BM" message; isClanServer is written by "BM" from either
	/// room, so the last room to send it decides its value.
	/// </summary>
	public static bool isClanServer = false;
	public static string gameServerClanID = string.Empty;
	public static string gameServerClanTag = string.Empty;
	public static string gameServerClanName = string.Empty;
	public static int gameServerMaxPerGroup = 0;
	
	
	/// <summary>
	/// Voice room clan settings; isClanVoiceServer comes from the voice room's "AP" reply and the
	/// other fields from a voice-room "BM" message.
	/// </summary>
	public static bool isClanVoiceServer = false;
	public static string voiceServerClanID = string.Empty;
	public static string voiceServerClanTag = string.Empty;
	public static string voiceServerClanName = string.Empty;
	public static int voiceServerMaxPerGroup = 0;
	
	/// <summary>
	/// Server-supplied ranges replaced by the "BD" and "BC" messages; 500 and 325 apply until they
	/// arrive.
	/// </summary>
	[System.NonSerialized]
	public static int playerSeeDistance = 500;
	[System.NonSerialized]
	public static int playerShootDistance = 325;
	
	
	public static int _yourPing = 0;
	/// <summary>
	/// Set from the game room's "AR" message; Update derives the respawn delay from it, and the
	/// setter refreshes the HUD.
	/// </summary>
	public static int yourPing {
		get {
			return _yourPing;
		} 
		set {
			_yourPing = value;
			if(HUDManager.instance != null) {
			
				HUDManager.instance.UpdateAccountInfo();
			}
		}
	}
	public static int yourVoicePing = 0;
	/// <summary>
	/// Three room slots indexed by NetRoomType and filled in Awake; a slot's connection stays null
	/// until its room is joined, and FixedUpdate skips message handling for such slots.
	/// </summary>
	[System.NonSerialized]
	public NetRoom[] netRooms = new NetRoom[3];
	
	/// <summary>
	/// Respawn timing used by Update: while allowedToSpawn is false, spawnTimeLeft counts down to
	/// lastSpawnTime, and spawnFrequency also feeds the state send interval in SetNetUpdateAddon.
	/// </summary>
	public static float spawnFrequency = 6f;
	public static float lastSpawnTime = -1f;
	public static bool allowedToSpawn = true;
	public static float spawnTimeLeft = 0f;
	
	/// <summary>
	/// Recomputed as players.Count after each join, leave and reset, so it counts the local player
	/// once the local profile has been added.
	/// </summary>
	public static int totalPlayers = 1;
	
	public static string voiceServerCreator = string.Empty;
	public static string yourInviteClanID = string.Empty;
	public static string yourInviteClanName = string.Empty;
	public static string yourApplicationClanID = string.Empty;
	public static string yourClanID = string.Empty;
	public static int yourClanRank = 0;
	public static string yourClanName = string.Empty;
	public static string yourClanTag = string.Empty;
	public static int yourVoiceGroupID = 1;
	public static string yourClanCreator = string.Empty;
	public static int yourClanVoiceServers = 0;
	public static int yourClanVoiceServersRank = 0;
	public static int yourClanGameServers = 0;
	public static int yourClanGameServersRank = 0;
	
	public static string yourProfileDescription = string.Empty;
	
	public static string yourCurrentGameServer = string.Empty;
	public static string yourCurrentGameServerMode = string.Empty;
	public static string yourCurrentGameServerMap = string.Empty;
	public static string yourCurrentVoiceServer = string.Empty;
	
	public static int yourProfileUpdatesAvailable = 0;
	public static int yourClanUpdatesAvailable = 0;
	
	
	public static string profileClanID = string.Empty;
	public static string profileClanCreator = string.Empty;
	public static string profileClanName = string.Empty;
	public static string profileClanTag = string.Empty;
	public static string profileClanDescription = string.Empty;
	public static string profileClanWebSite = string.Empty;
	public static int profileClanVoiceServers = 0;
	public static int profileClanGameServers = 0;
	public static int profileClanTotalMembers = 0;
	public static int profileClanMaximumMembers = 0;
	public static string profileClanDate = string.Empty;
	public static int profileClanTotalKills = 0;
	public static int profileClanTotalDeaths = 0;
	
	public static string clanSearchStart = string.Empty;
	/// <summary>
	/// Search bounds sent with the "ZG" alphabetical clan list request.
	/// </summary>
	public static string clanSearchEnd = "0";
	
	public static string[] PermissionRankTypes = {"None","Recruit","Member","Recruiter","Moderator","Administrator","Leader","Head","Co-Founder","Founder"};
	
	public static string[] AlphabetArray = {string.Empty, "0", "A", "B", "C", "D", "E", "F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
	
	
	public static bool allowClanCreationButton = true;
	
	public static bool showProfiles = false;
	
	
	
	/// <summary>
	/// Clan lists from the info room: clanList, clanListTotalMembers and clanApplicationsList are
	/// keyed by arrival position 0, 1, 2 and so on, while the online and offline member lists use
	/// each name as both key and value. Each handler clears its dictionary before filling it.
	/// </summary>
	public static Dictionary<int,string> clanList = new Dictionary<int,string>();
	public static Dictionary<int,int> clanListTotalMembers = new Dictionary<int,int>();
	public static Dictionary<int,string> clanApplicationsList = new Dictionary<int,string>();
	public static Dictionary<string,string> clanMembersListOnline = new Dictionary<string,string>();
	public static Dictionary<string,string> clanMembersListOffline = new Dictionary<string,string>();

	/// <summary>
	/// Game room players keyed by player id, the local player included after the "AP" reply. Remote
	/// entries own the spawned model, its rigidbody tweens and its components; the leave handler
	/// and PreResetGameVariables kill the tweens and destroy the object before removing entries.
	/// </summary>
	public static Dictionary<string,PlayerProfile> players = new Dictionary<string,PlayerProfile>();
	/// <summary>
	/// Profiles from "BV" replies, keyed by player id and reused on later replies; cleared by
	/// PreResetVoiceServerVariables and PreResetInfoVariables.
	/// </summary>
	public static Dictionary<string,PlayerProfile> extendedPlayerProfiles = new Dictionary<string,PlayerProfile>();
	
	public static int totalVoicePlayers = 1;
	/// <summary>
	/// Voice room players keyed by id; each remote entry's GameObject is named id plus "Voice",
	/// which is how the leave and reset code finds it.
	/// </summary>
	public static Dictionary<string,PlayerProfile> voicePlayers = new Dictionary<string,PlayerProfile>();
	
	/// <summary>
	/// Set when a game or editor room join succeeds and shown as a mini event once the matching
	/// "AP" reply arrives.
	/// </summary>
	private string loginMiniEventMessage = string.Empty;
	
	public static int kickVoteRequests = 2;
	public static int banVoteRequests = 2;
	public static int languageFlagRequests = 4;
	public static int hackingFlagRequests = 2;
	public static int kickRankRequired = 4;
	public static int banIPRankRequired = 5;
	
	/// <summary>
	/// Slots filled by SceneSetup from objects tagged CapturePoint whose names are their slot
	/// numbers; the "AN" handler reads one value per non-null slot.
	/// </summary>
	[System.NonSerialized]
	public GameObject[] capturePoints = new GameObject[5];
	[System.NonSerialized]
	public int cpAmountToUpdate = 100;
	
	public static int alliedOutpostSafeDistance = 220;
	public static float closestOutpostDistance = 0f;
	public static float _closestOutpostDistanceDisplayed = 0f;
	/// <summary>
	/// The setter refreshes the HUD safe-distance display when a HUDManager exists.
	/// </summary>
	public static float closestOutpostDistanceDisplayed { 
		get {
			return _closestOutpostDistanceDisplayed;
		} 
		set {
			_closestOutpostDistanceDisplayed = value;
			if(HUDManager.instance != null) {
			
				HUDManager.instance.UpdateSafeDistanceDisplay();
			}
		}
	}
	
	/// <summary>
	/// Send rate value passed to SetNetUpdateAddon; Start applies the default of 10.
	/// </summary>
	public static int nethz = 10;
	/// <summary>
	/// Earliest Time.time at which FixedUpdate may send the next local state; advanced by
	/// netUpdateAddon after each non-editor send check.
	/// </summary>
	private float lastPlayerStateUpdateTime;
	
	/// <summary>
	/// Seconds between local state send checks, computed by SetNetUpdateAddon.
	/// </summary>
	public static float netUpdateAddon = 1f;
	public static float netUpdateAddonTotal = 1f;
	
	private int tickTock = 5;
	
	public static bool useEnumMessageNames = false;
	
	/// <summary>
	/// Last position, rotation and shooting flag sent to the game room, rounded like the sent
	/// values; FixedUpdate compares current values with them to choose between a full "0" update, a
	/// "2" state update or nothing.
	/// </summary>
	private Vector3 yourUpdatedPosition = new Vector3(0f,0f,0f);
	private Vector3 yourUpdatedRotation = new Vector3(0f,0f,0f);
	private bool yourUpdatedIsShooting = true;
	
	private string msgTypeInUpdate = string.Empty;
	private int msgIntInUpdate = 999;
	private string msgTypeInFixedUpdate = string.Empty;
	private int msgIntInFixedUpdate = 999;
	
	/// <summary>
	/// Scratch values reused by NetworkingPlayerShoot for each replayed bullet.
	/// </summary>
	private Quaternion coneRandomRotation;
	private GameObject go;
	private Vector3 bulletSpawnPosition;
	
	public static bool _aiming = false;
	/// <summary>
	/// Assigning hides the crosshair while aiming and shows the holographic HUD crosshair instead;
	/// both managers must exist because neither is null-checked here.
	/// </summary>
	public static bool aiming {
		get {
			return _aiming;
		} 
		set {
			_aiming = value;
			
			CrossHairManager.instance.ShowCrossHair(!value);
			HUDManager.instance.ShowCrossHairHoloHud(value);
		}
	}
	
	private GameObject weaponCamera;
	
	/// <summary>
	/// True from the "BT" round-end message until ReadyForNextRound; while set, team titles and
	/// player scores are frozen and SetDeadControls returns to the final scoreboard instead of the
	/// deploy screen.
	/// </summary>
	[System.NonSerialized]
	public bool showingFinalScoreboard;
	/// <summary>
	/// Winning team number from the first field of "BT".
	/// </summary>
	[System.NonSerialized]
	public int finalWinningTeam;
	
	
	/// <summary>
	/// Disconnects or reconnects when the app loses or regains focus; Update also calls it with
	/// true before quitting on a mobile back press. Builds whose instance currentBuildTarget is
	/// WebPlayerOther, and purchases in progress, skip everything because deviceMenuConfirmed is
	/// cleared for them.
	/// </summary>
	void OnApplicationPause(bool pause)
    {
		bool deviceMenuConfirmed = true;
		if(this.currentBuildTarget == BuildTargetTypes.WebPlayerOther)
		{
			deviceMenuConfirmed = false;
		}
		if(isPurchasing)
		{
			deviceMenuConfirmed = false;
		}
		if(deviceMenuConfirmed)
		{
	        // On pause the joined flags drop first so the guarded Send methods stop using the
	        // connections, then each room that has a connection is disconnected and the local
	        // player is killed and sent back to the server list screen.
	        if (pause == true) {
	        	joinedroom = false;
				joinedVoiceRoom = false;
				joinedInfoRoom = false;
				
				if (netRooms[NetRoomType.Game].connection != null) {
					netRooms[NetRoomType.Game].connection.Disconnect();
				}
				if (netRooms[NetRoomType.Voice].connection != null) {
					netRooms[NetRoomType.Voice].connection.Disconnect();
				}
				if (netRooms[NetRoomType.Info].connection != null) {
					netRooms[NetRoomType.Info].connection.Disconnect();
				}
			
				//Force kill right away
	            if(GlobalPlayerHealth.instance != null) {
					GlobalPlayerHealth.instance.Die();
				}
				SetDeadControls();
				
	           	gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
				gameManagerMenu.loginTitleMessage = "Retrieving Server List";
				gameManagerMenu.processingMessage = "Retrieving Server List";
				
				if(_currentBuildTarget == BuildTargetTypes.AndroidNook)
				{
					//Force close hack, because OnApplicationQuit will not execute
					Application.Quit();
				}
				
				MenuManager.instance.NewPopUp("Disconnected from servers because the game closed");
	        } else if(hasJoinedAGameAtleastOnce) {
				//Force kill right away
	            if(GlobalPlayerHealth.instance != null) {
					GlobalPlayerHealth.instance.Die();
				}
				SetDeadControls();
	            // Rebuilds the info connection; its success handler lists the game servers again.
	            // This resume path runs only once a game has been joined since start.
	            CreateOrJoinRoomInfo();
	        }
		}
    }
	
	void Awake() {
		instance = this;
		// Keeps mobile screens from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// The slot order is fixed: each room sits at the index of its NetRoomType, and every Send
		// call indexes netRooms by that type.
		netRooms[NetRoomType.Game] = new NetRoom();
		netRooms[NetRoomType.Voice] = new NetRoom();
		netRooms[NetRoomType.Info] = new NetRoom();
		netRooms[NetRoomType.Game].netRoomType = NetRoomType.Game;
		netRooms[NetRoomType.Voice].netRoomType = NetRoomType.Voice;
		netRooms[NetRoomType.Info].netRoomType = NetRoomType.Info;
	}
	
	/// <summary>
	/// Copies inspector settings into statics, sets the send rate, initialises DOTween, detects the
	/// store build, builds the game mode tables, restores saved login fields and prepares ads. The
	/// menu reference cached midway is needed by everything after it.
	/// </summary>
	void Start() {
		_thisVersionIsPremium = thisVersionIsPremium;
		_currentGameType = currentGameType;
		
		// With the default nethz of 10 and spawnFrequency of 6 this gives a send interval of 1 /
		// 16 = 0.0625 seconds.
		SetPlayerStateUpdateSpeed(nethz);
		lastPlayerStateUpdateTime = Time.time;
		
		// DOTween starts without recycling or safe mode, logs only errors and reserves capacity
		// for 50 tweeners and 5 sequences; the remote movement tweens in FixedUpdate run on it.
		DOTween.Init(false, false, LogBehaviour.ErrorsOnly).SetCapacity(50, 5);
		
		//Detect the store from the device model
		if(currentBuildTarget == BuildTargetTypes.AndroidGooglePlay) {
			// Lower-casing plus the case-insensitive compare means any capitalisation of a prefix
			// matches: a model starting with "amazon" becomes AndroidAmazon, one starting with
			// "bn" or the longer prefix becomes AndroidNook.
			if(SystemInfo.deviceModel.ToLower().StartsWith("amazon", System.StringComparison.OrdinalIgnoreCase)) {
				currentBuildTarget = BuildTargetTypes.AndroidAmazon;
			} else if(SystemInfo.deviceModel.ToLower().StartsWith("bn", System.StringComparison.OrdinalIgnoreCase) || SystemInfo.deviceModel.ToLower().StartsWith("Barnes & Noble", System.StringComparison.OrdinalIgnoreCase)) {
				currentBuildTarget = BuildTargetTypes.AndroidNook;
			} else if(currentBuildTarget != BuildTargetTypes.AndroidOther) {
				currentBuildTarget = BuildTargetTypes.AndroidGooglePlay;
			}
		}
		// Published after device detection but before the web remap below, so for web builds the
		// static keeps WebPlayerKongregate while the instance field ends up as AndroidGooglePlay.
		_currentBuildTarget = currentBuildTarget;
		
		if(_currentBuildTarget == BuildTargetTypes.AndroidOther || _currentBuildTarget == BuildTargetTypes.AndroidAmazon || _currentBuildTarget == BuildTargetTypes.AndroidNook) {
			allowBloodEffects = false;
		}
		
		_unityEditorController = unityEditorController;
		
		if(currentBuildTarget == BuildTargetTypes.WebPlayerKongregate) {
			currentBuildTarget = BuildTargetTypes.AndroidGooglePlay;
		}
		
		// Only SurvivalMMO, TDM, CTP and COOPSurvivalMMO, indices 1 to 4, are marked available.
		gameModeAvailableTypes = new bool[GameModeStringTypes.Length];
		gameModeAvailableTypes[0] = false;
		gameModeAvailableTypes[1] = true;
		gameModeAvailableTypes[2] = true;
		gameModeAvailableTypes[3] = true;
		gameModeAvailableTypes[4] = true;
		gameModeAvailableTypes[5] = false;
		gameModeAvailableTypes[6] = false;
		gameModeAvailableTypes[7] = false;
		gameModeAvailableTypes[8] = false;
		gameModeAvailableTypes[9] = false;
		
		// Every mode except NONE is marked for display.
		gameModeDisplayTypes = new bool[GameModeStringTypes.Length];
		gameModeDisplayTypes[0] = false;
		gameModeDisplayTypes[1] = true;
		gameModeDisplayTypes[2] = true;
		gameModeDisplayTypes[3] = true;
		gameModeDisplayTypes[4] = true;
		gameModeDisplayTypes[5] = true;
		gameModeDisplayTypes[6] = true;
		gameModeDisplayTypes[7] = true;
		gameModeDisplayTypes[8] = true;
		gameModeDisplayTypes[9] = true;
		
		// NONE and OFFLINE, indices 0 and 5, are the only hidden modes.
		gameModeIsHiddenTypes = new bool[GameModeStringTypes.Length];
		gameModeIsHiddenTypes[0] = true;
		gameModeIsHiddenTypes[1] = false;
		gameModeIsHiddenTypes[2] = false;
		gameModeIsHiddenTypes[3] = false;
		gameModeIsHiddenTypes[4] = false;
		gameModeIsHiddenTypes[5] = true;
		gameModeIsHiddenTypes[6] = false;
		gameModeIsHiddenTypes[7] = false;
		gameModeIsHiddenTypes[8] = false;
		gameModeIsHiddenTypes[9] = false;
		
		gameManagerMenu = GameManagerMenu.thisInstance;
		serviceRoomName = "$service-room$";
		
		joinedroom = false;
		joinedVoiceRoom = false;
		
		yourUpdatedRotation = yourUpdatedRotation * 0f;
		gameManagerMenu.chatIsVisible = false;
		// Starts with the menu active: cursor unlocked and any Player object frozen.
		activateMenu();
		
		// Restores what SaveAccountInformation stored; the password field comes back empty unless
		// it was saved with both saveUserName and autoLogin on.
		gameManagerMenu.usernameInputField = PlayerPrefs.GetString("usernameInputField");
		gameManagerMenu.passwordInputField = PlayerPrefs.GetString("passwordInputField");
		gameManagerMenu.saveUserName = PlayerPrefsX.GetBool("saveUserName");
		gameManagerMenu.autoLogin = PlayerPrefsX.GetBool("autoLogin");
		LoginManager.instance.UpdateUserInfo();
		
		forceDevServer = false;
		
		// Web builds ask the hosting page's API to load and call back OnKongregateAPILoaded, which
		// starts the login; every other build shows the login screen whatever autoLogin says.
		if(_currentBuildTarget == BuildTargetTypes.WebPlayerKongregate) {
			Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('PlayerIOSettings', 'OnKongregateAPILoaded');};");
		} else if(gameManagerMenu.autoLogin) {
			gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
		} else {
			gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
		}
		
		// Interstitials are cached only for non-premium builds, while the rewarded video is cached
		// for every build.
		if(!thisVersionIsPremium) {
			Chartboost.cacheInterstitial(CBLocation.Startup);
			Chartboost.cacheInterstitial(CBLocation.LevelComplete);
		}
		Chartboost.cacheRewardedVideo(CBLocation.IAPStore);
	}
	
	/// <summary>
	/// Three jobs in order: replay bullets for shooting remote players, drain and dispatch every
	/// connected room's message queue, then send the local state or editor changes once the send
	/// interval has passed.
	/// </summary>
	void FixedUpdate() {
		// The replay pass needs your id and a joined game room, and runs at most once per
		// bulletFrequency seconds.
		if(receivedMyPlayerID && joinedroom && Time.time > lastFireTime) {
			foreach (KeyValuePair<string, PlayerProfile> entry in players) {
				if (yourPlayerID != entry.Key && receivedMyPlayerID) {
					//Update other players vehicles
					if(entry.Value.playerStateShooting == 1) {
						NetworkingPlayerShoot(entry.Key);
					}
				}
			}
		
			lastFireTime = Time.time + bulletFrequency;
		}
		
		// Messages from all three rooms share this one switch; a code only behaves differently per
		// room where the case tests room.netRoomType.
		foreach(NetRoom room in netRooms) {
			if(room.connection != null) {
				foreach(Message m in room.msgList) {
					switch(m.Type) {
					// Shows the first string field as a popup.
					case "DC":
						//player not found on server
						MenuManager.instance.NewPopUp(m.GetString(0));
						break;
					// Same code as BuyPremiumCurrency's request; the third field is the text
					// shown.
					case "CG":
						MenuManager.instance.NewPopUp(m.GetString(2));
						break;
					// Assigning through the property also shows the force-close option when the
					// value is true.
					case "DA":
						//disable ads
						Debug.Log((m.GetBoolean(0)));
						disableAds = m.GetBoolean(0);
						break;
					// Same code as BuyCharacter's request: field 0 is the character id, 1 the
					// success flag, 2 the message. On success the matching prefab entry is marked
					// owned before the customizer refreshes; either way the customizer is redrawn
					// and the message shown.
					case "CD":
						Debug.Log(m.GetString(2));
						GameManagerMenu.thisInstance.loginTitleMessage = m.GetString(2);
						if(m.GetBoolean(1)) {
							CharacterObjects.instance.GetCharacterObjectPrefabByID(m.GetLong(0)).isOwned = true;
							CharacterCustomizer.instance.UpdateCharacterCustomizer();
							MenuManager.instance.NewPopUp(m.GetString(2));
						} else {
							CharacterCustomizer.instance.UpdateCharacterCustomizer();
							MenuManager.instance.NewPopUp(m.GetString(2));
						}
						break;
					// A model change: field 0 id, 1 character id, 2 hex colour. Your own echo is
					// only logged, and a remote player is rebuilt only once their model has a
					// vehicle manager.
					case "CA":
						//change other players in game model 
						string modelPlayerID = m.GetString(0);
						if(modelPlayerID == yourPlayerID) {
							Debug.Log("SetCharacterColor self");
						} else if(players.ContainsKey(modelPlayerID) && players[modelPlayerID].playerNetworkVehicleManager != null) {
							Debug.Log("SetCharacterColor other");
							ChangeCharacterModel(modelPlayerID, m.GetLong(1), ColorUtils.HexToColor(m.GetString(2)));
						}
						break;
					// Same code as RequestCurrentCharacterModel's request; current and saved id
					// and colour are set alike, so the customizer starts with no unsaved change.
					case "CC":
						//get current character "model/color" your have chosen
						CharacterCustomizer.instance.currentCharacterID = m.GetLong(0);
						CharacterCustomizer.instance.savedCharacterID = m.GetLong(0);
						CharacterCustomizer.instance.currentColor = ColorUtils.HexToColor(m.GetString(1));
						CharacterCustomizer.instance.savedColor = ColorUtils.HexToColor(m.GetString(1));
						 break;
					case "BW":
						//builder map cleared out and new map to be built
						if(BuilderManager.instance != null) {
							BuilderManager.instance.ClearMap();
						}
						break;
					// Same code as SetMap's request; loads the given map id in the current game
					// when a loader exists.
					case "15":
						//Set current server to custom map id
						if(InGameCustomMapLoader.instance != null) {
							InGameCustomMapLoader.instance.InGameLoadMap(m.GetLong(0));
						}
						break;
					// Same code as SaveMap's request: rewrites the current map profile's id, name,
					// mode, visibility and builder version without touching placed objects.
					// MapWin.instance is used without a null check, so it must exist whenever a
					// BuilderManager does.
					case "14":
						//get all map objects from servers map database, but dont place objects
						if(BuilderManager.instance != null) {
							BuilderManager.instance.ClearCurrentMapProfile();
							BuilderManager.instance.currentMapProfile.mapID = m.GetLong(0);
							BuilderManager.instance.currentMapProfile.mapName = m.GetString(1);
							BuilderManager.instance.currentMapProfile.mapGameMode = (GameModeTypes)m.GetInt(2);
							BuilderManager.instance.currentMapProfile.mapIsPublic = m.GetBoolean(3);
							BuilderManager.instance.currentMapProfile.mapBuilderVer = m.GetInt(4);
						
							if(MapWin.instance.currentSubContent == BuilderMapWinSubContent.Main) {
								MapWin.instance.UpdateMainDisplay();
							}
						}
						break;
					// Same as "14" except the placed objects are cleared first and the map is
					// marked as no longer new; the same MapWin rule applies.
					case "16":
						//get all map objects from servers map database and place map objects
						if(BuilderManager.instance != null) {
							BuilderManager.instance.ClearMap();
							BuilderManager.instance.currentMapProfile.mapID = m.GetLong(0);
							BuilderManager.instance.currentMapProfile.mapName = m.GetString(1);
							BuilderManager.instance.currentMapProfile.mapGameMode = (GameModeTypes)m.GetInt(2);
							BuilderManager.instance.currentMapProfile.mapIsPublic = m.GetBoolean(3);
							BuilderManager.instance.currentMapProfile.mapBuilderVer = m.GetInt(4);
							
							BuilderManager.instance.currentMapIsNew = false;
							
							if(MapWin.instance.currentSubContent == BuilderMapWinSubContent.Main) {
								MapWin.instance.UpdateMainDisplay();
							}
						}
						break;
					// Door and key objects are looked up by the name in field 0; a name with no
					// matching object is ignored.
					case "10":
						//Open doors
						GameObject doorObject = GameObject.Find(m.GetString(0));
						if(doorObject) {
							doorObject.SendMessage("OpenDoor");
						}
						break;
					case "11":
						//Pick up key
						GameObject keyObject = GameObject.Find(m.GetString(0));
						if(keyObject) {
							keyObject.SendMessage("CollectCard");
						}
						break;
					// The builder cases from here to "BZ" each update one map object addressed by
					// the long id in field 0, and do nothing while no BuilderActions exists.
					case "AY":
						//Update Object Name
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.UpdateMapObjectName(m.GetLong(0), m.GetString(1), true);
						}
						break;
					case "BA":
						//Update allow everyone to edit
						allowEveryoneToEdit = m.GetBoolean(0);
						break;
					case "AX":
						//Update Object Position
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.UpdateMapObjectPosition(m.GetLong(0), m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
						}
						break;
					case "AW":
						//Update Object Rotation
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.UpdateMapObjectRotation(m.GetLong(0), m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
						}
						break;
					case "AZ":
						//Update Object IsLocked
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.UpdateMapObjectIsLocked(m.GetLong(0), m.GetBoolean(1));
						}
						break;
					case "d":
						//Update Object HasRoofAccess
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.SetHasRoofAccess(m.GetLong(0), m.GetBoolean(1));
						}
						break;
					case "BF":
						//Update floor levels
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.UpdateFloorLevels(m.GetLong(0), m.GetInt(1));
						}
						break;
					// Fields are forwarded to AddMapObject in their received order, so its
					// parameter order must match the server's field order.
					case "BZ":
						//Add 1 object to map
						if(BuilderActions.instance != null) {
	                		BuilderActions.instance.AddMapObject(m.GetLong(0), 
								m.GetString(1), 
								m.GetInt(2), 
								m.GetBoolean(3), 
								m.GetInt(4), 
								m.GetBoolean(5), 
								m.GetFloat(6), 
								m.GetFloat(7), 
								m.GetFloat(8), 
								m.GetFloat(9));
						}
						break;
					case "BP":
						//Delete 1 object from map
						if(BuilderManager.instance != null) {
							BuilderManager.instance.DeleteSpecificMapObject(m.GetLong(0));
						}
						break;
					case "BK":
						//Parse map from code, not used, this is used on global load map
						break;
					// Rebuilt from scratch on each reply: three ids received land under keys 0, 1
					// and 2, and entries from an older, longer list are gone.
					case "XF":
						//Received clan "applications" list of playerIDs
						clanApplicationsList.Clear();
						for (int index = 0; index < m.Count; index++) {
							clanApplicationsList[index] = m.GetString((uint)index);
						}
						break;
					// Results of AcceptClanApplication and DenyClanApplication: the message is
					// shown and, on success, the applications list is requested again so the
					// handled entry disappears.
					case "ZU":
						//accept clan application
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						if (m.GetBoolean(1) == true) {
							RequestClanApplications();
						}
						break;
					case "ZV":
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						if (m.GetBoolean(1) == true) {
							RequestClanApplications();
						}
						break;
					// Clan profile reply with fields 0 to 12 in the order assigned below; it also
					// switches the profile view on.
					case "BX":
						//clan profile display
						showProfiles = true;
						profileClanID = m.GetString(0);
						profileClanCreator = m.GetString(1);
						profileClanName = m.GetString(2);
						profileClanTag = m.GetString(3);
						profileClanDescription = m.GetString(4);
						profileClanWebSite = m.GetString(5);
						profileClanVoiceServers = m.GetInt(6);
						profileClanGameServers = m.GetInt(7);
						profileClanTotalMembers = m.GetInt(8);
						profileClanMaximumMembers = m.GetInt(9);
						profileClanDate = m.GetString(10);
						profileClanTotalKills = m.GetInt(11);
						profileClanTotalDeaths = m.GetInt(12);
						break;
					// Same code as ApplyToClan's request; only the message is shown.
					case "ZD":
						//apply to clan
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;					
					// XE carries clan names and XD member counts, both keyed by position, so the
					// two lists line up only by index.
					case "XE":
						//Receive Clan List
						clanList.Clear();
						for (int index = 0; index < m.Count; index++) {
							clanList[index] = m.GetString((uint)index);
						}
						break;
					case "XD":
						//Receive Clan List Total Members
						clanListTotalMembers.Clear();
						for (int index = 0; index < m.Count; index++) {
							clanListTotalMembers[index] = m.GetInt((uint)index);
						}
						break;
					case "BD":
						//Receive Server Player See Distance
						playerSeeDistance = m.GetInt(0);
						break;
					case "BC":
						//Receive Server Player Shoot Distance
						playerShootDistance = m.GetInt(0);
						break;
					// Clan status of the sending room: field 0 flag, 1 id, 2 tag, 3 name, 4
					// maximum per group.
					case "BM":
						//Receive Server Clan Status
						if (room.netRoomType == NetRoomType.Voice) {
							isClanServer = m.GetBoolean(0);
							voiceServerClanID = m.GetString(1);
							voiceServerClanTag = m.GetString(2);
							voiceServerClanName = m.GetString(3);
							voiceServerMaxPerGroup = m.GetInt(4);
						} else {
							isClanServer = m.GetBoolean(0);
							gameServerClanID = m.GetString(1);
							gameServerClanTag = m.GetString(2);
							gameServerClanName = m.GetString(3);
							gameServerMaxPerGroup = m.GetInt(4);
						}
						break;
					// Answers with an empty "J" on the same room.
					case "J":
						//say hello when you connect
						room.connection.Send("J");
						break;
					// Only the game room's ping is shown; an "AR" from another room is ignored.
					case "AR":
						//get ping from server to display on HUD
						if(room.netRoomType == NetRoomType.Game) {
							yourPing = m.GetInt(0);
						}
						break;
					// Voice group changes: your own group id updates when the id is yours, and a
					// known voice player's group updates too.
					case "AL":
						//get group assignment from server to display on VoiceController
						if(room.netRoomType == NetRoomType.Voice) {
							if(m.GetString(0) == yourPlayerID) {
								yourVoiceGroupID = m.GetInt(1);
							}
							if(voicePlayers.ContainsKey(m.GetString(0))) {
								voicePlayers[m.GetString(0)].groupID = m.GetInt(1);
							}
						}
						break;
					// Results of the clan, game server and voice server promote and demote
					// requests, which use the same codes; each only shows the text from field 0.
					case "ZH":
						//clan promote
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					case "ZI":
						//clan demote
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					case "ZJ":
						//clan server promote
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					case "ZK":
						//clan server demote
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					case "ZL":
						//clan voice promote
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					case "ZM":
						//clan voice demote
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					// Member names are both key and value, so a repeated name collapses into one
					// entry.
					case "XB":
						//received your clan members online display on profile
						showProfiles = true;
						clanMembersListOnline.Clear();
						for (uint index = 0; index < m.Count; index++) {
							clanMembersListOnline[m.GetString(index)] = m.GetString(index);
						}
						break;
					case "XC":
						//received your clan members offline display on profile
						showProfiles = true;
						clanMembersListOffline.Clear();
						for (uint index = 0; index < m.Count; index++) {
							clanMembersListOffline[m.GetString(index)] = m.GetString(index);
						}
						break;
					// Same code as CreateClan's request: on success you are marked as in a clan,
					// the create button is hidden and the clan menu opens; on failure the button
					// stays available.
					case "ZZ":
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						if (m.GetBoolean(1) == true) {
							isInAClan = true;
							allowClanCreationButton = false;
							gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMenu;
						} else {
							allowClanCreationButton = true;
						}
						break;
					// Same code as AcceptInviteToClan's request: on success the clan menu opens
					// and the create button is hidden.
					case "ZW":
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						if (m.GetBoolean(1) == true) {
							gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ClanMenu;
							allowClanCreationButton = false;
						}
						break;
					case "ZX":
						//kicked from clan ZX is targetID
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						break;
					// On success the member lists and your clan id are cleared so the profile
					// stops showing the old clan.
					case "XA":
						//left clan string param0 is message for player and param 1 is true/false if false string param0 = generic error message
						gameManagerMenu.loginTitleMessage = m.GetString(0);
						if (m.GetBoolean(1) == true) {
							clanMembersListOnline.Clear();
							clanMembersListOffline.Clear();
							yourClanID = string.Empty;
							allowClanCreationButton = true;
						}
						break;
					// Profile reply for any player. Fields 0 to 16 and 26 to 29 fill the cached
					// profile and, for your own id, the your* statics too, plus fields 30 and 31;
					// fields 17 to 25 are kill, death and moderation counters kept only in the
					// cached profile.
					case "BV":
						//request player profile
						showProfiles = true;
						if (yourPlayerID == m.GetString(0)) {
							youAreAGuest = m.GetBoolean(1);
							yourInviteClanID = m.GetString(2);
							yourInviteClanName = m.GetString(3);
							yourApplicationClanID = m.GetString(4);
							yourClanID = m.GetString(5);
							yourClanRank = m.GetInt(6);
							yourClanGameServersRank = m.GetInt(7);
							yourClanVoiceServersRank = m.GetInt(8);
							yourClanName = m.GetString(9);
							yourClanTag = m.GetString(10);
							yourClanCreator = m.GetString(11);
							yourClanVoiceServers = m.GetInt(12);
							yourClanGameServers = m.GetInt(13);
							yourProfileDescription = m.GetString(14);
							yourLevel = m.GetInt(15);
							yourXP = m.GetInt(16);
							yourCurrentGameServer = m.GetString(26);
							yourCurrentGameServerMode = m.GetString(27);
							yourCurrentGameServerMap = m.GetString(28);
							yourCurrentVoiceServer = m.GetString(29);
							yourProfileUpdatesAvailable = m.GetInt(30);
							yourClanUpdatesAvailable = m.GetInt(31);
						}
						
						// An existing cached profile is reused, so references to it stay valid
						// while every field is overwritten.
						if (!extendedPlayerProfiles.ContainsKey(m.GetString(0))) {
							extendedPlayerProfiles[m.GetString(0)] = new PlayerProfile();
						} 
						
						extendedPlayerProfiles[m.GetString(0)].playerID = m.GetString(0);
						extendedPlayerProfiles[m.GetString(0)].playerName = m.GetString(0);
						extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = m.GetBoolean(1);
						extendedPlayerProfiles[m.GetString(0)].playerInviteClanID = m.GetString(2);
						extendedPlayerProfiles[m.GetString(0)].playerInviteClanName = m.GetString(3);
						extendedPlayerProfiles[m.GetString(0)].playerApplicationClanID = m.GetString(4);
						extendedPlayerProfiles[m.GetString(0)].playerClanID = m.GetString(5);
						extendedPlayerProfiles[m.GetString(0)].playerClanRank = m.GetInt(6);
						extendedPlayerProfiles[m.GetString(0)].playerClanGameServersRank = m.GetInt(7);
						extendedPlayerProfiles[m.GetString(0)].playerClanVoiceServersRank = m.GetInt(8);
						extendedPlayerProfiles[m.GetString(0)].playerClanName = m.GetString(9);
						extendedPlayerProfiles[m.GetString(0)].playerClanTag = m.GetString(10);
						extendedPlayerProfiles[m.GetString(0)].playerClanCreator = m.GetString(11);
						extendedPlayerProfiles[m.GetString(0)].playerClanVoiceServers = m.GetInt(12);
						extendedPlayerProfiles[m.GetString(0)].playerClanGameServers = m.GetInt(13);
						extendedPlayerProfiles[m.GetString(0)].playerProfileDescription = m.GetString(14);
						extendedPlayerProfiles[m.GetString(0)].level = m.GetInt(15);
						extendedPlayerProfiles[m.GetString(0)].XP = m.GetInt(16);
						extendedPlayerProfiles[m.GetString(0)].totalNPCKills = m.GetInt(17);
						extendedPlayerProfiles[m.GetString(0)].totalKills = m.GetInt(18);
						extendedPlayerProfiles[m.GetString(0)].totalDeaths = m.GetInt(19);
						extendedPlayerProfiles[m.GetString(0)].serverKicks = m.GetInt(20);
						extendedPlayerProfiles[m.GetString(0)].serverKickVotes = m.GetInt(21);
						extendedPlayerProfiles[m.GetString(0)].serverIPBans = m.GetInt(22);
						extendedPlayerProfiles[m.GetString(0)].serverIPBanVotes = m.GetInt(23);
						extendedPlayerProfiles[m.GetString(0)].languageFlags = m.GetInt(24);
						extendedPlayerProfiles[m.GetString(0)].hackingFlags = m.GetInt(25);
						extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServer = m.GetString(26);
						extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServerMode = m.GetString(27);
						extendedPlayerProfiles[m.GetString(0)].playerCurrentGameServerMap = m.GetString(28);
						extendedPlayerProfiles[m.GetString(0)].playerCurrentVoiceServer = m.GetString(29);
						
						// The guest flag from field 1 is replaced by the id prefix rule, so an id
						// starting with "Guest" decides it.
						if (extendedPlayerProfiles[m.GetString(0)].playerID.StartsWith("Guest") == true) {
							extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = true;
						} else {
							extendedPlayerProfiles[m.GetString(0)].playerIsAGuest = false;
						}
						break;
					// Your own id and settings after joining a room. All three branches set
					// yourPlayerID, the guest flag and the clan fields 7 to 11; the voice branch
					// also sets your voice group and entry, the game branch mode, team, creator
					// and your players entry.
					case "AP":
						//receiving local clients player id when they join a game server room
						
						if (room.netRoomType == NetRoomType.Voice) {
							// Voice join completes here: field 5 is the voice server creator and
							// field 12 your voice group; receivedMyPlayerID becomes true and the
							// voice menu opens.
							yourPlayerID = m.GetString(0);
							if(yourPlayerID.StartsWith("Guest")) {
								youAreAGuest = true;
							} else {
								youAreAGuest = false;
							}
							voiceServerCreator = m.GetString(5);
							isClanVoiceServer = m.GetBoolean(6);
							
							yourClanGameServersRank = m.GetInt(7);
							yourClanVoiceServersRank = m.GetInt(8);
							yourClanID = m.GetString(9);
							yourClanName = m.GetString(10);
							yourClanTag = m.GetString(11);
							
							yourVoiceGroupID = m.GetInt(12);
							
							GameManagerMenu.thisInstance.loginTitleMessage = "Your Player Profile Received";
							GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
							receivedMyPlayerID = true;
							
							if(loginMiniEventMessage != string.Empty) {
								gameManagerMenu.MiniEventText(loginMiniEventMessage, false);
							}
							if (!voicePlayers.ContainsKey(m.GetString(0))) {
								voicePlayers[m.GetString(0)] = new PlayerProfile();
							}
							voicePlayers[m.GetString(0)].isInThisGame = true;
							
							voicePlayers[m.GetString(0)].playerID = m.GetString(0);
							voicePlayers[m.GetString(0)].playerName = m.GetString(0);
							voicePlayers[m.GetString(0)].teamID = m.GetInt(2);
							
							voicePlayers[m.GetString(0)].level = yourLevel;
							voicePlayers[m.GetString(0)].playerClanID = m.GetString(9);
							voicePlayers[m.GetString(0)].playerClanName = m.GetString(10);
							voicePlayers[m.GetString(0)].playerClanTag = m.GetString(11);
							
							voicePlayers[m.GetString(0)].groupID = m.GetInt(12);
						} else if (room.netRoomType == NetRoomType.Game) {
							//Change currentCharacterModel
							SetCharacterModel(CharacterCustomizer.instance.currentCharacterID, CharacterCustomizer.instance.currentColor);
							
							// The game branch first sends your chosen model with "CA", which works
							// because joinedroom is already true, then refreshes the safe distance
							// display.
							HUDManager.instance.UpdateSafeDistanceDisplay();
							
							hasJoinedAGameAtleastOnce = true;
															
							// Set before gameServerCreator below so that the creator comparison in
							// that setter uses the new id.
							yourPlayerID = m.GetString(0);
							
							if(yourPlayerID.StartsWith("Guest")) {
								youAreAGuest = true;
							} else {
								youAreAGuest = false;
							}
							
							currentGameMode = (GameModeTypes)m.GetInt(1);
							myTeamID = m.GetInt(2);

							gameServerCreator = m.GetString(5);
							isClanServer = m.GetBoolean(6);
							
							yourClanGameServersRank = m.GetInt(7);
							yourClanVoiceServersRank = m.GetInt(8);
							
							yourClanID = m.GetString(9);
							yourClanName = m.GetString(10);
							yourClanTag = m.GetString(11);
							
							gameManagerMenu.loginTitleMessage = "Your Player Profile Received";
							
							// Without an in-game map window the deploy screen opens; with one no
							// menu screen is shown.
							if(InGameMapWin.instance == null) {
								gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
							} else {
								gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.None;
							}
							setGlobalMenuPosition = true;
							
							TeamTitleMessageUpdates(m.GetString(3),m.GetString(4));
							
							if(GlobalPlayerHealth.instance != null) {
								GlobalPlayerHealth.instance.SendMessage("SetGameMode", (int)currentGameMode);
							}
							// A game join needs a ScenePackageManager: with one, the package
							// initialises, receivedMyPlayerID becomes true and your own profile
							// enters players with your current level; without one, ForceDisconnect
							// leaves the room and relists servers.
							if(ScenePackageManager.thisInstance != null) {
								ScenePackageManager.thisInstance.PackageInitializer();
								
								receivedMyPlayerID = true;
								if(loginMiniEventMessage != string.Empty) {
									gameManagerMenu.MiniEventText(loginMiniEventMessage, false);
								}
								if (!players.ContainsKey(m.GetString(0))) {
									players[m.GetString(0)] = new PlayerProfile();
								}
								players[m.GetString(0)].isInThisGame = true;
								
								players[m.GetString(0)].playerID = m.GetString(0);
								players[m.GetString(0)].playerName = m.GetString(0);
								players[m.GetString(0)].teamID = m.GetInt(2);
								
								players[m.GetString(0)].level = yourLevel;
								players[m.GetString(0)].playerClanID = m.GetString(9);
								players[m.GetString(0)].playerClanName = m.GetString(10);
								players[m.GetString(0)].playerClanTag = m.GetString(11);
							} else {
								ForceDisconnect();
							}
							
							//Set Default Weapons on Joining
							if(VehicleManager.thisInstance != null) {
								// SurvivalMMO starts with weapon slot 1, every other mode with
								// slot 0.
								if(currentGameMode == GameModeTypes.SurvivalMMO) {
									VehicleManager.thisInstance.currentWeapon = 1;
								} else {
									VehicleManager.thisInstance.currentWeapon = 0;
								}
							}
							
							// Scoreboards are rebuilt once mode and team are known.
							ScoreboardManager.instance.SetCurrentScoreboards();
						} else if (room.netRoomType == NetRoomType.Info) {
							// The info room reply only refreshes identity and clan fields; no
							// screen changes apart from the title.
							Debug.Log("youerplayerid  NetRoomType.Info");
							yourPlayerID = m.GetString(0);
							
							if(yourPlayerID.StartsWith("Guest")) {
								youAreAGuest = true;
							} else {
								youAreAGuest = false;
							}
							
							yourClanGameServersRank = m.GetInt(7);
							yourClanVoiceServersRank = m.GetInt(8);
							yourClanID = m.GetString(9);
							yourClanName = m.GetString(10);
							yourClanTag = m.GetString(11);
							
							gameManagerMenu.loginTitleMessage = "Your Player Profile Received";
						}
						
						break;
					// Experience update: field 0 XP, 1 level, 2 XP needed; your players entry gets
					// the new level too.
					case "AO":
						//Get xp messages
						yourXP = m.GetInt(0);
						yourLevel = m.GetInt(1);
						yourXPNeededToLevel = m.GetInt(2);
						
						if(players.ContainsKey(yourPlayerID)) {
							players[yourPlayerID].level = m.GetInt(1);
						}
						break;
					// Replaces the default safe outpost distance of 220.
					case "BL":
						//Get safe outpost distance
						alliedOutpostSafeDistance = m.GetInt(0);
						break;
					
					// Capture point update: fields 0 to 4 hold one value per slot and fields 5 and
					// 6 the team titles; null slots skip their value.
					case "AN":
						//receiving update on capture points players and flags
						
						TeamTitleMessageUpdates(m.GetString(5),m.GetString(6));
						
						for (uint i = 0; i < capturePoints.Length; i++) {
							if (capturePoints[i] != null) {
							
								cpAmountToUpdate = m.GetInt(i);
								// Each value runs from 0 to 200 with 100 as neutral white. For
								// team 1, 0 is cyan and 200 red, with lighter tints for partial
								// progress; team 2 sees the mirror image. Example: myTeamID 1 and
								// value 40 give the light cyan tint and a percent of 100 - 40 =
								// 60, while 170 gives the light red tint and 170 - 100 = 70.
								if (cpAmountToUpdate == 100) {
									capturePoints[i].SendMessage("UpdateTextColor", Color.white);
								} else if (myTeamID == 1 && cpAmountToUpdate == 0 || myTeamID == 2 && cpAmountToUpdate == 200) {
									capturePoints[i].SendMessage("UpdateTextColor", Color.cyan);
								} else if (myTeamID == 2 && cpAmountToUpdate == 0 || myTeamID == 1 && cpAmountToUpdate == 200) {
									capturePoints[i].SendMessage("UpdateTextColor", Color.red);
								} else if (myTeamID == 1 && cpAmountToUpdate < 100 || myTeamID == 2 && cpAmountToUpdate > 100) {
									capturePoints[i].SendMessage("UpdateTextColor", new Color(0.5f,1f,1f,1f));
								} else if (myTeamID == 2 && cpAmountToUpdate < 100 || myTeamID == 1 && cpAmountToUpdate > 100) {
									capturePoints[i].SendMessage("UpdateTextColor", new Color(1f,0.5f,0.5f,1f));
								}
									
								if(cpAmountToUpdate <= 100) {
									cpAmountToUpdate = 100 - cpAmountToUpdate;
									capturePoints[i].SendMessage("UpdateCPPercent", cpAmountToUpdate);
								
								} else {
									cpAmountToUpdate = cpAmountToUpdate - 100;
									capturePoints[i].SendMessage("UpdateCPPercent", cpAmountToUpdate);
								}
							}
						}
						break;
					// Round end: titles update before showingFinalScoreboard is set, so these are
					// the last titles accepted until ReadyForNextRound.
					case "BT":
						TeamTitleMessageUpdates(m.GetString(1),m.GetString(2));
						
						//full kill
						if(GlobalPlayerHealth.instance != null) {
							GlobalPlayerHealth.instance.SendMessage("Die");
    					}
						
						//Server is ending the round
						gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.FinalScoreboard;
						showingFinalScoreboard = true;
						finalWinningTeam = m.GetInt(0);
						// The interstitial shows only on non-premium builds.
						if(!thisVersionIsPremium) {
							Chartboost.showInterstitial(CBLocation.LevelComplete);
						}
						// Every remote player with a model is frozen and hidden: shooting cleared,
						// tweens killed, moved 500 units down, animation stopped and vehicle set
						// to None. The same hiding steps recur in the kill handlers and
						// ForceDownPlayerPosition.
						foreach (KeyValuePair<string, PlayerProfile> entry in players) {
							if (entry.Value.playerGameObject != null && yourPlayerID != entry.Key && receivedMyPlayerID) {
								//Update other players vehicles
								entry.Value.playerStateShooting = 0;
								
								entry.Value.playerRigidbody.DOKill();
								Vector3 tempPosition = entry.Value.playerGameObject.transform.position;
								tempPosition.y = tempPosition.y - 500f;
								entry.Value.playerGameObject.transform.position = tempPosition;
								entry.Value.animationComponent.StopMoving();
								entry.Value.playerNetworkVehicleManager.SetNetworkVehicleTypeToNone();
								entry.Value.playerVehicleType = VehicleManager.VehicleTypes.None;
							}
						}
						break;
					// Team switch: the stored team changes first. Your own switch retags every
					// other player's icons; another player's switch changes their Unity tag to
					// Team1 or Team2 and their icon. The scoreboard refreshes only while the
					// deploy screen shows.
					case "O":
						string switchingPlayerID = m.GetString(0);
						int switchingTeamID = m.GetInt(1);
						
						PlayerProfileUpdateTeam(switchingPlayerID, switchingTeamID);
							
						// Your own switch also needs receivedMyPlayerID, otherwise the message
						// falls through to the other-player branch if an object with your id
						// exists.
						if(yourPlayerID == switchingPlayerID && receivedMyPlayerID) {
							//you switched teams
							Debug.Log("SwitchPlayerTeam my team to " + switchingTeamID);
							
							myTeamID = switchingTeamID;
							
							gameManagerMenu.MiniEventText("You have switched teams.", false);
							
							HUDManager.instance.UpdateTeamScores();
							
							//Fix team text above peoples heads
							foreach (KeyValuePair<string, PlayerProfile> entry in players)
							{
								if (yourPlayerID != entry.Key) {
									SetPlayersTeamTags(entry.Key);
								}
							}
							
						} else if(GameObject.Find(switchingPlayerID)) {
							//another player switched teams
							GameObject g = GameObject.Find(switchingPlayerID);
							Debug.Log("SwitchPlayerTeam Player:" + switchingPlayerID + " to Team: " + switchingTeamID);
							
							if (switchingTeamID == 1) {
								g.tag = "Team1";
							} else {
								g.tag = "Team2";
							}
							
							if (players.ContainsKey(switchingPlayerID)) {
								players[switchingPlayerID].teamID = switchingTeamID;
								SetPlayersTeamTags(switchingPlayerID);
								
								gameManagerMenu.MiniEventText(switchingPlayerID + " has switched teams.", false);
							}
						}
						
						if (GameManagerMenu.thisInstance.displayScreenType == GameManagerMenu.DisplayScreenTypes.Deploy) {
							ScoreboardManager.instance.SetCurrentScoreboards();
						}
						
						break;
					// Remote damage to a scene object: field 0 attacker, 1 object name, 2 damage
					// passed as a float to NetworkApplyDamage; the attacker's shot is replayed if
					// known.
					case "Y":
						//another player damaged something in the game
						if(yourPlayerID != m.GetString(0) && receivedMyPlayerID) {
							//another players damage to something
							if (GameObject.Find(m.GetString(1))) {
								GameObject g = GameObject.Find(m.GetString(1));
								g.SendMessage("NetworkApplyDamage", (float)m.GetInt(2), SendMessageOptions.DontRequireReceiver);
							}
							
							//another players shooting graphics
							if (players.ContainsKey(m.GetString(0))) {
								NetworkingPlayerShoot(m.GetString(0));
							}
						}
						break;
					// Health is set to the value in field 0, not reduced by it.
					case "X":
						//local player was hit by an npc and lost health
						if(GlobalPlayerHealth.instance != null) {
							GlobalPlayerHealth.instance.SetHealth(m.GetInt(0));
    					}
						break;
					// Player damage: field 0 attacker, 1 target, 2 the target's new health. If you
					// are the target your health is set; in both branches the attacker's shot is
					// replayed when the attacker is known.
					case "V":
						//Your Damage from server
						if(yourPlayerID != m.GetString(0) && receivedMyPlayerID && yourPlayerID == m.GetString(1)) {
							if(GlobalPlayerHealth.instance != null) {
								GlobalPlayerHealth.instance.SetHealth(m.GetInt(2));
	    					}
							if (players.ContainsKey(m.GetString(0))) {
								NetworkingPlayerShoot(m.GetString(0));
							}
						} else if(yourPlayerID != m.GetString(0) && receivedMyPlayerID) {
							//another players shot something
							if (players.ContainsKey(m.GetString(0))) {
								NetworkingPlayerShoot(m.GetString(0));
							}
						}
						break;
					// Same fields and handling as "V" for headshot damage; only the order of the
					// health update and the shot replay differs.
					case "W":
						//Your Perfect HS Damage from server
						if(yourPlayerID != m.GetString(0) && receivedMyPlayerID && yourPlayerID == m.GetString(1)) {
							//another player being shot
							if (players.ContainsKey(m.GetString(0))) {
								NetworkingPlayerShoot(m.GetString(0));
							}
							if(GlobalPlayerHealth.instance != null) {
								GlobalPlayerHealth.instance.SetHealth(m.GetInt(2));
	    					}
						} else if(yourPlayerID != m.GetString(0) && receivedMyPlayerID) {
							//another players shot something
							if (players.ContainsKey(m.GetString(0))) {
								NetworkingPlayerShoot(m.GetString(0));
							}
						}
						break;
					// Player kill: fields 0 to 4 killer id, level, kills, deaths and score; 5 to 9
					// the same for the victim; 10 and 11 team titles. Both scores update, then you
					// die if you are the victim, otherwise the victim's model gets a death splash
					// and is hidden as at round end.
					case "BQ":
						//hs with kill
						string killerID = m.GetString(0);
						int killerLevel = m.GetInt(1);
						int killerKills = m.GetInt(2);
						int killerDeaths = m.GetInt(3);
						int killerScore = m.GetInt(4);							
						
						int victimLevel = m.GetInt(6);
						int victimKills = m.GetInt(7);
						int victimDeaths = m.GetInt(8);
						int victimScore = m.GetInt(9);
						
						
						TeamTitleMessageUpdates(m.GetString(10),m.GetString(11));
						
						PlayerProfileUpdateScore(killerID, killerLevel, killerKills, killerDeaths, killerScore);
						PlayerProfileUpdateScore(m.GetString(5), victimLevel, victimKills, victimDeaths, victimScore);
						
						//you got killed
						if (yourPlayerID == m.GetString(5) && receivedMyPlayerID) {
							if(GlobalPlayerHealth.instance != null) {
								GlobalPlayerHealth.instance.SendMessage("Die");
	    					}
							
							gameManagerMenu.loginTitleMessage = killerID + " has killed me.";
							HUDManager.instance.AddKilledEventMessage(killerID,m.GetString(5));
						//you killed something
						} else if (yourPlayerID == killerID && receivedMyPlayerID) {
							if (players.ContainsKey(m.GetString(5))) {
								if(players[m.GetString(5)].playerGameObject != null) {
									// The splash spawns one unit above the victim, and only in
									// this branch, where you are the killer, is it renamed after
									// the victim.
									GameObject go = Spawner.Spawn(DeadSplashPrefab, players[m.GetString(5)].playerGameObject.transform.position + new Vector3(0f,1f,0f), players[m.GetString(5)].playerGameObject.transform.rotation);
									go.name = "killing object " + m.GetString(5);
									
									players[m.GetString(5)].playerStateShooting = 0;
									players[m.GetString(5)].playerRigidbody.DOKill();
									Vector3 tempPosition = players[m.GetString(5)].playerGameObject.transform.position;
									tempPosition.y = tempPosition.y - 500f;
									players[m.GetString(5)].playerGameObject.transform.position = tempPosition;
									players[m.GetString(5)].animationComponent.StopMoving();
									players[m.GetString(5)].playerNetworkVehicleManager.SetNetworkVehicleTypeToNone();
									players[m.GetString(5)].playerVehicleType = VehicleManager.VehicleTypes.None;
									
									HUDManager.instance.AddKilledEventMessage(killerID,m.GetString(5));
								}
							}
						} else if (receivedMyPlayerID) {
							if (players.ContainsKey(m.GetString(5))) {
								if(players[m.GetString(5)].playerGameObject != null) {
									GameObject go = Spawner.Spawn(DeadSplashPrefab, players[m.GetString(5)].playerGameObject.transform.position + new Vector3(0f,1f,0f), players[m.GetString(5)].playerGameObject.transform.rotation);
					
									players[m.GetString(5)].playerStateShooting = 0;
									players[m.GetString(5)].playerRigidbody.DOKill();
									Vector3 tempPosition = players[m.GetString(5)].playerGameObject.transform.position;
									tempPosition.y = tempPosition.y - 500f;
									players[m.GetString(5)].playerGameObject.transform.position = tempPosition;
									players[m.GetString(5)].animationComponent.StopMoving();
									players[m.GetString(5)].playerNetworkVehicleManager.SetNetworkVehicleTypeToNone();
									players[m.GetString(5)].playerVehicleType = VehicleManager.VehicleTypes.None;
									
									HUDManager.instance.AddKilledEventMessage(killerID,m.GetString(5));
								}
							}
						}
						
						break;
					// Death by an NPC: fields 0 to 4 are the victim's id, level, kills, deaths and
					// score; your death kills the local player, another player's death hides their
					// model.
					case "P":
						//Log if you died
						Debug.Log("i was killed by zombie");
						string victimID = m.GetString(0);
						int deadPlayerLevel = m.GetInt(1);
						int deadPlayerKills = m.GetInt(2);
						int deadPlayerDeaths = m.GetInt(3);
						int deadPlayerScore = m.GetInt(4);
						
						PlayerProfileUpdateScore(victimID, deadPlayerLevel, deadPlayerKills, deadPlayerDeaths, deadPlayerScore);
						
						//you got killed
						if (yourPlayerID == victimID && receivedMyPlayerID) {
							HUDManager.instance.AddMiniEventMessage(victimID + " has died.");
							
							GlobalPlayerHealth.instance.Die();
						//another player got killed
						} else if (receivedMyPlayerID) {
							
							if (players.ContainsKey(victimID)) {
								if(players[victimID].playerGameObject != null) {
									GameObject go = Spawner.Spawn(DeadSplashPrefab, players[victimID].playerGameObject.transform.position + new Vector3(0f,1f,0f), players[victimID].playerGameObject.transform.rotation);
									
									players[victimID].playerStateShooting = 0;
									players[victimID].playerRigidbody.DOKill();
									Vector3 tempPosition = players[victimID].playerGameObject.transform.position;
									tempPosition.y = tempPosition.y - 500f;
									players[victimID].playerGameObject.transform.position = tempPosition;
									players[victimID].animationComponent.StopMoving();
									
									players[victimID].playerNetworkVehicleManager.SetNetworkVehicleTypeToNone();
									players[victimID].playerVehicleType = VehicleManager.VehicleTypes.None;
									
									HUDManager.instance.AddMiniEventMessage(victimID + " has died.");
								}
							}
						}
						break;
					// NPC kill: fields 0 to 4 describe the killer, 5 names the destroyed object, 6
					// and 7 are titles. Other clients detonate the named object locally; the
					// killer's own client skips that.
					case "K":
						//Log who killed the NPC and destory NPC on other clients
						string mobKillerID = m.GetString(0);
						int mobKillerLevel = m.GetInt(1);
						int mobKillerKills = m.GetInt(2);
						int mobKillerDeaths = m.GetInt(3);
						int mobKillerScore = m.GetInt(4);
						string objectDestroyed = m.GetString(5);
						
						TeamTitleMessageUpdates(m.GetString(6),m.GetString(7));	
						
						PlayerProfileUpdateScore(mobKillerID, mobKillerLevel, mobKillerKills, mobKillerDeaths, mobKillerScore);
						
						if (yourPlayerID != mobKillerID && receivedMyPlayerID) {
							//another players shot something
							if (GameObject.Find(objectDestroyed)) {
								GameObject g = GameObject.Find(objectDestroyed);
								//don't checkalive because no network object is there
								g.SendMessage("Detonate", SendMessageOptions.DontRequireReceiver);
							}
							if (yourPlayerID != mobKillerID && receivedMyPlayerID && players.ContainsKey(m.GetString(0))) {
								NetworkingPlayerShoot(m.GetString(0));
							}
						}
						break;
					// Sets both balances; the premium setter and the explicit call both refresh
					// the display.
					case "AQ":
						//get virtual and premium balance
						userVirtualBalance = m.GetInt(0);
						userPremiumBalance = m.GetInt(1);
						CustomizeManager.instance.UpdateBalanceDisplay();
						break;
					// Premium balance after returning from a store. Example: stored 100 and
					// received 150 shows "Added 50 Coins."; an equal or lower value updates
					// silently.
					case "CE":
						//came back from iOS store and reloaded current balance
						if(userPremiumBalance < m.GetInt(0)) {
							int differenceInMoney = m.GetInt(0) - userPremiumBalance;
							int wasPlusInMoney = m.GetInt(0);
							Debug.Log(userPremiumBalance.ToString() + " was, plus " + differenceInMoney.ToString() + " for a total of " + wasPlusInMoney.ToString());
							MenuManager.instance.NewPopUp("Added " + differenceInMoney.ToString() + " Coins.");
						}
						userPremiumBalance = m.GetInt(0);
						CustomizeManager.instance.UpdateBalanceDisplay();
						break;
					case "CF":
						//get virtual balance
						userVirtualBalance = m.GetInt(0);
						CustomizeManager.instance.UpdateBalanceDisplay();
						break;
					// A player joined. In the voice room a proxy object named id plus "Voice" is
					// created with a voice profile; in the game room a model is created with a
					// full profile. Your own join echo is skipped in both.
					case "BS":
						//player was added to voice server
						if(room.netRoomType == NetRoomType.Voice) {
							//Add new player
							if (yourPlayerID != m.GetString(0) && receivedMyPlayerID) {
								GameObject playerPrefabCreated = Instantiate(PlayerVoicePrefab) as GameObject;
								playerPrefabCreated.name = m.GetString(0) + "Voice";
								string combinedSet = string.Empty;
								if(m.GetString(13) != string.Empty) {
									combinedSet = "[" + m.GetString(13) + "] ";
								}
								combinedSet = combinedSet + m.GetString(0);
								// The displayed name drops every "simple" and "kong" substring, so
								// an id like "simpleAbc" shows as "Abc".
								combinedSet = combinedSet.Replace("simple", string.Empty);
								combinedSet = combinedSet.Replace("kong", string.Empty);
								gameManagerMenu.MiniEventText(combinedSet + " has entered the Voice Server.", false);
								if (!voicePlayers.ContainsKey(m.GetString(0))) {
									PlayerProfile playerProfile = new PlayerProfile();
									voicePlayers[m.GetString(0)] = playerProfile;
									voicePlayers[m.GetString(0)].isInThisGame = true;
									
									voicePlayers[m.GetString(0)].playerID = m.GetString(0);
									voicePlayers[m.GetString(0)].playerName = m.GetString(0);
									
									voicePlayers[m.GetString(0)].playerClanID = m.GetString(11);
									voicePlayers[m.GetString(0)].playerClanName = m.GetString(12);
									voicePlayers[m.GetString(0)].playerClanTag = m.GetString(13);
									
									voicePlayers[m.GetString(0)].groupID = m.GetInt(14);
									
									voicePlayers[m.GetString(0)].playerGameObject = playerPrefabCreated;
									voicePlayers[m.GetString(0)].playerVoiceNetworkProxy = playerPrefabCreated.GetComponent(typeof(VoiceChatNetworkProxy)) as VoiceChatNetworkProxy;
									
									if(voicePlayers[m.GetString(0)].playerID.StartsWith("Guest")) {
										voicePlayers[m.GetString(0)].playerIsAGuest = true;
									} else {
										voicePlayers[m.GetString(0)].playerIsAGuest = false;
									}
								}
							}
							// Counts voice players after every voice join, whether or not one was
							// added.
							totalVoicePlayers = voicePlayers.Count;
							
						//player was added to game server	
						} else if(room.netRoomType == NetRoomType.Game) {
							//Add new player
							string connectingID = m.GetString(0);
							if (yourPlayerID != connectingID && receivedMyPlayerID) {
								// Every joining player starts with the default model. A "CA"
								// message later swaps in their chosen model through
								// ChangeCharacterModel.
								GameObject playerPrefabCreated = Instantiate(CharacterObjects.instance.characterObjectPrefabByID[CharacterObjects.defaultCharacterID].prefabObject) as GameObject;
								// New models start at x 20000 with the received z; editor servers
								// use a fixed height of 10000, game servers the received Y minus
								// the model offset.
								if(isEditorServer) {
									playerPrefabCreated.transform.position = new Vector3(20000f,
									10000f,
									m.GetFloat(3));
								} else {
									playerPrefabCreated.transform.position = new Vector3(20000f, 
									m.GetFloat(2) - playerPrefabYOffsetToSubtract, 
									m.GetFloat(3));
								}
								playerPrefabCreated.name = connectingID;
								
								string combinedSet = string.Empty;
								if(m.GetString(13) != string.Empty) {
									combinedSet = "[" + m.GetString(13) + "] ";
								}

								combinedSet = combinedSet + ColorUtils.ReplaceSimpleName(connectingID);									
								
								gameManagerMenu.MiniEventText(ColorUtils.ReplaceSimpleName(connectingID) + " has entered the game.", false);
								// Profile fields used: 7 team, 9 vehicle type, 11 to 13 clan id,
								// name and tag. The prefab must have NameTag, TeamIcon and
								// NetworkVehicleManager children, since each Find result is used
								// directly.
								if (!players.ContainsKey(connectingID)) {
									players[connectingID] = new PlayerProfile();
									players[connectingID].isInThisGame = true;
									
									players[connectingID].playerID = connectingID;
									players[connectingID].playerName = connectingID;
									
									players[connectingID].playerClanID = m.GetString(11);
									players[connectingID].playerClanName = m.GetString(12);
									players[connectingID].playerClanTag = m.GetString(13);
									
									players[connectingID].teamID = m.GetInt(7);
									
									players[connectingID].playerGameObject = playerPrefabCreated;
									players[connectingID].playerTransform = playerPrefabCreated.transform;
									players[connectingID].playerRigidbody = playerPrefabCreated.rigidbody;

									players[connectingID].playerVehicleType = (VehicleManager.VehicleTypes)m.GetInt(9);
									players[connectingID].animationComponent = playerPrefabCreated.GetComponent<AnimationC>();
									
									//find child for name tag and set game object to that transform object
									players[connectingID].NameTagNetworkNameTagController = playerPrefabCreated.transform.Find("NameTag").gameObject.GetComponent<NetworkNameTagController>();
									players[connectingID].TeamIconNetworkNameTagController = playerPrefabCreated.transform.Find("TeamIcon").gameObject.GetComponent<NetworkNameTagController>();
									players[connectingID].TeamIconTextMesh = playerPrefabCreated.transform.Find("TeamIcon").gameObject.GetComponent<TextMesh>();
											
									players[connectingID].networkPlayerSounds= (NetworkPlayerSounds)playerPrefabCreated.GetComponent(typeof(NetworkPlayerSounds));
									players[connectingID].playerNetworkVehicleManager = playerPrefabCreated.transform.Find("NetworkVehicleManager").gameObject.GetComponent(typeof(NetworkVehicleManager)) as NetworkVehicleManager;
									players[connectingID].playerNetworkVehicleManager.playerID = connectingID;
									
									if(players[connectingID].playerID.StartsWith("Guest")) {
										players[connectingID].playerIsAGuest = true;
									} else {
										players[connectingID].playerIsAGuest = false;
									}
								
									// Seeds lastMoveTime so the first movement update measures its
									// interval from the join.
									players[connectingID].lastMoveTime = Time.time;
								}
								
								// Team 1 gets the Team1 tag and any other team Team2.
								if(players[connectingID].teamID == 1) {
									playerPrefabCreated.tag = "Team1";
								} else {
									playerPrefabCreated.tag = "Team2";
								}
								
								//find child for name tag and set game object to that transform object
								playerPrefabCreated.transform.Find("NameTag").GetComponent<TextMesh>().text = combinedSet;
								
								SetPlayersTeamTags(connectingID);
								
								//one or more players in game already with vehicles
								//eg. helicopter landed and players got in the helicoper
								if(m.GetBoolean(8)) {	
									// Field 8 says the player is already in a vehicle; field 9
									// gives its type and field 10 names the vehicle object, which
									// is marked in use if found.
									players[connectingID].playerNetworkVehicleManager.SetNetworkVehicleType(m.GetInt(9));	
									players[connectingID].playerVehicleType = (VehicleManager.VehicleTypes)m.GetInt(9);
									if(GameObject.Find(m.GetString(10))) {
										GameObject.Find(m.GetString(10)).SendMessage("SetVehicleInUse", true);
									}
								}
							}
							
							// Rebuilt after every game join message, including your own echo.
							totalPlayers = players.Count;
							
							ScoreboardManager.instance.SetCurrentScoreboards();
						}
						break;
					// Shooting state only: field 1 sets the animation state and the
					// playerStateShooting value that the replay pass checks.
					case "2":
						//another player update
						if (yourPlayerID != m.GetString(0) && receivedMyPlayerID) {
							if (players.ContainsKey(m.GetString(0))) {
								if (players[m.GetString(0)].playerGameObject != null) {
									players[m.GetString(0)].animationComponent.SetShootingState(m.GetInt(1));
									players[m.GetString(0)].playerStateShooting = m.GetInt(1);
									players[m.GetString(0)].animationComponent.AnimationUpdate();
								}
							}
						}
						break;
					// Only logged; no position changes here.
					case "U":
						//set hard position sent from server
						Debug.Log("RequestPlayerPosition received = " + m.GetString(0));
						Debug.Log("THIS IS NO LONGER USED, REQUEST PLAYER POSITION, SO NO TWEEN WAS CREATED");
						break;
					// Remote movement: fields 1 to 3 position, 4 to 6 rotation, 7 shooting state.
					case "0":
						//Another players new position
						string movingPlayerID = m.GetString(0);
						if (yourPlayerID != movingPlayerID && receivedMyPlayerID) {
							if (players.ContainsKey(movingPlayerID)) {
								if (players[movingPlayerID].playerGameObject != null) {
									// time becomes the gap since this player's previous update and
									// previousTime keeps the gap before it; with updates every 0.1
									// s both are about 0.1.
									players[movingPlayerID].previousTime = players[movingPlayerID].time;
									
									players[movingPlayerID].time = Time.time - players[movingPlayerID].lastMoveTime;
									players[movingPlayerID].lastMoveTime = Time.time;
									
									//Update states for shooting other players
									players[movingPlayerID].playerStateShooting = m.GetInt(7);
									
									players[movingPlayerID].targetRotation = new Vector3(m.GetFloat(4), m.GetFloat(5), m.GetFloat(6));
									
									players[movingPlayerID].previousTargetPosition = players[movingPlayerID].targetPosition;
									players[movingPlayerID].targetPosition = new Vector3(m.GetFloat(1), m.GetFloat(2), m.GetFloat(3));
									
									// dist compares the model's current position with the new
									// target. Over 60 units the tween time becomes 0, making the
									// move instant; under 0.03 units it is fixed at 0.03 s.
									players[movingPlayerID].dist = Vector3.Distance(players[movingPlayerID].playerGameObject.transform.position, players[movingPlayerID].targetPosition);
									if(players[movingPlayerID].dist > 60f) {
										//force set position and offset of reset position
										players[movingPlayerID].time = 0f;
									} else if(players[movingPlayerID].dist < 0.03f) {
										//players not moving but updating last move time since they are standing still and servers needs to know this so no disconnect takes place
										players[movingPlayerID].time = 0.03f;
									}
									
									//Update Animations
									if(players[movingPlayerID].playerVehicleType == VehicleManager.VehicleTypes.None) {
										//when switching from helicopter back to soldiers
										players[movingPlayerID].playerVehicleType = VehicleManager.VehicleTypes.Soldier;
									}
									
									// Soldiers run when the target is more than 3 units away and
									// walk otherwise; only yaw from field 5 is applied, with zero
									// pitch and the current roll kept.
									if(players[movingPlayerID].playerVehicleType == VehicleManager.VehicleTypes.Soldier) {
										//Update client side animate
										players[movingPlayerID].animationComponent.SetShootingState(m.GetInt(7));
										
										DOTween.Kill(players[movingPlayerID].playerRigidbody);
										if(players[movingPlayerID].dist > 3f) {
											players[movingPlayerID].animationComponent.SetRunningState();
										} else {
											players[movingPlayerID].animationComponent.SetWalkingState();
										}
										// The move tween below heads for the previous target, one
										// update behind, over the mean of the last two gaps: gaps
										// of 0.1 s and 0.14 s give 0.12 s. Animation updates when
										// it starts and stops when it completes.
										players[movingPlayerID].playerRigidbody.DORotate(new Vector3(0.0f,m.GetFloat(5),players[movingPlayerID].playerGameObject.transform.eulerAngles.z), players[movingPlayerID].time);
										//Slightly forward ahead animation for tweened movements by using previous transform values sent, so animation isnt choppy between two movements
										players[movingPlayerID].playerRigidbody.DOMove(new Vector3(players[movingPlayerID].previousTargetPosition.x, players[movingPlayerID].previousTargetPosition.y-playerPrefabYOffsetToSubtract, players[movingPlayerID].previousTargetPosition.z), (players[movingPlayerID].time + players[movingPlayerID].previousTime) * 0.5f).OnStart(() => {
											players[movingPlayerID].animationComponent.AnimationUpdate();
										}).OnComplete(() => {
											players[movingPlayerID].animationComponent.StopMoving();
										}).SetEase(Ease.Linear);
									} else if(players[movingPlayerID].playerVehicleType == VehicleManager.VehicleTypes.Helicopter) {
										// Helicopters go straight to the newest position over the
										// latest gap, with no walking animation.
										DOTween.Kill(players[movingPlayerID].playerRigidbody);
										players[movingPlayerID].playerRigidbody.DORotate(new Vector3(0.0f,m.GetFloat(5),players[movingPlayerID].playerGameObject.transform.eulerAngles.z), players[movingPlayerID].time);
										players[movingPlayerID].playerRigidbody.DOMove(new Vector3(m.GetFloat(1), m.GetFloat(2)-playerPrefabYOffsetToSubtract, m.GetFloat(3)), players[movingPlayerID].time).OnStart(() => {
											players[movingPlayerID].animationComponent.StopMoving();
										}).SetEase(Ease.Linear);
									}
								}
							}
						}
						break;
					// Health is set to the received value.
					case "BB":
						//receive health
						if(GlobalPlayerHealth.instance != null) {
							GlobalPlayerHealth.instance.SetHealth(m.GetInt(0));
    					}
						break;
					// Item state by object name: field 2 true calls SetItemPickedUp(false);
					// otherwise the class and type are set, with field 1 indexing ItemTypesHealth
					// here and ItemTypesWeapons in "BH".
					case "BI":
						//health item state
						if (GameObject.Find(m.GetString(0))) {
							GameObject g = GameObject.Find(m.GetString(0));
							if (m.GetBoolean(2) == true) {
								g.SendMessage("SetItemPickedUp", false);
							} else {
								g.SendMessage("SetItemClass", ItemClasses[0]);
								g.SendMessage("SetItemType", ItemTypesHealth[m.GetInt(1)]);
							}
						}
						break;
					case "BH":
						//weapon item state
						if (GameObject.Find(m.GetString(0))) {
							GameObject g = GameObject.Find(m.GetString(0));
							if (m.GetBoolean(2) == true) {
								g.SendMessage("SetItemPickedUp", false);
							} else {
								g.SendMessage("SetItemClass", ItemClasses[1]);
								g.SendMessage("SetItemType", ItemTypesWeapons[m.GetInt(1)]);
							}
						}
						break;
					// Pickup result: field 0 player, 1 item name, 2 success. Only your own
					// successful pickup sends true to the item; every other case sends false.
					case "BJ":
						//you picked up health
						if(yourPlayerID == m.GetString(0) && receivedMyPlayerID && m.GetBoolean(2) == true) {
							if (GameObject.Find(m.GetString(1))) {
								GameObject g = GameObject.Find(m.GetString(1));
								g.SendMessage("SetItemPickedUp", true);
							}
						} else {
							if (GameObject.Find(m.GetString(1))) {
								GameObject g = GameObject.Find(m.GetString(1));
								g.SendMessage("SetItemPickedUp", false);
							}
						}
						break;
					// Vehicle entry: field 1 names the vehicle object, 2 the vehicle type. Nothing
					// happens unless that object is found; you switch type and move to the
					// vehicle's position and rotation, a remote player only switches type.
					case "AU":
						//another player entered a vehicle
						string enteringPlayerID = m.GetString(0);
						if (GameObject.Find(m.GetString(1))) {
							GameObject g = GameObject.Find(m.GetString(1));
							g.SendMessage("SetVehicleInUse", true);
							if(yourPlayerID == enteringPlayerID && receivedMyPlayerID) {
								//Give client new vehicle type
								VehicleManager.thisInstance.SetVehicleType((VehicleManager.VehicleTypes)m.GetInt(2));
								VehicleManager.currentFPSPlayer.transform.position = g.transform.position;
								VehicleManager.currentFPSPlayer.transform.rotation = g.transform.rotation;
							} else if (players.ContainsKey(enteringPlayerID)) {
								//Update other players vehicles
								players[enteringPlayerID].playerNetworkVehicleManager.SetNetworkVehicleType(m.GetInt(2));
								players[enteringPlayerID].playerVehicleType = (VehicleManager.VehicleTypes)m.GetInt(2);
							}
						}
						break;
					case "AS":
						//vehicle is no longer in use
						if (GameObject.Find(m.GetString(0))) {
							GameObject g = GameObject.Find(m.GetString(0));
							g.SendMessage("SetVehicleInUse", false);
						}
						
						break;
					// Vehicle exit: the vehicle object is freed if found. Your own exit becomes
					// Soldier at the position and rotation saved before SetVehicleType and put
					// back after it.
					case "AT":
						//another player exited a vehicle
						string exitingPlayerID = m.GetString(0);
						if (GameObject.Find(m.GetString(1))) {
							GameObject g = GameObject.Find(m.GetString(1));
							g.SendMessage("SetVehicleInUse", false);
						}
						if(yourPlayerID == exitingPlayerID && receivedMyPlayerID) {
							//Give client new vehicle type
							Vector3 tempPosition = VehicleManager.currentFPSPlayer.transform.position;
							Quaternion tempRotation = VehicleManager.currentFPSPlayer.transform.rotation;
							VehicleManager.thisInstance.SetVehicleType(VehicleManager.VehicleTypes.Soldier);
							
							VehicleManager.currentFPSPlayer.transform.position = tempPosition;
							VehicleManager.currentFPSPlayer.transform.rotation = tempRotation;
						} else if (players.ContainsKey(exitingPlayerID)) {
							//Update other players vehicles
							players[exitingPlayerID].playerNetworkVehicleManager.SetNetworkVehicleType(VehicleManager.vehicleTypeSoldier);
							//helicopters will be 2 or 3
							//so if a helicopter is still in use force new vehicle type to the one used to move players
							if (players[exitingPlayerID].playerVehicleType >= VehicleManager.VehicleTypes.Helicopter) {
								// Only Helicopter and later vehicle types are mapped back to
								// Soldier; lower types are left as they were.
								players[exitingPlayerID].playerVehicleType = VehicleManager.VehicleTypes.Soldier;
							}
						}
						break;
					case "BE":
						//another player changed vehicle type
						string changingPlayerID = m.GetString(0);
						// Your own echo is ignored because the local type was already applied by
						// SetVehicleType.
						if (yourPlayerID != changingPlayerID && receivedMyPlayerID) {
							//Update other players vehicles
							if (players.ContainsKey(changingPlayerID)) {
								players[changingPlayerID].playerNetworkVehicleManager.SetNetworkVehicleType(m.GetInt(1));
								players[changingPlayerID].playerVehicleType = (VehicleManager.VehicleTypes)m.GetInt(1);
							}
						}
						break;
					// The chat line goes to the menu chat log as "name: text" and to the HUD.
					case "4":
						//chat message
						gameManagerMenu.ChatText(m.GetString(0) + ": " + m.GetString(1), false);
						HUDManager.instance.AddChatMessage(m.GetString(0), m.GetString(1));
						break;
					// Removal notice: field 0 removed id, 1 text shown. If you were removed, that
					// room's connection drops, its players reset and its server list is requested
					// again.
					case "BU":
						//player removed from server
						if(room.netRoomType == NetRoomType.Voice) {
							HUDManager.instance.AddMiniEventMessage(m.GetString(1));
							//Restart game menu if your client is the player you are trying to kick
							if (yourPlayerID == m.GetString(0) && receivedMyPlayerID) {
								joinedVoiceRoom = false;
								PreResetVoiceServerVariables();
								
								if (netRooms[NetRoomType.Voice].connection != null) {
									netRooms[NetRoomType.Voice].connection.Disconnect();
								}
								
								GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
								ListVoiceRooms();
								GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Voice Server List";
								GameManagerMenu.thisInstance.processingMessage = "Retrieving Voice Server List";
							}
						} else {
							HUDManager.instance.AddMiniEventMessage(m.GetString(1));
							//Restart game menu if your client is the player you are trying to kick/ban
							if (yourPlayerID == m.GetString(0) && receivedMyPlayerID) {
								joinedroom = false;
								
								//Force kill right away
					            if(GlobalPlayerHealth.instance != null) {
									GlobalPlayerHealth.instance.Die();
								}
								
								PreResetGameVariables();
								SetDeadControls();
								
								if (netRooms[NetRoomType.Game].connection != null) {
									netRooms[NetRoomType.Game].connection.Disconnect();
								}
								
								GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
								ListRooms();
								GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Server List";
								GameManagerMenu.thisInstance.processingMessage = "Retrieving Server List";
							}
						}
						break;
					case "BN":
						//received invite this is also seen by the client this invite is currently set
						HUDManager.instance.AddMiniEventMessage(m.GetString(0));
						break;							
					// A player left. In the voice room their proxy object and voice profile are
					// removed; in the game room their tweens are killed, model destroyed and
					// profile removed, and scoreboards rebuild. If the id is yours the menu
					// returns to the server list, but this handler leaves the connection open.
					case "BR":
						//another player removed from game
						if(room.netRoomType == NetRoomType.Voice) {
							//Restart game menu if your client is the player you are trying to kick
							if (yourPlayerID == m.GetString(0) && receivedMyPlayerID) {
								GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
								ListVoiceRooms();
								GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Voice Server List";
								GameManagerMenu.thisInstance.processingMessage = "Retrieving Voice Server List";
							}
							if (GameObject.Find(m.GetString(0)+"Voice")) {
								Destroy(GameObject.Find(m.GetString(0)+"Voice"));
							}
							string combinedSet = m.GetString(0);
							combinedSet = combinedSet.Replace("simple", string.Empty);
							combinedSet = combinedSet.Replace("kong", string.Empty);
							gameManagerMenu.MiniEventText(combinedSet + " has left the Voice Server.", false);
							if (voicePlayers.ContainsKey(m.GetString(0))) {
								voicePlayers[m.GetString(0)].isInThisGame = false;
								voicePlayers.Remove(m.GetString(0));
							}
							
							totalVoicePlayers = voicePlayers.Count;
						} else if(room.netRoomType == NetRoomType.Game) {
						
						
							//Restart game menu if your client is the player you are trying to kick
							if (yourPlayerID == m.GetString(0) && receivedMyPlayerID) {
							
								//Force kill right away
					            if(GlobalPlayerHealth.instance != null) {
									GlobalPlayerHealth.instance.Die();
								}
								SetDeadControls();
								GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
								ListRooms();
								GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Server List";
								GameManagerMenu.thisInstance.processingMessage = "Retrieving Server List";
							}
							//Destroy the other player game object 
							
							string combinedSet = m.GetString(0);
							combinedSet = combinedSet.Replace("simple", string.Empty);
							combinedSet = combinedSet.Replace("kong", string.Empty);
							
							gameManagerMenu.MiniEventText(combinedSet + " has left the server.", false);
							if (players.ContainsKey(m.GetString(0))) {
								players[m.GetString(0)].isInThisGame = false;
								players[m.GetString(0)].playerRigidbody.DOKill();
								Destroy(players[m.GetString(0)].playerGameObject);
								players.Remove(m.GetString(0));
							}
							totalPlayers = players.Count;
							ScoreboardManager.instance.SetCurrentScoreboards();
						}
						break;
					// Voice packet: field 1 length, 2 data bytes, 3 compression, 4 sample size, 5
					// frequency. It is played through the speaker's proxy only if voice is
					// allowed, the speaker is a known voice player with a proxy object, and the
					// speaker is not you.
					case "3":
						//Voice Chat broadcast to all clients, so a client knows who is talking
						usernameOfVoiceSpeaker = m.GetString(0);
						
						if (yourPlayerID != m.GetString(0) && receivedMyPlayerID && allowVoiceChat && voicePlayers.ContainsKey(m.GetString(0))) {
							//If your not it play the received voice packet
							if(voicePlayers[m.GetString(0)].playerGameObject != null) {
								VoiceChatPacket voicePacket = new VoiceChatPacket();
								voicePacket.Compression = (VoiceChatCompression)m.GetInt(3);
								voicePacket.Length = m.GetInt(1);
								voicePacket.Data = m.GetByteArray(2);
								voicePacket.NetworkId = m.GetString(0);
								voicePacket.SampleSize = m.GetInt(4);
								voicePacket.Frequency = m.GetInt(5);
								
								voicePlayers[m.GetString(0)].playerVoiceNetworkProxy.OnNewSampleReceived(voicePacket);
							}
						}
						break;
					}
				}
				// Cleared after the pass so each message is handled once.
				room.msgList.Clear();
			}
			
			// This sits inside the room loop: the non-editor branch pushes
			// lastPlayerStateUpdateTime forward, so later rooms in the same step skip it, while
			// the editor branch leaves the stamp unchanged and runs on each room pass.
			if(joinedroom && Time.time > lastPlayerStateUpdateTime) {
				// At most one change is uploaded per object per pass, in the order position,
				// rotation, name; an object with several pending flags sends the rest on later
				// passes.
				if(isEditorServer && BuilderActions.instance != null) {
					//Editor Server Player
					//watch for changes
					foreach(KeyValuePair<long, MapObject> kvp in BuilderActions.instance.mapObjects) {		    		
						if(kvp.Value.sendUpdatePosition) {
							kvp.Value.sendUpdatePosition = false;
							RequestUpdateMapObjectPosition(kvp.Key, kvp.Value.moTransform.position.x, kvp.Value.moTransform.position.y, kvp.Value.moTransform.position.z);
						} else if(kvp.Value.sendUpdateRotation) {
							kvp.Value.sendUpdateRotation = false;
							RequestUpdateMapObjectRotation(kvp.Key, kvp.Value.moTransform.eulerAngles.x, kvp.Value.moTransform.eulerAngles.y, kvp.Value.moTransform.eulerAngles.z);
						} else if(kvp.Value.sendUpdateName) {
							kvp.Value.sendUpdateName = false;
							RequestUpdateMapObjectName(kvp.Key, kvp.Value.objectName);
						}
					}
				}
				
				// A full "0" update is sent when the rounded X or Z lands in a different whole
				// unit or the rounded Y changes by a tenth. Example: X from 12.3 to 12.8 stays 12
				// and sends nothing, Y from 1.24 to 1.26 rounds from 1.2 to 1.3 and sends. This
				// needs a game connection and VehicleManager's current player and camera.
				if(isEditorServer == false) {
					//Editor server does not have a playerstate block it has a normal fly free camera
				 	CheckPlayerState();
					
					//next update for pitch,yaw,roll
					if(	(int)yourUpdatedPosition.x != (int)FloatRound(VehicleManager.currentFPSPlayer.transform.position.x) ||
						FloatRound(yourUpdatedPosition.y) != FloatRound(VehicleManager.currentFPSPlayer.transform.position.y) ||
						(int)yourUpdatedPosition.z != (int)FloatRound(VehicleManager.currentFPSPlayer.transform.position.z)) {
						
						// Fields: rounded position X, Y, Z, camera pitch, body yaw, camera roll,
						// then the state as an int; the "0" handler reads them in the same order.
						netRooms[NetRoomType.Game].connection.Send("0",	FloatRound(VehicleManager.currentFPSPlayer.transform.position.x), 
															FloatRound(VehicleManager.currentFPSPlayer.transform.position.y), 
															FloatRound(VehicleManager.currentFPSPlayer.transform.position.z), 
															FloatRound(VehicleManager.currentFPSCamera.transform.eulerAngles.x), 
															FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.y), 
															FloatRound(VehicleManager.currentFPSCamera.transform.eulerAngles.z),
															(int)currentPlayerState);
						
						
						// The stored values are the rounded ones actually sent, so the next
						// comparison works at the same precision.
						yourUpdatedPosition = new Vector3(FloatRound(VehicleManager.currentFPSPlayer.transform.position.x),
														FloatRound(VehicleManager.currentFPSPlayer.transform.position.y),
														FloatRound(VehicleManager.currentFPSPlayer.transform.position.z));
						yourUpdatedRotation = new Vector3(FloatRound(VehicleManager.currentFPSCamera.transform.eulerAngles.x), 												FloatRound(VehicleManager.currentFPSPlayer.transform.eulerAngles.y),
												  FloatRound(VehicleManager.currentFPSCamera.transform.eulerAngles.z));
						yourUpdatedIsShooting = isPlayerShooting;
					} else {
						//Only send updates if there is a state change
						if(yourUpdatedIsShooting != isPlayerShooting) {
							yourUpdatedIsShooting = isPlayerShooting;
							netRooms[NetRoomType.Game].connection.Send("2",(int)currentPlayerState);
						}
					}
					// Advanced after every check, whether or not anything was sent.
					lastPlayerStateUpdateTime = Time.time + netUpdateAddon;
				}
			}

		}
	}
	
	/// <summary>
	/// Changes the send rate and recomputes the interval at once.
	/// </summary>
	public void SetPlayerStateUpdateSpeed(int passedHZ) {
		nethz = passedHZ;
		SetNetUpdateAddon();
	}
	
	/// <summary>
	/// Interval between state sends: 1 / (nethz + spawnFrequency) while spawnFrequency is below
	/// nethz - 1, else one second. With nethz 10: spawnFrequency 6 gives 1 / 16 = 0.0625 s, 3.5
	/// gives about 0.074 s, and 10 fails the test and gives 1 s.
	/// </summary>
	public void SetNetUpdateAddon() {
		if(spawnFrequency < nethz -1) {
			netUpdateAddon = 1f / (nethz + spawnFrequency);
		} else {
			netUpdateAddon = 1f;
		}
	}
	
	/// <summary>
	/// Drops cached extended profiles.
	/// </summary>
	private void PreResetInfoVariables() {
		extendedPlayerProfiles.Clear();
	}
	
	/// <summary>
	/// Leaves the game room from inside the game: kills the local player, destroys remote models,
	/// disconnects and relists servers; joinedroom drops first so guarded sends stop.
	/// </summary>
	public void ForceDisconnect() {
		joinedroom = false;
	
		//Force kill right away
        if(GlobalPlayerHealth.instance != null) {
			GlobalPlayerHealth.instance.SendMessage("Die");
		}
		
		PreResetGameVariables();
		SetDeadControls();
		
		if (netRooms[NetRoomType.Game].connection != null) {
			netRooms[NetRoomType.Game].connection.Disconnect();
		}
		
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
		ListRooms();
		GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Server List";
		GameManagerMenu.thisInstance.processingMessage = "Retrieving Server List";
	}
	
	/// <summary>
	/// Tweens on each rigidbody are killed before its GameObject is destroyed, then the dictionary
	/// is emptied, the local entry included.
	/// </summary>
	private void PreResetGameVariables() {
		foreach (KeyValuePair<string, PlayerProfile> entry in players)
		{
			entry.Value.isInThisGame = false;
			if(entry.Value.playerRigidbody != null) {
				entry.Value.playerRigidbody.DOKill();
			}
			if(entry.Value.playerGameObject != null) {
				Destroy(entry.Value.playerGameObject);
			}
		}
		
		players.Clear();
		totalPlayers = players.Count;
	}
	
	/// <summary>
	/// Chooses nameplate style and icon text for one player. Survival: clan mates get clan style
	/// and "[ + ]", others enemy style and "?". Co-op and same team: clan mates "[ + ]", others
	/// ally style and "+". Opposing team: enemy style always, "- X -" for clan mates and "X"
	/// otherwise. A clan match needs a non-empty yourClanID, and the id must be in players.
	/// </summary>
	private void SetPlayersTeamTags(string passedPlayerID) {
		if(players[passedPlayerID].playerGameObject != null) {
			if(currentGameMode == GameModeTypes.SurvivalMMO) {
				//Survival is free for all players vs mobs
				if(players[passedPlayerID].playerClanID == yourClanID && yourClanID != string.Empty) {
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "[ + ]";
				} else {
					//aggressive target
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "?";
				}
			} else if(currentGameMode == GameModeTypes.COOPSurvivalMMO) {
				//Co-op is free for all players vs mobs
				if(players[passedPlayerID].playerClanID == yourClanID && yourClanID != string.Empty) {
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "[ + ]";
				} else {
					//non agressive target
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "+";
				}
			} else if(players[passedPlayerID].teamID == myTeamID){
				//your players's team members
				if(players[passedPlayerID].playerClanID == yourClanID && yourClanID != string.Empty) {
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsClanTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "[ + ]";
				} else {
					//non agressive target
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsAllyTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "+";
				}
			} else {
				//enemy players's team members
				if(players[passedPlayerID].playerClanID == yourClanID && yourClanID != string.Empty) {
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "- X -";
				} else {
					//aggressive target
					players[passedPlayerID].NameTagNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					players[passedPlayerID].TeamIconNetworkNameTagController.nameTagType = NetworkNameTagController.NameTagTypes.IsEnemyTarget;
					
					players[passedPlayerID].TeamIconTextMesh.text = "X";
				}
			}
		}
	}
	
	/// <summary>
	/// Maps the shooting flag onto the enum that FixedUpdate sends.
	/// </summary>
	private void CheckPlayerState() {
		if(isPlayerShooting)
		{
			currentPlayerState = PlayerStateTypes.Shooting;
		}
		else
		{
			currentPlayerState = PlayerStateTypes.Idle;
		}
	}
	
	/// <summary>
	/// Replays a remote shot: the sound always, plus a bullet when cachedGameQuality is above 0.
	/// The id must already be in players because the lookup is unguarded; callers check ContainsKey
	/// or iterate players.
	/// </summary>
	public void NetworkingPlayerShoot(string passedPlayerID) {
		//Another players bullets
		if(players[passedPlayerID].playerGameObject != null) {
			players[passedPlayerID].networkPlayerSounds.OnShooting();
			
			//Networking bullets
			if(cachedGameQuality > 0)
			{
				coneRandomRotation = Quaternion.Euler(Random.Range(-bulletConeAngle,bulletConeAngle), Random.Range(-bulletConeAngle,bulletConeAngle), 0f);
				
				bulletSpawnPosition = players[passedPlayerID].playerGameObject.transform.position;
				// Bullets start 3.5 units above the model and follow the last received rotation
				// plus the random cone; the ally or enemy prefab depends on whether the shooter
				// shares your team.
				bulletSpawnPosition.y += 3.5f;
				if(players[passedPlayerID].teamID == myTeamID) {
					go = Spawner.Spawn(allyBulletPrefab, bulletSpawnPosition, Quaternion.Euler(players[passedPlayerID].targetRotation) * coneRandomRotation);
				} else {
					go = Spawner.Spawn(enemyBulletPrefab, bulletSpawnPosition, Quaternion.Euler(players[passedPlayerID].targetRotation) * coneRandomRotation);
				}
				SimpleBullet simpleBullet = go.GetComponent<SimpleBullet>();
			}
		}
	}
	
	/// <summary>
	/// Clears kills, score and deaths for every player and ends the frozen final scoreboard state.
	/// </summary>
	public void ReadyForNextRound() {
		//Update client to normal
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
		showingFinalScoreboard = false;
		
		foreach (KeyValuePair<string, PlayerProfile> entry in players) {
			entry.Value.kills = 0;
			entry.Value.score = 0;
			entry.Value.deaths = 0;
		}
	}
			
	/// <summary>
	/// Titles stay frozen while the final scoreboard shows.
	/// </summary>
	private void TeamTitleMessageUpdates(string passedTeam1Title, string passedTeam2Title) {
		//Stop updating titles for end round reports
		if(!showingFinalScoreboard) {
			gameManagerMenu.team1TitleMessage = passedTeam1Title;
			gameManagerMenu.team2TitleMessage = passedTeam2Title;
		}
	}
	
	private void PlayerProfileUpdateTeam(string passedPlayerID, int passedTeamID) {
		if (players.ContainsKey(passedPlayerID)) {
			players[passedPlayerID].teamID = passedTeamID;
		}
	}
	
	/// <summary>
	/// Scores are written only for known players and only while the final scoreboard is not shown.
	/// </summary>
	private void PlayerProfileUpdateScore(string passedPlayerID, int passedLevel, int passedKills, int passedDeaths, int passedScore) {
		//Stop updating the score if in the final scoreboards screen
		if (players.ContainsKey(passedPlayerID) && !showingFinalScoreboard) {
			players[passedPlayerID].level = passedLevel;
			
			players[passedPlayerID].kills = passedKills;
			players[passedPlayerID].deaths = passedDeaths;
			players[passedPlayerID].score = passedScore;
		}
	}
	
	/// <summary>
	/// Called once a game scene is ready: starts the map's song if music is on, then creates a new
	/// game room or joins roomNameToJoin.
	/// </summary>
	public void SceneLoaded() {
		//Start Playing Music
		if (allowMusic) {
			GameSoundManager.PlaySound(MapManager.GetMapProfile(mapNameToDownload,false).songName, musicVolume);
		}
		if (roomNameToJoin == string.Empty) {
			CreateOrJoinRoom();
		} else {
			OnlyJoinRoom();
		}
	}
	
	/// <summary>
	/// Editor counterpart of SceneLoaded, without music.
	/// </summary>
	public void EditorLoaded() {
		if (roomNameToJoin == string.Empty) {
			CreateOrJoinEditorRoom();
		} else {
			OnlyJoinEditorRoom();
		}
	}
	
	/// <summary>
	/// Voice counterpart: creates a voice room or joins voiceRoomNameToJoin.
	/// </summary>
	public void VoiceLoaded() {
		if (voiceRoomNameToJoin == string.Empty) {
			CreateOrJoinVoiceRoom();
		} else {
			OnlyJoinVoiceRoom();
		}
	}
	
	/// <summary>
	/// For CTP only, clears the five slots and refills them from objects tagged CapturePoint. Each
	/// such name must be a whole number from 0 to 4; it picks the slot and is then prefixed, so "2"
	/// becomes "CapturePointID2".
	/// </summary>
	public void SceneSetup() {
		if (currentGameMode == GameModeTypes.CTP) {
			for (int i = 0; i < capturePoints.Length; i++) {
				capturePoints[i] = null;
			}
			
			GameObject[] capturePointObjects = GameObject.FindGameObjectsWithTag("CapturePoint");
			foreach (GameObject capturePoint in capturePointObjects) {
				capturePoints[int.Parse(capturePoint.name)] = capturePoint;
				capturePoint.name = "CapturePointID" + capturePoint.name;
			}
		}
	}
	
	/// <summary>
	/// Requests all rooms of the game server type; the callback replaces the list, sorts it with
	/// SortByOnlineUsers and reports success, and an error reports failure. Clearing again in the
	/// callback drops anything added while the request was pending.
	/// </summary>
	public void ListRooms() {
		gameManagerMenu.roomInfoList.Clear();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
		
		gameManagerMenu.loginTitleMessage = "Retrieving Server List";
		gameManagerMenu.processingMessage = "Retrieving Server List";
		
		pioCurrentLoginClient.Multiplayer.ListRooms(serverVersionRoomTypeToJoin, /*searchCriteria*/null, 0, 0, delegate(RoomInfo[] passedRoomInfoArray) {
	        	gameManagerMenu.roomInfoList.Clear();
	        	gameManagerMenu.roomInfoList.AddRange(passedRoomInfoArray);
				//Sort Servers based on most online users
				gameManagerMenu.roomInfoList.Sort(GameManagerMenu.SortByOnlineUsers);
				SetConnectionResults(ConnectionResultTypes.ListRoomsSuccessful);
	        }, delegate(PlayerIOError error) {
	        	Debug.Log("Error Joining Room: " + error);
	        	SetConnectionResults(ConnectionResultTypes.ListRoomsFailed);
	        }
	    );
	}
	
	/// <summary>
	/// Same for editor rooms, shown on the builder server list; here the list is cleared only
	/// before the request.
	/// </summary>
	public void ListEditorRooms() {
		gameManagerMenu.roomInfoList.Clear();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.BuilderServerList;
		
		gameManagerMenu.loginTitleMessage = "Retrieving Server List";
		gameManagerMenu.processingMessage = "Retrieving Server List";
		
		pioCurrentLoginClient.Multiplayer.ListRooms(serverVersionEditorRoomTypeToJoin, /*searchCriteria*/null, 0, 0, delegate(RoomInfo[] passedRoomInfoArray) {
				gameManagerMenu.roomInfoList.AddRange(passedRoomInfoArray);				
				//Sort Servers based on most online users
				gameManagerMenu.roomInfoList.Sort(GameManagerMenu.SortByOnlineUsers);
				
				SetConnectionResults(ConnectionResultTypes.ListRoomsSuccessful);
	        }, delegate(PlayerIOError error) {
	        	Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.ListRoomsFailed);
	        }
	    );
	}
	
	/// <summary>
	/// Same for voice rooms, kept in voiceRoomInfoList.
	/// </summary>
	public void ListVoiceRooms() {
		gameManagerMenu.voiceRoomInfoList.Clear();
		gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceServerList;
		
		gameManagerMenu.loginTitleMessage = "Retrieving Voice Server List";
		gameManagerMenu.processingMessage = "Retrieving Voice Server List";
		
		pioCurrentLoginClient.Multiplayer.ListRooms(serverVersionVoiceRoomTypeToJoin, /*searchCriteria*/null, 0, 0, delegate(RoomInfo[] passedRoomInfoArray) {
				gameManagerMenu.voiceRoomInfoList.AddRange(passedRoomInfoArray);
				gameManagerMenu.voiceRoomInfoList.Sort(GameManagerMenu.SortByOnlineUsers);
				SetConnectionResults(ConnectionResultTypes.ListRoomsSuccessful);
	        }, delegate(PlayerIOError error) {
	        	Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.ListRoomsFailed);
	        }
	    );
	}
	
	/// <summary>
	/// Only called from CreateOrJoinRoomInfo, so the override applies from the info room join
	/// onward.
	/// </summary>
	private void ForceDevServerCheck() {
		//Force connection to local dev server.  Beware!
		if (forceDevServer) {
			pioCurrentLoginClient.Multiplayer.DevelopmentServer = new ServerEndpoint("localhost", 8184);
		}
	}

	/// <summary>
	/// Creates a fresh editor room: resets game players and health, disconnects any current game
	/// connection and creates a room whose id starts with "3"; outcomes go through
	/// SetConnectionResults.
	/// </summary>
	private void CreateOrJoinEditorRoom() {
		joinedroom = false;
		
		PreResetGameVariables();
		
		GeneralServerConnectionSettings();
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		
		if (GlobalPlayerHealth.instance != null) {
			GlobalPlayerHealth.instance.SetHealth(100);
		}
		playerIsAlive = false;

		if (netRooms[NetRoomType.Game].connection != null) {
	        netRooms[NetRoomType.Game].connection.Disconnect();
		}
		
		System.TimeSpan t = System.DateTime.Now.TimeOfDay;
		System.TimeSpan u = System.DateTime.UtcNow.TimeOfDay;
		int roomNumb = (int)u.TotalSeconds + (int)t.TotalSeconds;
		string roomIDToCreate = "3" + "." + u.Hours + "." + u.Minutes + "." + u.Seconds;
		
		// Arguments: room id, room type, visible in listings, room data from the menu, no join
		// data, then the success and error callbacks.
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			roomIDToCreate, 
			serverVersionEditorRoomTypeToJoin,
			true,
			gameManagerMenu.roomDataToSend,
			null,
        	delegate(Connection connection) {
				// On success the game slot gets the connection and the queuing handler, and
				// joinedroom enables the game-room sends.
				netRooms[NetRoomType.Game].connection = connection;
    	        netRooms[NetRoomType.Game].connection.OnMessage += handleMessage;            
				joinedroom = true;
	        	SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
        	},
       		delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
			}
		);
	}
	
	/// <summary>
	/// Joins the editor room named in roomNameToJoin with the same reset steps.
	/// </summary>
	private void OnlyJoinEditorRoom() {
		joinedroom = false;
		
		PreResetGameVariables();
		
		GeneralServerConnectionSettings();
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		
		if (GlobalPlayerHealth.instance != null) {
			GlobalPlayerHealth.instance.SetHealth(100);
		}
		playerIsAlive = false;

		if (netRooms[NetRoomType.Game].connection != null) {
	        netRooms[NetRoomType.Game].connection.Disconnect();
		}
	
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			roomNameToJoin, 
			serverVersionEditorRoomTypeToJoin,
			true,
			gameManagerMenu.roomDataToSend,
			null,
        	delegate(Connection connection) {
				netRooms[NetRoomType.Game].connection = connection;
    	        netRooms[NetRoomType.Game].connection.OnMessage += handleMessage;            
				joinedroom = true;
	        	SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
        	},
       		delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
			}
		);
		
		// Cleared right after the request, before its callback, so the next EditorLoaded creates a
		// room unless a name is set again.
		roomNameToJoin = string.Empty;
	}
	
	/// <summary>
	/// Same as the editor version but with the game room type and ids starting with "1".
	/// </summary>
	private void CreateOrJoinRoom() {
		joinedroom = false;
		
		PreResetGameVariables();
		
		GeneralServerConnectionSettings();
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		
		if (GlobalPlayerHealth.instance != null) {
			GlobalPlayerHealth.instance.SetHealth(100);
		}
		playerIsAlive = false;

		if (netRooms[NetRoomType.Game].connection != null) {
	        netRooms[NetRoomType.Game].connection.Disconnect();
		}
		
		System.TimeSpan t = System.DateTime.Now.TimeOfDay;
		System.TimeSpan u = System.DateTime.UtcNow.TimeOfDay;
		int roomNumb = (int)u.TotalSeconds + (int)t.TotalSeconds;
		string roomIDToCreate = "1" + "." + u.Hours + "." + u.Minutes + "." + u.Seconds;
		
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			roomIDToCreate, 
			serverVersionRoomTypeToJoin,
			true,
			gameManagerMenu.roomDataToSend,
			null,
        	delegate(Connection connection) {
				netRooms[NetRoomType.Game].connection = connection;
    	        netRooms[NetRoomType.Game].connection.OnMessage += handleMessage;            
				joinedroom = true;
	        	SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
        	},
       		delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
			}
		);
	}
	
	/// <summary>
	/// Joins roomNameToJoin with the game room type.
	/// </summary>
	private void OnlyJoinRoom() {
		joinedroom = false;
		
		PreResetGameVariables();
		
		GeneralServerConnectionSettings();
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.JoinRoomProcessingScreen;
		
		if (GlobalPlayerHealth.instance != null) {
			GlobalPlayerHealth.instance.SetHealth(100);
		}
		playerIsAlive = false;

		if (netRooms[NetRoomType.Game].connection != null) {
	        netRooms[NetRoomType.Game].connection.Disconnect();
		}
	
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			roomNameToJoin, 
			serverVersionRoomTypeToJoin,
			true,
			gameManagerMenu.roomDataToSend,
			null,
        	delegate(Connection connection) {
				netRooms[NetRoomType.Game].connection = connection;
    	        netRooms[NetRoomType.Game].connection.OnMessage += handleMessage;            
				joinedroom = true;
	        	SetConnectionResults(ConnectionResultTypes.RoomConnectionSucessful);
        	},
       		delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.RoomConnectionFailed);
			}
		);
			
		// Cleared before the join finishes, as in OnlyJoinEditorRoom.
		roomNameToJoin = string.Empty;
	}
	
	/// <summary>
	/// Creates a voice room with an id starting with "2"; on success the voice slot's handler
	/// queues messages and the room id is remembered. Errors are only logged, without a screen
	/// change.
	/// </summary>
	private void CreateOrJoinVoiceRoom() {
		joinedVoiceRoom = false;
		
		PreResetVoiceServerVariables();
		
		GeneralServerConnectionSettings();
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
		
		if (netRooms[NetRoomType.Voice].connection != null) {
	        netRooms[NetRoomType.Voice].connection.Disconnect();
		}
		
		System.TimeSpan t = System.DateTime.Now.TimeOfDay;
		System.TimeSpan u = System.DateTime.UtcNow.TimeOfDay;
		int roomNumb = (int)u.TotalSeconds + (int)t.TotalSeconds;
		string roomIDToCreate = "2" + "." + u.Hours + "." + u.Minutes + "." + u.Seconds;
	
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			roomIDToCreate, 
			serverVersionVoiceRoomTypeToJoin,
			true,
			gameManagerMenu.voiceRoomDataToSend,
			null,
        	delegate(Connection connection) {
				netRooms[NetRoomType.Voice].connection = connection;
    	        netRooms[NetRoomType.Voice].connection.OnMessage += handleVoiceMessage;            
				joinedVoiceRoom = true;
				currentVoiceRoomID = roomIDToCreate;
        	},
       		delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
			}
		);
	}
	
	/// <summary>
	/// Joins voiceRoomNameToJoin; currentVoiceRoomID is set at once, before the join finishes, and
	/// both it and the name are cleared if the join fails.
	/// </summary>
	private void OnlyJoinVoiceRoom() {
		joinedVoiceRoom = false;
		
		GeneralServerConnectionSettings();
		PreResetVoiceServerVariables();
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.VoiceMenu;
		
		if (netRooms[NetRoomType.Voice].connection != null) {
	        netRooms[NetRoomType.Voice].connection.Disconnect();
		}
	
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			voiceRoomNameToJoin, 
			serverVersionVoiceRoomTypeToJoin,
			true,
			gameManagerMenu.voiceRoomDataToSend,
			null,
        	delegate(Connection connection) {
				netRooms[NetRoomType.Voice].connection = connection;
    	        netRooms[NetRoomType.Voice].connection.OnMessage += handleVoiceMessage;            
				joinedVoiceRoom = true;
        	},
       		delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
				currentVoiceRoomID = string.Empty;
				voiceRoomNameToJoin = string.Empty;
			}
		);
		
		currentVoiceRoomID = voiceRoomNameToJoin;
		voiceRoomNameToJoin = string.Empty;
	}
	
	/// <summary>
	/// Destroys every voice proxy found by id plus "Voice", then empties voicePlayers and
	/// extendedPlayerProfiles.
	/// </summary>
	private void PreResetVoiceServerVariables() {
		Debug.Log("Resetting Voice Variables");
		foreach (KeyValuePair<string, PlayerProfile> entry in voicePlayers)
		{
			entry.Value.isInThisGame = false;
			if (GameObject.Find(entry.Key+"Voice")) {
				Destroy(GameObject.Find(entry.Key+"Voice"));
			}
		}
		
		voicePlayers.Clear();
		extendedPlayerProfiles.Clear();
		totalVoicePlayers = voicePlayers.Count;
	}
	
	/// <summary>
	/// Sets the three processing texts shown while a room join runs.
	/// </summary>
	private void GeneralServerConnectionSettings() {
		GameManagerMenu.thisInstance.loginTitleMessage = "Processing";
		GameManagerMenu.thisInstance.processingTypeMessage = "CONNECTING";
		GameManagerMenu.thisInstance.processingMessage = "Joining Server";
	}
	
	/// <summary>
	/// Central result handler: stores the result and picks the next step. Login success sets
	/// yourPlayerID, loads version info, queues saving the login fields and joins the info room;
	/// info room success lists game servers; failures either retry after 10 seconds or return to
	/// the matching screen.
	/// </summary>
	private void SetConnectionResults(ConnectionResultTypes passedConnectionResultType) {
		connectionResultType = passedConnectionResultType;
		switch (passedConnectionResultType)
		{
		case ConnectionResultTypes.LoginConnectionSucessful:
			yourPlayerID = pioCurrentLoginClient.ConnectUserId;
			GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Account Information";
			GetNewestVersionInfo();
			
			setSaveAccountInfo = true;
			CreateOrJoinRoomInfo();
			break;
			
		case ConnectionResultTypes.InfoRoomConnectionSuccessful:
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
			ListRooms();
			break;
			
		case ConnectionResultTypes.InfoRoomConnectionFailed:
			//Try again
			GameManagerMenu.thisInstance.loginTitleMessage = "Login Type 2 has Failed - Retrying";
			// Invoke calls by name, so the method must keep this name; the retry repeats every 10
			// seconds while joins keep failing.
			Invoke("CreateOrJoinRoomInfo", 10);
			break;
			
		case ConnectionResultTypes.RoomConnectionSucessful:
			GameManagerMenu.thisInstance.loginTitleMessage = "Server Join was Successful";
			GameManagerMenu.thisInstance.processingTypeMessage = "AUTHENTICATING";
			GameManagerMenu.thisInstance.processingMessage = "Requesting Player Profile";
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.RequestPlayerProfileProcessingScreen;
			
			// Shown once the "AP" reply for this room arrives.
			loginMiniEventMessage = "Logged in & Joined Server.";
			break;
			
		case ConnectionResultTypes.LoginConnectionFailed:
			GameManagerMenu.thisInstance.loginTitleMessage = "Login has Failed - Please Try Again";
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
			break;
			
		case ConnectionResultTypes.RoomConnectionFailed:
			GameManagerMenu.thisInstance.loginTitleMessage = "Server Join has Failed - Please Try Again";
			MenuManager.instance.NewPopUp(GameManagerMenu.thisInstance.loginTitleMessage);
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
			ListRooms();
			break;
			
		case ConnectionResultTypes.LoginConnectionFailedRetrying:
			GameManagerMenu.thisInstance.loginTitleMessage = "Login has Failed - Retrying";
			GameManagerMenu.thisInstance.loginAttempts++;
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginFailedRetryingScreen;
			// RestartLoginConnection repeats the stored login type after 10 seconds; only
			// KongregateLogin failures lead here.
			Invoke("RestartLoginConnection", 10);
			break;
			
		case ConnectionResultTypes.RegistrationFailed:
			GameManagerMenu.thisInstance.loginTitleMessage = "Registration has Failed - Please Try Again";
			MenuManager.instance.NewPopUp(GameManagerMenu.thisInstance.loginTitleMessage);
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.RegisterScreen;
			break;
			
		case ConnectionResultTypes.PasswordRecoveryEmailed:
			GameManagerMenu.thisInstance.loginTitleMessage = "Password Recovery Email Sent To You";
			MenuManager.instance.NewPopUp(GameManagerMenu.thisInstance.loginTitleMessage);
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginScreen;
			break;
			
		case ConnectionResultTypes.PasswordRecoveryFailed:
			GameManagerMenu.thisInstance.loginTitleMessage = "Password Recovery has Failed - Please Try Again";
			MenuManager.instance.NewPopUp(GameManagerMenu.thisInstance.loginTitleMessage);
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.PasswordRecoveryScreen;
			break;
			
		case ConnectionResultTypes.ListRoomsSuccessful:
			GameManagerMenu.thisInstance.loginTitleMessage = string.Empty;
			if (GameManagerMenu.thisInstance.displayScreenType == GameManagerMenu.DisplayScreenTypes.ServerList) {
				GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
			}
			
			// The first successful list shows a startup ad on non-premium builds: guests always
			// see it, account players only if CheckIfShowAds finds ads not disabled.
			if (firstAdShown == false && thisVersionIsPremium == false) {
				firstAdShown = true;
				if (isLoggedInAsGuest) {
					Chartboost.showInterstitial(CBLocation.Startup);
				} else {
					CheckIfShowAds();
				}
			}
			break;
		
		case ConnectionResultTypes.ListRoomsFailed:
			GameManagerMenu.thisInstance.loginTitleMessage = "Update to Server List has Failed - Please Try Again";
			GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.ServerList;
			break;
			
		}
	}
	
	/// <summary>
	/// Reads the player's BigDB object; only when it holds a "DA" value is disableAds updated, and
	/// the startup ad shows when that value is false. A missing object or key shows no ad.
	/// </summary>
	public void CheckIfShowAds() {
		pioCurrentLoginClient.BigDB.LoadMyPlayerObject(delegate(DatabaseObject result) {
				if (result != null) {
					if (result.Contains("DA")) {
						disableAds = result.GetBool("DA");
						if (!disableAds) {
							Chartboost.showInterstitial(CBLocation.Startup);
						}
					}
				} else {
					Debug.Log("CheckIfShowAds DisableAds is not in the database");
				}
			}, delegate(PlayerIOError error) {
				Debug.Log("failed = " + error);
			}
		);
	}
	
	private void AllowChatVisibility(bool setChatVisibility) {
		gameManagerMenu.allowChatVisibility = setChatVisibility;
	}
	
	/// <summary>
	/// Sends your model and colour as hex; the "CA" handler applies changes under this code for
	/// other players.
	/// </summary>
	public void SetCharacterModel(long passedCharacterID, Color passedColor) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("CA", passedCharacterID, ColorUtils.ColorToHex(passedColor));
		}
	}
	
	/// <summary>
	/// Rebuilds a remote player's model: saves the old position and rotation (or uses a far-away
	/// default), destroys it, instantiates the new prefab, refreshes every component reference in
	/// the profile, reapplies tags and name tag, restores the vehicle type and paints the colour.
	/// Nothing happens for your own id, before your id arrives, or for an unknown character id.
	/// </summary>
	private void ChangeCharacterModel(string playerID, long characterObjectPrefabType, Color passedColor) {
		Debug.Log("ChangeCharacterModel");
		if(yourPlayerID != playerID && receivedMyPlayerID && CharacterObjects.instance.characterObjectPrefabByID.ContainsKey(characterObjectPrefabType)) {
			Debug.Log("ChangeCharacterModel passed all ifs");
			players[playerID].currentCharacter = characterObjectPrefabType;
			players[playerID].currentColor = passedColor;
			
			if(players[playerID].playerRigidbody != null) {
				players[playerID].playerRigidbody.DOKill();
			}
			
			//find position so a forceoffset doesnt update the characters new position if he moved before it got here
			//this makes the teleporting a little more smoother when he gets there
			Vector3 characterPosition = new Vector3(20000f, 10000f, 20000f);
			Quaternion characterRotation = Quaternion.identity;
			if(players[playerID].playerGameObject != null) {
				Debug.Log("ChangeCharacterModel destroy old");
				characterPosition = players[playerID].playerTransform.position;
				characterRotation = players[playerID].playerTransform.rotation;
				Destroy(players[playerID].playerGameObject);
			}
			
			GameObject playerPrefabCreated = Instantiate(CharacterObjects.instance.characterObjectPrefabByID[characterObjectPrefabType].prefabObject) as GameObject;
			playerPrefabCreated.transform.position = characterPosition;
			playerPrefabCreated.transform.rotation = characterRotation;
			
			playerPrefabCreated.name = playerID;
			
			players[playerID].playerGameObject = playerPrefabCreated;
			players[playerID].playerTransform = playerPrefabCreated.transform;
			players[playerID].playerRigidbody = playerPrefabCreated.rigidbody;
			
			
			players[playerID].animationComponent = playerPrefabCreated.GetComponent<AnimationC>();
			
			//find child for name tag and set game object to that transform object
			players[playerID].NameTagNetworkNameTagController = playerPrefabCreated.transform.Find("NameTag").gameObject.GetComponent<NetworkNameTagController>();
			players[playerID].TeamIconNetworkNameTagController = playerPrefabCreated.transform.Find("TeamIcon").gameObject.GetComponent<NetworkNameTagController>();
			players[playerID].TeamIconTextMesh = playerPrefabCreated.transform.Find("TeamIcon").gameObject.GetComponent<TextMesh>();
					
			players[playerID].networkPlayerSounds= (NetworkPlayerSounds)playerPrefabCreated.GetComponent(typeof(NetworkPlayerSounds));
			players[playerID].playerNetworkVehicleManager = playerPrefabCreated.transform.Find("NetworkVehicleManager").gameObject.GetComponent(typeof(NetworkVehicleManager)) as NetworkVehicleManager;
			
			//need unique mesh reference for each player change it to an instantiated new mesh
			players[playerID].playerNetworkVehicleManager.characterLOD0Renderer.sharedMesh = (Mesh)Instantiate(players[playerID].playerNetworkVehicleManager.characterLOD0Renderer.sharedMesh);
			// The mesh copies matter because ChangeCharacterColor writes vertex colours into
			// sharedMesh; without them every player using the prefab's mesh would be recoloured.
			// LOD1 is optional, LOD0 is required.
			if(players[playerID].playerNetworkVehicleManager.characterLOD1Renderer != null) {
				players[playerID].playerNetworkVehicleManager.characterLOD1Renderer.sharedMesh = (Mesh)Instantiate(players[playerID].playerNetworkVehicleManager.characterLOD1Renderer.sharedMesh);
			}
			
			players[playerID].playerNetworkVehicleManager.playerID = playerID;
			
			if(players[playerID].teamID == 1) {
				playerPrefabCreated.tag = "Team1";
			} else {
				playerPrefabCreated.tag = "Team2";
			}
			
			//find child for name tag and set game object to that transform object
			if(players[playerID].playerClanTag != string.Empty) {
				// The name tag reads "[TAG] name" when the player has a clan tag, matching the
				// join handler.
				playerPrefabCreated.transform.Find("NameTag").GetComponent<TextMesh>().text = "[" + players[playerID].playerClanTag + "] " + ColorUtils.ReplaceSimpleName(playerID);
			} else {
				playerPrefabCreated.transform.Find("NameTag").GetComponent<TextMesh>().text = ColorUtils.ReplaceSimpleName(playerID);
			}
			
			SetPlayersTeamTags(playerID);
			
			//Update other players vehicles
			players[playerID].playerNetworkVehicleManager.SetNetworkVehicleType((int)players[playerID].playerVehicleType);
			
			ChangeCharacterColor(playerID, passedColor);
		}
	}
	
	/// <summary>
	/// Paints the colour into the LOD0 mesh and, if present, the separate LOD1 mesh.
	/// </summary>
	private void ChangeCharacterColor(string playerID, Color passedColor) {
		CustomizationUtils.VertexColorMesh(players[playerID].playerNetworkVehicleManager.characterLOD0Renderer.sharedMesh, passedColor);
		// if optimize is on, the lod1 mesh is separate
	    if (players[playerID].playerNetworkVehicleManager.characterLOD1Renderer != null) {
			CustomizationUtils.VertexColorMesh(players[playerID].playerNetworkVehicleManager.characterLOD1Renderer.sharedMesh, passedColor);
	    }
	}
	
	/// <summary>
	/// Asks the info room for your saved model; the reply is handled under "CC".
	/// </summary>
	public void RequestCurrentCharacterModel() {
		Debug.Log("RequestCurrentCharacterModel");
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("CC");
		}
	}
	
	/// <summary>
	/// Saves model and colour in the info room.
	/// </summary>
	public void SaveCharacterModel(long passedCharacterID, Color passedColor) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("CB", passedCharacterID, ColorUtils.ColorToHex(passedColor));
		}
	}
	
	/// <summary>
	/// Purchase request; the result is handled under "CD".
	/// </summary>
	public void BuyCharacter(long passedCharacterID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("CD", passedCharacterID);
		}
	}
	
	public void RequestSetMapObjectSubObjects(long passedMapID, int passedFloorLevels) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("e", passedMapID, passedFloorLevels);
		}
	}
	
	public void RequestDeleteCurrentMap() {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("13");
		}
	}
	
	/// <summary>
	/// Sent only on an editor server; the "14" handler refreshes the map profile.
	/// </summary>
	public void SaveMap(long passedMapID, string passedMapName, GameManager.GameModeTypes passedGameMode, int passedCurrentMapBuilderVer, bool passedMapIsPublic) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("14", passedMapID, passedMapName, (int)passedGameMode, passedCurrentMapBuilderVer, passedMapIsPublic);
		}
	}
	
	/// <summary>
	/// The "15" handler loads the map when its reply arrives.
	/// </summary>
	public void SetMap(long passedMapID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("15", passedMapID);
		}
	}
	
	/// <summary>
	/// The "16" handler rebuilds the map profile when its reply arrives.
	/// </summary>
	public void LoadMap(long passedMapID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("16", passedMapID);
		}
	}
	
	/// <summary>
	/// The editor upload methods below need both a joined room and an editor server; FixedUpdate
	/// calls the name, position and rotation ones for changed objects.
	/// </summary>
	public void RequestUpdateMapObjectName(long passedObjectID, string passedObjectName) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("7", passedObjectID, passedObjectName);
		}
	}
	
	public void RequestUpdateMapObjectPosition(long passedObjectID, float passedX, float passedY, float passedZ) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("a", passedObjectID, passedX, passedY, passedZ);
		}
	}
	
	public void RequestUpdateMapObjectRotation(long passedObjectID, float passedX, float passedY, float passedZ) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("b", passedObjectID, passedX, passedY, passedZ);
		}
	}
	
	public void RequestUpdateMapObjectIsLocked(long passedObjectID, bool passedIsLocked) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("9", passedObjectID, passedIsLocked);
		}
	}
	
	public void RequestAddMapObject(int passedPrefabTypeID, string passedGameObjectName) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("f", passedPrefabTypeID, passedGameObjectName);
		}
	}
	
	public void RequestAddMapObjectDetailed(int passedPrefabTypeID, string passedGameObjectName, bool passedIsLocked, int passedSubObjects, bool passedHasRoofAccess, float passedX, float passedY, float passedZ, float passedRotY) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("g", passedPrefabTypeID, passedGameObjectName, passedIsLocked, passedSubObjects, passedHasRoofAccess, passedX, passedY, passedZ, passedRotY, passedIsLocked);
		}
	}
	
	public void RequestRemoveMapObject(long passedObjectID) {
		if (joinedroom && isEditorServer) {
			//game is running on editor
			netRooms[NetRoomType.Game].connection.Send("h", passedObjectID);
		}
	}
	
	public void RequestUpdateAllowEveryoneToEdit(bool passedAllowEveryoneToEdit) {
		if (joinedroom && isEditorServer) {
			netRooms[NetRoomType.Game].connection.Send("8", passedAllowEveryoneToEdit);
		}
	}
	
	public void RequestOpenDoor(string passedDoorID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("10", passedDoorID);
		}
	}
	
	public void RequestPickUpKey(string passedKeyID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("11", passedKeyID);
		}
	}
	
	public void ShutdownServer() {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("12");
		}
	}
	
	public void Chat(string passedString) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("4", passedString);
		}
	}
	
	/// <summary>
	/// Sends the fields the "3" handler reads, except the sender id, which only appears in received
	/// packets.
	/// </summary>
	public void VoiceChat(VoiceChatPacket packet) {
		if ( joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("3", packet.Length, packet.Data, (int)packet.Compression, packet.SampleSize, packet.Frequency);
		}
	}
	
	/// <summary>
	/// Group changes come back under the same "AL" code.
	/// </summary>
	public void RequestVoiceGroupChange(int passedGroupID) {
		if ( joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AL", passedGroupID);
		}
	}
	
	/// <summary>
	/// Also requires the connection to report Connected; the "U" reply is only logged.
	/// </summary>
	public void RequestPlayerPosition(string passedPlayerID) {
		if (joinedroom && netRooms[NetRoomType.Game].connection.Connected) {
			netRooms[NetRoomType.Game].connection.Send("U", passedPlayerID);
		}
	}
		
	/// <summary>
	/// Hides a known remote model by killing its tweens and dropping it 500 units.
	/// </summary>
	public void ForceDownPlayerPosition(string passedPlayerID) {
		if (joinedroom && passedPlayerID != null && players.ContainsKey(passedPlayerID) && players[passedPlayerID].playerGameObject != null) {
			players[passedPlayerID].playerRigidbody.DOKill();
			Vector3 tempPosition = players[passedPlayerID].playerGameObject.transform.position;
			tempPosition.y = tempPosition.y - 500f;
			players[passedPlayerID].playerGameObject.transform.position = tempPosition;
		}
	}
	
	/// <summary>
	/// The clan methods below send to the info room and do nothing until it is joined.
	/// </summary>
	public void RequestClanProfile(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZA", passedClanID);
		}
	}
	
	public void RequestClanProfileByName(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZB", passedClanID);
		}
	}
	
	public void ApplyToClan(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZD", passedClanID);
		}
	}
	
	public void ApplyToClanByName(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZC", passedClanID);
		}
	}
	
	public void AcceptClanApplication(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZU", passedPlayerID);
		}
	}
	
	public void DenyClanApplication(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZV", passedPlayerID);
		}
	}
	
	public void RequestClanApplications() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZE");
		}
	}
	
	public void RequestClanListByLargest() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZF");
		}
	}
	
	public void RequestClanListByAlphabet() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZG", clanSearchStart, clanSearchEnd);
		}
	}
	
	public void RequestYourClanMembersListComplete() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZQ");
		}
	}
	
	public void RequestYourClanMembersListOnline() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZS");
		}
	}
	
	public void RequestYourClanMembersListOffline() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZR");
		}
	}
	
	public void RequestClanMembersListComplete(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZN", passedClanID);
		}
	}
	
	public void RequestClanMembersListOnline(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZP", passedClanID);
		}
	}
	
	public void RequestClanMembersListOffline(string passedClanID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZO", passedClanID);
		}
	}
	
	public void CreateClan(string passedClanName, string passedClanTag, string passedClanDescription, string passedClanWebSite) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZZ", passedClanName, passedClanTag, passedClanDescription, passedClanWebSite);
		}
	}
	
	public void LeaveClan() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("XA");
		}
	}
	
	public void KickFromClan(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZX", passedPlayerID);
		}
	}
	
	public void InviteToClan(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZY", passedPlayerID);
		}
	}
	
	public void AcceptInviteToClan() {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZW");
		}
	}
	
	//client buttons have been pressed to update
	public void ClanPromote(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZH", passedPlayerID);
		}
	}
	
	public void ClanDemote(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZI", passedPlayerID);
		}
	}
	
	public void ClanGameServersPromote(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZJ", passedPlayerID);
		}
	}
	
	public void ClanGameServersDemote(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZK", passedPlayerID);
		}
	}
	
	public void ClanVoiceServersPromote(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZL", passedPlayerID);
		}
	}
	
	public void ClanVoiceServersDemote(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZM", passedPlayerID);
		}
	}
	
	public void RequestExtendedPlayerProfile(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZT", passedPlayerID);
		}
	}
	
	/// <summary>
	/// Uses the same "ZT" request as RequestExtendedPlayerProfile.
	/// </summary>
	public void RequestVoiceExtendedPlayerProfile(string passedPlayerID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("ZT", passedPlayerID);
		}
	}
	
	/// <summary>
	/// Moderation requests use the same codes on the game and voice rooms; the method chooses the
	/// room.
	/// </summary>
	public void AdminServerKick(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AF", passedPlayerID);
		}
	}
	
	public void AdminVoiceServerKick(string passedPlayerID) {
		if (joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AF", passedPlayerID);
		}
	}
	
	public void VoteServerKick(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AG", passedPlayerID);
		}
	}
	
	public void VoteVoiceServerKick(string passedPlayerID) {
		if (joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AG", passedPlayerID);
		}
	}
	
	public void AdminServerIPBan(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AH", passedPlayerID);
		}
	}
	
	public void AdminVoiceServerIPBan(string passedPlayerID) {
		if (joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AH", passedPlayerID);
		}
	}
	
	public void VoteServerIPBan(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AI", passedPlayerID);
		}
	}
	
	public void VoteVoiceServerIPBan(string passedPlayerID) {
		if (joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AI", passedPlayerID);
		}
	}
	
	public void ReportLanguage(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AJ", passedPlayerID);
		}
	}
	
	public void ReportVoiceLanguage(string passedPlayerID) {
		if (joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AJ", passedPlayerID);
		}
	}
	
	public void ReportHacking(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AK", passedPlayerID);
		}
	}
	
	public void ReportVoiceHacking(string passedPlayerID) {
		if (joinedVoiceRoom) {
			netRooms[NetRoomType.Voice].connection.Send("AK", passedPlayerID);
		}
	}
	
	/// <summary>
	/// Applies the vehicle type locally first, then tells the game room.
	/// </summary>
	public void SetVehicleType(VehicleManager.VehicleTypes passedVehicleType) {
		VehicleManager.thisInstance.SetVehicleType(passedVehicleType);
		
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AB", (int)passedVehicleType);
		}
	}
	
	public void RequestItemPickup(string passedItemID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("S", passedItemID);
		}
	}
	
	public void RequestItemType(string passedItemID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("T", passedItemID);
		}
	}
	
	public void SetCurrentWeaponTypeToUse(string passedWeaponType) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("R", passedWeaponType);
		}
	}
	
	/// <summary>
	/// Sends the vehicle id with VehicleManager's helicopter type value.
	/// </summary>
	public void RequestHelicopter(string passedVehicleID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AC", passedVehicleID, VehicleManager.vehicleTypeHelicopter);
		}
	}
	
	public void ExitVehicle() {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AD");
		}
	}
		
	public void SendCapturePointState(int passedCapturePointID, bool passedCapturePointState) {
		//Only if connected
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("AE", passedCapturePointID, passedCapturePointState);
		}
	}
	
	/// <summary>
	/// Team switches are handled under the same "O" code.
	/// </summary>
	public void SwitchPlayerTeam() {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("O");
		}
	}
	
	/// <summary>
	/// Reports the respawn, then queues a cursor lock for the next Update and marks the player
	/// alive.
	/// </summary>
	public void PlayerHasRespawned() {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("Q");
		}
		
		//reset mouse lock after respawning
		setMouseLock = true;
		setMouseLockValue = true;
		
		playerIsAlive = true;
	}
	
	/// <summary>
	/// Queues a cursor unlock for the next Update, marks the player dead and shows the deploy
	/// screen, or the final scoreboard while a round end is shown.
	/// </summary>
	public void SetDeadControls() {
		//reset mouse lock after dying
		setMouseLock = true;
		setMouseLockValue = false;
		
		playerIsAlive = false;
		//reset menu to deploy screen so hud doesnt show
		if (showingFinalScoreboard == false) {
			gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.Deploy;
		} else {
			gameManagerMenu.displayScreenType = GameManagerMenu.DisplayScreenTypes.FinalScoreboard;
		}
	}
	
	/// <summary>
	/// NPC deaths are handled under the same "P" code.
	/// </summary>
	public void IWasKilledByZombie(string passedPlayerID) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("P", passedPlayerID);
		}
	}
	
	public void ApplyDamageFromNPC() {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("X");
		}
	}
	
	public void ApplyDamageToNetworkPlayer(string passedPlayerID) {
		CrossHairManager.instance.ShowCrossHairHit(true);
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("V", passedPlayerID);
		}
	}
	
	public void ApplyDamageToNetworkPlayerHS(string passedPlayerID) {
		CrossHairManager.instance.ShowCrossHairHit(true);
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("W", passedPlayerID);
		}
	}
	
	/// <summary>
	/// Static so scripts without a reference can call it; it reaches the connection through
	/// instance.
	/// </summary>
	public static void ApplyDamageToMob(string zombieIDValue) {
		if (joinedroom) {
			instance.netRooms[NetRoomType.Game].connection.Send("Y", zombieIDValue);
		}
	}
	
	public static void ApplyDamageToMob100(string zombieIDValue) {
		if (joinedroom) {
			instance.netRooms[NetRoomType.Game].connection.Send("Z", zombieIDValue);
		}
	}
	
	public static void KilledMob(string zombieIDValue) {
		if (joinedroom) {
			instance.netRooms[NetRoomType.Game].connection.Send("K", zombieIDValue);
		}
	}
	
	public void BuyWeapon(string weaponName) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("N", weaponName);
		}
	}
	
	public void CollectWeapon(string weaponName) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("M", weaponName);
		}
	}
	
	public void WithDrawVirtualBalance(float amount) {
		if (joinedroom) {
			netRooms[NetRoomType.Game].connection.Send("L", amount);
		}
	}
	
	public void AddVirtualBalance(int amount) {
	}

	/// <summary>
	/// Interstitials never show on premium builds.
	/// </summary>
	public void ShowInterstitialAd () {
		if(thisVersionIsPremium == false)
		Chartboost.showInterstitial(CBLocation.LevelComplete);
		
	}
	
	/// <summary>
	/// Loads the "NewestVersion" object of the "Official" table and shows its "nvd" string; a load
	/// error has no handler here.
	/// </summary>
	public void GetNewestVersionInfo() {
		instance.pioCurrentLoginClient.BigDB.Load("Official", "NewestVersion", delegate(DatabaseObject result) {
				if (result != null) {
					GameManagerMenu.thisInstance.newestVersionDisplay = result.GetString("nvd");
				} else {
					Debug.Log("No Version Info");
				}
			}
		);
	}
	
	public void RewardReceiptVerify(long rewardReceiptID) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("DB", rewardReceiptID);
		}
	}
	
	/// <summary>
	/// Store purchase details are forwarded unchanged; the result is handled under "CG".
	/// </summary>
	public void BuyPremiumCurrency(long passedPremiumCurrencyTypeID, long storeTypeID, string storePurchaseID, string storeReceipt, string storeSignature) {
		if (joinedInfoRoom) {
			netRooms[NetRoomType.Info].connection.Send("CG", passedPremiumCurrencyTypeID, storeTypeID, storePurchaseID, storeReceipt, storeSignature);
		}
	}
	
	//for Standalone, webplayer, and editor
	void OnKongregateAPILoaded(string userInfoString)
	{
		// Expects "userid|username|token" with at least three parts. A username of "guest" in any
		// case starts a guest login; anything else logs in with the id and token.
		string[] parts = userInfoString.Split(char.Parse("|"));
		userid = parts[0];
		username = parts[1];
		gameAuthToken = parts[2];
		
		if(username.ToLower() == "guest") {
			StartLoginConnection(pioCurrentRoomConnectionTypes.GuestLogin);
		} else {
			StartLoginConnection(pioCurrentRoomConnectionTypes.KongregateLogin);
		}
	}
	
	/// <summary>
	/// Stores both checkboxes, then the fields: without a saved username both fields are blanked;
	/// with one, the password is kept only when autoLogin is also on.
	/// </summary>
	private void SaveAccountInformation() {
		PlayerPrefsX.SetBool("saveUserName", gameManagerMenu.saveUserName);
		PlayerPrefsX.SetBool("autoLogin", gameManagerMenu.autoLogin);
		
		if(gameManagerMenu.saveUserName == true) {
			PlayerPrefs.SetString("usernameInputField", gameManagerMenu.usernameInputField);
			
			if(gameManagerMenu.autoLogin == true) {
				PlayerPrefs.SetString("passwordInputField", gameManagerMenu.passwordInputField);
			} else {
				PlayerPrefs.SetString("passwordInputField", string.Empty);
			}
		} else {
			PlayerPrefs.SetString("usernameInputField", string.Empty);
			PlayerPrefs.SetString("passwordInputField", string.Empty);
		}
	}
	
	/// <summary>
	/// Invoked by name after a retrying login failure.
	/// </summary>
	private void RestartLoginConnection() {
		StartLoginConnection(pioCurrentRoomConnectionType);	
	}
	
	/// <summary>
	/// Starts one of five login flows: stores the type for retries, shows the processing screen,
	/// saves the login fields and initialises PlayerIO before calling the matching PlayerIO method.
	/// Each success reports LoginConnectionSucessful; failures pick the retry path or the screen to
	/// return to.
	/// </summary>
	public void StartLoginConnection(pioCurrentRoomConnectionTypes passedpioCurrentRoomConnectionType) {
		pioCurrentRoomConnectionType = passedpioCurrentRoomConnectionType;
		
		GameManagerMenu.thisInstance.displayScreenType = GameManagerMenu.DisplayScreenTypes.LoginProcessingScreen;
		GameManagerMenu.thisInstance.loginTitleMessage = "Processing";
		
		SaveAccountInformation();
		
		PlayerIO.UnityInit(this);
		
		switch(pioCurrentRoomConnectionType)
		{
		case pioCurrentRoomConnectionTypes.KongregateLogin:
			GameManagerMenu.thisInstance.processingMessage = "Processing Kongregate Account Login";
			PlayerIO.QuickConnect.KongregateConnect(yourPlayerioGameID, userid, gameAuthToken, null, delegate(Client client) {
					pioCurrentLoginClient = client;
		        	SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIOError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
					SetConnectionResults(ConnectionResultTypes.LoginConnectionFailedRetrying);
				}
			);
			break;
		case pioCurrentRoomConnectionTypes.GuestLogin:
			GameManagerMenu.thisInstance.processingMessage = "Processing Guest Login";
			
			// Guest ids are "Guest" followed by a number from 0 to 99999; other code treats any id
			// starting with "Guest" as a guest.
			System.Random random = new System.Random();
			userid = "Guest" + random.Next(0,100000);
			
			PlayerIO.Connect(yourPlayerioGameID, "public", userid, null, null, null, delegate(Client client) {
					pioCurrentLoginClient = client;
					
					isLoggedInAsGuest = true;
					MenuManager.instance.CheckForGuest();
					
		        	SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIOError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
					MenuManager.instance.NewPopUp(error.ToString());
					SetConnectionResults(ConnectionResultTypes.LoginConnectionFailed);
				}
			);
			break;
		case pioCurrentRoomConnectionTypes.SimpleLogin:
			GameManagerMenu.thisInstance.processingMessage = "Processing Account Login";
			
			// The typed username becomes userid before the connect result is known.
			userid = gameManagerMenu.usernameInputField;
			PlayerIO.QuickConnect.SimpleConnect(yourPlayerioGameID, gameManagerMenu.usernameInputField, gameManagerMenu.passwordInputField, null, delegate(Client client) {
					pioCurrentLoginClient = client;
					
		        	SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIOError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
					MenuManager.instance.NewPopUp(error.ToString());
					SetConnectionResults(ConnectionResultTypes.LoginConnectionFailed);
				}
			);
			break;
		case pioCurrentRoomConnectionTypes.SimpleRegisterLogin:
			GameManagerMenu.thisInstance.processingMessage = "Processing Account Registration";
			
			userid = gameManagerMenu.usernameInputField;
			PlayerIO.QuickConnect.SimpleRegister(yourPlayerioGameID, gameManagerMenu.usernameInputField, gameManagerMenu.passwordInputField, gameManagerMenu.emailInputField, null, null, null, null, null, 
				delegate(Client client) {
					pioCurrentLoginClient = client;
					
		        	SetConnectionResults(ConnectionResultTypes.LoginConnectionSucessful);
				},
				delegate(PlayerIORegistrationError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
					MenuManager.instance.NewPopUp(error.ToString());
					SetConnectionResults(ConnectionResultTypes.RegistrationFailed);
				}
			);
			break;
		case pioCurrentRoomConnectionTypes.SimplePasswordRecovery:
			GameManagerMenu.thisInstance.processingMessage = "Processing Password Recovery";
			
			PlayerIO.QuickConnect.SimpleRecoverPassword(yourPlayerioGameID, gameManagerMenu.usernameInputField,
				delegate() {
					Debug.Log("Password Recovery Emailed");
					MenuManager.instance.NewPopUp("Password Recovery Emailed");
		        	SetConnectionResults(ConnectionResultTypes.PasswordRecoveryEmailed);
				},
				delegate(PlayerIOError error) {
					Debug.Log("Error connecting: " + error.ToString());
					GameManagerMenu.errorMessage = error.ToString();
					MenuManager.instance.NewPopUp(error.ToString());
					SetConnectionResults(ConnectionResultTypes.PasswordRecoveryFailed);
				}
			);
			break;
		}
	}
	
	/// <summary>
	/// Connection callbacks only queue; FixedUpdate processes each room's queue and clears it.
	/// </summary>
	private void handleInfoMessage(object sender, Message m) {
    	netRooms[NetRoomType.Info].msgList.Add(m);
	}
	
	private void handleMessage(object sender, Message m) {
    	netRooms[NetRoomType.Game].msgList.Add(m);
	}
	
	private void handleVoiceMessage(object sender, Message m) {
    	netRooms[NetRoomType.Voice].msgList.Add(m);
	}
	
	/// <summary>
	/// Joins the shared info room: resets game players, shows the retrieval messages, applies the
	/// dev server override, drops any old info connection and joins the fixed room name with type
	/// "InfoV" plus infoServerVersion. Success lists servers, failure retries after 10 seconds.
	/// </summary>
	private void CreateOrJoinRoomInfo() {
		joinedInfoRoom = false;
		
		PreResetGameVariables();
		
		
		GameManagerMenu.thisInstance.loginTitleMessage = "Retrieving Account Information";
		GameManagerMenu.thisInstance.processingTypeMessage = "Retrieving";
		GameManagerMenu.thisInstance.processingMessage = "Retrieving Account Information";
		
		ForceDevServerCheck();
		
		if (netRooms[NetRoomType.Info].connection != null) {
	        netRooms[NetRoomType.Info].connection.Disconnect();
		}
		
		//This roomname is generic so there is only one info room
		//Dont ever change this to prevent item duplications with different servers
		pioCurrentLoginClient.Multiplayer.CreateJoinRoom(
			serviceRoomName, 
			"InfoV" + infoServerVersion,
			true,
			new Dictionary<string, string>(),
			null,

			delegate(Connection connection) {
				netRooms[NetRoomType.Info].connection = connection;
    	        netRooms[NetRoomType.Info].connection.OnMessage += handleInfoMessage;            
				joinedInfoRoom = true;
	        	SetConnectionResults(ConnectionResultTypes.InfoRoomConnectionSuccessful);
        	}, 
        	delegate(PlayerIOError error) {
        		Debug.Log("Error Joining Room: " + error);
				SetConnectionResults(ConnectionResultTypes.InfoRoomConnectionFailed);
			}
		);
	}
	
	/// <summary>
	/// Handles respawn timing, the mobile back button, touch-based auto leveling, the deferred
	/// flags set by handlers, and opening chat with Return.
	/// </summary>
	void Update() {
		if(receivedMyPlayerID && joinedroom) {
			if (allowedToSpawn == false) {
				// When the wait ends, the next delay is ping / 100 plus one with integer division,
				// at least 3.5: ping 250 gives 2 + 1 = 3, raised to 3.5, and ping 620 gives 7.
				// SetNetUpdateAddon then recomputes the send interval from it.
				spawnTimeLeft = lastSpawnTime - Time.time;
				if(Time.time > lastSpawnTime) {
					
					allowedToSpawn = true;
					spawnFrequency = (yourPing / 100) + 1;
					if(spawnFrequency < 3.5f) {
						spawnFrequency = 3.5f;
					}
					
					lastSpawnTime = Time.time + spawnFrequency;
				}
				
				SetNetUpdateAddon();
			}
		}
		
		
		// On these mobile targets Escape is the back button; the pause logic disconnects the rooms
		// before the app quits.
		if (_currentBuildTarget == BuildTargetTypes.AndroidOther || _currentBuildTarget == BuildTargetTypes.AndroidAmazon || _currentBuildTarget == BuildTargetTypes.AndroidNook || _currentBuildTarget == BuildTargetTypes.AppleIOS) {
			//Check for back button on mobile devices and quit
			if(Input.GetKeyDown("escape"))
			{
				OnApplicationPause(true);
				Application.Quit();
			}
		}

		if(Input.touchCount == 0) {
			allowAutoLeveling = true;
		} else {
			allowAutoLeveling = false;
		}
		
		
		//gui fix
		if(setSaveAccountInfo) {
			// Each deferred flag is cleared before its action, so the action runs once per
			// request.
			setSaveAccountInfo = false;
			SaveAccountInformation();
		}
		
		// A true setMouseLockValue hides the menu and locks the cursor; false shows the menu and
		// unlocks it.
		if(setMouseLock) {
			setMouseLock = false;
			if(setMouseLockValue) {
				deActivateMenu();
			} else {
				activateMenu();
			}
		}
		
		if(setGlobalMenuPosition) {
			setGlobalMenuPosition = false;
			
			if(GlobalPlayerHealth.instance != null) {
				GlobalPlayerHealth.instance.SetGlobalMenuPosition();
			}
		}
		
		//open up the chat window on key down
		if (Input.GetKeyDown(KeyCode.Return)) {
			// Return only opens chat while in a game room; closing is left to the menu.
			if (gameManagerMenu.chatIsVisible == false && joinedroom == true) {
				gameManagerMenu.chatIsVisible = true;
			}
		}
	}
	
	/// <summary>
	/// Outside the editor: sends Unlock to this object and its children, unlocks the cursor and
	/// freezes the Player object if one exists.
	/// </summary>
	public void activateMenu() {
		if(isEditorServer == false) {
			BroadcastMessage("Unlock");
			Screen.lockCursor = false;
		
			if(GameObject.FindWithTag("Player")) {
				GameObject.FindWithTag("Player").BroadcastMessage("Freeze", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// The reverse of activateMenu; unlike it, this expects a Player-tagged object to exist.
	/// </summary>
	public void deActivateMenu() {
		if(isEditorServer == false) {
			BroadcastMessage("Lock");
			Screen.lockCursor = true;
			GameObject.FindWithTag("Player").BroadcastMessage("UnFreeze", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Rounds to one decimal: 12.34 becomes 123.4, rounds to 123 and returns 12.3. Mathf.Round
	/// sends halves to the even neighbour, so 0.25 gives 0.2.
	/// </summary>
	public float FloatRound(float passedFloat) {
		return Mathf.Round(passedFloat * 10f) * 0.1f;
	}
	
	/// <summary>
	/// The C# remainder keeps the sign, so -3 gives -1 and counts as odd, and -4 gives 0 and counts
	/// as even.
	/// </summary>
	public static bool IsEven(int passedInt) {
		if (passedInt % 2 == 0) {
			return true;
	    } else {
	        return false;
	    }
	}
	
	/// <summary>
	/// True when passedInt is a multiple of passedModulo, as with 12 and 4; a modulo of 0 throws
	/// DivideByZeroException.
	/// </summary>
	public static bool IsModulo(int passedInt, int passedModulo) {
		if (passedInt % passedModulo == 0) {
			return true;
	    } else {
	        return false;
	    }
	}
}
