/// <summary>
/// Keys of the translation tables, in the order of Localization.AddEnglish.
/// </summary>
public enum Text
{
	Points,
	Level,
	Stage,
	HighScores,
	MoreGames,
	Play,
	Menu,
	NewGame,
	Player,
	Options,
	Sounds,
	Music,
	Language,
	Tutorial1,
	Tutorial2,
	Tutorial3,
	GameOver,
	NewHighScore,
	Skip,
	MoreFreeGames,
	YourName,
	YourScore,
	YourHighScore,
	TapToChange,
	Computer,
	Pause,
	Resume,
	Tutorial,
	Next,
	Restart
}
