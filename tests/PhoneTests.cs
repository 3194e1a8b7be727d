/*
 * Starts the game at different screen sizes and phone languages and checks what each start
 * selects. The resolution picks a device type, and through it the kick forces, gravity, fonts,
 * texture set, antialiasing and popup scale. The phone language picks the localized art and scales
 * some popup labels. Other tests check the crowd, ad-board and life-icon animations, and that the
 * test script logs button events and stays quiet once a button is destroyed.
 */
using UnityEngine;
using Xunit;

// Phone class, stadium, phone-language art, testScript.
public class PhoneTests
{
	[Fact]
	public void SmallScreenIsAnOldPhoneWithLowResolutionArt()
	{
		// 480x320 is the smallest screen tried, and it selects the low-end device settings.
		Game.Start(SystemLanguage.English, 480, 320);
		Assert.Equal(DeviceType.iPhone3GS, DeviceDetector.instance.deviceType);
		Assert.Equal(new Vector3(55, 30, 70), KickBall.instance.forces);
		// Gravity is lowered to -2 on this device class.
		Assert.Equal(-2f, Physics.gravity.y);
		Assert.Equal("SoccerSmallRedM", TextController.instance.FontDictionary[MyFont.SoccerBigRed].material.name);
		TexturesLoader loader = Object.FindObjectOfType(typeof(TexturesLoader)) as TexturesLoader;
		Assert.Same(Resources.Load("Textures/LowResolution/Grass"), loader.materials[0].mainTexture);
		Assert.Equal(0, QualitySettings.antiAliasing);
		Assert.Equal(0.9f, RateThisApp.Instance.doYouLikeBoard.transform.localScale.x);
		// The low-end path leaves this font material without a texture.
		Assert.Null(GraphicsSelector.instance.font_0.mainTexture);
	}

	[Fact]
	public void LargeScreenIsANewTabletWithHighResolutionArt()
	{
		Game.Start(SystemLanguage.English, 2048, 1536);
		Assert.Equal(DeviceType.iPad3, DeviceDetector.instance.deviceType);
		Assert.Equal("SoccerBigRedM", TextController.instance.FontDictionary[MyFont.SoccerBigRed].material.name);
		TexturesLoader loader = Object.FindObjectOfType(typeof(TexturesLoader)) as TexturesLoader;
		Assert.Same(Resources.Load("Textures/HighResolution/Grass"), loader.materials[0].mainTexture);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.Equal(1f, RateThisApp.Instance.doYouLikeBoard.transform.localScale.x);

		// A second start at 960x640 picks the middle device type, so the type follows the
		// resolution of each start.
		Game.Start(SystemLanguage.English, 960, 640);
		Assert.Equal(DeviceType.iPhone4, DeviceDetector.instance.deviceType);
	}

	[Fact]
	public void CrowdTurnsBoardsScrollAndLivesSpin()
	{
		Game.Start();
		KibiceAnimation crowd = KibiceAnimation.instance;
		Renderer first = Program.Find("Crowd0").GetComponent<Renderer>();
		Game.Run("wait 0.3");
		Material seen = first.sharedMaterial;
		Assert.Contains(seen, crowd.Frames);
		// The crowd renderer swaps to another frame material between the two checks.
		Game.Run("wait 0.3");
		Assert.NotSame(seen, first.sharedMaterial);

		// The boards scroll a quarter of their art 10 s after the start, over one second.
		Mesh board = Program.Find("AdBoard1").GetComponent<MeshFilter>().mesh;
		Assert.Equal(0f, board.uv[0].y);
		Game.Run("wait 10");
		// Both board vertices moved up by a quarter, from 0 to 0.25 and from 0.25 to 0.5.
		Assert.Equal(0.25f, board.uv[0].y, 3);
		Assert.Equal(0.5f, board.uv[3].y, 3);

		Game.Run("tap PlayButton", "tap StartButton", "wait 4.5");
		Transform live = UI.instance.lives[0].transform;
		Quaternion before = live.rotation;
		Game.Run("wait 0.1");
		// The life icons keep rotating during a match.
		Assert.NotEqual(before.y, live.rotation.y);
	}

	[Fact]
	public void PhoneLanguagePicksTheArtAndScalesThePopupLabels()
	{
		Game.Start(SystemLanguage.German);
		Transform art = Program.Find("LanguageArt").transform;
		Assert.True(art.FindChild("DE").gameObject.active);
		Assert.False(art.FindChild("EN").gameObject.active);
		RTAStranslation labels = Object.FindObjectOfType(typeof(RTAStranslation)) as RTAStranslation;
		// With German selected, some popup labels are enlarged (1.25 and 1.5) while others stay at
		// 1.
		Assert.Equal(1.25f, labels.fonts[1].transform.localScale.x);
		Assert.Equal(1.5f, labels.fonts[17].transform.localScale.y);
		Assert.Equal(1f, labels.fonts[2].transform.localScale.x);

		// An unsupported language falls back to the English art.
		Game.Start(SystemLanguage.Greek);
		Assert.True(Program.Find("LanguageArt").transform.FindChild("EN").gameObject.active);
	}

	[Fact]
	public void TestScriptLogsPressAndHoverAndLetsGoOfADestroyedButton()
	{
		Game.Start();
		string log = Game.Run("tap MoreGamesButton");
		// A tap must log hover start, press start and hover end, and press end only afterwards.
		Assert.Matches("OverStart\\s+PressStart\\s+OverEnd[\\s\\S]*PressEnd", log);
		Object.Destroy(Program.Find("MoreGamesButton"));
		// Once the button is destroyed, the script must drop it instead of warning each frame.
		string warnings = Game.Run("wait 0.1");
		Assert.DoesNotContain("OnPressStart in button", warnings);
		Assert.DoesNotContain("OnOverStart in button", warnings);
	}
}
