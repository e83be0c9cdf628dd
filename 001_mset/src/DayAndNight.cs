/*
 * Sets up the background colour, fog, sky intensity and ambient light once, at Start. With
 * cycleWeather on, it starts from the day values heading toward neutral. Otherwise both ends of
 * each pair take the static values. The starting fog colour, mset sky master intensity and camera
 * background are applied at once. Ambient light is picked from the current shadow quality and
 * picked again through QualityManager's shadow event. The camera is either VehicleManager's FPS
 * camera, followed through its camera-selected event, or the main camera. OnDestroy drops both
 * subscriptions.
 */
using UnityEngine;

public class DayAndNight : MonoBehaviour
{
 /// <summary>
 /// Not serialized. It is assigned at runtime by Start or UpdateCameraReference.
 /// </summary>
 [System.NonSerialized]
 public GameObject currentCamera;	
	
 /// <summary>
 /// The static values are used for both ends of every colour and intensity pair when cycleWeather
 /// is off.
 /// </summary>
 public Color bgStatic;	
 public Color ambientStatic;
 /// <summary>
 /// Ambient colour for any non-zero shadow quality ID; ambientStatic covers ID 0.
 /// </summary>
 public Color ambientStaticRTLights;	
 public Color fogStatic;	
 public float intensityStatic = 1.0f;	
 public bool cycleWeather;	
 public bool setCameraToColor;
 public float intensityTo0Night = 0.1f;	
 
 public Color bgTo0Night;	
 public Color fogTo0Night;	
 
 public float intensityTo6Neutral = 0.25f;	
 
 public Color bgTo6Neutral;	

 public Color fogTo6Neutral;
 public float intensityTo12Day = 1.0f;	

 public Color bgTo12Day;	
 public Color fogTo12Day;	
 
 /// <summary>
 /// Start overwrites this with 12.01, so an inspector value does not carry into play.
 /// </summary>
 public float currentTime = 12.01f;	
 public float clockManipulator = 1.0f;	
 private float startTime;	
 
 [System.NonSerialized]
 public float lerpCounter;	
 [System.NonSerialized]
 public float rate;	
 [System.NonSerialized]
 public int previousDayPhase = 2;	
 [System.NonSerialized]
 public int currenDayPhase = 2;	
 /// <summary>
 /// Start applies this start-of-pair colour, not currentBGColor, to the camera and to
 /// VehicleManager.
 /// </summary>
 [System.NonSerialized]
 public Color previousBGColor;	
 [System.NonSerialized]
 public Color currentBGColor;	
 [System.NonSerialized]
 public Color previousFogColor;	
 [System.NonSerialized]
 public Color currentFogColor;	
 [System.NonSerialized]
 public float previousTargetIntensity = 1.0f;	
 [System.NonSerialized]
 public float currentTargetIntensity = 0.5f;	
 
 private float updateFrequency = 2.0f;	
 private float updateFrequencyDivided;	
 private float lastTime = -1.0f;	
 
	/// <summary>
	/// Serves as the camera-selected handler and is also called once from Start, so currentCamera
	/// tracks the current FPS camera.
	/// </summary>
	public void UpdateCameraReference()
	{
		currentCamera = VehicleManager.currentFPSCamera;
	}

 void FixedUpdateOld ()
	{	
		if(cycleWeather && Time.time > lastTime)
		{
			lastTime = Time.time + updateFrequencyDivided;

			currentTime += Time.deltaTime * clockManipulator;
			if(currentTime >= 24.0f) currentTime -= 24.0f;
	
			if(currenDayPhase != 0 && currentTime > 0.0f && currentTime < 6.0f)
			{
	 			previousBGColor = bgTo0Night;
	 			currentBGColor = bgTo6Neutral;
	 			previousFogColor = fogTo0Night;
	 			currentFogColor = fogTo6Neutral;
				previousTargetIntensity = intensityTo0Night;
				currentTargetIntensity = intensityTo6Neutral;
				currenDayPhase = 0;
			}
			else if(currenDayPhase != 1 && currentTime > 6.0f && currentTime < 12.0f)
			{
				previousBGColor = bgTo6Neutral;
				currentBGColor = bgTo12Day;
				previousFogColor = fogTo6Neutral;
				currentFogColor = fogTo12Day;
				previousTargetIntensity = intensityTo6Neutral;
				currentTargetIntensity = intensityTo12Day;
				currenDayPhase = 1;
			}
			else if(currenDayPhase != 2 && currentTime > 12.0f && currentTime < 18.0f)
			{
				previousBGColor = bgTo12Day;
				currentBGColor = bgTo6Neutral;
				previousFogColor = fogTo12Day;
				currentFogColor = fogTo6Neutral;
				previousTargetIntensity = intensityTo12Day;
				currentTargetIntensity = intensityTo6Neutral;
				currenDayPhase = 2;
			}
			else if(currenDayPhase != 3 && currentTime > 18.0f && currentTime < 24.0f)
			{
				previousBGColor = bgTo6Neutral;
				currentBGColor = bgTo0Night;
				previousFogColor = fogTo6Neutral;
				currentFogColor = fogTo0Night;
				previousTargetIntensity = intensityTo6Neutral;
				currentTargetIntensity = intensityTo0Night;
				currenDayPhase = 3;
			}
	 
			if(previousDayPhase != currenDayPhase)
			{	
				previousDayPhase = currenDayPhase;
				lerpCounter = 0.0f;
			}

			rate = 1.0f/(6.0f/clockManipulator);
			lerpCounter += Time.deltaTime * rate;

			currentCamera.camera.backgroundColor = Color.Lerp(previousBGColor, currentBGColor, lerpCounter);
			RenderSettings.ambientLight = Color.Lerp(previousBGColor, currentBGColor, lerpCounter);
	 		if(GameManager.allowEffectFog)
			{
	 			RenderSettings.fogColor = Color.Lerp(previousFogColor, currentFogColor, lerpCounter);	
			}
			if(mset.SkyManager.Get().GlobalSky != null)
			{
				mset.SkyManager.Get().GlobalSky.MasterIntensity = Mathf.Lerp (previousTargetIntensity, currentTargetIntensity, lerpCounter);
				mset.SkyManager.Get().GlobalSky.Apply();
			}
		}
 	}

