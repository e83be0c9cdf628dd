/*
 * Shows a near or far child model by distance to VehicleManager.currentFPSPlayer, checked about
 * once a second while useLOD is set; past GameManager.playerSeeDistance both are hidden and
 * currentLodGameObject is null.
 */
using UnityEngine;

public class QuickLODController2 : MonoBehaviour {
	
	private Transform target;
	
	[System.NonSerialized]
	public GameObject	currentLodGameObject;
	
	private int			lod0SeeDistanceOrigin;
	public GameObject	lod0;
	public GameObject	weaponLod0;
	private int			lod0SeeDistance;
	public GameObject	lod1;
	public GameObject	weaponLod1;
	private float		dist;
	public bool useLOD=false;

	void Start(){currentLodGameObject=lod1;}
	
	private float lastTime=-1;
	
	void FixedUpdate(){

		if(useLOD && Time.time>lastTime){


			// Each level of cached game quality widens the near range by three units.
			lod0SeeDistance=lod0SeeDistanceOrigin+GameManager.cachedGameQuality*3;


			
			
			dist=Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position,transform.position);
			
			if(dist>GameManager.playerSeeDistance){
			lod0.SetActive(false);lod1.SetActive(false);
			currentLodGameObject=null;
			}else if(dist>lod0SeeDistance){
			currentLodGameObject=lod1;
			lod0.SetActive(false);lod1.SetActive(true);
			}else{
			currentLodGameObject=lod0;
			lod0.SetActive(true);lod1.SetActive(false);
			}
			
			
			
			lastTime=Time.time+1;		
		}
	}
}
