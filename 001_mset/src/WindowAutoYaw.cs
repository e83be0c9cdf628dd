using UnityEngine;

/// <summary>
/// Attaching this script to a window makes it rotate horizontally depending on the position.
/// </summary>

[AddComponentMenu("NGUI/Examples/Window Auto-Yaw")]
public class WindowAutoYaw : MonoBehaviour
{
	public int updateOrder = 0;
	public Camera uiCamera;
	public float yawAmount = 20f;

	Transform mTrans;

	void OnDisable ()
	{
		// Restores a flat window when disabled. mTrans is set in OnEnable, which always runs
		// first.
		mTrans.localRotation = Quaternion.identity;
	}

	void OnEnable ()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		mTrans = transform;
	}

	void Update ()
	{
		if (uiCamera != null)
		{
			Vector3 pos = uiCamera.WorldToViewportPoint(mTrans.position);
			// Viewport x runs 0..1, mapped to -yawAmount..+yawAmount. The left edge gives -20
			// degrees and the centre 0.
			mTrans.localRotation = Quaternion.Euler(0f, (pos.x * 2f - 1f) * yawAmount, 0f);
		}
	}
}
