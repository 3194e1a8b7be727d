/*
 * Loads materials from Resources and swaps their textures to match a DeviceType. Awake assigns the
 * static actType and calls LoadGraphicsForResolution, which skips everything inside the editor.
 * LoadTexs sets a material's alpha texture from Resources and hands the main texture to
 * OGLESTexLoader.
 */
using UnityEngine;

public class GraphicsSelector : MonoBehaviour {
	
	public enum DeviceType
	{
		IPAD2,
		IPAD3,
		IPHONE3GS,
		IPHONE4
	}
	
	/// <summary>
	/// Static, so every script can read the chosen device type; Awake leaves it at IPHONE4.
	/// </summary>
	public static DeviceType actType;
	public static GraphicsSelector instance;

    public Material ipad3_game;
    public Material ipad3_menu;
    public Material ipad3_rta;
    public Material font2_0;
    public Material font_0;
    public Material red_font2_0;

	public string loadedLevelName;
    /// <summary>
    /// ipad3_rta and the three font materials come from Resources here, replacing any values
    /// assigned in the inspector. If a resource is missing or is not a Material, the field becomes
    /// null and the texture assignments below throw.
    /// </summary>
    private void Awake()
    {
        loadedLevelName = Application.loadedLevelName;
        actType = DeviceType.IPAD2;
        ipad3_rta = Resources.Load("rate_this_app") as Material;
        font2_0 = Resources.Load("font2_0") as Material;
        font_0 = Resources.Load("font_0") as Material;
        red_font2_0 = Resources.Load("red_font2_0") as Material;
        Debug.Log("CHANGE START ATLASES");
        actType = DeviceType.IPHONE4;
        LoadGraphicsForResolution(actType);
        instance = this;
    }

    /// <summary>
    /// Destroys only the ipad3_rta material object; the other two fields are just released.
    /// </summary>
    public void ClearAll()
    {
        ipad3_game = null;
        ipad3_menu = null;
        Destroy(ipad3_rta);
        ipad3_rta = null;
    }

    public void LoadMenuBkg()
    {
    }
    /// <summary>
    /// The alpha texture comes from Resources under alphaTex, and mainTex is passed as a name to
    /// OGLESTexLoader for the "_MainTex" slot.
    /// </summary>
    public void LoadTexs(Material mat, string alphaTex, string mainTex)
    {
        mat.SetTexture("_AlphaTex", Resources.Load(alphaTex) as Texture2D);
        OGLESTexLoader.LoadSelectedTexFromXCode(mat, "_MainTex", mainTex);
    }


	/// <summary>
	/// IPAD2 and IPHONE4 load identical assets. IPAD3 uses the HD rating image, and IPHONE3GS uses
	/// the smallest image with the Small font textures.
	/// </summary>
	public void LoadGraphicsForResolution(DeviceType type)
	{
		if(Application.isEditor)
		{
			return;
		}
		switch(type)
		{
			case DeviceType.IPAD2:
			    Debug.Log("!!! IPAD2");
                LoadTexs(ipad3_rta, "rate_this_appSmall_alpha", "rate_this_appSmall_jpg.jpg");
                font2_0.mainTexture = Resources.Load("font2_0HD") as Texture2D;
                font_0.mainTexture = Resources.Load("font_0HD") as Texture2D;
                red_font2_0.mainTexture = Resources.Load("red_font2_0HD") as Texture2D;

                break;
			case DeviceType.IPAD3:
			    Debug.Log("!!! IPAD3");
                LoadTexs(ipad3_rta, "rate_this_appHD_alpha", "rate_this_appHD_jpg.jpg");
                font2_0.mainTexture = Resources.Load("font2_0HD") as Texture2D;
                font_0.mainTexture = Resources.Load("font_0HD") as Texture2D;
                red_font2_0.mainTexture = Resources.Load("red_font2_0HD") as Texture2D;
                break;
			case DeviceType.IPHONE3GS:
			    Debug.Log("!!! IPHONE3GS");
                LoadTexs(ipad3_rta, "rate_this_appVerySmall_alpha", "rate_this_appVerySmall_jpg.jpg");
                font2_0.mainTexture = Resources.Load("font2_0Small") as Texture2D;
                font_0.mainTexture = Resources.Load("font_0Small") as Texture2D;
                red_font2_0.mainTexture = Resources.Load("red_font2_0Small") as Texture2D;
                break;
			case DeviceType.IPHONE4:
			    Debug.Log("!!! IPHONE4");
                LoadTexs(ipad3_rta, "rate_this_appSmall_alpha", "rate_this_appSmall_jpg.jpg");
                font2_0.mainTexture = Resources.Load("font2_0HD") as Texture2D;
                font_0.mainTexture = Resources.Load("font_0HD") as Texture2D;
                red_font2_0.mainTexture = Resources.Load("red_font2_0HD") as Texture2D;
                break;
			default:
				break;
		}
	}
	void Update () {
	
	}
}
