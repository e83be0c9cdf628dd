/*
 * Enables the Sunshine component when the selected fog quality is 2 and disables it below 2. It
 * reapplies this on enable, on level load and whenever QualityManager raises its fog quality
 * event.
 */
using UnityEngine;

public class SunshineEnabler : MonoBehaviour {

	void OnLevelWasLoaded(int level)
	{
		UpdateFogQuality(QualityManager.fogQualitySelectedID);
	}
	
	void OnEnable()
	{
		QualityManager.UpdateFogQualityEvent += new QualityManager.EventHandlerInt(UpdateFogQuality);
		UpdateFogQuality(QualityManager.fogQualitySelectedID);
	}
	
	void OnDisable()
	{
		// Removing with a new delegate instance works because delegates compare equal when they
		// wrap the same target and method.
		QualityManager.UpdateFogQualityEvent -= new QualityManager.EventHandlerInt(UpdateFogQuality);
	}
	
	/// <summary>
	/// The argument is ignored, and the current selection is read instead. Values above 2 leave
	/// Sunshine unchanged.
	/// </summary>
	public void UpdateFogQuality(int passedInt) {
		if(QualityManager.fogQualitySelectedID == 2 && Sunshine.Instance != null) {
			Sunshine.Instance.enabled = true;
		} else if(QualityManager.fogQualitySelectedID < 2 && Sunshine.Instance != null) {
			Sunshine.Instance.enabled = false;
		}
	}
}
