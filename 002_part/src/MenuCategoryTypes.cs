/// <summary>
/// Six menu categories; None is zero, the default of an unset field.
/// </summary>
public enum MenuCategoryTypes {
	None, Play, Customize, SocialSubMenu, Exit, Login
}
