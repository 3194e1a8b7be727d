/*
 * When it starts, reads the device's system language and rescales chosen entries of transl.fonts
 * with fixed per-language factors, so those text objects grow or shrink. Only x and y change.
 * Languages with no case leave every scale as it was, and the scales are never revisited after
 * Start.
 */
using UnityEngine;

public class RTAScaleDown : MonoBehaviour {
	/// <summary>
	/// Must be assigned, and fonts must have entries up to the highest index used, which is 18 for
	/// Dutch, German and Russian-free cases.
	/// </summary>
	public RTAStranslation transl;
	
	void Start()
	{
		// Starting from Vector3.one keeps z at 1. Vector3 is a struct, so each localScale
		// assignment copies temp, and reusing temp does not change scales that were already set.
		Vector3 temp = Vector3.one;
		
		// The language is read only once, here, so a language change after Start does not rescale
		// anything.
		switch (Application.systemLanguage){
			case SystemLanguage.Chinese:
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[12].transform.localScale=temp;
				break;
			case SystemLanguage.Dutch:
				temp.x=1.35f; temp.y=1.35f;
				transl.fonts[1].transform.localScale=temp;
				temp.x=1.2f; temp.y=1.2f;
				transl.fonts[18].transform.localScale=temp;
				break;
			case SystemLanguage.French:
				temp.x=1.15f; temp.y=1.15f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=1.5f; temp.y=1.5f;
				transl.fonts[17].transform.localScale=temp;
				break;
			case SystemLanguage.German:
				temp.x=1.15f; temp.y=1.15f;
				transl.fonts[18].transform.localScale=temp;
				temp.x=1.5f; temp.y=1.5f;
				transl.fonts[17].transform.localScale=temp;
				temp.x=1.25f; temp.y=1.25f;
				transl.fonts[1].transform.localScale=temp;
				break;
			case SystemLanguage.Italian:
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[17].transform.localScale=temp;
				temp.x=1.2f; temp.y=1.2f;
				transl.fonts[1].transform.localScale=temp;
				break;
			case SystemLanguage.Japanese:
				// Factors below 1 shrink the text, as with index 1 at 0.95.
				temp.x=0.95f; temp.y=0.95f;
				transl.fonts[1].transform.localScale=temp;
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=2f; temp.y=2f;
				transl.fonts[0].transform.localScale=temp;
				break;
			case SystemLanguage.Korean:
				temp.x=1.3f; temp.y=1.3f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[12].transform.localScale=temp;
				break;
			case SystemLanguage.Portuguese:
				temp.x=0.95f; temp.y=0.95f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=1.5f; temp.y=1.5f;
				transl.fonts[1].transform.localScale=temp;
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[12].transform.localScale=temp;
				temp.x=1.55f; temp.y=1.55f;
				transl.fonts[17].transform.localScale=temp;
				break;
			
			case SystemLanguage.Russian:
				temp.x=1.05f; temp.y=1.05f;
				transl.fonts[1].transform.localScale=temp;
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=1.6f; temp.y=1.6f;
				transl.fonts[12].transform.localScale=temp;
				break;
			case SystemLanguage.Spanish:
				// Spanish shrinks index 12 to 0.875 but enlarges indices 17, 1 and 2.
				temp.x=0.875f; temp.y=0.875f;
				transl.fonts[12].transform.localScale=temp;
				temp.x=1.35f; temp.y=1.35f;
				transl.fonts[17].transform.localScale=temp;
				temp.x=1.25f; temp.y=1.25f;
				transl.fonts[1].transform.localScale=temp;
				temp.x=1.5f; temp.y=1.5f;
				transl.fonts[2].transform.localScale=temp;
				break;
			case SystemLanguage.Swedish:
				temp.x=1.1f; temp.y=1.1f;
				transl.fonts[2].transform.localScale=temp;
				temp.x=1.35f; temp.y=1.35f;
				transl.fonts[1].transform.localScale=temp;
				break;
			default:
				break;
		} 
	}
	
	void Update()
	{
		
	}
}
