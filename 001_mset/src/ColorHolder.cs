/*
 * Stores one inspector-assigned colour in a public field.
 */
using UnityEngine;

public class ColorHolder : MonoBehaviour {
	
	public Color savedColor;

}
