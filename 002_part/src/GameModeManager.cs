using UnityEngine; 

#region GameModeManager

/// <summary>
/// Start is empty, so this component adds no behaviour at runtime.
/// </summary>
public class GameModeManager : MonoBehaviour 
{ 
	// Use this for initialization
	void Start () 
	{
	
	}
}

#endregion
