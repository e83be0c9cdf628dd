/*
 * Sets the background colour at Start, through VehicleManager's clear flags, FPS camera and stored
 * colour when one exists, else on the main camera. OnDestroy restores Skybox clear flags.
 */
using UnityEngine;

public class CameraBGColor : MonoBehaviour {
	
	public Color bgColor;

	// Use this for initialization
	void Start () {
		if(VehicleManager.thisInstance != null)
		{
			VehicleManager.updateCameraClearFlags = CameraClearFlags.Color;
			VehicleManager.currentFPSCamera.camera.backgroundColor = bgColor;
			VehicleManager.thisInstance.SetCameraBGColor(bgColor);
		}
		else
		{
			Camera.main.backgroundColor = bgColor;
		}
	}
	
	void OnDestroy()
	{
		if(VehicleManager.thisInstance != null)
		{
			VehicleManager.updateCameraClearFlags = CameraClearFlags.Skybox;
		}
	}
}
