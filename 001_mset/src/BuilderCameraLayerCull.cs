/*
 * Culls layer 25 beyond 15 units and layer 26 beyond 40; zero entries keep far-plane culling.
 */
using UnityEngine;

public class BuilderCameraLayerCull : MonoBehaviour {
	
	public Camera camera;

	// Use this for initialization
	void Start () {
		float[] distances = new float[32];
		distances[25] = 15;
		distances[26] = 40;
		camera.layerCullDistances = distances;
	}
}
