/*
 * Defines the short field names used as keys when map, map object, item, player and currency
 * records are stored, so each field name is one to three characters long. A key is unique only
 * within one record kind: "I", for example, names the map, map object, item and currency ID alike.
 * The meaning of a key therefore depends on which kind of record is being read.
 */
using System.Security.Cryptography;

public class DBKeys 
{
	//MAP
	public const string MapID = "I";
	public const string MapCreator = "U";
	public const string MapName = "N";
	public const string MapGameMode = "M";
	public const string MapBuilderVersion = "V";
	public const string MapIsPublic = "P";
	public const string MapCreationDate = "D";
	public const string MapUpdateDate = "E";
	public const string MapUseCount = "C";
	public const string MapObjects = "O";
	
	//MAP OBJECTS
	public const string MapObjectID = "I";
	public const string MapObjectName = "N";
	public const string MapObjectType = "T";
	public const string MapObjectIsLocked = "L";
	public const string MapObjectStackCount = "S";
	public const string MapObjectRoofAccess = "R";
	
	//MORE MAP OBJECTS
	public const string PosX = "X";
	public const string PosY = "Y";
	public const string PosZ = "Z";
	/// <summary>
	/// Rotation uses U, V and W, leaving X, Y and Z to position; the two sets must not overlap
	/// within a map object record.
	/// </summary>
	public const string RotX = "U";
	public const string RotY = "V";
	public const string RotZ = "W";
	
	//ITEMS
	public const string ItemID = "I";
	public const string ItemTypeID = "T";
	public const string ItemPremiumCost = "P";
	public const string ItemVirtualCost = "V";
	public const string ItemPremiumOriginalCost = "A"; //original cost before discount
	public const string ItemVirtualOriginalCost = "B"; //original cost before discount
	public const string ItemEnabled = "E";
	public const string ItemIsFree = "F";
	public const string ItemDateTime = "D";
	public const string ItemOwner = "O";
	
	//PLAYER
	public const string PlayerDisableAds = "DA";
	public const string PlayerPremiumBalance = "PB";
	public const string PlayerTotalPurchasedPremium = "TPP";
	public const string PlayerTotalCollectedPremium = "TCP";
	public const string PlayerAllowBuyingPremium = "ABP";
	
	//CURRENCY
	public const string CurrencyID = "I";
	public const string CurrencyTypeID = "T";
	public const string CurrencyAmount = "A";
	public const string CurrencyBonusAmount = "B";
	public const string CurrencyStoreTypeID = "S";
	public const string CurrencyStorePurchaseID = "P";
	public const string CurrencyStoreReceipt = "R";
	public const string CurrencyStoreSignature = "Q";
	public const string CurrencyDateTime = "D";
	public const string CurrencyOwner = "O";
	public const string CurrencyCost = "C";
	public const string CurrencyEnabled = "E";
	/// <summary>
	/// These two- and three-letter currency keys sit alongside the single-letter ones without
	/// clashing.
	/// </summary>
	public const string CurrencyProductID = "PID";
	public const string CurrencyOriginalAmount = "OA";
}
