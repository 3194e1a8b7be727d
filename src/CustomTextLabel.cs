using UnityEngine;

/// <summary>
/// A label whose text is built from the game's state each time its panel opens.
/// </summary>
public class CustomTextLabel : MonoBehaviour
{
	public CustomText text;

	void ShowPanel()
	{
		GetComponent<SpriteText>().Text = Localization.instance.GetString(text);
	}
}
