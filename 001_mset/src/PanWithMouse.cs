/*
 * Tilts the object around its starting local rotation toward the mouse. The cursor's offset from
 * the screen centre is divided by range and clamped to -1..1 on each axis, then smoothed over
 * time. The result is scaled to at most degrees.x of yaw and degrees.y of pitch.
 */
using UnityEngine;

/// <summary>
/// This script slightly rotates an object based on the mouse position.
/// </summary>

[AddComponentMenu("NGUI/Examples/Pan With Mouse")]
public class PanWithMouse : MonoBehaviour
{
	Transform mTrans;
	Quaternion mStart;
	public Vector2 degrees = new Vector2(5f, 3f);
	public float range       = 1f;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		float delta = RealTime.deltaTime; 
		Vector3 pos = Input.mousePosition;

		float halfWidth     = Screen.width  * 0.5f;
		float halfHeight    = Screen.height * 0.5f;
		// A range below 0.1 is raised to 0.1 before it is used as a divisor.
		if (range < 0.1f)         range = 0.1f;
			
		float x = Mathf.Clamp ((pos.x - halfWidth ) / halfWidth  / range, -1f, 1f);
		float y = Mathf.Clamp ((pos.y - halfHeight) / halfHeight / range, -1f, 1f);

		mRot = Vector2.Lerp (mRot, new Vector2 (x, y), delta * 5f);

		mTrans.localRotation = mStart * Quaternion.Euler (-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
