/// <summary>
/// Selects one of four font styles by size and colour.
/// </summary>
public enum MyFont
{
	SoccerBigRed,
	SoccerSmallBlack,
	SoccerSmallRed,
	SoccerSmallWhite
}
