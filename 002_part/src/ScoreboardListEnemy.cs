/*
 * Enemy side of the scoreboard: Start points the base class's button-ID lookup at the enemy
 * profiles and sets the row spacing, and one button is added for each enemy profile.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreboardListEnemy : ScoreboardListBase {

	public static ScoreboardListEnemy instance;
	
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
		currentScoreboardProfilesByButtonID = ScoreboardProfiles.instance.enemyScoreboardProfilesByButtonID;
	}

	public override void AddAllScoreboardProfiles(){
		foreach (KeyValuePair<string, ScoreboardProfile> myPair in ScoreboardProfiles.instance.enemyScoreboardProfilesByUserID){
			AddButtonToList(myPair.Value.buttonID);
		}
	}
}
