using System;

/// <summary>
/// Base of the import settings that are saved as assets.
/// </summary>
[Serializable]
public class ToolsSettings
{
}
