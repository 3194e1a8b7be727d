/// <summary>
/// Off comes first, so a new KickBall reads no touches until a stage is loaded.
/// </summary>
public enum KickState
{
	Off,
	WaitForKick,
	ReadTouch,
	Kick
}
