/*
 * Per-layer import choices looked up by layer name. The indexer's get returns the first entry with
 * that name. When there is none, it adds one with import, alpha and updatePosition set to true, so
 * reading also adds. The setter replaces the first entry with the name or appends. Null entries in
 * the list are skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PSDLayerImportSettings : ToolsSettings
{
	public List<PSDLayerSettings> layers = new List<PSDLayerSettings>();
	public PSDLayerImportSettings()
	{
		
	}
	
	public PSDLayerSettings this[string name]
	{
		get
		{
			return GetLayer(name);
		}
		set
		{
			SetLayer(name,value);
		}
	}
	
	public PSDLayerSettings GetLayer(string layerName)
	{
		for(int i=0;i<layers.Count;i++)
		{
			var layer = layers[i];
			if(layer!=null)
			{
				if(layer.name == layerName)
				{
					return layer;
				}
			}

		}
		//will create 
		PSDLayerSettings newLayer = new PSDLayerSettings(layerName);
		layers.Add(newLayer);
		return newLayer;
	}
	/// <summary>
	/// Renames setting to layerName before storing it; both paths return null.
	/// </summary>
	public PSDLayerSettings SetLayer(string layerName, PSDLayerSettings setting)
	{
		setting.name = layerName;
		for(int i=0;i<layers.Count;i++)
		{
			var layer = layers[i];
			if(layer!=null)
			{
				if(layer.name == layerName)
				{
					layers[i] = setting;
					return null;
				}
			}
		}
		layers.Add(setting);

		return null;
	}
}


[Serializable]
public class PSDLayerSettings
{
	public string name;
	public bool import;
	public bool alpha;
	public bool updatePosition;
	/// <summary>
	/// Leaves name null and all flags false.
	/// </summary>
	public PSDLayerSettings()
	{
		
	}
	public PSDLayerSettings(string n)
	{
		name = n;
		import = true;
		alpha = true;
		updatePosition = true;
	}
}
