/*
 * Holds one layer read from a PSD file. Its bounds are stored as edges: x and y are the left and
 * top, width and height the right and bottom. Pixels are kept as four bytes each, row by row.
 * ImageWidth and ImageHeight derive the size from those edges. Crop copies a sub-rectangle into a
 * new buffer and moves the edges to match.
 */
using System;
using UnityEngine;

public class LayerInfo
{
    /// <summary>
    /// Position in the file's layer list, set once by the constructor.
    /// </summary>
    private int index = -1;

    public int x;
    public int y;
    public int width;
    public int height;

    public uint extra_data;
    public uint layer_mask_data;
    public uint layer_blending_ranges_data;
    public string layer_name = string.Empty;

    public ushort channels;
    public byte[] blendsignature = new byte[4];
    public byte[] blendkey = new byte[4];
    public byte opacity;
    public byte clipping;
    public byte flags;
    public byte filler;
    public byte[] pixelData;
    public bool skipLayer;
    /// <summary>
    /// Fixed room for 24 channel records; PSDImage.Load rejects a layer that declares more.
    /// </summary>
    public ChannelInfo[] channel_info = new ChannelInfo[24];

    public LayerInfo(int _index)
    {
        index = _index;
    }

    /// <summary>
    /// Limits x to the inclusive range from a to b.
    /// </summary>
    private int Clamp(int x, int a, int b)
    {
        if (x < a)
        {
            return a;
        }
        if (x > b)
        {
            return b;
        }
        return x;
    }
    /// <summary>
    /// The crop rectangle is in document coordinates. A size of zero or less returns false and
    /// changes nothing. Otherwise the origin is clamped between the layer's left/top edge and its
    /// right/bottom edge, and the size is cut to end at that edge. For example, x 10, width 110 and
    /// a crop from 5 with width 200 gives origin 10 and width 100.
    /// </summary>
    public bool Crop(int cropX, int cropY, int cropWidth, int cropHeight)
    {
		Debug.Log("Cropping "+layer_name);

        int curW = this.ImageWidth;
        int curH = this.ImageHeight;

        if (cropWidth <= 0 || cropHeight <= 0)
        {
            return false;
        }

        cropX = Clamp(cropX, x, width);
        cropY = Clamp(cropY, y, height);

        if (cropX + cropWidth > width)
        {
            cropWidth = width - cropX;
        }

        if (cropY + cropHeight > height)
        {
            cropHeight = height - cropY;
        }

        byte[] croppedData = null;
        // A rectangle squeezed to nothing leaves pixelData null and the size zero, and the method
        // still returns true.
        if ((cropWidth == 0) || (cropHeight == 0))
        {
            cropWidth = cropHeight = 0;
        }
        else
        {
            croppedData = new byte[cropWidth * cropHeight * 4];

            int src_y, cropped_x, cropped_y;

            cropped_y = 0;
            // Source indices are relative to the layer's own origin, hence subtracting this.x and
            // this.y; each pixel copies all four of its bytes.
            for (src_y = cropY - this.y; cropped_y < cropHeight; cropped_y++, src_y++)
            {
                int src_x;

				cropped_x = 0;
                for (src_x = cropX - this.x; cropped_x < cropWidth; cropped_x++, src_x++)
                {
					if (src_x >= curW) Debug.Log("xError at x="+src_x+", y="+src_y);
					if (src_y >= curH) Debug.Log("yError at x="+src_x+", y="+src_y);
                    int cur_pos = src_y*curW + src_x;

                    int cropped_pos = cropped_y*cropWidth + cropped_x;
                    croppedData[4*cropped_pos + 0] = pixelData[4*cur_pos + 0];
                    croppedData[4*cropped_pos + 1] = pixelData[4*cur_pos + 1];
                    croppedData[4*cropped_pos + 2] = pixelData[4*cur_pos + 2];
                    croppedData[4*cropped_pos + 3] = pixelData[4*cur_pos + 3];

                    
                }
            }
        }

        // Because the edges are right and bottom, width and height become the size plus the new
        // origin: origin 10 with crop width 100 stores width 110.
        this.x = cropX;
        this.y = cropY;
        this.width = cropWidth + x;
        this.height = cropHeight + y;
        this.pixelData = croppedData;
        return true;
    }
    public override string ToString()
    {
        return Name;
    }

    public int Index
    {
        get { return index; }
    }

    /// <summary>
    /// Right edge minus left edge: x 10 with width 110 gives 100.
    /// </summary>
    public int ImageWidth
    {
        get { return (this.width - this.x); }
    }

    public int ImageHeight
    {
        get { return (this.height - this.y); }
    }

    public byte [] Image
    {
        get { return pixelData; }
    }

    public string Name
    {
        get { return layer_name; }
    }
}
