/*
 * Adds a chat line that starts with the sender's team-colored name and a colon.
 */
using UnityEngine;

public class ChatTextLines : TextLines {

  public void AddChatMessage(string passedPlayerID,string passedString){
    AddMessage(ColorUtils.GetColoredTeamText(passedPlayerID,ColorUtils.ReplaceSimpleName(passedPlayerID)+": ")+passedString);
  }
}
