/*
 * Plays shooting and footstep sounds as one-shots on a shared AudioSource, each at a third of
 * GameManager.soundVolume; footstep clips are drawn at random from sandSteps.
 */
using UnityEngine;

public class NetworkPlayerSounds : MonoBehaviour {
	private Transform	t;

	public	AudioSource			footAudioSource;
	public	AudioClip[]			woodSteps;
	public	AudioClip[]			metalSteps;
	public	AudioClip[]			concreteSteps;
	public	AudioClip[]			sandSteps;

	public AudioClip m4ShootingSound;

	
	public LayerMask			hitLayer;

	private string cTag;
	private RaycastHit hitInfo;
	
	private float volume=0.5f;
	void Start(){

		t = transform;
	

	}

	public void OnShooting(){
	
		footAudioSource.PlayOneShot(m4ShootingSound,GameManager.soundVolume/3);

	
	}
	
	public void OnFootStrike(){
	
		// Footsteps stay silent during the first half second of play time.
		if(Time.time<0.5){return;}
		volume=1;

		footAudioSource.PlayOneShot(GetAudio(),GameManager.soundVolume/3);

	}

	
	private	AudioClip GetAudio(){
		
		volume=1.0f;

		return sandSteps[UnityEngine.Random.Range(0,sandSteps.Length)];


	}	
	
	
}
