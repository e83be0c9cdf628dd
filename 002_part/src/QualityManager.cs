/*
 * Holds the game's graphics settings as static indexes into label arrays meant for menus. Setters
 * for most options wrap an out-of-range index around, so stepping past either end cycles. Some
 * then write engine settings directly (anti-aliasing, shader LOD, texture limit, frame rate,
 * resolution), while post effects, shadows, light and distance options only raise static events
 * for listeners to apply. Awake records the instance and rebuilds the resolution lists from the
 * current screen, and Start may then lower resolution on machines with one or two processor cores.
 */
using UnityEngine;
public class QualityManager : MonoBehaviour {

	/// <summary>
	/// Static events keep their subscribers until each unsubscribes; every raise below is guarded
	/// against having none.
	/// </summary>
	public delegate void EventHandlerBool(bool e);
	public static event EventHandlerBool UpdateBuildingVisibilityEvent;

	public delegate void EventHandlerInt(int e);
	public static event EventHandlerInt UpdateLightQualityEvent;
	public static event EventHandlerInt UpdateCameraDrawDistanceEvent;

	public static event EventHandlerInt UpdateBloomQualityEvent;
	public static event EventHandlerInt UpdateGlareQualityEvent;
	public static event EventHandlerInt UpdateSSAOQualityEvent;
	public static event EventHandlerInt UpdateSunShaftsQualityEvent;
	public static event EventHandlerInt UpdateFogQualityEvent;
	public static event EventHandlerInt UpdateShadowQualityEvent;

	public static event EventHandlerBool UpdateLightLayerMaskEvent;

	public static QualityManager instance;

	public       LayerMask lightLayerMaskAll;
	public       LayerMask lightLayerMaskPlayersOnly;

	public static string[] lightingQuality=new string[]{"VERY LOW","LOW","MEDIUM","HIGH","VERY HIGH","ULTRA"};
	private static int _lightingQualitySelectedID=0;
	public static int lightingQualitySelectedID {
		// Raises the event on every assignment, even of the current value, and neither clamps nor
		// wraps the index.
		get {return _lightingQualitySelectedID;}set {
			_lightingQualitySelectedID=value;
			if(UpdateLightQualityEvent!=null){
				UpdateLightQualityEvent(value);
			}
		}
	}

	public static string[] cameraDrawDistance=new string[]{"VERY LOW","LOW","MEDIUM","HIGH","VERY HIGH","ULTRA"};
	private static int _cameraDrawDistanceSelectedID=0;
	public static int cameraDrawDistanceSelectedID {
		get {return _cameraDrawDistanceSelectedID;}set {
		
			_cameraDrawDistanceSelectedID=value;
			if(UpdateCameraDrawDistanceEvent!=null){
				UpdateCameraDrawDistanceEvent(value);
			}
		}
	}

	private static bool _allowBuildingVisibility=false;
	public static bool allowBuildingVisibility {
		get {return _allowBuildingVisibility;}set {
			_allowBuildingVisibility=value;
		if(UpdateBuildingVisibilityEvent!=null){
		UpdateBuildingVisibilityEvent(value);
		}
		}
	}

	public static string[] antiAliasQuality=new string[]{"OFF","2x MSAA","4x MSAA","8x MSAA"};
	/// <summary>
	/// Parallel to antiAliasQuality: the sample count written for each label index.
	/// </summary>
	public static int[] antiAliasQualityValues=new int[]{0,2,4,8};
	private static int _antiAliasQualitySelectedID=0;
	public static int antiAliasQualitySelectedID {
		get {return _antiAliasQualitySelectedID;}set {
		// Wraps instead of clamping: -1 becomes 3 (8x MSAA) and 4 becomes 0 (off), so a menu can
		// step either way endlessly.
		if(value<0){value=antiAliasQuality.Length-1;}
		else if(value>antiAliasQuality.Length-1){value=0;}
	
		// Only a real change touches QualitySettings; assigning the current index does nothing.
		if(_antiAliasQualitySelectedID!=value){
		_antiAliasQualitySelectedID=value;
		QualitySettings.antiAliasing=antiAliasQualityValues[value];
		}
	
		}
	}

	public static string[] shaderQuality=new string[]{"Low","Medium","High"};
	/// <summary>
	/// Written to Shader.globalMaximumLOD; index 0 allows only subshaders up to LOD 200.
	/// </summary>
	public static int[] shaderQualityValues=new int[]{200,250,300};
	private static int _shaderQualitySelectedID=2;
	public static int shaderQualitySelectedID {
		get {return _shaderQualitySelectedID;}set {
		
		if(value<0){value=shaderQuality.Length-1;}
		else if(value>shaderQuality.Length-1){value=0;}
	
		// The index is stored only when both it and the engine LOD differ, so if globalMaximumLOD
		// already equals the target value the selected index stays as it was.
		if(_shaderQualitySelectedID!=value && Shader.globalMaximumLOD!=shaderQualityValues[value]){
			_shaderQualitySelectedID=value;
			Shader.globalMaximumLOD=shaderQualityValues[value];
		}
		
		
		}
	}

