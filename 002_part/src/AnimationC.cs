/*
 * Only StopMoving plays the new clip itself. The other setters just store flags, so their callers
 * must run AnimationUpdate afterwards to change the clip.
 */
using UnityEngine;

/// <summary>
/// A remote soldier's animation state: moving (walking or running) or standing, and shooting;
/// AnimationUpdate plays the matching clip.
/// </summary>
public class AnimationC : MonoBehaviour {

	public Animation soldierAnimation;
	public int shootingState = 0;
	public bool isMoving = false;
	public bool isRunning = false;
	[System.NonSerialized]
	public string currentAnimationName = "Idle";

	public void SetShootingState (int passedShootingState) {
		shootingState = passedShootingState;
	}

	public void SetRunningState () {
		isMoving = true;
		isRunning = true;
	}

	public void SetWalkingState () {
		isMoving = true;
		isRunning = false;
	}

	public void StopMoving () {
		isMoving = false;
		isRunning = false;
		AnimationUpdate();
	}

	public void AnimationUpdate () {
		// The name is the movement clip plus Shoot for any nonzero shooting state. For example,
		// running with state 2 gives RunShoot, and standing with state 0 gives Idle.
		string animationName = isMoving ? (isRunning ? "Run" : "Walk") : "Idle";
		if (shootingState != 0) {
			animationName += "Shoot";
		}
		currentAnimationName = animationName;
		if (soldierAnimation == null) {
			soldierAnimation = GetComponentInChildren<Animation>();
		}
		if (soldierAnimation != null) {
			soldierAnimation.CrossFade(animationName);
		}
	}
}
