/*
 * Serializable texture import options with their defaults, saved under the asset name in
 * settingsAsset.
 */
using System;
using UnityEngine;

[Serializable]
public class PSDTextureSettings : ToolsSettings
{
	public static readonly string settingsAsset = "PSDTexSettings.asset";
	
	public bool maximizeTextureSize = false;

    public string psdFileName = string.Empty;
    public int maxWidth = 1024;
    public int maxHeight = 1024;
    public bool cropLayers = true;
	public string texturesPath = "PsdTextures";
	public bool useNP2Textures = true;
}
