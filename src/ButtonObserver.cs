using UnityEngine;

/// <summary>
/// A button served by TouchObserver, which raises TouchDown and TouchUp.
/// </summary>
public class ButtonObserver : MonoBehaviour
{
	public delegate void TouchEventHandler(TouchInfo source);

	public event TouchEventHandler TouchDown;
	public event TouchEventHandler TouchUp;

	// Start, because TouchObserver picks the layer in its Awake.
	void Start()
	{
		gameObject.layer = TouchObserver.Instance.AllowedLayer;
	}

	public void OnTouchDown(TouchInfo source)
	{
		if (TouchDown != null)
			TouchDown(source);
	}

	public void OnTouchUp(TouchInfo source)
	{
		if (TouchUp != null)
			TouchUp(source);
	}
}
