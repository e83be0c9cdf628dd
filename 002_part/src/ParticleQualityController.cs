/*
 * Activates or deactivates particlesParent to follow GameManager.allowEffectParticles. The setting
 * is applied once at start and afterwards only when the cached value changes.
 */
using UnityEngine;

public class ParticleQualityController : MonoBehaviour 
{
	bool cachedAllowEffectParticles = false;

	public GameObject particlesParent;
	
	float updateFrequency = 1f;
	float lastTime = -1;
	
	// Use this for initialization
	void Start () 
	{
		cachedAllowEffectParticles = GameManager.allowEffectParticles;
		
		UpdateParticles();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With updateFrequency at 1, the check runs at most once per second, since 1 / 1 gives a
		// one-second gap.
		if(Time.time > lastTime + 1 / updateFrequency)
		{
			if(cachedAllowEffectParticles != GameManager.allowEffectParticles)
			{
				cachedAllowEffectParticles = GameManager.allowEffectParticles;
				UpdateParticles();
			}
			
			lastTime = Time.time;
		}
	}
	
	void UpdateParticles()
	{
		if(particlesParent != null)
		{
			if(cachedAllowEffectParticles == true)
			{
				particlesParent.SetActive(true);
			}
			
			else
			{
				
				particlesParent.SetActive(false);
			}
		}
	}
}
