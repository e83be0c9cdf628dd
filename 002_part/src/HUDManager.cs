/*
 * HUD front end reached through the static instance set in Start. Ammo, health and crosshair calls
 * go to holoHUDView, and chat, kill and event lines go to TextLines components. The team score,
 * account and safe-distance labels are rebuilt from GameManager state whenever their update
 * methods are called.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
  public static HUDManager instance;

  public GameObject hudParent;
  public MiniEventTextLines killFeedTextLines;
  public MiniEventTextLines miniEventTextLines;
  public ChatTextLines chatTextLines;
  public MiniEventTextLines bottomEventsTextLines;
  public UILabel teamScores;
  public UILabel ammoLarge;
  public UILabel accountInfo;
  public UILabel voiceChatInfo;
  public UILabel safeDistanceDisplay;
  public HoloHUDView holoHUDView;

  private float safeDistanceTemp;

  void Start(){
    instance = this;
    ShowCrossHairHoloHud(false);
  }

  // FUNCTIONS
  public void UpdateTeamScores(){
    // Builder online mode and both survival MMO modes show no team score.
    if (BuilderUtils.IsInBuilderModeOnline() || GameManager.currentGameMode == GameManager.GameModeTypes.SurvivalMMO || GameManager.currentGameMode == GameManager.GameModeTypes.COOPSurvivalMMO)
      teamScores.text = string.Empty;
    else 
    { 
      // The local team's score always comes first in light blue and the other team second in light
      // red; a team ID of 1 puts team1's message first, and any other ID puts team2's message
      // first. Each part is wrapped in a hex color tag closed by [-].
      if (GameManager.myTeamID == 1)
        teamScores.text = "[" + ColorUtils.ColorToHex(UIColorManager.GetUIColor(UIColors.LightBlue)) + "]" + RemoveNamesFromScore(GameManagerMenu.thisInstance.team1TitleMessage) + "[-] : [" + ColorUtils.ColorToHex(UIColorManager.GetUIColor(UIColors.LightRed)) + "]" + RemoveNamesFromScore(GameManagerMenu.thisInstance.team2TitleMessage) + "[-]";
      else
        teamScores.text = "[" + ColorUtils.ColorToHex(UIColorManager.GetUIColor(UIColors.LightBlue)) + "]" + RemoveNamesFromScore(GameManagerMenu.thisInstance.team2TitleMessage) + "[-] : [" + ColorUtils.ColorToHex(UIColorManager.GetUIColor(UIColors.LightRed)) + "]" + RemoveNamesFromScore(GameManagerMenu.thisInstance.team1TitleMessage) + "[-]";
    }
  }

  /// <summary>
  /// Strips the "Alpha: " and "Delta: " prefixes wherever they occur, so "Alpha: 12" becomes "12".
  /// </summary>
  public static string RemoveNamesFromScore(string passedString)
  {
    passedString = passedString.Replace("Alpha: ", string.Empty);
    passedString = passedString.Replace("Delta: ", string.Empty);
    return passedString;
  }

  public void ShowHUDParent(bool passedBool){
    hudParent.SetActive(passedBool);
  }

  public void ShowCrossHairHoloHud(bool passedBool){
    holoHUDView.ShowCrossHairHoloHud(passedBool);
  }

  //Ammo
  public void SetAmmo(string passedString){ 
    ammoLarge.text=passedString;
    holoHUDView.SetAmmo(passedString);
  }


  //HP
  public void SetHealth(string passedString){ 
    holoHUDView.SetHealth(passedString);
  }


  


  //SetAccountInfo
  public void UpdateAccountInfo(){ 
    accountInfo.text="Rank: "+GameManager.yourLevel.ToString()+" | Ping: "+GameManager.yourPing.ToString();
  }


  //Voice Chat
  public void SetVoiceChatInfo(string passedString){ 
    voiceChatInfo.text=passedString;
  }

  public void UpdateSafeDistanceDisplay()
  {
    // Text appears only in SurvivalMMO with a safe distance above 1; negative displayed distances
    // show as 0.
    if(GameManager.currentGameMode == GameManager.GameModeTypes.SurvivalMMO && GameManager.alliedOutpostSafeDistance > 1)
    {

      if(GameManager.closestOutpostDistanceDisplayed < 0)
        safeDistanceTemp = 0;
      else
        safeDistanceTemp = GameManager.closestOutpostDistanceDisplayed;

      safeDistanceDisplay.text = "Safe Distance : "+ safeDistanceTemp + " m"; ;
    }
    else
      safeDistanceDisplay.text = string.Empty;
  }

  // CHAT
  
  public void AddChatMessage(string passedPlayerID,string passedString){
    chatTextLines.AddChatMessage(passedPlayerID,passedString);
  }

  //MINI EVENTS

  public void AddMiniEventMessage(string passedString){
    miniEventTextLines.AddMessage(ColorUtils.ReplaceSimpleName(passedString));
  }

  public void AddKilledEventMessage(string passedKillerID,string passedVictimID){
     // The ID "999" becomes "Zombie" in both feeds, before the comparison with the local player's
     // ID below.
     if(passedKillerID=="999")
       passedKillerID="Zombie";
    if(passedVictimID=="999")
       passedVictimID="Zombie";
    killFeedTextLines.AddKilledEventMessage(passedKillerID,passedVictimID);
    // The bottom feed is used only when the local player killed or died; that call then adds
    // "+100" only for a kill.
    if(passedKillerID==GameManager.yourPlayerID || passedVictimID==GameManager.yourPlayerID)
      bottomEventsTextLines.AddPointKillEventMessage(passedKillerID,passedVictimID);

  }

}
