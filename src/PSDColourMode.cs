/// <summary>
/// Colour mode numbers as the file format stores them.
/// </summary>
public enum PSDColourMode
{
	RGB = 3
}
