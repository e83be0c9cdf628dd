/*
 * Keeps a remote player's vehicle visuals in line with its vehicle type and its distance from the
 * local player. SetNetworkVehicleType records a new type and switches off the helicopter mesh,
 * collider and sound. It turns on the new type's parts only while the player is in view.
 * FixedUpdate checks the distance once every updateFrequency seconds. When the player comes within
 * GameManager.playerSeeDistance it re-applies the stored type, and when the player leaves that
 * range it hides everything.
 */
using UnityEngine;

public class NetworkVehicleManager : MonoBehaviour 
{
	[System.NonSerialized]
	public string playerID;
	[System.NonSerialized]
	public int currentVehicleType = VehicleManager.vehicleTypeSoldier;

	public GameObject playerMainObject;
	
	bool rendererEnabled = true;
	
	public GameObject helicopterObject;
	public GameObject helicopterCollider;

	public SkinnedMeshRenderer characterLOD0Renderer;
	public SkinnedMeshRenderer characterLOD1Renderer;

	float updateFrequency = 1f;
	float lastTime = -1;

	public void SetNetworkVehicleTypeToNone()
    {
        SetNetworkVehicleType(VehicleManager.vehicleTypeNone);
	}
	
	public void SetNetworkVehicleType(int passedVehicleType)
	{
		// Passing the current type again does nothing, so the helicopter sound is not restarted.
		if(passedVehicleType != currentVehicleType)
		{
			currentVehicleType = passedVehicleType;
			DisabledAllVehicles();
			
			if(rendererEnabled)
				UpdateNetworkVehicleType();
		}
	}
	
	public void UpdateNetworkVehicleType()
	{
		switch (currentVehicleType)
		{		
			// None and Soldier enable nothing, so every helicopter part stays off after
			// DisabledAllVehicles.
			case VehicleManager.vehicleTypeNone:
				break;
			
			case VehicleManager.vehicleTypeSoldier:
				break;
			
			case VehicleManager.vehicleTypeHelicopter:
				((MeshRenderer) helicopterObject.GetComponent(typeof(MeshRenderer))).enabled = true;
				((Collider) helicopterCollider.GetComponent(typeof(Collider))).enabled = true; //collider
				((AudioSource) helicopterObject.GetComponent(typeof(AudioSource))).Play();
				break;
		}
	}
	
	void DisabledAllVehicles()
	{
		((MeshRenderer) helicopterObject.GetComponent(typeof(MeshRenderer))).enabled = false;
		((Collider) helicopterCollider.GetComponent(typeof(Collider))).enabled = false; //collider
		((AudioSource) helicopterObject.GetComponent(typeof(AudioSource))).Stop();
	}
	
	void FixedUpdate () 
	{
		if(Time.time > lastTime)
		{
			float dist = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
			
			if(dist < GameManager.playerSeeDistance)
			{
				if(rendererEnabled == false)
				{
					rendererEnabled = true;
					DisabledAllVehicles();
					UpdateNetworkVehicleType();
				}
			}
			
			else if(rendererEnabled == true)
			{
				rendererEnabled = false;
				DisabledAllVehicles();
			}
			
			lastTime = Time.time + updateFrequency;
		}
	}
}
