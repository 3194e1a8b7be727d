/// <summary>
/// One channel record of a layer: the channel's id and the byte length of its data.
/// </summary>
public struct ChannelInfo
{
	public short type;
	public uint size;
}
