/*
 * Holds one player's state as public fields with no behaviour of its own: identity, team and
 * group, match and lifetime counters, moderation tallies and per-player vote and report flags,
 * clan and profile text, current servers, links to the player's scene objects and components, and
 * position and rotation targets with a smoothing factor.
 */
using UnityEngine;

public class PlayerProfile
{
public bool showPlayer = true;

public bool isAFK = false;

public bool isInThisGame = true;

public int teamID = 0;

public int groupID = 0;

/// <summary>
/// Every string field defaults to an empty string, not null, so a new profile's text can be read
/// without a null check.
/// </summary>
public string playerID = "";

public string playerName = "";

public int kills = 0;

public int deaths = 0;

public int score = 0;

public int level = 0;

public int XP = 0;

public int totalKills = 0;

public int totalDeaths = 0;

public int totalNPCKills = 0;

public int serverKicks = 0;

public int serverKickVotes = 0;

public int serverIPBans = 0;

public int serverIPBanVotes = 0;

public int languageFlags = 0;

public int hackingFlags = 0;

public bool playerIsAGuest = false;

public string playerClanID = "";

public string playerClanName = "";

public string playerClanTag = "";

public string playerClanCreator = "";

public string playerInviteClanID = "";

public string playerInviteClanName = "";

public string playerApplicationClanID = "";

public int playerClanRank = 0;

public int playerClanVoiceServers = 0;

public int playerClanVoiceServersRank = 0;

public int playerClanGameServers = 0;

public int playerClanGameServersRank = 0;

public string playerProfileDescription = "";

public string playerCurrentGameServer = "";

public string playerCurrentGameServerMode = "";

public string playerCurrentGameServerMap = "";

public string playerCurrentVoiceServer = "";

/// <summary>
/// These four are plain yes/no flags, unlike the int tallies above with similar names.
/// </summary>
public bool voteServerKick = false;

public bool voteServerIPBan = false;

public bool reportLanguage = false;

public bool reportHacking = false;

public AnimationC animationComponent;

public VoiceChatNetworkProxy playerVoiceNetworkProxy;

public GameObject playerGameObject;

public Transform playerTransform;

public Rigidbody playerRigidbody;

/// <summary>
/// Both position fields start at the same value, so before any update the distance between previous
/// and current target is zero.
/// </summary>
public Vector3 previousTargetPosition = new Vector3(20000f, 20000f, 0f);

public Vector3 targetPosition = new Vector3(20000f, 20000f, 0f);

public Vector3 targetRotation = new Vector3(0.0f, 0f, 0.0f);

public Quaternion targetLocalRotation = new Quaternion();

public float targetSmoothing = 3.0f;

public int playerStateShooting;

/// <summary>
/// A new profile starts marked dead, while showPlayer and isInThisGame start true.
/// </summary>
public bool playerDead = true;

public VehicleManager.VehicleTypes playerVehicleType = VehicleManager.VehicleTypes.Soldier;

/// <summary>
/// Starts at the default ID taken from CharacterObjects rather than zero.
/// </summary>
public long currentCharacter = CharacterObjects.defaultCharacterID;

public Color currentColor = Color.white;

public float lastMoveTime = 0.0f;

public float previousTime = 0.0f;

public float time = 0.0f;

public float dist = 0.0f;

public NetworkPlayerSounds networkPlayerSounds;

public NetworkNameTagController NameTagNetworkNameTagController;

public NetworkNameTagController TeamIconNetworkNameTagController;

public TextMesh TeamIconTextMesh;

public NetworkVehicleManager playerNetworkVehicleManager;
}
