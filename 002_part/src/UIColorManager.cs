/*
 * Holds UI colors set in the inspector. The static GetUIColor reads them through the singleton and
 * returns white when the instance is missing or the value is unmatched. GetColorByGenerics does
 * the same mapping on the instance's own fields.
 */
using UnityEngine;

public class UIColorManager : MonoBehaviour {

	public static UIColorManager instance;

	public Color lightRed;
	public Color lightGreen;
	public Color lightBlue;

	public Color highlightButtonColor;
	public Color normalButtonColor;

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void OnDestroy(){
		instance = null;
	}

	public static Color GetUIColor(UIColors passedUIColorType){

		// Checking the instance first means a call before Awake or after destroy still returns
		// white instead of failing.
		if (instance != null){
			if (passedUIColorType == UIColors.LightRed){
				return instance.lightRed;
			}
		
			if (passedUIColorType == UIColors.LightGreen){
				return instance.lightGreen;
			}
		
			if (passedUIColorType == UIColors.LightBlue){
				return instance.lightBlue;
			}
			//default, if nothing is matched
			return Color.white;
		}
		
		
		//default, if nothing is matched
		return Color.white;
	}


	public Color GetColorByGenerics(UIColors passedUIColorType){
		if (passedUIColorType == UIColors.LightRed){
			return lightRed;
		}		
		
		if (passedUIColorType == UIColors.LightGreen){
			return lightGreen;
		}
		
		if (passedUIColorType == UIColors.LightBlue){
			return lightBlue;
		}
		//default, if nothing is matched
		return Color.white;
		
	}
}
