/*
 * Spins this pivot about its y axis at DegreesPerSecond while turning is set, carrying the child
 * camera along. Awake records the pivot's rotation and the camera's local pose. AnimationStart
 * stops the spin and plays the fly-in clip, and BackToStartPosition restores the recorded values
 * and resumes spinning.
 */
using UnityEngine;

/// <summary>
/// Turns the menu camera slowly round the stadium; the camera is a child of this pivot.
/// </summary>
public class CameraRotator : MonoBehaviour
{
	public static CameraRotator instance;
	public Camera Camera;
	public float DegreesPerSecond = 5;
	public string FlyInAnimation = "FlyIn";
	bool turning = true;
	Quaternion startRotation;
	Vector3 cameraStartPosition;
	Quaternion cameraStartRotation;

	void Awake()
	{
		instance = this;
		startRotation = transform.rotation;
		cameraStartPosition = Camera.transform.localPosition;
		cameraStartRotation = Camera.transform.localRotation;
	}

	void Update()
	{
		if (turning)
		{
			transform.Rotate(new Vector3(0, DegreesPerSecond * Time.deltaTime, 0));
		}
	}

	public void AnimationStart()
	{
		turning = false;
		Camera.animation.Play(FlyInAnimation);
	}

	public void BackToStartPosition()
	{
		Camera.gameObject.active = true;
		transform.rotation = startRotation;
		Camera.transform.localPosition = cameraStartPosition;
		Camera.transform.localRotation = cameraStartRotation;
		turning = true;
	}
}
