/*
 * Swaps between the high- and low-quality water objects whenever
 * GameManager.allowEffectAdvancedWater changes.
 */
using UnityEngine;

public class WaterAdvancedQualityController : MonoBehaviour {
	
	public GameObject lowQualityWater;
	public GameObject highQualityWater;
	private bool cachedAllowEffectAdvancedWater;
	
	void Start () {
	}

	void Update () {
		// The cache starts false, so if the setting is false at first, the scene's initial water
		// objects stay as they are until it changes.
		if(cachedAllowEffectAdvancedWater != GameManager.allowEffectAdvancedWater)
        {
			cachedAllowEffectAdvancedWater = GameManager.allowEffectAdvancedWater;
			UpdateWater();
		}
	}
	
	void UpdateWater() {
			if(cachedAllowEffectAdvancedWater) {
				highQualityWater.SetActive(true);
				lowQualityWater.SetActive(false);
			} else {
				highQualityWater.SetActive(false);
				lowQualityWater.SetActive(true);
			}
		}
}
