/*
 * Applies the static tree and detail-object indexes to the active terrain, scaling each distance
 * linearly with its index, and enables the tree light only above the lowest tree level.
 * UpdateTerrain runs in Awake; thisInstance is set in Start.
 */
using UnityEngine;
using PlayerIOClient;



public class TerrainQualityController : MonoBehaviour {

	public Light	treeLight;

	
	public static bool				allowTerrainSettings=false;
	public static TerrainQualityController thisInstance;
	

	public static string[]			terrainQuality=new string[]{"LOW","MEDIUM","HIGH","ULTRA"};
	public static int				terrainQualitySelectedID=0;

	public static string[]			treeDistance=new string[]{"VERY LOW","LOW","MEDIUM","HIGH","VERY HIGH","ULTRA"};
	public static int				treeDistanceSelectedID=0;

	public static string[]			detailObjectDistance=new string[]{"OFF","LOW","MEDIUM","HIGH","VERY HIGH","ULTRA"};
	public static int				detailObjectDistanceSelectedID=0;
	
	
	public void Awake(){
		UpdateTerrain();	
	}

	public void Start(){
		thisInstance=this;
	}
	
	public void UpdateTerrain(){

	// Detail index 3 gives density 1.2 and distance 60; index 0 gives zero for both, turning
	// detail objects off.
	Terrain.activeTerrain.detailObjectDensity=0.2f*(detailObjectDistanceSelectedID*2);
	Terrain.activeTerrain.detailObjectDistance=10*(detailObjectDistanceSelectedID*2);
	Terrain.activeTerrain.treeBillboardDistance=0+20*treeDistanceSelectedID;
	// Tree index 2 gives tree distance 650, billboards from 40, 4 full-detail trees and a base map
	// distance of 768.
	Terrain.activeTerrain.treeDistance=250+200*treeDistanceSelectedID;
	Terrain.activeTerrain.treeMaximumFullLODCount=(treeDistanceSelectedID*treeDistanceSelectedID);
	Terrain.activeTerrain.basemapDistance=256+256*treeDistanceSelectedID;
	
		
		if(treeLight!=null){
		
			if(treeDistanceSelectedID>0){
				if(treeLight.enabled==false){
				treeLight.enabled=true;
				}
			}else{
				if(treeLight.enabled==true){
				treeLight.enabled=false;
				}		
			
			}
		
		}
	
	}

	
}
