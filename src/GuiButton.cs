using UnityEngine;

/// <summary>
/// Pressed look of a popup button: shrunk while the finger is on it.
/// </summary>
public class GuiButton : MonoBehaviour
{
	public float PressedScale = 0.9f;
	Vector3 normalScale;

	void Awake()
	{
		normalScale = transform.localScale;
	}

	public void TouchDown()
	{
		transform.localScale = normalScale * PressedScale;
	}

	public void TouchUp()
	{
		transform.localScale = normalScale;
	}
}
