/*
 * Feed lines for kills: team-colored killer and victim names joined by " X ", plus "+100" only
 * when the local player is the killer.
 */
using UnityEngine;

public class MiniEventTextLines : TextLines
{

  public void AddKilledEventMessage(string passedKillerID,string passedVictimID){
    AddMessage(ColorUtils.GetColoredTeamText(passedKillerID,ColorUtils.ReplaceSimpleName(passedKillerID))+" X "+ColorUtils.GetColoredTeamText(passedVictimID,ColorUtils.ReplaceSimpleName(passedVictimID)));
  }

  public void AddPointKillEventMessage(string passedKillerID,string passedVictimID){
  	if(passedKillerID == GameManager.yourPlayerID){
    	AddMessage("+100");
  	}
  }
}
