/// <summary>
/// Lists the message type codes exchanged over the network, each a string of one or two characters.
/// No two constants here share a value, so a type code maps to at most one name, and a new code
/// must be picked from those not already used. Digits, uppercase letters and lowercase letters are
/// all in use, and string equality is case-sensitive, so "a" and "A" are different codes.
/// </summary>
public class NetKeys 
{
	//GENERAL
	public const string Move = "0";
	public const string MoveShort = "1";
	public const string ShootingUpdate = "2";
	
	public const string VoiceChat = "3";
	public const string Chat = "4";
	
	
	//THIS PLAYER
	public const string YourPlayerXP = "AO";  
	public const string YourPlayerID = "AP";
	public const string YourPlayerBalance = "AQ";
	public const string YourPing = "AR";
	
	
	//VEHICLES
	public const string VehicleReset = "AS";
	public const string VehicleLeft = "AT";
	public const string VehicleEntered = "AU";
	

	/// <summary>
	/// Each Update code here has a Request counterpart among the lowercase and digit codes at the
	/// end. For example, UpdateMapObjectPosition is "AX" and RequestUpdateMapObjectPosition is "a";
	/// the two forms are separate codes and cannot be mistaken for each other.
	/// </summary>
	public const string UpdateMapObjectScale = "AV";
	public const string UpdateMapObjectRotation = "AW";
	public const string UpdateMapObjectPosition = "AX";
	public const string UpdateMapObjectName = "AY";
	public const string UpdateMapObjectIsLocked = "AZ";



	public const string UpdateAllowEveryoneToEdit = "BA";
	
	 
	public const string SetYourPlayerHealth = "BB";
	public const string SetPlayerShootDistance = "BC";                           
	public const string SetPlayerSeeDistance = "BD";  
	public const string SetNetworkPlayerVehicleType = "BE";  
	
	public const string SetMapObjectSubObjects = "BF";  
	public const string SetMapObjectHasRoofAccess = "BG";  
	

	public const string SetItemTypeWeapon = "BH";  
	
	public const string SetItemType = "BI";  
	public const string SetItemPickUp = "BJ";  
	public const string SetIsEditorServer = "BK";  
	
	public const string SetAlliedOutpostSafeDistance = "BL";  

	
	
	public const string ServersSettings = "BM";
	public const string ServerEventMessage = "BN";
	
	public const string RequestNetPlayerProfile = "BO";
	
	public const string RemoveMapObject = "BP";
	public const string PlayerWasKilled = "BQ";
	public const string PlayerLeft = "BR";
	public const string PlayerJoined = "BS";
	public const string GameEnded = "BT";
	
	public const string ForcedDisconnect = "BU";
	public const string ExtendedPlayerProfile = "BV";
	
	public const string ClearMap = "BW";
	
	public const string ClanProfile = "BX";
	
	public const string ClanInvite = "BY";
	
	public const string AddMapObject = "BZ";
	
	
	/// <summary>
	/// Single uppercase letters from J to Z form one series, and their two-letter followers begin
	/// at "AA" below.
	/// </summary>
	public const string PingRequest = "J";
	
	public const string KilledMob = "K"; //KilledMob
	public const string WithDrawVirtualBalance = "L";
	public const string CollectWeapon = "M"; //CollectWeapon
	public const string BuyWeapon = "N";
	public const string SwitchPlayerTeam = "O";
	public const string IWasKilledByZombie = "P";
	public const string PlayerHasRespawned = "Q";
	public const string SetCurrentWeaponTypeToUse = "R";
	
	public const string RequestItemPickup = "S";
	public const string RequestItemType = "T";
	
	public const string RequestPlayerPosition = "U";
	public const string ApplyDamageToNetworkPlayer = "V";
	/// <summary>
	/// The HS variant has its own code, distinct from plain ApplyDamageToNetworkPlayer, so the two
	/// are told apart by type alone.
	/// </summary>
	public const string ApplyDamageToNetworkPlayerHS = "W";
	public const string ApplyDamageFromNPC = "X";
	public const string ApplyDamageToMob = "Y";
	public const string ApplyDamageToMob100 = "Z";
	public const string AddVirtualBalance = "AA";
	
	public const string SetVehicleType = "AB";
	public const string RequestHelicopter = "AC";
	public const string ExitVehicle = "AD";
	
	
	
