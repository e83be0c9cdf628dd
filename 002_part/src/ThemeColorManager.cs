/*
 * Maps theme enum values to colors set in the inspector: GetColorByType covers four surface types
 * and GetColorByGenerics covers eleven generic shades. Both test the value against each case in
 * turn and return white for any value they do not list. The static instance is set on Awake and
 * cleared on destroy, so callers outside that span find it null.
 */
using UnityEngine;

public class ThemeColorManager : MonoBehaviour {

	public static ThemeColorManager instance;

	//ThemColorTypes
	public Color sidewalk;
	public Color concrete;
	public Color stairs;
	public Color windows;

	//ThemeColorGenerics
	public Color lightRed;
	public Color lightGreen;	
	public Color lightBlue;
	public Color lightTan;
	public Color lightBrown;
	public Color lightGray;
	public Color semiYellow;
	public Color brickRed;
	public Color brickGreen;
	public Color shinyWhite;
	public Color mediumBlue;



	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		instance = null;
	}


	/// <summary>
	/// For example, Stairs returns the stairs field, and any value without a branch here yields
	/// Color.white.
	/// </summary>
	public Color GetColorByType(ThemeColorTypes passedThemeColorType){
		if (passedThemeColorType == ThemeColorTypes.Sidewalk){
			return sidewalk;
		}

		if (passedThemeColorType == ThemeColorTypes.Concrete){
			return concrete;
		}

		if (passedThemeColorType == ThemeColorTypes.Stairs){
			return stairs;
		}

		if (passedThemeColorType == ThemeColorTypes.Windows){
			return windows;
		}

		//default
		return Color.white;
	}

	/// <summary>
	/// The generic set is separate from the type set, so none of these colors is ever returned by
	/// GetColorByType.
	/// </summary>
	public Color GetColorByGenerics(ThemeColorGenerics passedThemeColorType){
		if (passedThemeColorType == ThemeColorGenerics.LightRed){
			return lightRed;
		}		

		if (passedThemeColorType == ThemeColorGenerics.LightGreen){
			return lightGreen;
		}

		if (passedThemeColorType == ThemeColorGenerics.LightBlue){
			return lightBlue;
		}

		if (passedThemeColorType == ThemeColorGenerics.LightTan){
			return lightTan;
		}

		if (passedThemeColorType == ThemeColorGenerics.LightBrown){
			return lightBrown;
		}

		if (passedThemeColorType == ThemeColorGenerics.LightGray){
			return lightGray;
		}

		if (passedThemeColorType == ThemeColorGenerics.SemiYellow){
			return semiYellow;
		}

		if (passedThemeColorType == ThemeColorGenerics.BrickRed){
			return brickRed;
		}

		if (passedThemeColorType == ThemeColorGenerics.BrickGreen){
			return brickGreen;
		}

		if (passedThemeColorType == ThemeColorGenerics.ShinyWhite){
			return shinyWhite;
		}

		if (passedThemeColorType == ThemeColorGenerics.MediumBlue){
			return mediumBlue;
		}
		//default
		return Color.white;
	}
	
}
