/*
 * Empties the attached TextMesh at start and records that time in lastupdate.
 */
using UnityEngine;

public class chatclear : MonoBehaviour {
	
	public float lastupdate;
	public float elapsedtime;

	void Start () {
		transform.GetComponent<TextMesh>().text = string.Empty;
		 lastupdate = Time.time;
	}
	
	void Update () {
	}
}
