/*
 * A screen that, when shown, hands itself to PanelManager, activates its hierarchy, runs a refresh
 * picked by its GameObject name and then notifies its children with a "ShowPanel" message.
 */
using UnityEngine;

public class Panel : MonoBehaviour {

	public SpriteText text;
	public SpriteText text2;
	/// <summary>
	/// Lets the first MainMenu show skip BackToMenu.
	/// </summary>
	bool firstShow = true;
	
	// Use this for initialization
	void Start () {
	
	}
	public void Show()
	{
		 
		// This must run before activation, because it hides the old current panel, which may be
		// this one.
		PanelManager.instance.ShowNewPanel(this);
		gameObject.SetActiveRecursively(true);
		
		// Matches the exact GameObject name; any other name gets no refresh.
		switch (gameObject.name) {
			case "MainMenu":
				if(firstShow)
				{
					firstShow = false;
				}
				else
				{
					Sruginy.instance.BackToMenu();
				}
				
				break;
			case "NewGame":
				LocalizationsController.instance.NewGameUpdates();
				break;
			case "Options":
				LocalizationsController.instance.SettingUpdates();
				break;
			case "HighScores":
				LocalizationsController.instance.HighScoresUpdates();
				break;
			case "Tutorial1":
				LocalizationsController.instance.Tutorial1Updates();
				break;
			case "Tutorial2":
				LocalizationsController.instance.Tutorial2Updates();
				break;
			case "Tutorial3":
				LocalizationsController.instance.Tutorial3Updates();
				break;
			case "GameOver":
				LocalizationsController.instance.GameOverUpdate();
				break;
		}
		 
		// Sent after activation so active children receive it; no receiver is not an error.
		gameObject.BroadcastMessage("ShowPanel", SendMessageOptions.DontRequireReceiver);
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
