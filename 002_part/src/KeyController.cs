using UnityEngine;

/// <summary>
/// A key's object; KeyManager registers it by name. Collecting it owns its colour and hides it.
/// </summary>
public class KeyController : MonoBehaviour {

	public void CollectCard () {
		KeyManager.keyOwnership[(int)KeyManager.GetKey(name).keyIdentifier] = true;
		gameObject.SetActive(false);
	}
}
