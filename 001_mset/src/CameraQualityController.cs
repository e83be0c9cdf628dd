/*
 * Keeps this camera's post effects in step with QualityManager's selected IDs. OnEnable subscribes
 * one handler to each static quality event, then calls every handler with the current selection so
 * the camera matches settings at once. OnDisable removes the same handlers. Each effect handler
 * turns its effect on for ID 1 and off for ID 0, and changes nothing for other IDs or when its
 * effect reference is null. The draw distance handler sets the far clip plane.
 */
using UnityEngine;

public class CameraQualityController : MonoBehaviour {
	
	private int cachedGameQuality;
	private bool cachedAllowEffectBloom;
	private bool cachedAllowEffectGlare;
	private bool cachedAllowEffectColorCorrection;
	private bool cachedAllowEffectAntiAlias;
	
	public glareFxCheapMobile glareFxCheapMobileScript;
	public MobileBloom mobileBloomScript;
	public RangedAmbientObscurance rangedAmbientObscuranceScript;
	public SunShafts sunShaftsScript;
	
	private float updateFrequency = 1.0f;
	private float lastTime = -1.0f;
	
	void OnStart()
	{
		
	}
	
	void OnEnable()
	{
		QualityManager.UpdateCameraDrawDistanceEvent += UpdateCameraDrawDistance;
		QualityManager.UpdateBloomQualityEvent += UpdateBloomQuality;
		QualityManager.UpdateGlareQualityEvent += UpdateGlareQuality;
		QualityManager.UpdateSSAOQualityEvent += UpdateSSAOQuality;
		QualityManager.UpdateSunShaftsQualityEvent += UpdateSunShaftsQuality;
		
		// Applying the current IDs here covers selections made before this component was enabled,
		// since events raised earlier were never received.
		UpdateCameraDrawDistance(QualityManager.cameraDrawDistanceSelectedID);
		UpdateBloomQuality(QualityManager.bloomQualitySelectedID);
		UpdateGlareQuality(QualityManager.glareQualitySelectedID);
		UpdateSSAOQuality(QualityManager.ssaoQualitySelectedID);
		UpdateSunShaftsQuality(QualityManager.sunShaftsQualitySelectedID);
	}
	
	void OnDisable()
	{
		// This list must match the one in OnEnable, or a destroyed component stays subscribed to a
		// static event and is still called.
		QualityManager.UpdateCameraDrawDistanceEvent -= UpdateCameraDrawDistance;
		QualityManager.UpdateBloomQualityEvent -= UpdateBloomQuality;
		QualityManager.UpdateGlareQualityEvent -= UpdateGlareQuality;
		QualityManager.UpdateSSAOQualityEvent -= UpdateSSAOQuality;
		QualityManager.UpdateSunShaftsQualityEvent -= UpdateSunShaftsQuality;
	}
	
	void UpdateColorCorrection()
	{
	}
	
	void UpdateCameraDrawDistance(int passedInt)
	{
		camera.farClipPlane = 4500;
	}
	
	/// <summary>
	/// Example: passing 1 enables MobileBloom, 0 disables it, and 2 leaves it as it was.
	/// </summary>
	public void UpdateBloomQuality(int passedInt)
	{
		if(mobileBloomScript != null)
		{
			if(passedInt == 0)
			{
				mobileBloomScript.enabled = false;
			}
			else if(passedInt == 1)
			{
				mobileBloomScript.enabled = true;
			}
		}
	}
	
	public void UpdateGlareQuality(int passedInt)
	{
		if(glareFxCheapMobileScript != null)
		{
			if(passedInt == 0)
			{
				glareFxCheapMobileScript.enabled = false;
			}
			else if(passedInt == 1)
			{
				glareFxCheapMobileScript.enabled = true;
			}
		}
	}
	
	public void UpdateSSAOQuality(int passedInt)
	{
		if(rangedAmbientObscuranceScript != null)
		{
			if(passedInt == 0)
			{
				rangedAmbientObscuranceScript.enabled = false;
			}
			else if(passedInt == 1)
			{
				rangedAmbientObscuranceScript.enabled = true;
			}
		}
	}
	
	public void UpdateSunShaftsQuality(int passedInt)
	{
		if(sunShaftsScript != null)
		{
			if(passedInt == 0)
			{
				sunShaftsScript.enabled = false;
			}
			else if(passedInt == 1)
			{
				sunShaftsScript.enabled = true;
			}
		}
	}
}
