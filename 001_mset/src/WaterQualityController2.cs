/*
 * Each frame, sets planar reflection, water quality and edge blending from
 * GameManager.cachedGameQuality. Each property is written only when it differs from the target
 * value.
 */
using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the quality tiers also apply while the scene is being edited.
/// </summary>
[ExecuteInEditMode]
public class WaterQualityController2 : MonoBehaviour {
    	
	public PlanarReflection reflection;	
	public WaterBase waterBase;   

	/// Looks up the reflection and water components on the parent or on this object.
	private void AcquireComponents()
	{
		if (!reflection)
		{
			if (transform.parent)
			{
				reflection = transform.parent.GetComponent<PlanarReflection>();
			}
			else
			{
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}
		if (!waterBase)
		{
			if (transform.parent)
			{
				waterBase = transform.parent.GetComponent<WaterBase>();
			}
			else
			{
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}

	void Start () {
		AcquireComponents();
	}
	
	void Update () {
		// Quality 4 and up gives High water with reflection, 2 to 3 gives Medium with reflection,
		// and anything lower gives Low with reflection off. Edge blending is switched on in every
		// tier.
		if(GameManager.cachedGameQuality >= 4) {
			if(!reflection.enabled) {
				reflection.enabled = true;
			}
			if(waterBase.waterQuality != WaterQuality.High) {
				waterBase.waterQuality = WaterQuality.High;
			}
			if(!waterBase.edgeBlend) {
				waterBase.edgeBlend = true;
			}
		} else if(GameManager.cachedGameQuality >= 2) {
			if(!reflection.enabled) {
				reflection.enabled = true;
			}
			if(waterBase.waterQuality != WaterQuality.Medium) {
				waterBase.waterQuality = WaterQuality.Medium;
			}
			if(!waterBase.edgeBlend) {
				waterBase.edgeBlend = true;
			}
		} else {
			if(reflection.enabled) {
				reflection.enabled = false;
			}
			if(waterBase.waterQuality != WaterQuality.Low) {
				waterBase.waterQuality = WaterQuality.Low;
			}
			if(!waterBase.edgeBlend) {
				waterBase.edgeBlend = true;
			}
		}
	}
}
