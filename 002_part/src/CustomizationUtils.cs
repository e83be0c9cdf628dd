/*
 * Paints a whole mesh one flat colour through its colors32 array.
 */
using UnityEngine;
using PlayerIOClient;

public class CustomizationUtils : MonoBehaviour {
public CustomizationUtils(){}


	public static void VertexColorMesh(Mesh passedMesh, Color32 passedColor){
	
	// Sized to the vertex count, as Unity requires for mesh colours.
	Color32[] tmpVertColor=new Color32[passedMesh.vertices.Length];
	        for(int i=0;i<tmpVertColor.Length;i++){
	            tmpVertColor[i]=passedColor;
	        }
	        passedMesh.colors32=tmpVertColor;
			
			
	}


	
	
}
