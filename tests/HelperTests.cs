using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Ping is private, so it can only be reached by name through a message.
/// </summary>
public class Receiver : MonoBehaviour
{
	public int calls;
	void Ping() { calls++; }
}

// The remove-ads texts, MyFunctions and Timer on the engine stand-in.
public class HelperTests
{
	public HelperTests()
	{
		StandIns.Reset();
	}

	[Fact]
	public void RemoveAdsPopupSpeaksThePhonesLanguageAndFallsBackToEnglish()
	{
		Application.systemLanguage = SystemLanguage.German;
		Assert.Equal("Keine Werbung mehr", Translations.getPrepopUpText(PopupText.AD));
		Assert.Equal("JA!", Translations.getPrepopUpText(PopupText.yes));
		// Greek has no texts of its own here, so the English ones are expected.
		Application.systemLanguage = SystemLanguage.Greek;
		Assert.Equal("No More Adverts", Translations.getPrepopUpText(PopupText.AD));
		Assert.Equal("No", Translations.getPrepopUpText(PopupText.no));
		// The language is static, so it is put back for the tests that follow.
		Application.systemLanguage = SystemLanguage.English;
	}

	/// <summary>root, its child and the child's child.</summary>
	static GameObject[] Tree()
	{
		GameObject root = new GameObject("root");
		GameObject child = new GameObject("child");
		GameObject grandchild = new GameObject("grandchild");
		child.transform.parent = root.transform;
		grandchild.transform.parent = child.transform;
		return new[] { root, child, grandchild };
	}

	[Fact]
	public void ActivationAndChildSearchReachTheWholeTree()
	{
		GameObject[] tree = Tree();
		GameObject root = tree[0], child = tree[1], grandchild = tree[2];

		// Under Unity 3 each object has its own active flag, so all three must be checked, not
		// only the root.
		MyFunctions.MyFunctions.DeactivateObjectWithChilds(root);
		Assert.False(root.active || child.active || grandchild.active);
		MyFunctions.MyFunctions.ActivateObjectWithChilds(root);
		Assert.True(root.active && child.active && grandchild.active);

		Assert.Same(grandchild, MyFunctions.MyFunctions.GetChildByName(root, "grandchild"));
		// The root is not its own child, so searching for its own name finds nothing.
		Assert.Null(MyFunctions.MyFunctions.GetChildByName(root, "root"));
		Assert.Null(MyFunctions.MyFunctions.GetChildByName(root, "missing"));
	}

	[Fact]
	public void MessageGoesToDirectChildrenOnly()
	{
		GameObject[] tree = Tree();
		GameObject root = tree[0], child = tree[1], grandchild = tree[2];
		Receiver near = child.AddComponent<Receiver>();
		Receiver far = grandchild.AddComponent<Receiver>();
		// This extra child has no script that answers Ping, so delivery must go past it without an
		// exception.
		new GameObject("silent").transform.parent = root.transform;

		MyFunctions.MyFunctions.SendMessageToEachChild(root, "Ping");

		Assert.Equal(1, near.calls);
		// The grandchild is not called, so the helper does not walk down the tree.
		Assert.Equal(0, far.calls);
	}

	[Fact]
	public void AnglesAreNormalised()
	{
		// The range is 0 up to 360: -30 + 360 = 330, and 725 - 2 * 360 = 5.
		Assert.Equal(330f, MyFunctions.MyFunctions.NormalizeEulerAngle(-30f), 3);
		Assert.Equal(5f, MyFunctions.MyFunctions.NormalizeEulerAngle(725f), 3);
		Vector3 v = MyFunctions.MyFunctions.NormalizeEulerAngle(new Vector3(-90, 400, 360));
		// 360 gives 0, not 360, so the top of the range is left out.
		Assert.Equal(new[] { 270f, 40f, 0f }, new[] { v.x, v.y, v.z });
		// The input is in radians and the result in degrees: -π/2 is -90°, which becomes 270.
		Assert.Equal(270f, MyFunctions.MyFunctions.NormalizeAngle(-Mathf.PI / 2), 3);
		Vector3 r = MyFunctions.MyFunctions.NormalizeAngle(new Vector3(Mathf.PI, -Mathf.PI, 0));
		// Both π and -π give 180.
		Assert.Equal(180f, r.x, 3);
		Assert.Equal(180f, r.y, 3);
	}

	[Fact]
	public void VectorIsRotatedAboutTheOriginAgainAndAgain()
	{
		Vector3 turned = MyFunctions.MyFunctions.RotateVectorTowardRotation(new Vector3(1, 0, 0), Quaternion.Euler(0, 90, 0));
		Assert.Equal(0f, turned.x, 3);
		// Turning +x by 90° about y gives -z: x' = cos 90 = 0 and z' = -sin 90 = -1.
		Assert.Equal(-1f, turned.z, 3);
		// The hidden helpers are reused, and the earlier rotation must not carry over.
		Vector3 again = MyFunctions.MyFunctions.RotateVectorTowardRotation(new Vector3(0, 2, 0), Quaternion.Euler(90, 0, 0));
		Assert.Equal(0f, again.y, 3);
		// Turning (0, 2, 0) by 90° about x gives y' = 2 cos 90 = 0 and z' = 2 sin 90 = 2.
		Assert.Equal(2f, again.z, 3);
		Assert.Equal(3f, MyFunctions.MyFunctions.GetLastElementList(new System.Collections.Generic.List<Vector3> { Vector3.zero, new Vector3(3, 0, 0) }).x);
	}

	[Fact]
	public void MousePointIsTurnedIntoAWorldPointByTheMainCamera()
	{
		GameObject camera = new GameObject("camera");
		camera.tag = "MainCamera";
		Camera c = camera.AddComponent<Camera>();
		c.isOrthoGraphic = true;
		c.orthographicSize = 1;
		camera.transform.position = new Vector3(0, 5, 0);
		Input.SetFinger(new Vector3(Screen.width, Screen.height / 2, 0), false);

		Vector3 p = MyFunctions.MyFunctions.GetMousePosition();
		// The finger is at the right edge and half height. The orthographic half-height is 1, so x
		// = (1 * 2 - 1) * 1 * aspect = aspect and y = 5 + 0 = 5. With the camera unrotated at z 0,
		// a z of 10 means a depth of 10.
		Assert.Equal(Screen.width / (float)Screen.height, p.x, 3);
		Assert.Equal(5f, p.y, 3);
		Assert.Equal(10f, p.z, 3);
		Touch touch = new Touch { position = new Vector2(0, 0) };
		// The bottom edge is one half-height below the camera: 5 - 1 = 4.
		Assert.Equal(4f, MyFunctions.MyFunctions.GetTouchPosition(touch, 2).y, 3);
	}

	[Fact]
	public void TimerCountsScaledTimeAndIsExceededOnlyPastTheLimit()
	{
		Timer timer = new Timer();
		// Running a second first puts the restart at a nonzero time, so GetTimer must count from
		// RestartTimer and not from zero.
		Engine.RunSeconds(1);
		timer.RestartTimer();
		Engine.RunSeconds(0.5f);
		Assert.Equal(0.5f, timer.GetTimer(), 3);
		// 0.5 is past 0.4 but not past 0.6.
		Assert.True(timer.TimerExcededTime(0.4f));
		Assert.False(timer.TimerExcededTime(0.6f));
		// With a time scale of 0, scaled time stops, so the reading stays at 0.5.
		Time.timeScale = 0;
		Engine.RunSeconds(1);
		Assert.Equal(0.5f, timer.GetTimer(), 3);
	}
}
