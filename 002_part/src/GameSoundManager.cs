using UnityEngine;

/// <summary>
/// The music player: plays the map's song on its audio source while play mode is on.
/// </summary>
public class GameSoundManager : MonoBehaviour {

	public static GameSoundManager instance;
	public static bool isInPlayMode = false;
	public AudioSource musicSource;

	void Awake () {
		instance = this;
	}

	void OnDestroy () {
		instance = null;
	}

	public static void PlaySound (string passedSongName, float passedVolume) {
		isInPlayMode = true;
		if (instance != null && instance.musicSource != null) {
			instance.musicSource.clip = Resources.Load(passedSongName, typeof(AudioClip)) as AudioClip;
			instance.musicSource.volume = passedVolume;
			instance.musicSource.loop = true;
			instance.musicSource.Play();
		}
	}

	public static void DisablePlayMode () {
		isInPlayMode = false;
		if (instance != null && instance.musicSource != null) {
			instance.musicSource.Stop();
		}
	}
}
