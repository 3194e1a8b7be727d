/*
 * Logs the press and over events of one Button. Start subscribes handlers to six of its events
 * plus its destroy event; all are removed again when the button reports its destruction or when
 * this object is destroyed.
 */
using UnityEngine;

public class testScript : MonoBehaviour 
{
	public Button button;
	// Use this for initialization
	void Start () 
	{
		button.EOnPress += new ButtonDelegate(button_EOnPress);
		button.EOnPressStart += new ButtonDelegate(button_EOnPressStart);
		button.EOnPressEnd += new ButtonDelegate(button_EOnPressEnd);
		button.EOnOver += new ButtonDelegate(button_EOnOver);
		button.EOnOverStart += new ButtonDelegate(button_EOnOverStart);
		button.EOnOverEnd += new ButtonDelegate(button_EOnOverEnd);
		
		button.EOnButtonDestroy += new ButtonDestroyDelegate(button_EOnButtonDestroy);
	}
	
	/// <summary>
	/// Unsubscribes here too, so the button keeps no handlers of a destroyed object.
	/// </summary>
	void OnDestroy()
	{
		button_EOnButtonDestroy();
	}
	
	void button_EOnButtonDestroy()
	{
		// A new delegate for the same method and target matches the subscribed one, so -= removes
		// it.
		button.EOnPress -= new ButtonDelegate(button_EOnPress);
		button.EOnPressStart -= new ButtonDelegate(button_EOnPressStart);
		button.EOnPressEnd -= new ButtonDelegate(button_EOnPressEnd);
		button.EOnOver -= new ButtonDelegate(button_EOnOver);
		button.EOnOverStart -= new ButtonDelegate(button_EOnOverStart);
		button.EOnOverEnd -= new ButtonDelegate(button_EOnOverEnd);
		button.EOnButtonDestroy -= new ButtonDestroyDelegate(button_EOnButtonDestroy);
	}
	
	void button_EOnOverEnd (Camera PressedCamera)
	{
		Debug.Log("OverEnd");
	}
	
	void button_EOnOverStart (Camera PressedCamera)
	{
		Debug.Log("OverStart");
	}
	
	/// <summary>
	/// Over and Press are subscribed but do nothing.
	/// </summary>
	void button_EOnOver (Camera PressedCamera)
	{
		
	}
	
	void button_EOnPressEnd (Camera PressedCamera)
	{
		Debug.Log("PressEnd");
	}

	void button_EOnPressStart (Camera PressedCamera)
	{
		Debug.Log("PressStart");
	}

	void button_EOnPress (Camera PressedCamera)
	{
		
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
