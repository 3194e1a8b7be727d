/// <summary>
/// Whether a stage is an ordinary one or the tutorial.
/// </summary>
public enum StageType
{
	Normal,
	Tutorial
}
