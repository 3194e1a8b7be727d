/*
 * Serializable editor options for PSD import with their defaults, saved under the asset name in
 * settingsAsset. The options include size limits of 1024 by 1024 with padding 2, layer cropping,
 * two shader names, mesh scale, a per-layer Z offset and output folders.
 */
using System;
using UnityEngine;

[Serializable]
public class PSDEditorData : ToolsSettings
{
    public static readonly string settingsAsset = "PSDSettings.asset";
    public bool scaleToCamera;
    public bool createMeshAssets;
    public bool localPosition;
    public string psdFileName = string.Empty;
    public int maxWidth = 1024;
    public int maxHeight = 1024;
    public int padding = 2;
    public bool cropLayers = true;
    public string shaderName = "2D/Zbuf/UnlitAlpha";
    public string noAlphaShaderName = "2D/Zbuf/Unlit";
    public float meshScale = 0.10f;
    public bool createMeshes = true;
    public bool updatePosition = true;
    public string cameraName = string.Empty;
    public float layerZOffset = 0.2f;
    public string atlasesPath = "Atlases";
    public string modelsPath = "Atlases/Models";
    public string newObjectHandler = string.Empty;
    public Vector3 offset = Vector3.zero;
    public bool overrideTextureFormat = true;
}
