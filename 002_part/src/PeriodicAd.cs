/*
 * Shows an interstitial ad every updateOffset seconds, 600 by default. If the build is premium or
 * ads are disabled, the object is destroyed instead.
 */
using UnityEngine;

public class PeriodicAd : MonoBehaviour 
{
	float nextStateUpdateTime;
	public float updateOffset = 600f;
	
	
	void Awake()
	{
		if(GameManager.instance.thisVersionIsPremium || GameManager.instance.disableAds)
		{
			Destroy(gameObject);
		}
		
		nextStateUpdateTime = Time.time + updateOffset;
	}
	
	void FixedUpdate () 
	{
		if(Time.time > nextStateUpdateTime)
		{
			if(GameManager.instance != null)
				GameManager.instance.ShowInterstitialAd();
			
			nextStateUpdateTime = Time.time + updateOffset;
		}
	}
}
