/*
 * Ally side of the scoreboard: Start points the base class's button-ID lookup at the ally profiles
 * and sets the row spacing, and one button is added for each ally profile.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreboardListAlly : ScoreboardListBase {

	public static ScoreboardListAlly instance;
	
	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void OnDestroy(){
		instance = null;
	}

	// Use this for initialization
	void Start () {
		yPositionHeightOffset = 30.0f;
		yPositionSpacer = 5.0f;
		currentScoreboardProfilesByButtonID = ScoreboardProfiles.instance.allyScoreboardProfilesByButtonID;
	}

	public override void AddAllScoreboardProfiles(){
		foreach (KeyValuePair<string, ScoreboardProfile> myPair in ScoreboardProfiles.instance.allyScoreboardProfilesByUserID){
			AddButtonToList(myPair.Value.buttonID);
		}
	}
}
