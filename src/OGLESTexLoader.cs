using UnityEngine;
using System.Runtime.CompilerServices; 

// This script will load an mobile .png file into a texture.
public class OGLESTexLoader : MonoBehaviour {
    public Material matTest;
	/// <summary>
	/// Shared by both loaders. Each call replaces it, so it holds only the most recently loaded
	/// texture.
	/// </summary>
	public static Texture2D tex;
	

	
	void Start () {}
	
	void OnGUI () 
	{
		
   }
	
	
	// This a CPP function that is a part of our plug-in.
	//1. OGLESTexLoaderPlugin.cpp will load Texture into texure unit "texID"
	//2. texID is a GL texture id assigned to "tex2d.image"
	[MethodImpl(MethodImplOptions.InternalCall)]
    extern static void OGLLoadTexture( int texID, string imageName );

	// Load a texture from XCode Source into the named texture slot of a material.
	public static void LoadSelectedTexFromXCode(Material mat,string texName, string fileName)
	{
		tex = null;
        // The 1x1 texture only supplies a native texture ID, and the plug-in loads the image into
        // that ID.
        tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
        OGLLoadTexture(tex.GetNativeTextureID(), fileName);
        mat.SetTexture(texName, tex);
		
	}

	// Load a texture from XCode Source into a material.
	public static void LoadTexFromXCode(Material mat, string fileName)
	{
		tex = null;
       	tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
       	OGLLoadTexture(tex.GetNativeTextureID(), fileName);
       	mat.mainTexture = tex;
	}
}
