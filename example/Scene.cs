// Plays the part of the scene file: makes the objects, sets the values an inspector would hold
// and wires the components together, in an order that lets each Start find what it reads.
// The UI lies on the plane z = 0 around (0, 100), seen by the orthographic UI camera; the pitch
// lies round the goal at the origin, shot at along +x.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Declaration order of the Country and Language enums drives the country grid, the flag grid,
	/// the flag prefabs and the per-country colours, and each name is also used as a field name set
	/// by reflection. Every name must therefore match a public field on GameController,
	/// ButtonMultiSelect and Localization.
	/// </summary>
	public static readonly string[] Countries = Enum.GetNames(typeof(Country));
	public static readonly string[] Languages = Enum.GetNames(typeof(Language));

	/// <summary>
	/// Rotation is reset to identity and scale to one, so a child takes only its parent's offset.
	/// Every grid position below is simply the parent's position plus (x, y, z).
	/// </summary>
	static GameObject Node(string name, Transform parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>Sets a field by its name, as a scene file does.</summary>
	static void Set(object target, string field, object value)
	{
		// Type.GetField(string) finds only public fields and returns null for an unknown name, so
		// a misspelt or renamed field makes Build throw. SetValue throws when the value's type
		// does not fit the field.
		target.GetType().GetField(field).SetValue(target, value);
	}

	static SpriteText Label(string name, Transform parent, float x, float y, string text = "")
	{
		// z = -0.01 puts the label just nearer the UI camera than its parent, which sits at z = 0
		// and is seen from z = -10 looking along +z. The text therefore draws over its button.
		SpriteText label = Add<SpriteText>(Node(name, parent, x, y, -0.01f));
		label.text = text;
		return label;
	}

	static SpriteText Custom(string name, Transform parent, float x, float y, CustomText text)
	{
		// The text stays empty here and only the CustomText choice is stored. Program.Look skips
		// empty labels, so such a label appears only once something fills its text.
		SpriteText label = Label(name, parent, x, y);
		Add<CustomTextLabel>(label.gameObject).text = text;
		return label;
	}

	static Button MakeButton(string name, Transform parent, float x, float y, Panel show = null, bool previous = false, float width = 0.4f)
	{
		GameObject go = Node(name, parent, x, y);
		Add<Renderer>(go);
		// The collider is width by 0.15 by 0.05. Width is 0.4 for ordinary buttons, 0.2 for small
		// icons and flags, and 0.1 for slider handles.
		Add<BoxCollider>(go).size = new Vector3(width, 0.15f, 0.05f);
		Button button = Add<Button>(go);
		button.animate = true;
		button.PanelToShow = show;
		button.PreviousPanel = previous;
		return button;
	}

	static Panel MakePanel(string name)
	{
		// Every panel is a root node at (0, 100), the x and y of the UI camera. With orthographic
		// size 1 the view spans y 99 to 101, so panel children use local y between about -1 and 1.
		return Add<Panel>(Node(name, null, 0, 100));
	}

	static Material Mat(string name)
	{
		return new Material { name = name };
	}

	static Animation Clips(GameObject go, params object[] nameAndLength)
	{
		Animation a = Add<Animation>(go);
		for (int i = 0; i < nameAndLength.Length; i += 2)
			a.AddClip((string)nameAndLength[i], Convert.ToSingle(nameAndLength[i + 1]));
		return a;
	}

	static AudioSource Sound(Transform parent, string clip)
	{
		// The source sits on its own child node named clip + "Sound", and its clip is an AudioClip
		// carrying only that name.
		AudioSource source = Add<AudioSource>(Node(clip + "Sound", parent, 0, 0));
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>Builds the whole scene; Engine.LoadScene then wakes it.</summary>
	public static void Build()
	{
		GameObject uiCamera = Node("UICamera", null, 0, 100, -10);
		// The MainCamera tag makes this camera Camera.main, which Program.Tap uses to turn an
		// object's position into the screen point it presses.
		uiCamera.tag = "MainCamera";
		Camera ui = Add<Camera>(uiCamera);
		ui.isOrthoGraphic = true;
		// An orthographic size of 1 means half the view height is one world unit, which is why UI
		// offsets stay within about ±1.
		ui.orthographicSize = 1;

		// Screens.
		Panel mainMenu = MakePanel("MainMenu"), newGame = MakePanel("NewGame"), countries = MakePanel("Countries");
		Panel options = MakePanel("Options"), highScores = MakePanel("HighScores"), uiPanel = MakePanel("UIPanel");
		Panel tutorial1 = MakePanel("Tutorial1"), tutorial2 = MakePanel("Tutorial2"), tutorial3 = MakePanel("Tutorial3");
		Panel pause = MakePanel("Pause"), gameOver = MakePanel("GameOver");
		// Each key is the name of a LocalizationsController field. The value is typed object
		// because Set takes object, and the fields are filled by reflection once that controller
		// is added.
		Dictionary<string, object> labels = new Dictionary<string, object>();

		Transform m = mainMenu.transform;
		GameObject title = Node("Title", m, 0, -0.566952f);
		Add<SpriteText>(title).text = "FREE KICK";
		// The label is parented to the button it names, so tapping the button also moves whatever
		// sits on it.
		labels["MainMenu2"] = Label("PlayLabel", MakeButton("PlayButton", m, 0, 0.3f, newGame).transform, 0, 0);
		labels["MainMenu3"] = Label("HighScoresLabel", MakeButton("HighScoresButton", m, 0, 0.05f, highScores).transform, 0, 0);
		Button moreGames = MakeButton("MoreGamesButton", m, 0, -0.2f);
		labels["MainMenu1"] = Label("MoreGamesLabel", moreGames.transform, 0, 0);
		Button web = MakeButton("WebHighScoresButton", m, -0.7f, -0.8f);
		Custom("WebHighScoresLabel", web.transform, 0, 0, CustomText.GameCenter);
		// The 0.2 width gives the settings icon a smaller hit box. The button is also handed to
		// EverythingManager further down.
		Button settings = MakeButton("OptionsButton", m, -1.1f, 0.6909629f, options, false, 0.2f);

		Transform n = newGame.transform;
		labels["NewGame1"] = Label("NewGameTitle", n, 0, 0.85f);
		// previous = true and no panel to show turns this into a back button that sets
		// PreviousPanel.
		labels["NewGame2"] = Label("NewGameMenuLabel", MakeButton("NewGameMenuButton", n, -1.0f, -0.85f, null, true).transform, 0, 0);
		Button start = MakeButton("StartButton", n, 0.6f, -0.85f);
		labels["NewGame3"] = Label("StartLabel", start.transform, 0, 0);
		Button tutorialButton = MakeButton("TutorialButton", n, 0, -0.85f);
		labels["NewGame4"] = Label("PlayerLabel", n, -0.5f, 0.5f);
		labels["NewGame5"] = Label("ComputerLabel", n, 0.5f, 0.5f);
		Button changeShooter = MakeButton("ChangePlayerButton", n, -0.5f, 0, countries);
		labels["NewGame6"] = Label("ChangePlayerLabel", changeShooter.transform, 0, 0);
		Button changeDefender = MakeButton("ChangeComputerButton", n, 0.5f, 0, countries);
		labels["NewGame7"] = Label("ChangeComputerLabel", changeDefender.transform, 0, 0);
		// These empty nodes only mark places; GameController receives them as ShooterFlagposition
		// and DeffenderFlagposition.
		Transform shooterFlag = Node("PlayerFlag", n, -0.5f, 0.25f).transform;
		Transform defenderFlag = Node("ComputerFlag", n, 0.5f, 0.25f).transform;
		Button name2 = MakeButton("NameButton2", n, -0.5f, -0.4f);
		SpriteText inputName2 = Label("PlayerNameLabel2", name2.transform, 0, 0, "Player");

		Dictionary<string, Button> countryButtons = new Dictionary<string, Button>();
		// Four buttons per row: x = -0.9 + 0.5·(i % 4), y = 0.6 - 0.4·(i / 4). For i = 5 that
		// gives (-0.4, 0.2). Every country button is a back button with no panel of its own.
		for (int i = 0; i < Countries.Length; i++)
			countryButtons[Countries[i]] = MakeButton(Countries[i], countries.transform, -0.9f + 0.5f * (i % 4), 0.6f - 0.4f * (i / 4), null, true);

		Transform o = options.transform;
		labels["Options1"] = Label("OptionsTitle", o, 0, 0.85f);
		labels["Options2"] = Label("OptionsMenuLabel", MakeButton("OptionsMenuButton", o, -1.0f, -0.85f, null, true).transform, 0, 0);
		labels["Options3"] = Label("SoundsLabel", o, -0.9f, 0.4f);
		labels["Options4"] = Label("MusicLabel", o, -0.9f, 0.1f);
		labels["Options5"] = Label("LanguageLabel", o, -0.9f, -0.2f);
		Button more2 = MakeButton("MoreFreeGames2", o, 0.3f, -0.85f);
		labels["Options6"] = Label("MoreFreeGames2Label", more2.transform, 0, 0);
		Button restore = MakeButton("RestoreButton", o, -0.3f, -0.85f);
		Custom("RestoreLabel", restore.transform, 0, 0, CustomText.Restore);
		AudioSource music = Sound(o, "music");
		// Both sliders share one AudioSource, and only the one named Music has Music set. Each
		// track runs from local x -0.5 to 0.5 at the same y as its label, with the handle starting
		// midway at x = 0.
		foreach (string kind in new[] { "Sounds", "Music" })
		{
			float y = kind == "Sounds" ? 0.4f : 0.1f;
			ButtonDrager drager = Add<ButtonDrager>(Node(kind + "Slider", o, 0, 0));
			drager.dragerType = ButtonDrager.DragetType.Horiziontal;
			drager.StartPosition = Node(kind + "Start", o, -0.5f, y).transform;
			drager.EndPosition = Node(kind + "End", o, 0.5f, y).transform;
			drager.button = MakeButton(kind + "Handle", o, 0, y, null, false, 0.1f);
			drager.Music = kind == "Music";
			drager.MusicSource = music;
		}
		ButtonMultiSelect select = Add<ButtonMultiSelect>(Node("LanguageSelect", o, 0, 0));
		// z = 0.02 puts the highlight slightly behind the flags as seen from the UI camera.
		select.SelectButton = Node("LanguageHighlight", o, 0, 0, 0.02f).transform;
		Dictionary<string, Button> flags = new Dictionary<string, Button>();
		for (int i = 0; i < Languages.Length; i++)
		{
			// Six flags per row: x = -0.6 + 0.25·(i % 6), y = -0.35 - 0.2·(i / 6). For i = 7 that
			// gives (-0.35, -0.55). ButtonMultiSelect needs one public field per Language name.
			flags[Languages[i]] = MakeButton("Flag" + Languages[i], o, -0.6f + 0.25f * (i % 6), -0.35f - 0.2f * (i / 6), null, false, 0.2f);
			Set(select, Languages[i], flags[Languages[i]]);
		}

		Transform h = highScores.transform;
		labels["HighScores1"] = Label("HighScoresTitle", h, 0, 0.85f);
		labels["HighScores2"] = Label("HighScoresMenuLabel", MakeButton("HighScoresMenuButton", h, -1.0f, -0.85f, null, true).transform, 0, 0);
		Button more3 = MakeButton("MoreFreeGames3", h, 0.3f, -0.85f);
		labels["HighScores3"] = Label("MoreFreeGames3Label", more3.transform, 0, 0);
		Button web2 = MakeButton("WebHighScoresButton2", h, -0.3f, -0.85f);
		Custom("WebHighScoresLabel2", web2.transform, 0, 0, CustomText.GameCenter);
		Custom("HighScoreNames", h, -0.3f, 0.2f, CustomText.NamesTexts);
		Custom("HighScorePoints", h, 0.3f, 0.2f, CustomText.ScoresTexts);
		Custom("HighScoresPlayerName", h, -0.3f, -0.55f, CustomText.PlayersName);
		Custom("HighScoresBest", h, 0.3f, -0.55f, CustomText.YourHighScoreValue);

		Panel[] tutorials = { tutorial1, tutorial2, tutorial3 };
		// Four slots: the first three hold the Skip buttons, and the fourth is filled by the last
		// Next button inside the loop.
		Button[] skips = new Button[4];
		Animation[] arrows = new Animation[3];
		Button[] tutorialMenus = new Button[3];
		for (int i = 0; i < 3; i++)
		{
			Transform t = tutorials[i].transform;
			string k = "Tutorial" + (i + 1);
			labels[k + "1"] = Label(k + "Text", t, 0, 0.6f);
			// Each tutorial's menu button opens the main menu directly rather than going back a
			// step.
			tutorialMenus[i] = MakeButton(k + "MenuButton", t, -1.0f, -0.85f, mainMenu);
			labels[k + "2"] = Label(k + "MenuLabel", tutorialMenus[i].transform, 0, 0);
			skips[i] = MakeButton("Skip" + (i + 1), t, 0.6f, -0.85f);
			labels[k + "3"] = Label("Skip" + (i + 1) + "Label", skips[i].transform, 0, 0);
			// The last arrow leads to the match, so it is the fourth Skip button.
			Button next = MakeButton("Next" + (i + 1), t, 0.6f, -0.55f, i < 2 ? tutorials[i + 1] : null);
			// Next1 opens Tutorial2 and Next2 opens Tutorial3. Each Next carries a one-second
			// ArrowAnimation whose Animation is later handed to GameController as nextButton1 to
			// nextButton3.
			arrows[i] = Clips(next.gameObject, "ArrowAnimation", 1f);
			if (i == 2)
				skips[3] = next;
		}

		Transform u = uiPanel.transform;
		SpriteText points = Label("PointsLabel", u, -1.0f, 0.9f);
		SpriteText level = Label("LevelLabel", u, 0, 0.9f);
		SpriteText stage = Label("StageLabel", u, 0.6f, 0.9f);
		// No variable keeps this button. GameController gets it further down through
		// FindChild("PauseButton"), so renaming it breaks that lookup.
		MakeButton("PauseButton", u, -1.1f, 0.7f, pause, false, 0.2f);

		Button resume = MakeButton("ResumeButton", pause.transform, 0, 0.3f, null, true);
		Button restartButton = MakeButton("RestartButton", pause.transform, 0, 0);
		Button pauseMenu = MakeButton("PauseMenuButton", pause.transform, 0, -0.3f);

		Transform g = gameOver.transform;
		labels["GameOver1"] = Label("GameOverTitle", g, 0, 0.85f);
		labels["GameOver3"] = Label("YourScoreLabel", g, -0.4f, 0.5f);
		labels["GameOver2"] = Label("YourScore", g, 0.4f, 0.5f);
		labels["GameOver6"] = Label("YourNameLabel", g, -0.4f, 0.25f);
		Button nameButton = MakeButton("NameButton", g, 0.4f, 0.25f);
		SpriteText inputName = Label("PlayerName", nameButton.transform, 0, 0, "Player");
		labels["GameOver7"] = Label("GameOverPlayer", g, 0.4f, 0.05f);
		labels["GameOver8"] = Label("YourHighScoreLabel", g, -0.4f, -0.2f);
		labels["GameOver9"] = Label("YourHighScore", g, 0.4f, -0.2f);
		Button closeGameOver = MakeButton("GameOverMenuButton", g, -1.0f, -0.85f, mainMenu);
		labels["GameOver4"] = Label("GameOverMenuLabel", closeGameOver.transform, 0, 0);
		Button more4 = MakeButton("MoreFreeGames4", g, 0, -0.85f);
		labels["GameOver5"] = Label("MoreFreeGames4Label", more4.transform, 0, 0);
		Button playAgain = MakeButton("PlayAgainButton", g, 0.6f, -0.85f);

		// The "Level N" banner over the pitch.
		GameObject banner = Node("LevelBanner", null, 0, 100.3f, -0.01f);
		SpriteText bannerText = Add<SpriteText>(banner);
		Add<CustomTextLabel>(banner).text = CustomText.LevelPlusNumber;
		Clips(banner, "NextLevelAnimation", 3f);

		// Lives, bottom left of the match's bar.
		GameObject livesParent = Node("Lives", uiPanel.transform, -1.2f, -0.9f);
		// The 0.1 scale shrinks whatever life icons are placed under this node.
		livesParent.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		// Root at (-1.2, 99.1), the same world spot as Lives: UIPanel at (0, 100) plus the local
		// offset (-1.2, -0.9).
		GameObject lostLife = Node("LostLife", null, -1.2f, 99.1f);

		// The rate popup, on the right edge, in front of the screens.
		GameObject popup = Node("RatePopup", null, 0, 100, -1);
		List<SpriteText> popupLabels = new List<SpriteText>();
		Dictionary<string, ButtonObserver> observers = new Dictionary<string, ButtonObserver>();
		BoardsSlider[] boards = new BoardsSlider[3];
		string[][] boardLines = {
			new[] { "Do you like", "this game?", "Your opinion matters to us." },
			new[] { "Thank you!", "Would you rate", "the game", "in the store?" },
			new[] { "We are sorry!", "We are a small", "independent studio.", "Please tell us", "what went wrong." } };
		string[][] boardButtons = {
			new[] { "RateYes", "Yes", "RateNo", "No", "RateClose", "X" },
			new[] { "RateNow", "Rate", "RateThanksBack", "Back" },
			new[] { "RateIUnderstand", "I understand", "RateProblemBack", "Back" } };
		string[] boardNames = { "DoYouLikeBoard", "ThankYouBoard", "IndependentDeveloperBoard" };
		for (int b = 0; b < 3; b++)
		{
			// The first board lies at z 0 and the other two at -0.5, so a second board drawn over
			// the first stays in front of it.
			float z = b == 0 ? 0 : -0.5f;
			// Each board starts at local x 10, which equals its hidden position, so every board
			// begins slid out. SlideIn moves it to x = 1.15.
			boards[b] = Add<BoardsSlider>(Node(boardNames[b], popup.transform, 10, 0, z));
			boards[b].shownLocalPosition = new Vector3(1.15f, 0, z);
			boards[b].hiddenLocalPosition = new Vector3(10, 0, z);
			for (int l = 0; l < boardLines[b].Length; l++)
				popupLabels.Add(Label(boardNames[b] + "Line" + l, boards[b].transform, 0, 0.8f - 0.12f * l, boardLines[b][l]));
			for (int k = 0; k < boardButtons[b].Length; k += 2)
			{
				// k moves over name/caption pairs, so y = 0.2 - 0.2·k gives 0.2, -0.2 and -0.6 for
				// the first, second and third buttons.
				GameObject go = Node(boardButtons[b][k], boards[b].transform, 0, 0.2f - 0.2f * k, 0);
				Add<Renderer>(go);
				Add<BoxCollider>(go).size = new Vector3(0.3f, 0.15f, 0.05f);
				// These buttons use GuiButton and ButtonObserver instead of Button. ButtonObserver
				// takes TouchObserver's allowed layer in its Start, so the TouchObserver added to
				// Managers has to be awake by then.
				Add<GuiButton>(go);
				// Observers are stored under their node names so that RateThisApp's fields can be
				// looked up by name further down.
				observers[boardButtons[b][k]] = Add<ButtonObserver>(go);
				popupLabels.Add(Label(boardButtons[b][k] + "Label", go.transform, 0, 0, boardButtons[b][k + 1]));
			}
		}
		GameObject art = Node("LanguageArt", boards[0].transform, 0, 0.5f);
		// All twelve children start inactive. Program.Look lists only the active ones, and only
		// while LanguageArt itself is on screen.
		foreach (string child in new[] { "EN", "DE", "FR", "ES", "IT", "PT", "PO", "RU", "JA", "KO", "CH", "NL" })
			Add<Renderer>(Node(child, art.transform, 0, 0)).gameObject.active = false;
		GameObject cross = Node("RedCross", null, 1.25f, 100.9f, -0.5f);
		Add<SpriteText>(cross).text = "X";

		// The pitch: goal line at x = 0, the goal mouth 2.4 wide and 0.8 high, shot at along +x.
		GameObject goal = Node("Goal", null, 0.2f, 0.4f, 0);
		// The trigger is 0.3 deep along x, 0.8 high and 2.4 wide along z, centred at (0.2, 0.4, 0)
		// just behind the goal line. GoalCollider is added to it later.
		BoxCollider goalTrigger = Add<BoxCollider>(goal);
		goalTrigger.size = new Vector3(0.3f, 0.8f, 2.4f);
		goalTrigger.isTrigger = true;
		GameObject shootCamera = Node("ShootCamera", null, -3.36f, 0.3f, 0);
		// A perspective camera with a 40° field of view, starting at the same point as
		// CameraSpot0.
		Add<Camera>(shootCamera).fieldOfView = 40;
		Clips(shootCamera, "ShowOffAnimation", 5.2f);
		List<Transform> cameraSpots = new List<Transform>(), wallSpots = new List<Transform>(), keeperSpots = new List<Transform>();
		// Each angle adds one entry to all three lists, so index i in the camera, wall and keeper
		// lists describes the same shooting angle: 0°, then -20°, then 20°.
		foreach (float angle in new[] { 0f, -20f, 20f })
		{
			Quaternion turn = Quaternion.Euler(0, angle, 0);
			// Quaternion.Euler turns (-1, 0, 0) about y. For 20° back ≈ (-0.94, 0, 0.34), which
			// puts that camera spot near (-3.16, 0.3, 1.15).
			Vector3 back = turn * new Vector3(-1, 0, 0);
			// LookRotation(-back) faces the camera and the wall toward the goal. The keeper spot
			// below uses LookRotation(back) to face the shooter.
			Quaternion look = Quaternion.LookRotation(-back);
			GameObject spot = Node("CameraSpot" + cameraSpots.Count, null, 0, 0);
			spot.transform.position = back * 3.36f + new Vector3(0, 0.3f, 0);
			spot.transform.rotation = look;
			cameraSpots.Add(spot.transform);
			GameObject wall = Node("WallSpot" + wallSpots.Count, null, 0, 0);
			wall.transform.position = back * 2.2f;
			wall.transform.rotation = look;
			wallSpots.Add(wall.transform);
			GameObject keeperSpot = Node("KeeperSpot" + keeperSpots.Count, null, -0.1f, 0, 0);
			keeperSpot.transform.rotation = Quaternion.LookRotation(back);
			keeperSpots.Add(keeperSpot.transform);
		}
		List<Transform> targetSpots = new List<Transform>();
		for (int i = 0; i < 15; i++)
			targetSpots.Add(Node("TargetSpot" + i, null, -0.02f, 0.2f + 0.2f * (i / 5), -0.8f + 0.4f * (i % 5)).transform);
		GameObject keeper = Node("Keeper", null, -0.1f, 0, 0);
		Clips(keeper, "rzutLewo1", 1f, "rzutPrawo1", 1f, "rekaGora", 1f, "idle1", 2f, "idle2", 2f, "idle3", 2f);

		// Prefabs.
		GameObject ball = Node("Ball", null, 0, 0);
		Rigidbody ballBody = Add<Rigidbody>(ball);
		ballBody.mass = 0.63f;
		// FreezeAll holds the prefab still, and the ConstantForce and sphere of radius 0.05 come
		// with it into KickBall as ballPrefab.
		ballBody.constraints = RigidbodyConstraints.FreezeAll;
		Add<ConstantForce>(ball);
		Add<SphereCollider>(ball).radius = 0.05f;
		Engine.MakePrefab(ball);

		Material targetMaterial = Mat("TargetMaterial");
		GameObject target = Node("Target", null, 0, 0);
		// The 0.8 scale applies to every child, so the 0.4 by 0.4 trigger face below covers 0.32
		// by 0.32 in world units.
		target.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		Target targetScript = Add<Target>(target);
		targetScript.TargetStatic = Node("TargetStatic", target.transform, 0, 0).transform;
		targetScript.TargetAnimation = Node("TargetAnimation", target.transform, 0, 0).transform;
		Clips(targetScript.TargetAnimation.gameObject, "destroy", 1f);
		targetScript.RendererHolder = Node("RendererHolder", target.transform, 0, 0).transform;
		Add<Renderer>(targetScript.RendererHolder.gameObject).sharedMaterial = targetMaterial;
		targetScript.Points = Label("TargetPoints", target.transform, 0, 0.25f).transform;
		GameObject targetCollider = Node("TargetCollider", target.transform, 0, 0);
		Add<TargetCollider>(targetCollider);
		BoxCollider targetBox = Add<BoxCollider>(targetCollider);
		// The box is thin along x, the shooting direction, and wide across y and z, which is the
		// face shown to the ball.
		targetBox.size = new Vector3(0.05f, 0.4f, 0.4f);
		targetBox.isTrigger = true;
		Engine.MakePrefab(target);

		GameObject guard = Node("Guard", null, 0, 0);
		Clips(guard, "jump", 1f, "idle1", 2f, "idle2", 2f, "idle3", 2f);
		Engine.MakePrefab(guard);

		GameObject live = Node("Live", null, 0, 0);
		Add<Live>(live);
		// Gravity is off on the life prefab. Program.Look counts a Live toward "lives" only while
		// its rigidbody has gravity off and a camera shows it.
		Add<Rigidbody>(live).useGravity = false;
		Add<Renderer>(live);
		Engine.MakePrefab(live);

		GameObject bonus = Node("BonusMarker", null, 0, 0);
		Add<SpriteText>(bonus).text = "+500";
		Engine.MakePrefab(bonus);

		List<Transform> flagPrefabs = new List<Transform>();
		foreach (string country in Countries)
		{
			GameObject flag = Node("Flag_" + country, null, 0, 0);
			// Each flag prefab shows its country name as text, so Look reports which flags are on
			// screen. The list follows Countries order.
			Add<SpriteText>(flag).text = country;
			Engine.MakePrefab(flag);
			flagPrefabs.Add(flag.transform);
		}

		// The stadium: crowd, ad boards, the menu camera.
		List<Renderer> crowd = new List<Renderer>();
		for (int i = 0; i < 4; i++)
			crowd.Add(Add<Renderer>(Node("Crowd" + i, null, 3, 1, -3 + 2 * i)));
		Mesh boardMesh = new Mesh { name = "AdBoardMesh", uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 0.25f), new Vector2(1, 0.25f) } };
		List<Renderer> adBoards = new List<Renderer>();
		for (int i = 0; i < 2; i++)
		{
			GameObject adBoard = Node("AdBoard" + i, null, 1.5f, 0.2f, -1.5f + 3 * i);
			Add<MeshFilter>(adBoard).sharedMesh = boardMesh;
			adBoards.Add(Add<Renderer>(adBoard));
		}
		GameObject pivot = Node("MenuCameraPivot", null, 0, 0);
		GameObject menuCamera = Node("MenuCamera", pivot.transform, -6, 2, 0);
		// The camera sits 6 behind and 2 above the pivot at the origin and looks along +x, tilted
		// slightly down. CameraRotator on the pivot turns it.
		menuCamera.transform.localRotation = Quaternion.LookRotation(new Vector3(1, -0.2f, 0));
		Add<Camera>(menuCamera);
		Clips(menuCamera, "FlyIn", 4f);
		Material grass = Mat("GrassMaterial");

		// Managers, in the order their Start must run.
		GameObject managers = Node("Managers", null, 0, 0);
		Add<DeviceDetector>(managers);
		Add<PluginManagerScript>(managers);
		Add<Sruginy>(managers);
		Dalnorio dalnorio = Add<Dalnorio>(managers);
		dalnorio.GameCenterLeaderBoardID = "free-kick-top";
		dalnorio.RTASMailTittle = "Free Kick";
		ApplicationData data = Add<ApplicationData>(managers);
		data.appStoreLink = "https://store.example/free-kick";
		data.emailData = "Game version 1.0";
		Add<GraphicsSelector>(managers);
		Add<TextController>(managers);
		TexturesLoader textures = Add<TexturesLoader>(managers);
		// The grass material and the name "Grass" are added together, so both lists gain one entry
		// at the same index.
		textures.materials.Add(grass);
		textures.TexturesNames.Add("Grass");
		// TouchObserver sits before every component that needs TouchObserver.Instance in its
		// Start.
		Add<TouchObserver>(managers).emulateMouse = true;
		// The UI camera is the only camera given to ButtonManager.
		Add<ButtonManager>(managers).InputCameras.Add(ui);
		Sounds sounds = Add<Sounds>(managers);
		sounds.StrzalSound = Sound(managers.transform, "kick");
		sounds.BuSound = Sound(managers.transform, "boo");
		sounds.GolSound = Sound(managers.transform, "goal");
		sounds.TargetHitSound = Sound(managers.transform, "target");

		Localization localization = Add<Localization>(managers);
		foreach (string language in Languages)
			Set(localization, language, flags[language]);
		localization.PlayerName = inputName;
		LocalizationsController texts = Add<LocalizationsController>(managers);
		foreach (KeyValuePair<string, object> label in labels)
			Set(texts, label.Key, label.Value);
		texts.PlayerName = inputName;

		Add<HighScores>(managers);
		UI hud = Add<UI>(managers);
		// The prefab and parent used for life icons, so new icons take the 0.1 scale of Lives.
		hud.livesPrefab = live.transform;
		hud.livesParent = livesParent.transform;
		hud.UIParent = uiPanel;
		hud.Tutorial = tutorial1;
		hud.Points = points;
		hud.Level = level;
		hud.Stage = stage;
		hud.BonusBallPointsPrefab = bonus.transform;
		hud.LostLivesAnimation = lostLife.transform;

		LevelDefinitions levels = Add<LevelDefinitions>(managers);
		// All four lists are handed over in the order built above, so index-aligned spots stay
		// together.
		levels.targets = targetSpots;
		levels.cameraPositions = cameraSpots;
		levels.guardsPositions = wallSpots;
		levels.goalKeeperPositions = keeperSpots;
		KickBall kick = Add<KickBall>(managers);
		kick.Goal = goal.transform;
		kick.ShootCamera = shootCamera.transform;
		kick.ballPrefab = ball.transform;
		kick.targetPrefab = target.transform;
		kick.NextStageAnimation = bannerText;
		Add<GoalKeeperController>(managers).goalKeeper = keeper.transform;
		Add<GuardsController>(managers).GuardPrefab = guard.transform;
		Add<GoalCollider>(goal);
		KibiceAnimation crowdAnimation = Add<KibiceAnimation>(managers);
		crowdAnimation.Publicznosc = crowd;
		crowdAnimation.Frames = new List<Material> { Mat("CrowdFrame0"), Mat("CrowdFrame1"), Mat("CrowdFrame2") };
		crowdAnimation.FrameDelay = 0.2f;
		Add<LoadStadionAdvertise>(managers).materialsToSetup = adBoards;
		CameraRotator rotator = Add<CameraRotator>(pivot);
		rotator.Camera = menuCamera.camera;

		GameController game = Add<GameController>(managers);
		// Field BackToMenuN gets backToMenu[N - 1]. The fifth and sixth both receive the game-over
		// menu button.
		Button[] backToMenu = { pauseMenu, tutorialMenus[0], tutorialMenus[1], tutorialMenus[2], closeGameOver, closeGameOver };
		for (int i = 0; i < 6; i++)
			Set(game, "BackToMenu" + (i + 1), backToMenu[i]);
		Button[] moreFree = { moreGames, more2, more3, more4, more4 };
		// MoreFreeGames1 to 5 take the four more-games buttons in order, and the fourth and fifth
		// both receive MoreFreeGames4.
		for (int i = 0; i < 5; i++)
			Set(game, "MoreFreeGames" + (i + 1), moreFree[i]);
		for (int i = 0; i < 4; i++)
			Set(game, "Skip" + (i + 1), skips[i]);
		foreach (string country in Countries)
			Set(game, country, countryButtons[country]);
		game.GameOver = gameOver;
		game.MainMenu = mainMenu;
		game.UIPanel = uiPanel;
		game.PlayAgain = playAgain;
		game.InputName = inputName;
		game.InputName2 = inputName2;
		game.InputButton = nameButton;
		game.InputButton2 = name2;
		game.NameToHighScores = inputName;
		game.StarGameButton = start;
		game.CloseEndGameScreenButton = closeGameOver;
		game.PauseButton = uiPanel.transform.FindChild("PauseButton").GetComponent<Button>();
		game.ResumeButton = resume;
		game.RestartButton = restartButton;
		game.ChangeShooterButton = changeShooter;
		game.ChangeDeffenderButton = changeDefender;
		game.Tutorial = tutorialButton;
		game.Restore = restore;
		game.ShooterFlagposition = shooterFlag;
		game.DeffenderFlagposition = defenderFlag;
		foreach (string kit in new[] { "DeffenderShort", "DeffenderShirt", "DeffenderShort2", "DeffenderShirt2", "ShooterShort", "ShooterShirt" })
			Set(game, kit, Mat(kit));
		game.nextButton1 = arrows[0];
		game.nextButton2 = arrows[1];
		game.nextButton3 = arrows[2];
		game.FlagsPrefabs = flagPrefabs;
		for (int i = 0; i < Countries.Length; i++)
		{
			// Colours follow Countries order. For i = 4 the shorts are (0.25, 0, 0.75) and the
			// shirt is (0.75, 0.25, 0).
			game.ShortsColor.Add(new Color(i / 16f, 0, 1 - i / 16f));
			game.ShirtsColor.Add(new Color(1 - i / 16f, i / 16f, 0));
		}
		game.DeffenderCountry = Country.niemcy;

		GameCenterController center = Add<GameCenterController>(managers);
		center.ShowGameCenter = web;
		center.ShowGameCenter2 = web2;
		Add<GreeMan>(managers);

		RateThisApp rate = Add<RateThisApp>(popup);
		rate.doYouLikeBoard = boards[0];
		rate.thankYouBoard = boards[1];
		rate.independentDeveloperBoard = boards[2];
		rate.iLikeThisApp = observers["RateYes"];
		rate.thereIsAProblem = observers["RateNo"];
		rate.closeRateThisApp = observers["RateClose"];
		rate.iUnderstand = observers["RateIUnderstand"];
		rate.independentDevBack = observers["RateProblemBack"];
		rate.thankYouBack = observers["RateThanksBack"];
		rate.rateApp = observers["RateNow"];
		RTAStranslation translation = Add<RTAStranslation>(popup);
		translation.fonts = popupLabels;
		Add<RTAScaleDown>(popup).transl = translation;
		// global:: is needed because, inside Scene, the name Languages refers to the static field
		// above rather than the type.
		Add<global::Languages>(art);
		Add<RedCross>(cross);
		EverythingManager everything = Add<EverythingManager>(managers);
		everything.title = title;
		everything.settings = settings.gameObject;
		Add<AdvertisementManager>(managers);
		Add<testScript>(moreGames.gameObject).button = moreGames;

		foreach (Panel panel in new[] { mainMenu, newGame, countries, options, highScores, tutorial1, tutorial2, tutorial3, uiPanel, pause, gameOver })
			panel.gameObject.SetActiveRecursively(false);
		banner.active = false;
		// PanelManager is added last, with the main menu as its starting panel; Engine.LoadScene
		// then wakes everything built here.
		Add<PanelManager>(managers).startingPanel = mainMenu;
	}
}