	public static string[] textureQuality=new string[]{"VeryLow","Low","Medium","High"};
	/// <summary>
	/// Reversed against the labels: masterTextureLimit drops that many mip levels, so High (3)
	/// gives 0, full size, and VeryLow (0) gives 3, an eighth of each dimension.
	/// </summary>
	public static int[] textureQualityValues=new int[]{3,2,1,0};
	private static int _textureQualitySelectedID=4;
	public static int textureQualitySelectedID {
		get {return _textureQualitySelectedID;}set {
		
		if(value<0){value=textureQuality.Length-1;}
		else if(value>textureQuality.Length-1){value=0;}
	
		
		if(_textureQualitySelectedID!=value){
			_textureQualitySelectedID=value;
			// On that GPU vendor the index still changes but the texture limit is left alone.
			if(SystemInfo.graphicsDeviceVendor!="Imagination Technologies" && QualitySettings.masterTextureLimit!=textureQualityValues[value]){
				QualitySettings.masterTextureLimit=textureQualityValues[value];
			}
		}
		
		
		
		
		
	
		}
	}
	
	public static string[] frameRate=new string[]{"20 FPS","30 FPS","60 FPS","UNLIMITED"};
	/// <summary>
	/// A targetFrameRate of -1 leaves the rate to the platform default.
	/// </summary>
	public static int[] frameRateValues=new int[]{20,30,60,-1};
	/// <summary>
	/// Physics step per choice: 20 FPS gets 0.05 s, one step per frame, 30 FPS gets 1/30 s, and 60
	/// and unlimited both keep 0.02 s.
	/// </summary>
	public static float[] fixedDeltaTimeValues=new float[]{0.05f,1f/30f,0.02f,0.02f};
	private static int _frameRateSelectedID=3;
	public static int frameRateSelectedID {
		get {return _frameRateSelectedID;}set {
			if(value<0){value=frameRate.Length-1;}
			else if(value>frameRate.Length-1){value=0;}

		if(_frameRateSelectedID!=value){
			_frameRateSelectedID=value;
			
			Application.targetFrameRate=frameRateValues[value];
			Time.fixedDeltaTime=fixedDeltaTimeValues[value];
		}
	
		
	
		}
	}

	public static string[] resolutionLabels=new string[]{"1/4" ,"1/2","3/4","Full"};
	/// <summary>
	/// Awake overwrites these from the screen size at startup; the last entry is the full screen.
	/// </summary>
	public static int[] resolutionWidthValues=new int[]{1280,1280,1280,1280};
	public static int[] resolutionHeightValues=new int[]{720,720,720,720};
	private static int _resolutionSelectedID=3;
	public static int resolutionSelectedID {
		get {return _resolutionSelectedID;}set {
		
		if(value<0){value=resolutionWidthValues.Length-1;}
		else if(value>resolutionWidthValues.Length-1){value=0;}
	
	
		
		if(_resolutionSelectedID!=value){
			_resolutionSelectedID=value;
			
			// Always requests fullscreen at the chosen size.
			Screen.SetResolution(resolutionWidthValues[value],resolutionHeightValues[value],true);
		}
		
		
	
		}
	}
	
	
	
	private void Awake(){
	
		instance=this;
		
	
		// With a 1920x1080 screen the four sizes become 480x270, 960x540, 1440x810 and 1920x1080;
		// the int cast truncates fractional pixels.
		resolutionWidthValues[0]=(int)(Screen.width*.25f);resolutionWidthValues[1]=(int)(Screen.width*.50f);resolutionWidthValues[2]=(int)(Screen.width*.75f);resolutionWidthValues[3]=Screen.width;
		resolutionHeightValues[0]=(int)(Screen.height*.25f);resolutionHeightValues[1]=(int)(Screen.height*.50f);resolutionHeightValues[2]=(int)(Screen.height*.75f);resolutionHeightValues[3]=Screen.height;
		
		resolutionLabels[0] =resolutionWidthValues[0].ToString()+" x "+resolutionHeightValues[0].ToString();
		resolutionLabels[1] =resolutionWidthValues[1].ToString()+" x "+resolutionHeightValues[1].ToString();
		resolutionLabels[2] =resolutionWidthValues[2].ToString()+" x "+resolutionHeightValues[2].ToString();
		resolutionLabels[3] =Screen.width.ToString()+" x "+Screen.height.ToString()+" (Max)";

	}

	/// <summary>
	/// Runs after Awake has filled the resolution arrays, so index 1 is half the startup size: a
	/// 1920x1080 screen on a one- or two-core machine switches to 960x540 fullscreen, because the
	/// default index 3 differs.
	/// </summary>
	void Start() {

		if(SystemInfo.processorCount==1){
			if(Screen.width>=1920){resolutionSelectedID=1;}
		}else if(SystemInfo.processorCount==2){
		
			if(Screen.width>=1920){resolutionSelectedID=1;}
		}
	
	}
	
	
	
