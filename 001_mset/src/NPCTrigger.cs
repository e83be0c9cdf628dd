/*
 * Forwards each trigger call straight to the assigned AINPCBase, so the base class's per-type
 * dispatch is never used.
 */
using UnityEngine;

public class NPCTrigger : TriggerBase {
 	
 	public AINPCBase aiNPCBase;
 	
	public override void Trigger(TriggerTypes triggerType, bool enableSwitch) {
		aiNPCBase.Trigger(triggerType, enableSwitch);
	}
}
