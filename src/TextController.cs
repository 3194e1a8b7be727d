/*
 * Loads font material and definition-asset pairs at startup, picking a set by the device type
 * DeviceDetector reports, and keeps them in a shared dictionary keyed by font. Each MyFontClass
 * constructor loads its two resources and adds itself to that dictionary through
 * TextController.instance. Start must therefore assign the dictionary and the instance before
 * constructing any font.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextController : MonoBehaviour {
	public static TextController instance;
	public Dictionary<MyFont, MyFontClass> FontDictionary;
	
	public List<Material> FontMaterials;
	public List<TextAsset> FontAssets;

    private void Start()
    {
        FontDictionary = new Dictionary<MyFont,MyFontClass>();
		instance = this;
		// A device type not named here constructs no fonts, leaving FontDictionary empty.
		switch (DeviceDetector.instance.deviceType){
		case DeviceType.iPhone3GS:
		case DeviceType.iPhone4: 
		case DeviceType.iPad1: 
		case DeviceType.iPad2: 
			new MyFontClass(MyFont.SoccerBigRed, "SoccerSmallRed", 1.04126f);

			new MyFontClass(MyFont.SoccerSmallBlack, "SoccerSmallBlack", 0.5531695f);
			new MyFontClass(MyFont.SoccerSmallRed, "SoccerSmallRed", 0.5531695f);
			new MyFontClass(MyFont.SoccerSmallWhite, "SoccerSmallWhite", 0.5531695f);
			break;
		case DeviceType.iPad3: 
			new MyFontClass(MyFont.SoccerBigRed, "SoccerBigRed", 1.04126f);
			
			new MyFontClass(MyFont.SoccerSmallBlack, "SoccerSmallBlack", 0.5531695f);
			new MyFontClass(MyFont.SoccerSmallRed, "SoccerSmallRed", 0.5531695f);
			new MyFontClass(MyFont.SoccerSmallWhite, "SoccerSmallWhite", 0.5531695f);
			break;
		}

    }

    private void Update() {
    
    }
}

public class MyFontClass
{
	public float size;
	public Material material;
	public TextAsset asset;
	public MyFont fontType;
	
	public MyFontClass(MyFont fontType, string FontName, float size)
	{
		this.size = size;
		// With FontName SoccerSmallRed this gives Fonts/SoccerSmallRed/SoccerSmallRedM, and
		// assetPath is the same path ending in T.
		string materialPath = "Fonts/" + FontName + "/" + FontName + "M";
		string assetPath = "Fonts/" + FontName + "/" + FontName + "T";
		material = Resources.Load(materialPath) as Material;
		asset = Resources.Load(assetPath) as TextAsset;
		// A missing resource is only logged; the object is still registered with a null field.
		if (material == null){
			Debug.LogError("No material found at path: " + materialPath);
		}
		if (asset == null){
			Debug.LogError("No font definition found at path: " + assetPath);
		}
		// Add throws ArgumentException if this font key is already registered, so each MyFont
		// value may be constructed only once.
		TextController.instance.FontDictionary.Add(fontType, this);
	}
};