	// Use this for initialization
	void Start ()
	{
		// Interval form of updateFrequency: 2.0 becomes 0.5.
		updateFrequencyDivided = 1.0f/updateFrequency;
		startTime = Time.time;
		// 12.01 is just past noon, matching the day-to-neutral pair chosen below when cycling.
		currentTime = 12.01f;
		
		// Cycling starts on the afternoon pair: day colours and intensity first, neutral values as
		// targets.
		if(cycleWeather)
		{
			previousBGColor = bgTo12Day;
			currentBGColor = bgTo6Neutral;
			previousFogColor = fogTo12Day;
			currentFogColor = fogTo6Neutral;
			previousTargetIntensity = intensityTo12Day;
			currentTargetIntensity = intensityTo6Neutral;
		}
		else
		{
			previousBGColor = bgStatic;
			currentBGColor = bgStatic;
			previousFogColor = fogStatic;
			currentFogColor = fogStatic;
			previousTargetIntensity = intensityStatic;
			currentTargetIntensity = intensityStatic;
		}
		
		// This rule is the same as in UpdateShadowQuality, so the startup choice and later event
		// changes agree.
		if(QualityManager.shadowQualitySelectedID == 0)
		{
			RenderSettings.ambientLight = ambientStatic;
		}
		else
		{
			RenderSettings.ambientLight = ambientStaticRTLights;
		}
	 	// Fog colour is written only when GameManager allows the fog effect.
	 	if(GameManager.allowEffectFog)
		{
	 		RenderSettings.fogColor = previousFogColor;
		}
		// The global sky may be absent. When it exists, Apply() is needed after the intensity
		// change for the new value to take effect.
		if(mset.SkyManager.Get().GlobalSky != null)
		{
			mset.SkyManager.Get().GlobalSky.MasterIntensity = previousTargetIntensity;
			mset.SkyManager.Get().GlobalSky.Apply();
		}
		
		// Color clear flags are needed for a background colour to show. The subscription keeps
		// currentCamera on whichever FPS camera becomes selected.
		if(setCameraToColor && VehicleManager.thisInstance != null)
		{
			VehicleManager.updateCameraClearFlags = CameraClearFlags.Color;
			VehicleManager.UpdateCameraSelectedEvent += UpdateCameraReference;
			UpdateCameraReference();
		}
		else if(Camera.main != null)
		{
			currentCamera = Camera.main.gameObject;
		}
		
		// OnDestroy checks the same condition before unsubscribing, keeping add and remove paired.
		if(QualityManager.instance != null)
		{
			QualityManager.UpdateShadowQualityEvent += UpdateShadowQuality;
		}
		
		// Both the camera and VehicleManager receive the start-of-pair colour, so they begin
		// identical.
		currentCamera.camera.backgroundColor = previousBGColor;
		if(VehicleManager.thisInstance != null)
		{
			VehicleManager.thisInstance.SetCameraBGColor(previousBGColor);
		}
	}
	
	/// <summary>
	/// Removing the handlers stops static events from calling a destroyed component; removing a
	/// handler that was never added does nothing.
	/// </summary>
	void OnDestroy()
	{
		if(VehicleManager.thisInstance != null)
		{
			VehicleManager.UpdateCameraSelectedEvent -= UpdateCameraReference;
		}
		if(QualityManager.instance != null)
		{
			QualityManager.UpdateShadowQualityEvent -= UpdateShadowQuality;
		}
	}
	
	/// <summary>
	/// ID 0 selects ambientStatic, and any other ID, such as 1 or 2, selects ambientStaticRTLights.
	/// </summary>
	public void UpdateShadowQuality(int passedInt)
	{
		if(passedInt == 0)
		{
			RenderSettings.ambientLight = ambientStatic;
		}
		else
		{
			RenderSettings.ambientLight = ambientStaticRTLights;
		}
	}
}
