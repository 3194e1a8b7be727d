/*
 * Fills the on-screen SpriteText labels of each game screen with strings from
 * Localization.instance, one update method per screen, so each screen is refreshed only when its
 * own method is called. A static instance, set in Start, is how other code reaches these methods.
 * GameOverUpdate also shows values that are not translated: the score from UI.instance, the name
 * already in PlayerName, and that player's best score from HighScores.instance.
 */
using UnityEngine;

public class LocalizationsController : MonoBehaviour {

	/// <summary>
	/// Null until this component's Start has run. If several of these components exist, the last
	/// one to start replaces the earlier ones.
	/// </summary>
	public static LocalizationsController instance;
	
	/// <summary>
	/// Label slots are set in the inspector, and the numbers follow each screen's order. Any slot
	/// left unassigned throws a null reference when its screen's update method runs.
	/// </summary>
	public SpriteText HighScores1;
	public SpriteText HighScores2;
	public SpriteText HighScores3;
	
	public SpriteText MainMenu1;
	public SpriteText MainMenu2;
	public SpriteText MainMenu3;
	
	public SpriteText NewGame1;
	public SpriteText NewGame2;
	public SpriteText NewGame3;
	public SpriteText NewGame4;
	public SpriteText NewGame5;
	public SpriteText NewGame6;
	public SpriteText NewGame7;
	
	public SpriteText Options1;
	public SpriteText Options2;
	public SpriteText Options3;
	public SpriteText Options4;
	public SpriteText Options5;
	public SpriteText Options6;
	
	public SpriteText Tutorial11;
	public SpriteText Tutorial12;
	public SpriteText Tutorial13;
	
	public SpriteText Tutorial21;
	public SpriteText Tutorial22;
	public SpriteText Tutorial23;
	
	public SpriteText Tutorial31;
	public SpriteText Tutorial32;
	public SpriteText Tutorial33;
	
	public SpriteText GameOver1;
	public SpriteText GameOver2;
	public SpriteText GameOver3;
	public SpriteText GameOver4;
	public SpriteText GameOver5;
	public SpriteText GameOver6;
	public SpriteText GameOver7;
	public SpriteText GameOver8;
	public SpriteText GameOver9;
	/// <summary>
	/// PlayerName is only read here: its current Text is copied to GameOver7 and used as the key
	/// for the best-score lookup.
	/// </summary>
	public SpriteText PlayerName;
	 
	/// <summary>
	/// Start runs later than Awake, so a call through instance from another object's Awake can
	/// still find it null.
	/// </summary>
	void Start() {
		instance = this;
	}
	
	public void HighScoresUpdates() {
		
		HighScores1.Text = Localization.instance.GetString(Text.HighScores);
		HighScores2.Text = Localization.instance.GetString(Text.Menu);
		HighScores3.Text = Localization.instance.GetString(Text.MoreFreeGames);
		
	}
	
	public void MainMenuUpdates() {
		
		MainMenu1.Text = Localization.instance.GetString(Text.MoreGames);
		MainMenu2.Text = Localization.instance.GetString(Text.Play);
		MainMenu3.Text = Localization.instance.GetString(Text.HighScores);
		
		
	}
	
	public void NewGameUpdates() {
		
		NewGame1.Text = Localization.instance.GetString(Text.NewGame);
		NewGame2.Text = Localization.instance.GetString(Text.Menu);
		NewGame3.Text = Localization.instance.GetString(Text.Play);
		NewGame4.Text = Localization.instance.GetString(Text.Player);
		NewGame5.Text = Localization.instance.GetString(Text.Computer);
		// NewGame6 and NewGame7 get the same TapToChange string.
		NewGame6.Text = Localization.instance.GetString(Text.TapToChange);
		NewGame7.Text = Localization.instance.GetString(Text.TapToChange);
		
		
	}
	
	public void SettingUpdates() {
		
		Options1.Text = Localization.instance.GetString(Text.Options);
		Options2.Text = Localization.instance.GetString(Text.Menu);
		Options3.Text = Localization.instance.GetString(Text.Sounds);
		Options4.Text = Localization.instance.GetString(Text.Music);
		Options5.Text = Localization.instance.GetString(Text.Language);
		Options6.Text = Localization.instance.GetString(Text.MoreFreeGames);
		
	}
	
	public void Tutorial1Updates() {
		
		Tutorial11.Text = Localization.instance.GetString(Text.Tutorial1);
		Tutorial12.Text = Localization.instance.GetString(Text.Menu);
		Tutorial13.Text = Localization.instance.GetString(Text.Skip);
		
	}
	
	public void Tutorial2Updates() {
		
		Tutorial21.Text = Localization.instance.GetString(Text.Tutorial2);
		Tutorial22.Text = Localization.instance.GetString(Text.Menu);
		Tutorial23.Text = Localization.instance.GetString(Text.Skip);
		
	}
	
	public void Tutorial3Updates() {
		
		Tutorial31.Text = Localization.instance.GetString(Text.Tutorial3);
		Tutorial32.Text = Localization.instance.GetString(Text.Menu);
		Tutorial33.Text = Localization.instance.GetString(Text.Skip);
		
	}
	
	public void GameOverUpdate() {
		
		GameOver1.Text = Localization.instance.GetString(Text.GameOver);
		// The score is shown as a plain number with no localization.
		GameOver2.Text = UI.instance.PointsValue.ToString ();
		GameOver3.Text = Localization.instance.GetString(Text.YourScore);
		GameOver4.Text = Localization.instance.GetString(Text.Menu);
		GameOver5.Text = Localization.instance.GetString(Text.MoreFreeGames);
		GameOver6.Text = Localization.instance.GetString(Text.YourName);
		GameOver7.Text = PlayerName.Text;
		GameOver8.Text = Localization.instance.GetString(Text.YourHighScore);
		// The best score is looked up by the name shown in PlayerName, and the returned string
		// goes straight into the label.
		GameOver9.Text = HighScores.instance.GetMyBestHighScore(PlayerName.Text);
		
	}
	 
	// Update is called once per frame
	void Update () {
		
	}
}
