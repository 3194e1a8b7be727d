/// <summary>
/// Whether ButtonManager serves the first raycast hit only or every button hit.
/// </summary>
public enum ReadType
{
	OnlyFirstHit,
	AllHitedObjects
}
