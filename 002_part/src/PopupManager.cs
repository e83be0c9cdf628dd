/*
 * Empty MonoBehaviour; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
