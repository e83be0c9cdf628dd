/*
 * Declares the action and distance states NPC subclasses switch on; AIMelee gives DEAD and ALERT
 * no behavior.
 */
using UnityEngine;

public class AINPCInteractiveBase : AINPCBase 
{
    public enum NPCActionState
    {
        NONE,
        IDLE,
        RETURNTOSPAWN,
        CHASEPLAYER,
        ATTACKPLAYER,
		DEAD
    }

    public enum NPCDistanceState
    {
        DISABLED,
        ENABLED,
        VISIBLE,
		ALERT
    }
}
