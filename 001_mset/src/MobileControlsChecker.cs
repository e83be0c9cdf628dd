using UnityEngine;

/// <summary>
/// Holds no behaviour; it only marks the object it sits on.
/// </summary>
public class MobileControlsChecker : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	}
}