	public static string[] bloomQuality=new string[]{"OFF","ON"};
	private static int _bloomQualitySelectedID=0;
	public static int bloomQualitySelectedID {
		get {return _bloomQualitySelectedID;}set {
		
			// Two-state switch: wrapping makes stepping past ON return to OFF.
			if(value<0){value=bloomQuality.Length-1;}
			else if(value>bloomQuality.Length-1){value=0;}

		// Listeners hear only of actual changes.
		if(_bloomQualitySelectedID!=value){
			_bloomQualitySelectedID=value;
			if(UpdateBloomQualityEvent!=null){
			UpdateBloomQualityEvent(value);
			}
		}
	
	
		
		}
	}
	
	public static string[] glareQuality=new string[]{"OFF","ON"};
	private static int _glareQualitySelectedID=0;
	public static int glareQualitySelectedID {
		get {return _glareQualitySelectedID;}set {
		
			if(value<0){value=glareQuality.Length-1;}
			else if(value>glareQuality.Length-1){value=0;}

		if(_glareQualitySelectedID!=value){
			_glareQualitySelectedID=value;
			if(UpdateGlareQualityEvent!=null){
			UpdateGlareQualityEvent(value);
			}
		}
	
		
	
		}
	}

	public static string[] ssaoQuality=new string[]{"OFF","ON"};
	private static int _ssaoQualitySelectedID=0;
	public static int ssaoQualitySelectedID {
		get {return _ssaoQualitySelectedID;}set {
		
			if(value<0){value=ssaoQuality.Length-1;}
			else if(value>ssaoQuality.Length-1){value=0;}

		if(_ssaoQualitySelectedID!=value){
			_ssaoQualitySelectedID=value;
			if(UpdateSSAOQualityEvent!=null){
			UpdateSSAOQualityEvent(value);
			}
		}
	
	
		
	
		}
	}
	
	public static string[] sunShaftsQuality=new string[]{"OFF","ON"};
	private static int _sunShaftsQualitySelectedID=0;
	public static int sunShaftsQualitySelectedID {
		get {return _sunShaftsQualitySelectedID;}set {
		
			if(value<0){value=sunShaftsQuality.Length-1;}
			else if(value>sunShaftsQuality.Length-1){value=0;}

		if(_sunShaftsQualitySelectedID!=value){
			_sunShaftsQualitySelectedID=value;
			if(UpdateSunShaftsQualityEvent!=null){
			UpdateSunShaftsQualityEvent(value);
			}
		}
	
	
		
		}
	}
	
	
	public static string[] fogQuality=new string[]{"OFF","MEDIUM","ULTRA"};
	private static int _fogQualitySelectedID=0;
	public static int fogQualitySelectedID {
		get {return _fogQualitySelectedID;}set {
		
			if(value<0){value=fogQuality.Length-1;}
			else if(value>fogQuality.Length-1){value=0;}

		if(_fogQualitySelectedID!=value){
			_fogQualitySelectedID=value;
			if(UpdateFogQualityEvent!=null){
			UpdateFogQualityEvent(value);
			}
		}
		
		
	
		}
	}

	public static string[] shadowQuality=new string[]{"OFF","LOW","MEDIUM","HIGH","ULTRA"};
	private static int _shadowQualitySelectedID=0;
	public static int shadowQualitySelectedID {
		get {return _shadowQualitySelectedID;}set {
		
			if(value<0){value=shadowQuality.Length-1;}
			else if(value>shadowQuality.Length-1){value=0;}


			// On that GPU vendor every change is ignored and the index stays at its initial 0, so
			// no shadow event is raised.
			if(SystemInfo.graphicsDeviceVendor !="Imagination Technologies" && _shadowQualitySelectedID!=value){
				_shadowQualitySelectedID=value;
				if(UpdateShadowQualityEvent!=null){
					UpdateShadowQualityEvent(value);
				}
			}
			
		
	
		}
	}
	
	private static bool _lightLayerMaskShowAll=true;
	public static bool lightLayerMaskShowAll {
		get {return _lightLayerMaskShowAll;}set {
		
		
		
		// Only a change raises the event, and listeners receive the bool rather than a layer mask.
		if(_lightLayerMaskShowAll!=value){
		
		_lightLayerMaskShowAll=value;
		
		
		// Reads instance fields, so this setter throws if no QualityManager has run Awake;
		// SetLightLayerMask checks instance before assigning.
		LayerMask tmpLayerMask = value?instance.lightLayerMaskAll:instance.lightLayerMaskPlayersOnly;
		
			if(UpdateLightLayerMaskEvent!=null){
			UpdateLightLayerMaskEvent(value);
			}
		}
		
		
		
		
		

		}
	}
}
