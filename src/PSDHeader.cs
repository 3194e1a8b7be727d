/*
 * Fields of a PSD header in the order PSDImage.Load reads them. IsSignatureValid is true only for
 * four bytes spelling 8BPS, and false for null or any other length.
 */
using UnityEngine;

internal class PSDHeader
{
    public byte[] signature = new byte[4];
    public ushort version;
    public byte[] reserved = new byte[6];
    public ushort channels;
    public uint height;
    public uint width;
    public ushort bpp;
    public ushort mode;
    public bool IsSignatureValid
    {
        get
        {
            if (signature != null && signature.Length == 4)
            {
                return signature[0] == '8' && signature[1] == 'B' && signature[2] == 'P' && signature[3] == 'S';
            }
            return false;
        }
    }
}
