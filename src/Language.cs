/// <summary>
/// Saved as its number under "MyLanguage", so the order must not change.
/// </summary>
public enum Language
{
	EN,
	PL,
	DE,
	ES,
	FR,
	IT,
	JA,
	KO,
	NL,
	PT,
	RU,
	ZH
}