	public const string CapturePointState = "AE";
	public const string AdminServerKick = "AF";
	public const string VoteServerKick = "AG";
	public const string AdminServerIPBan = "AH";
	public const string VoteServerIPBan = "AI";
	public const string ReportLanguage = "AJ";
	public const string ReportHacking = "AK";
	public const string ChangeGroup = "AL";
	public const string PrivateMessage = "AM";
	public const string CapturePointsUpdate = "AN";

	//CLANS

	public const string RequestClanProfile = "ZA";
	public const string RequestClanProfileByName = "ZB";
	public const string ApplyToClanByName = "ZC";
	public const string ApplyToClan = "ZD";
	public const string RequestClanApplications = "ZE";
	
	public const string RequestClanListByLargest = "ZF";
	public const string RequestClanListByAlphabet = "ZG";
	
	public const string ClanPromote = "ZH";
	public const string ClanDemote = "ZI";
	
	public const string ClanGameServersPromote = "ZJ";
	public const string ClanGameServersDemote = "ZK";
	public const string ClanVoiceServersPromote = "ZL";
	public const string ClanVoiceServersDemote = "ZM";
	
	public const string RequestClanMembersListComplete = "ZN";
	public const string RequestClanMembersListOffline = "ZO";
	public const string RequestClanMembersListOnline = "ZP";
	
	public const string RequestYourClanMembersListComplete = "ZQ";
	public const string RequestYourClanMembersListOffline = "ZR";
	public const string RequestYourClanMembersListOnline = "ZS";
	
	public const string RequestExtendedPlayerProfile = "ZT";
	
	public const string AcceptClanApplication = "ZU";
	public const string DenyClanApplication = "ZV";
	public const string AcceptInviteToClan = "ZW";
	
	public const string KickFromClan = "ZX";
	public const string InviteToClan = "ZY";
	public const string CreateClan = "ZZ";
	
	public const string LeaveClan = "XA";
	
	public const string ClanMembersListOnline = "XB";
	public const string ClanMembersListOffline = "XC";
	public const string ClanListTotalMembers = "XD";
	
	public const string ClanList = "XE";
	public const string ClanApplications = "XF";

	

	/// <summary>
	/// Character and currency codes take the range "CA" to "CG", and ad and reward codes take "DA"
	/// to "DC".
	/// </summary>
	public const string SetCharacterModel = "CA";
	public const string SaveCharacterModel = "CB";
	

	public const string RequestCurrentCharacterModel = "CC";
	public const string BuyCharacter = "CD";
	
	
	public const string YourPremiumBalance = "CE";
	public const string YourVirtualBalance = "CF";
	public const string BuyPremiumCurrency = "CG";
	
	/// <summary>
	/// "DA" here has the same value as DBKeys.PlayerDisableAds, but the two classes are separate
	/// key spaces and do not interfere.
	/// </summary>
	public const string SetDisableAds = "DA";
	
	public const string VideoRewardComplete = "DB";
	public const string GeneralPopUpMessage = "DC";

	
	/// <summary>
	/// Map management codes count down from "16" to "10", then run from "7" to "9"; as whole
	/// strings they never equal "1" or the other general digits.
	/// </summary>
	public const string LoadMap = "16";
	public const string SetMap = "15";
	public const string SaveMap = "14";
	public const string RequestDeleteCurrentMap = "13";
	public const string ShutdownServer = "12";
	public const string RequestPickUpKey = "11";
	public const string RequestOpenDoor = "10";
	
	public const string RequestUpdateMapObjectName = "7";
	public const string RequestUpdateAllowEveryoneToEdit = "8";
	public const string RequestUpdateMapObjectIsLocked = "9";
	
	/// <summary>
	/// Map object edit requests use the single lowercase letters "a" to "h", which are distinct
	/// from every uppercase code because string equality is case-sensitive.
	/// </summary>
	public const string RequestUpdateMapObjectPosition = "a";
	public const string RequestUpdateMapObjectRotation = "b";
	public const string RequestUpdateMapObjectScale = "c";
	
	public const string RequestSetMapObjectHasRoofAccess = "d";
	public const string RequestSetMapObjectSubObjects = "e";

	public const string RequestAddMapObject = "f";
	public const string RequestAddMapObjectDetailed = "g";

	public const string RequestRemoveMapObject = "h";
}
