/// <summary>
/// Eleven values, numbered zero to ten in declared order.
/// </summary>
public enum ThemeColorGenerics {
	LightRed, LightGreen, LightBlue, LightTan, LightBrown, LightGray, SemiYellow, BrickRed, BrickGreen, ShinyWhite, MediumBlue
}
