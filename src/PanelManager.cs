/*
 * Singleton that keeps the current panel and up to two earlier ones, so one step back is possible.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour {
	
	public static PanelManager instance;

	public Panel startingPanel;
	public Panel currentPanel;
	public Panel previousPanel;
	public Panel previousPanel2;
	bool previousShowBool = false;
	
	void Start () {
			instance=this;
			startingPanel.Show();
	}
	
	
	public void ShowNewPanel(Panel panel)
	{
		HideCurrent();
		currentPanel = panel;
	}

	
	public void HideCurrent()
	{
		if(currentPanel!=null) 
		{
			// Going back from A→B→C shows B, and previous becomes A instead of C.
			if(previousShowBool)
			{
				previousShowBool = false;
				previousPanel = previousPanel2;
			}
			else
			{
				previousPanel2 = previousPanel;
				previousPanel = currentPanel;
			}
			
			currentPanel.Hide();
		}
	}
	
	public void ShowPreviousPanel()
	{
		previousShowBool = true;
		previousPanel.Show();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
