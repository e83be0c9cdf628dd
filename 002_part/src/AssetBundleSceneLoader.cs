using UnityEngine;
using System.Collections;

/// <summary>
/// Loads a map's scene and, when the load is done, sends the callback message (SceneLoaded or
/// EditorLoaded) to GameManager once.
/// </summary>
public class AssetBundleSceneLoader : MonoBehaviour {

	public static AssetBundleSceneLoader thisInstance;
	[System.NonSerialized]
	public AsyncOperation async;
	string callbackMessage = string.Empty;
	bool isLoading = false;

	void Awake () {
		thisInstance = this;
	}

	void OnDestroy () {
		thisInstance = null;
	}

	public void LoadScene (string scene, string passedCallbackMessage) {
		callbackMessage = passedCallbackMessage;
		isLoading = true;
		async = Application.LoadLevelAsync(scene);
		StartCoroutine(WaitForLoad());
	}

	IEnumerator WaitForLoad () {
		yield return async;
		LoadSceneFinished();
	}

	public void LoadSceneFinished () {
		if (isLoading) {
			isLoading = false;
			GameManager.instance.SendMessage(callbackMessage);
		}
	}
}
