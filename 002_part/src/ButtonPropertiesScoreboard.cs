/*
 * A ButtonProperties variant that adds sub, kills and deaths labels, a background sprite and a
 * player-profile click handler.
 */
using UnityEngine;

public class ButtonPropertiesScoreboard : ButtonProperties 
{
	public UILabel subLabel = null;
	public UILabel killsLabel = null;
	public UILabel deathsLabel = null;
	public UISprite bgSprite = null;
	public ButtonPlayerProfileObject buttonPlayerProfileObject = null;
}
