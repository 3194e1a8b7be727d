using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rate popup's labels, which RTAScaleDown scales for the phone's language.
/// </summary>
public class RTAStranslation : MonoBehaviour
{
	public List<SpriteText> fonts;
}
