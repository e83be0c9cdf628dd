/// <summary>
/// Builder map panel views; Main, being zero, is the default.
/// </summary>
public enum BuilderMapWinSubContent {
	Main, Load, SaveAs
}
