/// <summary>
/// Which button events ButtonManager reports.
/// </summary>
public enum DetectEvents
{
	PressedAndOver
}
