using UnityEngine;

/// <summary>
/// Has no behaviour; it only marks objects.
/// </summary>
public class UIModel3DProperties : MonoBehaviour {



	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
}
