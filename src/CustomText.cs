/// <summary>
/// Texts built from the game's state by Localization.GetString(CustomText).
/// </summary>
public enum CustomText
{
	NamesTexts,
	PlayersName,
	PointsValue,
	ScoresTexts,
	YourHighScoreValue,
	LevelPlusNumber,
	GameCenter,
	Restore
}
