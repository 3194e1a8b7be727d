/// <summary>
/// Device classes that DeviceDetector picks from the screen's shorter side.
/// </summary>
public enum DeviceType
{
	iPhone3GS,
	iPhone4,
	iPad1,
	iPad2,
	iPad3
}
