using UnityEngine;

/// <summary>
/// Marks a key's object; KeyManager reads only its name.
/// </summary>
public class KeyController : MonoBehaviour {
}
