/// <summary>
/// Channel compression numbers as the file format stores them.
/// </summary>
public enum PSDCompression
{
	Raw = 0,
	RLECompressed = 1
}
