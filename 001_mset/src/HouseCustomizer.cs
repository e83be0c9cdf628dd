using UnityEngine;

// These script enables vertex coloring on game objects.
//
//ABOUT THE INHERITED CLASS: This is a class that sits on top of the VertexColoring script
//this class allows you to change the "sub" colors of an object that is linked to the 
//main "VertexColoring" class.  If you create 10 doors, they are all going to be
//the same base color like white.

//If you need different colors such as the doors just being black instead of white,
//then you will create these "sub" classes that extend the normal vertex coloring.
//So a HouseCustomizer would have all the materials and main colors for the customizable
//elements for the house such as doors/walls/floors, etc.

//HOW YOU USE THIS: You would then attach the HouseCustomizer script to a prefab of a VertexColoring
//GameObject.  Then you would go through the inspector and link all the objects for all the
//different things you could change, such as the color of the walls, door
//frames, floors, roof and grass.

// HOW DOES IT WORK?
// This script takes all the different customizable elements of the house
// and gives each of them its own vertex color.

public class HouseCustomizer : VertexColoring
{
	public Color32 wallColor;
	public GameObject walls;
	
	public Color32 floorColor;
	public GameObject floor;
	
	public Color32 hardFloorColor;
	public GameObject[] hardFloors;
	public Material hardFloorMaterial;
	
	public GameObject building;
	
	public Color32 roofColor;
	public GameObject roof;
	
	public GameObject buildingLODCube;
	
	public Color32 doorFrameColor;
	public GameObject doorFrames;
	
	public Color32 grassColor;
	public GameObject grass;
	
	public Color32[] wallColors;
	public Color32[] floorColors;
	public Material[] floorMaterials;
	public Color32[] hardFloorColors;
	public Material[] hardFloorMaterials;
	public Color32[] roofColors;
	public Color32[] grassColors;
	
	/// <summary>
	/// Colours each linked part once, in Awake. Later changes to the colour fields do not reach the
	/// meshes.
	/// </summary>
	public void Awake()
	{
		if(grass != null)
		{
			// MeshFilter.mesh returns a per-object copy, so this house's colours do not change
			// other users of the shared mesh.
			Mesh mesh = grass.GetComponent<MeshFilter>().mesh;
			// The colour array must have one entry per vertex, or Unity rejects the assignment.
			Color32[] subColors = new Color32[mesh.vertices.Length];
			for (int j = 0; j < subColors.Length; j++)  {
				subColors[j] = grassColor;
			}
			mesh.colors32 = subColors;
		}
		
		if(doorFrames != null)
		{
			Mesh mesh = doorFrames.GetComponent<MeshFilter>().mesh;
			Color32[] subColors = new Color32[mesh.vertices.Length];

			for (int j = 0; j < subColors.Length; j++)  {
				subColors[j] = doorFrameColor;
			}
			mesh.colors32 = subColors;
		}
		
		if (walls != null)
		{
			Mesh mesh = walls.GetComponent<MeshFilter>().mesh;
			Color32[] subColors = new Color32[mesh.vertices.Length];

			for (int j = 0; j < subColors.Length; j++)  {
				subColors[j] = wallColor;
			}
			mesh.colors32 = subColors;
		}

		if (floor != null)
		{
			Mesh mesh = floor.GetComponent<MeshFilter>().mesh;
			Color32[] subColors = new Color32[mesh.vertices.Length];

			for (int j = 0; j < subColors.Length; j++)  {
				subColors[j] = floorColor;
			}
			mesh.colors32 = subColors;
		}
		
		// Unlike the single parts, hard floors are a list that all share hardFloorColor.
		if(hardFloors != null)
		{
			for(int i = 0; i < hardFloors.Length; i++)
			{
				// Each entry must have a MeshFilter.
				Mesh mesh = hardFloors[i].GetComponent<MeshFilter>().mesh;
				Color32[] subColors = new Color32[mesh.vertices.Length];

				for (int j = 0; j < subColors.Length; j++)  {
					subColors[j] = hardFloorColor;
				}
				mesh.colors32 = subColors;
			}
		}
		
		if (roof != null)
		{
			Mesh mesh = roof.GetComponent<MeshFilter>().mesh;
			
			Color32[] subColors = new Color32[mesh.vertices.Length];

			for (int j = 0; j < subColors.Length; j++)  {
				subColors[j] = roofColor;
			}
			mesh.colors32 = subColors;
		}
	}
	
	/// <summary>
	/// Only the wall colour is randomised.
	/// </summary>
	public void RandomizeAllColors()
	{
		RandomizeInsideWallsColor();	
	}
	
	public void RandomizeInsideWallsColor()
	{
		
		// An empty list leaves wallColor unchanged.
		if(wallColors.Length > 0)
		{
			// Integer Random.Range excludes the upper bound, so any index from 0 to Length - 1 can
			// be picked.
			wallColor = wallColors[Random.Range(0, wallColors.Length)];
		}
	}
}
