using UnityEngine;

/// <summary>
/// The bright palette for name tags, selection icons and menu text.
/// </summary>
public static class ColorsCustom {
	public static Color blueBright = new Color(0.25f, 0.5f, 1.0f, 1.0f);
	public static Color cyanBright = new Color(0.3f, 1.0f, 1.0f, 1.0f);
	public static Color greenBright = new Color(0.4f, 1.0f, 0.4f, 1.0f);
	public static Color magentaBright = new Color(1.0f, 0.4f, 1.0f, 1.0f);
	public static Color orangeBright = new Color(1.0f, 0.65f, 0.2f, 1.0f);
	public static Color redBright = new Color(1.0f, 0.35f, 0.35f, 1.0f);
}
