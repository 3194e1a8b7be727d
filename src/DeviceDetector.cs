using UnityEngine;

/// <summary>
/// Picks the device class from the screen's shorter side; others read it in their Start.
/// </summary>
public class DeviceDetector : MonoBehaviour
{
	public static DeviceDetector instance;
	public DeviceType deviceType;

	void Awake()
	{
		instance = this;
		float side = Mathf.Min(Screen.width, Screen.height);
		if (side <= 320)
			deviceType = DeviceType.iPhone3GS;
		else if (side <= 640)
			deviceType = DeviceType.iPhone4;
		else if (side <= 768)
			deviceType = DeviceType.iPad2;
		else
			deviceType = DeviceType.iPad3;
	}
}
