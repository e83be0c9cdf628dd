/*
 * Holds ally and enemy scoreboard profiles in two views each: by user ID for iteration and by
 * button ID for lookup. The same profile must be in both views, so that each buttonID found by
 * user ID resolves.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreboardProfiles : MonoBehaviour {

	public static ScoreboardProfiles instance;
	public Dictionary<string, ScoreboardProfile> allyScoreboardProfilesByUserID = new Dictionary<string, ScoreboardProfile>();
	public Dictionary<string, ScoreboardProfile> enemyScoreboardProfilesByUserID = new Dictionary<string, ScoreboardProfile>();

	public Dictionary<long, ScoreboardProfile> allyScoreboardProfilesByButtonID = new Dictionary<long, ScoreboardProfile>();
	public Dictionary<long, ScoreboardProfile> enemyScoreboardProfilesByButtonID = new Dictionary<long, ScoreboardProfile>();

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void OnDestroy(){
		instance = null;
	}
}
