using UnityEngine;

/// <summary>
/// A rate popup board that is either on screen or moved out of it.
/// </summary>
public class BoardsSlider : MonoBehaviour
{
	public Vector3 shownLocalPosition;
	public Vector3 hiddenLocalPosition;

	public void SlideIn()
	{
		transform.localPosition = shownLocalPosition;
	}

	public void SlideOut()
	{
		transform.localPosition = hiddenLocalPosition;
	}
}
