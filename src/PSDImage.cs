/*
 * Loads a PSD file into LayerInfo objects whose pixels are interleaved four bytes each. Load reads
 * the header through PSDReader and rejects anything other than 8-bit RGB with 3 to 5 channels. It
 * skips the color mode and image resource sections and reads every layer record. Then it reads
 * each layer's channel images in the same order and merges them into pixels. fileName is cleared
 * first, and layers and fileName are set only on success. SelectLayers can afterwards filter the
 * layers through per-name settings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/*  From http://www.adobe.com/devnet-apps/photoshop/fileformatashtml */

public class PSDImage
{
    LayerInfo[] layers;
    PSDHeader header;
    string fileName;

    public PSDImage()
    {
    }

    /// <summary>
    /// Smallest power of two not below v: 100 gives 128, 128 gives 128, and 0 or 1 give 1.
    /// </summary>
    private uint GetPower2(uint v)
    {
        uint power;
        for (power = 1; power < v; power *= 2)
        {
        }
        return power;
    }
    private void FillMemory(byte[] data, byte v)
    {
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = v;
        }
    }
    /// <summary>
    /// Decodes PackBits run-length data starting at offset into width*height bytes. Each header
    /// byte is read as signed. Values 0 to 127 copy the next n+1 bytes, -1 to -127 repeat the next
    /// byte 1-n times, and -128 is skipped. Decoding stops when the output is full or the input
    /// runs out, and any bytes not filled stay zero.
    /// </summary>
    private byte[] DecompressPSD(byte[] input, int offset, int width, int height)
    {
        long bytesToDecode = width*height;
        int n, idx;
        byte aux;
        int dst=0;

        byte[] dstData = new byte[bytesToDecode];
    
        while (bytesToDecode > 0 && offset < input.Length)
        {
            n = input[offset++];

            // Converts the unsigned byte to its signed value: 254 becomes -2.
            if (n >= 128)
            {
                n -= 256;
            }

            if (n < 0)
            {
                if (n == -128)
                {
                    continue;
                }

                // Turns the negative header into a repeat count: -2 gives 3 copies.
                n = -n + 1;
                if (offset >= input.Length)
                {
                    break;
                }
                aux = input[offset++];

                // Both copy loops stop when the output is full, so a run longer than the space
                // left is cut short.
                for (; n > 0 && bytesToDecode > 0; n--)
                {
                    dstData[dst++] = aux;
                    bytesToDecode--;
                }
            }
            else
            {
                n = n + 1;

                for (idx=n; idx > 0 && bytesToDecode > 0 && offset < input.Length; idx--)
                {
                    aux = input[offset++];
                    dstData[dst++] = aux;
                    bytesToDecode--;
                }
            }
        }

        return dstData;
    }
    /// <summary>
    /// Returns true only when the whole file parsed; all multi-byte values come through PSDReader
    /// as big-endian. A file that cannot be opened gives false, because the open exception is
    /// swallowed.
    /// </summary>
    public bool Load(string psdFileName)
    {
        short layer_count = 0;
        uint bytes;
        uint length;

        fileName = string.Empty;

        PSDReader reader = null;
        try
        {
            reader = new PSDReader(File.Open(psdFileName, FileMode.Open));
        }
        catch
        {
            reader = null;
        }

        if (reader != null)
        {
            header = new PSDHeader();
            LayerInfo[] local_layers = null;

            header.signature = reader.ReadBytes(4);
            if (!header.IsSignatureValid)
            {
                reader.Close();
                return false;
            }
            header.version = reader.ReadUInt16();
            header.reserved = reader.ReadBytes(6);
            header.channels = reader.ReadUInt16();
            // Only 3 to 5 image channels are accepted, and the checks below also require 8 bits
            // per channel and RGB mode.
            if (header.channels < 3 || header.channels > 5)
            {
                reader.Close();
                return false;
            }
            header.height = reader.ReadUInt32();
            header.width = reader.ReadUInt32();
            header.bpp = reader.ReadUInt16();
            if (header.bpp != 8)
            {
                reader.Close();
                return false;
            }
            header.mode = reader.ReadUInt16(); 
            if (header.mode != (ushort)PSDColourMode.RGB)
            {
                reader.Close();
                return false;
            }

            /* color mode data */
            bytes = reader.ReadUInt32();
            // Each of these sections starts with its length, so its content is skipped by seeking
            // past that many bytes.
            reader.Seek(bytes, SeekOrigin.Current);

            /* image resources */	
            bytes = reader.ReadUInt32();
            reader.Seek(bytes, SeekOrigin.Current);

            /* layer and mask information */
            length = reader.ReadUInt32();
            if (length > 0)
            {
                /* layer info */
                reader.ReadUInt32(); /* length */
                // The count's sign is dropped, so -3 reads as 3 layers; a missing layer section or
                // a zero count rejects the file.
                layer_count = Math.Abs(reader.ReadInt16());
                if (layer_count <= 0)
                {
                    reader.Close();
                    return false;
                }
                local_layers = new LayerInfo[layer_count];
            }
            else
            {
                reader.Close();
                return false;
            }	

            LayerInfo curInfo = null;
            for (int i = 0; i < layer_count; i++)
            {	
                curInfo = new LayerInfo(i);
                local_layers[i] = curInfo;
                // Record bounds come as top, left, bottom, right and are stored in y, x, height,
                // width, which LayerInfo treats as edges.
                curInfo.y = reader.ReadInt32();
                curInfo.x = reader.ReadInt32();
                curInfo.height = (int) reader.ReadUInt32();
                curInfo.width = (int) reader.ReadUInt32();
                long layerWidth = (long)curInfo.width - curInfo.x;
                long layerHeight = (long)curInfo.height - curInfo.y;
                // Rejects inverted bounds and any layer whose four-bytes-per-pixel buffer would
                // pass int.MaxValue. The products use long, so the check itself cannot overflow.
                if (layerWidth < 0 || layerHeight < 0 || layerWidth * layerHeight > int.MaxValue / 4)
                {
                    reader.Close();
                    return false;
                }
                curInfo.channels = reader.ReadUInt16();
                // More channels than the 24 slots in channel_info would index past the array.
                if (curInfo.channels > curInfo.channel_info.Length)
                {
                    reader.Close();
                    return false;
                }
                for (int c = 0; c < curInfo.channels; c++)
                {
                    curInfo.channel_info[c].type = reader.ReadInt16();
                    curInfo.channel_info[c].size = reader.ReadUInt32();
                }
                curInfo.blendsignature = reader.ReadBytes(4);
                curInfo.blendkey = reader.ReadBytes(4);
                curInfo.opacity = reader.ReadByte();
                curInfo.clipping = reader.ReadByte();
                curInfo.flags = reader.ReadByte();
                curInfo.filler = reader.ReadByte();

                curInfo.extra_data = reader.ReadUInt32();
				// extra_data is the length of what follows it. Remembering this position lets the
				// reader land exactly after that block, whatever the mask, blending-range and name
				// reads consumed.
				long extraDataStart = reader.BaseStream.Position;
                curInfo.layer_mask_data = reader.ReadUInt32();
                reader.Seek(curInfo.layer_mask_data, SeekOrigin.Current);
                curInfo.layer_blending_ranges_data = reader.ReadUInt32();
                reader.Seek(curInfo.layer_blending_ranges_data, SeekOrigin.Current);
                // The name is a length-prefixed string padded as PSDReader.ReadString describes.
                curInfo.layer_name = reader.ReadString();
                reader.Seek(extraDataStart, SeekOrigin.Begin);
                reader.Seek(curInfo.extra_data, SeekOrigin.Current);
            }

            // Channel image data follows all layer records, in the same layer order and channel
            // order.
            for (int l = 0; l < layer_count; l++)
            {
                curInfo = local_layers[l];
                int curinfoWidth = curInfo.ImageWidth;
                int curinfoHeight = curInfo.ImageHeight;
                int curInfoPixels = curinfoWidth * curinfoHeight;

                // Each declared channel goes where its type says: -1 alpha, 0 red, 1 green, 2 blue.
                // Others, such as a mask, are skipped by their size; with no alpha channel the
                // layer is opaque.
                byte[][] channelData = { null, new byte[0], new byte[0], new byte[0] };
                for (int c = 0; c < curInfo.channels; c++)
                {
                    int type = curInfo.channel_info[c].type;
                    if (type < -1 || type > 2)
                        reader.Seek(curInfo.channel_info[c].size, SeekOrigin.Current);
                    else
                        channelData[type + 1] = ReadLayerChannelData(reader, curinfoWidth, curinfoHeight);
                }
                // Without an alpha channel, the layer is given a fully opaque alpha of 255 per
                // pixel.
                if (channelData[0] == null)
                {
                    channelData[0] = new byte[curInfoPixels];
                    FillMemory(channelData[0], 255);
                }
                byte[] alphaData = channelData[0];
                byte[] redData = channelData[1];
                byte[] greenData = channelData[2];
                byte[] blueData = channelData[3];

				// Layers with no area keep pixelData null.
				if(curinfoWidth>0 && curinfoHeight>0){
                    // A color channel that was never declared stays an empty array, and raw data
                    // cut short gives a short array. Either case fails the load here instead of
                    // reading past the end.
                    if (alphaData.Length < curInfoPixels || redData.Length < curInfoPixels ||
                        greenData.Length < curInfoPixels || blueData.Length < curInfoPixels)
                    {
                        reader.Close();
                        return false;
                    }
                    curInfo.pixelData = new byte[4 * curInfoPixels];

                    for (uint pixel = 0; pixel < curInfoPixels; pixel++)
                    {
                        const uint numChannels = 4;
                        const uint ALPHA_CHANNEL = 3;
                        const uint RED_CHANNEL = 2;
                        const uint GREEN_CHANNEL = 1;
                        const uint BLUE_CHANNEL = 0;

                        // Bytes per pixel come out in blue, green, red, alpha order.
                        curInfo.pixelData[numChannels * pixel + ALPHA_CHANNEL] = alphaData[pixel];
                        curInfo.pixelData[numChannels * pixel + RED_CHANNEL] = redData[pixel];
                        curInfo.pixelData[numChannels * pixel + GREEN_CHANNEL]     = greenData[pixel];
                        curInfo.pixelData[numChannels * pixel + BLUE_CHANNEL]      = blueData[pixel];
                    }
                }
            }

            // The reader is closed and the results published only after every layer has been
            // merged.
            reader.Close();
            layers = local_layers;
            fileName = psdFileName;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Keeps, in file order, the layers whose settings have import set, and needs a successful Load
    /// first. Looking up a name with no settings adds a default entry to layersToImport, which
    /// imports. Layers that share a name share one entry. A null argument keeps all layers.
    /// </summary>
    public void SelectLayers(PSDLayerImportSettings layersToImport)
    {
        if(layersToImport == null)
        {
            Debug.LogWarning("SelectLayers: All layers will be imported.");
            return;
        }
        List<LayerInfo> newLayers = new List<LayerInfo>();
        for(int i=0; i<layers.Length; i++)
        {
			PSDLayerSettings curSetting = layersToImport[layers[i].Name];
			if(curSetting.import){
				newLayers.Add(layers[i]);
			}
			
        }
        layers = newLayers.ToArray();
    }

    /// <summary>
    /// Reads one channel image, which starts with a 16-bit compression code. For RLE, one 16-bit
    /// byte count per row follows, and their sum is how many compressed bytes to read. For example,
    /// 3 rows of 10, 12 and 8 bytes read 30 bytes that decode to width*3. Any other code reads
    /// width*height raw bytes.
    /// </summary>
    private byte[] ReadLayerChannelData(PSDReader file, int layerWidth, int layerHeight)
    {
        ushort compression_type = file.ReadUInt16();
        uint compressed_bytes = 0;
        ushort bytes_per_line = 0;
        byte[] data;
        if (compression_type == (ushort)PSDCompression.RLECompressed)
        {
            for (int lines = 0; lines < layerHeight; lines++)
            {
				bytes_per_line = file.ReadUInt16();
                compressed_bytes += bytes_per_line;
            }
			byte [] src = file.ReadBytes((int) compressed_bytes);
			data = DecompressPSD(src,0,layerWidth,layerHeight);
        }
        else
        {
            data = file.ReadBytes(layerWidth*layerHeight);
        }
        return data;
    }

    /// <summary>
    /// Null until a Load succeeds.
    /// </summary>
    public LayerInfo[] Layers
    {
        get { return layers; }
    }

    public string FileName
    {
        get { return fileName; }
    }

    /// <summary>
    /// 0 until Load has created a header.
    /// </summary>
    public uint Width
    {
        get { return header != null ? header.width : 0; }
    }

    public uint Height
    {
        get { return header != null ? header.height : 0; }
    }
}
