/*
 * Base for distance and visibility triggers. Trigger routes a trigger type to one of five handlers
 * that do nothing by default, so subclasses override either a handler or Trigger itself.
 */
using UnityEngine;

public abstract class TriggerBase : MonoBehaviour {
	
	/// <summary>
	/// Any TriggerTypes value other than the five checked here is silently ignored.
	/// </summary>
	public virtual void Trigger(TriggerTypes triggerType, bool enableSwitch) {
		if(triggerType == TriggerTypes.Close) {
			TriggerClose(enableSwitch);
		} else if(triggerType == TriggerTypes.Medium) {
			TriggerMedium(enableSwitch);
		} else if(triggerType == TriggerTypes.Far) {
			TriggerFar(enableSwitch);
		} else if(triggerType == TriggerTypes.InteractLimit) {
			TriggerInteractLimit(enableSwitch);
		} else if(triggerType == TriggerTypes.Visibility) {
			TriggerVisibility(enableSwitch);
		}
	}
 
	public virtual void TriggerClose(bool enableSwitch) {}
	public virtual void TriggerMedium(bool enableSwitch) {}
	public virtual void TriggerFar(bool enableSwitch) {}
	public virtual void TriggerInteractLimit(bool enableSwitch) {}
	public virtual void TriggerVisibility(bool enableSwitch) {}
}
