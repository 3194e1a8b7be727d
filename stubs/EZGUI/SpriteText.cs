// Stand-in for the SpriteText text component of the EZ GUI package: the label's string only
// (the field and the property share it); nothing is drawn.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = string.Empty;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}
