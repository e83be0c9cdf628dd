using UnityEngine;

/// <summary>
/// Base of the vertex-coloured prefabs that HouseCustomizer extends.
/// </summary>
public class VertexColoring : MonoBehaviour {
}
