/// <summary>
/// Builder modes; None is zero, the default of an unset field.
/// </summary>
public enum BuilderModes {
	None, Add, Edit, List, Map
}
