/// <summary>
/// The texts of the remove-ads popup.
/// </summary>
public enum PopupText
{
	AD,
	text,
	no,
	yes
}
