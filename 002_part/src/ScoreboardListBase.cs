/*
 * Shared scoreboard list logic: GetScoreboardList clears the list, adds a button per profile and
 * realigns it. A subclass chooses both which profiles to iterate and which button-ID dictionary
 * AddButtonToList reads, so the two must be for the same side.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreboardListBase : ListBase {

	/// <summary>
	/// Subclasses replace this with a ScoreboardProfiles dictionary in Start; every ID passed to
	/// AddButtonToList must be a key here, because it is read with the indexer.
	/// </summary>
	public Dictionary<long, ScoreboardProfile> currentScoreboardProfilesByButtonID = new Dictionary<long, ScoreboardProfile>();

	public void GetScoreboardList(){
		ClearList();
		AddAllScoreboardProfiles();
		ReAlignList();
	}

	public virtual void AddAllScoreboardProfiles(){
		// By default, iterates ally profiles by user ID and passes on each profile's buttonID.
		foreach (KeyValuePair<string, ScoreboardProfile> myPair in ScoreboardProfiles.instance.allyScoreboardProfilesByUserID){
			AddButtonToList(myPair.Value.buttonID);
		}
	}

	public override void AddButtonToList(long passedObjectID){
		GameObject tempButton = Instantiate(buttonPrefab) as GameObject;
		tempButton.transform.parent = targetParent.transform;
		tempButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		tempButton.name = "SB: " + currentScoreboardProfilesByButtonID[passedObjectID].displayName;
		
		ButtonPropertiesScoreboard tempButtonProperties = tempButton.GetComponent<ButtonPropertiesScoreboard>();
		tempButtonProperties.label.text = currentScoreboardProfilesByButtonID[passedObjectID].displayName;
		tempButtonProperties.killsLabel.text = currentScoreboardProfilesByButtonID[passedObjectID].kills.ToString();
		tempButtonProperties.deathsLabel.text = currentScoreboardProfilesByButtonID[passedObjectID].deaths.ToString();
		tempButtonProperties.bgSprite.color = currentScoreboardProfilesByButtonID[passedObjectID].buttonColor;
		tempButtonProperties.buttonPlayerProfileObject.playerID = currentScoreboardProfilesByButtonID[passedObjectID].playerID;


		// The rank line is filled only for non-guests in GameManager.players. The tag test reads
		// that player entry's playerClanTag, while the printed tag is the profile's clanTag; for
		// example, rank 4 with tag AB gives "Rank: 4 [AB]".
		if (!GameManager.players[currentScoreboardProfilesByButtonID[passedObjectID].playerID].playerIsAGuest){
			if (GameManager.players[currentScoreboardProfilesByButtonID[passedObjectID].playerID].playerClanTag != string.Empty){
				tempButtonProperties.subLabel.text = "Rank: " + currentScoreboardProfilesByButtonID[passedObjectID].rank.ToString() + " [" + currentScoreboardProfilesByButtonID[passedObjectID].clanTag.ToString() + "]";
			}
			else{
				tempButtonProperties.subLabel.text = "Rank: " + currentScoreboardProfilesByButtonID[passedObjectID].rank.ToString();
			}
		}
		else{
			tempButtonProperties.subLabel.text = string.Empty;
		}
		
		listButtons[passedObjectID] = tempButton;
	}
}
