using UnityEngine;
using System.Globalization;

/// <summary>
/// Colour conversions for NGUI's [RRGGBB] text tags, and player names for display.
/// </summary>
public static class ColorUtils {

	public static string ColorToHex(Color passedColor) {
		Color32 color32 = passedColor;
		return color32.r.ToString("X2") + color32.g.ToString("X2") + color32.b.ToString("X2");
	}

	public static Color HexToColor(string passedHex) {
		passedHex = passedHex.Replace("#", string.Empty);
		byte r = byte.Parse(passedHex.Substring(0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse(passedHex.Substring(2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse(passedHex.Substring(4, 2), NumberStyles.HexNumber);
		return new Color32(r, g, b, 255);
	}

	/// <summary>
	/// You and your team in blue, the other team in red; an unknown player's text is left plain.
	/// </summary>
	public static string GetColoredTeamText(string playerID, string text) {
		UIColors teamColor;
		if (playerID == GameManager.yourPlayerID) {
			teamColor = UIColors.LightBlue;
		} else if (GameManager.players.ContainsKey(playerID)) {
			teamColor = (GameManager.players[playerID].teamID == GameManager.myTeamID) ? UIColors.LightBlue : UIColors.LightRed;
		} else {
			return text;
		}
		return "[" + ColorToHex(UIColorManager.GetUIColor(teamColor)) + "]" + text + "[-]";
	}

	// "simple" and "kong" are removed anywhere in the name, as the sign-in services prefix them
	public static string ReplaceSimpleName(string passedName) {
		return passedName.Replace("simple", string.Empty).Replace("kong", string.Empty);
	}
}
