/*
 * A BinaryReader for PSD files, which store numbers big-endian. Each numeric override reads as the
 * base reader does, then reverses the bytes on a little-endian host. The class also adds Seek on
 * the underlying stream and a reader for the padded names in layer records.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

internal class PSDReader : BinaryReader
{
    public PSDReader(Stream stream):base(stream)
    {

    }
    
    /// <summary>
    /// HostToNetworkOrder leaves a value unchanged only on a big-endian host, so this is true on
    /// little-endian hosts.
    /// </summary>
    static bool shouldSwap = !(IPAddress.HostToNetworkOrder(0x1234) == 0x1234);
    /// <summary>
    /// Returns a reversed copy when swapping and the same array otherwise.
    /// </summary>
    private byte[] SwapOrder(byte[] bytes)
    {
        if (shouldSwap)
        {
            byte[] newBytes = new byte[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                newBytes[i] = bytes[bytes.Length - i - 1];
            }
            return newBytes;
        }
        else
        {
            return bytes;
        }
    }
    public override short ReadInt16()
    {
        // On a little-endian host, file bytes 01 02 are read as 0x0201; reversing them yields
        // 0x0102, the big-endian value.
        short val = base.ReadInt16();
        byte[] converted = SwapOrder(BitConverter.GetBytes(val));
        return BitConverter.ToInt16(converted, 0);
    }
    public override int ReadInt32()
    {
        int val = base.ReadInt32();
        byte[] converted = SwapOrder(BitConverter.GetBytes(val));
        return BitConverter.ToInt32(converted, 0);
    }

	public override float ReadSingle()
	{
        float val = base.ReadSingle();
        byte[] converted = SwapOrder(BitConverter.GetBytes(val));
        return BitConverter.ToSingle(converted, 0);
	}
	
    public override ushort ReadUInt16()
    {
        ushort val = base.ReadUInt16();
        byte[] converted = SwapOrder(BitConverter.GetBytes(val));
        return BitConverter.ToUInt16(converted, 0);
    }
    public override uint ReadUInt32()
    {
        uint val = base.ReadUInt32();
        byte[] converted = SwapOrder(BitConverter.GetBytes(val));
        return BitConverter.ToUInt32(converted, 0);
    }
    public long Seek(long offset, SeekOrigin origin)
    {
		return BaseStream.Seek(offset, origin);
    }
    /// <summary>
    /// Reads a length byte, then the name, raising the count so the length byte and name together
    /// fill a multiple of 4: length 5 reads 7 more bytes, for 8 in all. Zero bytes are dropped, and
    /// each byte becomes one char.
    /// </summary>
    public override string ReadString()
    {
        string name = string.Empty;
        byte length = ReadByte();
        if (length > 0)
        {
            int l = length;
            while (((l + 1) % 4) != 0) l++;
            for (int i = 0; i < l; i++)
            {
                char ch = (char)ReadByte();
                if (ch != 0)
                {
                    name += ch;
                }
            }
        }
        return name;
    }
}
