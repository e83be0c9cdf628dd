/*
 * Turns target, or this object when target is unset, about its parent's up axis while dragged.
 * Each drag step rotates by -0.5 times the horizontal drag times speed degrees, and cancels the
 * click for that touch.
 */
using UnityEngine;

/// <summary>
/// Attaching this make the attached game object spin when dragged.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	Transform mTrans;
	public float speed = 1f;

	void Start ()
	{
		mTrans = transform;
	}

	void OnDrag (Vector2 delta)
	{
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		if (target != null)
		{
			target.localRotation = Quaternion.Euler (0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
		}
		else
		{
			mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
		}
	}
}
