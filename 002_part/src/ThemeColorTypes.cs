/// <summary>
/// Four values; Sidewalk is zero, the default of an unset field.
/// </summary>
public enum ThemeColorTypes {
	Sidewalk, Concrete, Stairs, Windows
}
