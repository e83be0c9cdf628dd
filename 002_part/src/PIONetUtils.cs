/*
 * Empty component with no fields or methods.
 */
using UnityEngine;
using PlayerIOClient;

public class PIONetUtils : MonoBehaviour 
{
	
}
