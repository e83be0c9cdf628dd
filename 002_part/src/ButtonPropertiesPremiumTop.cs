/*
 * A ButtonProperties with an extra value label and a link to a player-profile click handler.
 */
using UnityEngine;

public class ButtonPropertiesPremiumTop : ButtonProperties 
{
	public UILabel valueLabel = null;
	public ButtonPlayerProfileObject buttonPlayerProfileObject = null;
}
