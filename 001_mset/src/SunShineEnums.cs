/*
 * Declares enums with explicit integer values starting at zero, for shadow format, update timing
 * and trigger kinds.
 */
using UnityEngine;

//*********************ENUM TYPES*****************************************************************

public enum SunshineShadowFormats {Linear = 0};

public enum SunshineUpdateInterval {EveryFrame = 0, AfterXFrames = 1,AfterXMovement = 2, Manual = 3};

public enum TriggerTypes {Close = 0, Medium = 1, Far = 2,InteractLimit = 3, Visibility = 4};
