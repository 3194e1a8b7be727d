/*
 * Moves one highlight marker onto whichever of twelve language buttons is pressed, and places it
 * on the button for the language stored in GameController when the panel opens. Start wires each
 * button's press-start event to a handler that copies that button's x and y onto the marker and
 * keeps the marker's own z. ShowPanel is reached by the "ShowPanel" message that Panel.Show
 * broadcasts. It reuses the same handlers, so pressing a button and opening the panel position the
 * marker the same way.
 */
using UnityEngine;

public class ButtonMultiSelect : MonoBehaviour {
	
	/// <summary>
	/// Marker moved over the chosen button; only its x and y change, and its z depth is kept.
	/// </summary>
	public Transform SelectButton;
	public Button PL;
	public Button EN;
	public Button DE;
	public Button ES;
	public Button FR;
	public Button IT;
	public Button JA;
	public Button KO;
	public Button NL;
	public Button PT;
	public Button RU;
	public Button ZH;
	
	/// <summary>
	/// Each handler receives the pressing camera but ignores it, so one handler per button is
	/// enough.
	/// </summary>
	void Start () {
		PL.EOnPressStart += PLPressed;
		EN.EOnPressStart += ENPressed;
		DE.EOnPressStart += DEPressed;
		ES.EOnPressStart += ESPressed;
		FR.EOnPressStart += FRPressed;
		IT.EOnPressStart += ITPressed;
		JA.EOnPressStart += JAPressed;
		KO.EOnPressStart += KOPressed;
		NL.EOnPressStart += NLPressed;
		PT.EOnPressStart += PTPressed;
		RU.EOnPressStart += RUPressed;
		ZH.EOnPressStart += ZHPressed;
	}
	
	/// <summary>
	/// Called on every show of the containing panel, so the marker follows the stored language even
	/// if it changed elsewhere.
	/// </summary>
	public void ShowPanel()
	{
		Debug.Log("SetLAnguage");
		switch(GameController.instance.language)
		{
		case Language.DE:
			// Null is passed for the camera because no handler reads it.
			DEPressed(null);
			break;
		case Language.EN:
			ENPressed(null);
			break;
		case Language.ES:
			ESPressed(null);
			break;
		case Language.FR:
			FRPressed(null);
			break;
		case Language.IT:
			ITPressed(null);
			break;
		case Language.JA:
			JAPressed(null);
			break;
		case Language.KO:
			KOPressed(null);
			break;
		case Language.NL:
			NLPressed(null);
			break;
		case Language.PL:
			PLPressed(null);
			break;
		case Language.PT:
			PTPressed(null);
			break;
		case Language.RU:
			RUPressed(null);
			break;
		case Language.ZH:
			ZHPressed(null);
			break;
		// For an unlisted language the marker is left wherever it was last placed.
		default:
			Debug.LogWarning("UNRECOGNIZED LANGUAGE!!!!");
			break;
		}
	}
	
	void ENPressed(Camera PressedCamera)
	{
		// For example, with EN at (2, 1, 0) and the marker at (0, 0, -1), the marker moves to (2,
		// 1, -1).
		SelectButton.transform.position = new Vector3(EN.transform.position.x,EN.transform.position.y,SelectButton.transform.position.z);
	}
	
	void PLPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(PL.transform.position.x,PL.transform.position.y,SelectButton.transform.position.z);
	}
	
	void DEPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(DE.transform.position.x,DE.transform.position.y,SelectButton.transform.position.z);
	}
	
	void ESPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(ES.transform.position.x,ES.transform.position.y,SelectButton.transform.position.z);
	}
	
	void FRPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(FR.transform.position.x,FR.transform.position.y,SelectButton.transform.position.z);
	}
	
	void ITPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(IT.transform.position.x,IT.transform.position.y,SelectButton.transform.position.z);
	}
	
	void JAPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(JA.transform.position.x,JA.transform.position.y,SelectButton.transform.position.z);
	}
	
	void KOPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(KO.transform.position.x,KO.transform.position.y,SelectButton.transform.position.z);
	}
	
	void NLPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(NL.transform.position.x,NL.transform.position.y,SelectButton.transform.position.z);
	}
	
	void PTPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(PT.transform.position.x,PT.transform.position.y,SelectButton.transform.position.z);
	}
	
	void RUPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(RU.transform.position.x,RU.transform.position.y,SelectButton.transform.position.z);
	}
	void ZHPressed(Camera PressedCamera)
	{
		SelectButton.transform.position = new Vector3(ZH.transform.position.x,ZH.transform.position.y,SelectButton.transform.position.z);
	}
	
	void Update () {
	
	}
}
