/*
 * Gives each listed material a texture loaded from Resources, picking the low or high resolution
 * folder by the detected device.
 */
using UnityEngine;
using System.Collections.Generic;

public class TexturesLoader : MonoBehaviour 
{
	public List<Material> materials;
	public List<string> TexturesNames;
	
	// Use this for initialization
	void Start () 
	{
		for(int i = 0; i < materials.Count; i++)
		{
			// TexturesNames[i] names the texture for materials[i], so it needs at least
			// materials.Count entries; device types not listed here leave the texture unchanged.
			switch (DeviceDetector.instance.deviceType) 
			{
	                case DeviceType.iPhone3GS:
	                case DeviceType.iPhone4:
	                case DeviceType.iPad1:
	                case DeviceType.iPad2:
	                	LoadLowResolutionTexture(materials[i], TexturesNames[i]);
	                	break;	
	                case DeviceType.iPad3:
						LoadHighResolutionTexture(materials[i], TexturesNames[i]);
						// Set again on every iteration; 4x antialiasing is applied only in this
						// branch.
						QualitySettings.antiAliasing = 4;
	                    break;
			}
		}
	}
	
	public void LoadLowResolutionTexture(Material mat, string textureName)
	{
		mat.mainTexture = Resources.Load("Textures/LowResolution/" + textureName) as Texture;
	}
	
	public void LoadHighResolutionTexture(Material mat, string textureName)
	{
		mat.mainTexture = Resources.Load("Textures/HighResolution/" + textureName) as Texture;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
