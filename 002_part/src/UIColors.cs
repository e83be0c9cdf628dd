/// <summary>
/// ColorUtils marks you and your allies LightBlue and the other team LightRed.
/// </summary>
public enum UIColors {
	LightRed, LightGreen, LightBlue
}
