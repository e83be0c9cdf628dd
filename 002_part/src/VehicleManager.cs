/*
 * Chooses which player rig is active (the inactive rig, soldier, helicopter or editor camera) and
 * publishes the choice through the static currentFPSPlayer and currentFPSCamera fields. Start
 * registers the instance, begins on the inactive rig and sets per-layer cull distances, and each
 * level load resets the type. SetVehicleType disables the rigs, enables one, updates the current
 * fields and then raises UpdateCameraSelectedEvent so listeners read the new camera. The static
 * clear-flag setter forwards to the stored instance.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour {
	
	public delegate void EventHandler();
	public delegate void EventHandlerInt( int e );
	
	public static event EventHandler UpdateCameraSelectedEvent;
	
	public static VehicleManager thisInstance;
	
	private static CameraClearFlags _updateCameraClearFlags = CameraClearFlags.Skybox;
	
	public static CameraClearFlags updateCameraClearFlags
	{
		get { return _updateCameraClearFlags; }
		// Needs thisInstance, which Start sets, before any assignment here.
		set { _updateCameraClearFlags = value;
				
				thisInstance.SetCameraClearFlags(  value  );
				
		}
	}
	public enum VehicleTypes {None, Soldier, Helicopter, EditorCamera, EditorBlank};
	/// <summary>
	/// Integer forms of the enum ordinals: None 0, Soldier 1, Helicopter 2.
	/// </summary>
	public const int vehicleTypeNone = (int)VehicleTypes.None, vehicleTypeSoldier = (int)VehicleTypes.Soldier, vehicleTypeHelicopter = (int)VehicleTypes.Helicopter;
	public static VehicleTypes currentVehicleType = VehicleTypes.None;
	
	public static GameObject currentFPSPlayer = null;
	public static GameObject currentFPSCamera = null;
	
	public GameObject inActiveFPSPlayer = null;
	public GameObject inActiveFPSTransform = null;
	public GameObject inActiveFPSCamera = null;
	
	public GameObject soldierFPSControls = null;
	public GameObject soldierFPSPlayer = null;
	public GameObject soldierFPSTransform = null;
	public GameObject soldierFPSCamera = null;
	
	public GameObject helicopterFPSControls = null;
	public GameObject helicopterFPSPlayer = null;
	public GameObject helicopterFPSTransform = null;
	public GameObject helicopterFPSCamera = null;
	
	public GameObject editorCameraFPSControls = null;
	public GameObject editorCameraFPSPlayer = null;
	public GameObject editorCameraFPSTransform = null;
	public GameObject editorCameraFPSCamera = null;
	
	public int currentWeapon = 0;
	
	/// <summary>
	/// Runs only with subscribers, and only after SetVehicleType has replaced currentFPSCamera, so
	/// handlers see the new camera.
	/// </summary>
	public static void UpdateCameraSelected ()
	{
		if(UpdateCameraSelectedEvent != null) {
			UpdateCameraSelectedEvent();
		}
	}

	void Start () 
	{
		thisInstance = this;
		
		currentFPSPlayer = inActiveFPSPlayer;
		currentFPSCamera = inActiveFPSCamera;
		inActiveFPSPlayer.SetActive(true);
		
		if(GameManager.isEditorServer)
		{
			EnableAllCameras( false );
			SetVehicleType( VehicleTypes.EditorBlank );
		}
		
		
		// One entry per Unity layer; zero entries fall back to the far clip plane, so only layer
		// 25 (15 units) and layer 26 (40 units) are culled earlier.
		float[] distances = new float[32];
		distances[25] = 15f;
		distances[26] = 40f; 
		inActiveFPSCamera.GetComponent<Camera>().layerCullDistances = distances;
		soldierFPSCamera.GetComponent<Camera>().layerCullDistances = distances;
		helicopterFPSCamera.GetComponent<Camera>().layerCullDistances = distances;
	}
	
	void OnLevelWasLoaded ( int level )
	{
		if(GameManager.isEditorServer)
		{
			EnableAllCameras( false );
			// SetVehicleType ignores an unchanged type, so passing None first makes EditorBlank
			// take effect even when it was already current.
			SetVehicleType( VehicleTypes.None );
			SetVehicleType( VehicleTypes.EditorBlank );
		}
		else
		{
			EnableAllCameras( true );
			SetVehicleType( VehicleTypes.None );
		}
	}
	
	public void SetVehicleType(VehicleTypes passedVehicleType)
	{
		// A repeated type does nothing and raises no event.
		if(passedVehicleType != currentVehicleType)
		{
			currentVehicleType = passedVehicleType;
			// Turning every rig off first leaves at most one switched on below.
			DisabledAllVehicles();
			
			// EditorBlank matches no case, so every rig stays off and the current player and
			// camera keep their previous values.
			switch(passedVehicleType)
			{
			case VehicleTypes.None:
				inActiveFPSPlayer.SetActive(true);
				currentFPSPlayer = inActiveFPSPlayer;
				currentFPSCamera = inActiveFPSCamera;
				
				QualityManager.allowBuildingVisibility = false;
				
				break;
			case VehicleTypes.Soldier:
				soldierFPSControls.SetActive(true);
				soldierFPSPlayer.SetActive(true);
				currentFPSPlayer = soldierFPSPlayer;
				currentFPSCamera = soldierFPSCamera;
				// A soldier restores currentWeapon, while a helicopter always starts on weapon 0;
				// RequireReceiver makes Unity log an error if nothing handles the message.
				GameObject.FindWithTag("WeaponManager").BroadcastMessage("SelectWeaponAtSpawn", currentWeapon, SendMessageOptions.RequireReceiver );
				break;
			case VehicleTypes.Helicopter:
				helicopterFPSControls.SetActive(true);
				helicopterFPSPlayer.SetActive(true);
				currentFPSPlayer = helicopterFPSPlayer;
				currentFPSCamera = helicopterFPSCamera;
				GameObject.FindWithTag("WeaponManager").BroadcastMessage("SelectWeaponAtSpawn", 0, SendMessageOptions.RequireReceiver );
				break;
			case VehicleTypes.EditorCamera:
				editorCameraFPSControls.SetActive(true);
				editorCameraFPSPlayer.SetActive(true);
				currentFPSPlayer = editorCameraFPSPlayer;
				currentFPSCamera = editorCameraFPSCamera;
				break;
			}
			
			UpdateCameraSelected();
		}
	}
	
	/// <summary>
	/// Covers the inactive, soldier and helicopter cameras; the editor camera is left as it is.
	/// </summary>
	void EnableAllCameras( bool passedBool )
	{
		inActiveFPSCamera.GetComponent<Camera>().enabled = passedBool;
		soldierFPSCamera.GetComponent<Camera>().enabled = passedBool;
		helicopterFPSCamera.GetComponent<Camera>().enabled = passedBool;
		
		inActiveFPSCamera.GetComponent<AudioListener>().enabled = passedBool;
		soldierFPSCamera.GetComponent<AudioListener>().enabled = passedBool;
		helicopterFPSCamera.GetComponent<AudioListener>().enabled = passedBool;
	}
	
	void DisabledAllVehicles()
	{
		inActiveFPSPlayer.SetActive(false);
		soldierFPSControls.SetActive(false);
		soldierFPSPlayer.SetActive(false);
		helicopterFPSControls.SetActive(false);
		helicopterFPSPlayer.SetActive(false);
	}
	
	public void SetCameraClearFlags( CameraClearFlags passedCameraClearFlags )
	{
		// Only the inactive camera is checked for null before the three are set.
		if(inActiveFPSCamera != null)
		{
			inActiveFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
			soldierFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
			helicopterFPSCamera.GetComponent<Camera>().clearFlags = passedCameraClearFlags;
		}
	}
	
	public void SetCameraBGColor( Color passedColor )
	{
		if(inActiveFPSCamera != null)
		{
			inActiveFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
			soldierFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
			helicopterFPSCamera.GetComponent<Camera>().backgroundColor = passedColor;
		}
	}
}
