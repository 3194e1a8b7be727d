/*
 * Builds a small layered image file in memory, writes it to a temporary path and checks how
 * PSDImage reads it. Big writes big-endian integers. Record writes one layer record, and Make
 * assembles the header, the two layer records and their channel data. The byte values are chosen
 * so each pixel's channel shows up in the result. xUnit creates a new instance for each test, so
 * each test gets its own file path, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

// A small layered image file, made here, read with raw and RLE channels.
public class PsdTests : IDisposable
{
	readonly string path = Path.Combine(Path.GetTempPath(), "psdtest-" + Guid.NewGuid() + ".psd");

	public PsdTests()
	{
		// Runs in the constructor, so it happens before each test.
		StandIns.Reset();
	}

	public void Dispose()
	{
		File.Delete(path);
	}

	/// <summary>
	/// Writes size bytes, most significant first. For example, Big(b, 258, 2) adds 1, 2, and Big(b,
	/// -2, 2) adds 255, 254.
	/// </summary>
	static void Big(List<byte> b, long value, int size)
	{
		for (int i = size - 1; i >= 0; i--)
			b.Add((byte)(value >> (8 * i)));
	}

	/// <summary>
	/// Channel types in the order alpha (-1), red, green, blue.
	/// </summary>
	static readonly int[] Argb = { -1, 0, 1, 2 };

	/// <summary>A layer record; a channel of type -2 (a mask) holds one raw byte.</summary>
	static void Record(List<byte> b, int top, int left, int bottom, int right, string name, int[] types, int channelSize)
	{
		Big(b, top, 4); Big(b, left, 4); Big(b, bottom, 4); Big(b, right, 4);
		Big(b, types.Length, 2);
		foreach (int type in types)
		{
			Big(b, type, 2);
			// Bytes per channel: the mask is a 2-byte compression code plus one byte, and bg's 6
			// is a 2-byte code plus four raw pixels.
			Big(b, type == -2 ? 3 : channelSize, 4);
		}
		b.AddRange(Encoding.ASCII.GetBytes("8BIMnorm"));
		// Opacity 255, followed by the clipping, flags and filler bytes.
		b.AddRange(new byte[] { 255, 0, 0, 0 });
		// The name is stored as a length byte followed by its characters, padded to a multiple of
		// 4. "bg" takes 3 bytes and pads to 4, and "logo" takes 5 and pads to 8.
		int padded = name.Length + 1;
		while (padded % 4 != 0) padded++;
		// The 8 counts the two empty length fields written next, for the mask data and the
		// blending ranges.
		Big(b, 8 + padded, 4);
		Big(b, 0, 4);
		Big(b, 0, 4);
		b.Add((byte)name.Length);
		b.AddRange(Encoding.ASCII.GetBytes(name));
		for (int i = name.Length + 1; i < padded; i++) b.Add(0);
	}

	/// <summary>"bg": 2x2 raw channels, a mask among them; "logo": 3x2 at (1,1), RLE rows. Data follows the types.</summary>
	byte[] Make(int bitsPerChannel = 8, string signature = "8BPS", int[] bgTypes = null, int[] logoTypes = null)
	{
		bgTypes = bgTypes ?? Argb;
		logoTypes = logoTypes ?? Argb;
		List<byte> b = new List<byte>();
		b.AddRange(Encoding.ASCII.GetBytes(signature));
		// Version 1, six reserved bytes, three channels, then a 4x4 size, the bit depth and colour
		// mode 3.
		Big(b, 1, 2); b.AddRange(new byte[6]); Big(b, 3, 2);
		Big(b, 4, 4); Big(b, 4, 4); Big(b, bitsPerChannel, 2); Big(b, 3, 2);
		Big(b, 0, 4);
		Big(b, 2, 4); b.AddRange(new byte[] { 9, 9 });
		List<byte> layers = new List<byte>();
		// A layer count of -2 records two layers as a negative count.
		Big(layers, -2, 2);
		Record(layers, 0, 0, 2, 2, "bg", bgTypes, 6);
		Record(layers, 1, 1, 3, 4, "logo", logoTypes, 10);
		foreach (int type in bgTypes)
		{
			// c runs 0 to 3 for alpha, red, green and blue. A raw pixel p of channel c is 10c + p,
			// so pixel 1 becomes alpha 1, red 11, green 21, blue 31.
			int c = type + 1;
			Big(layers, 0, 2);
			// The mask channel gets the single byte 7, which is never expected in any pixel.
			if (c < 0) { layers.Add(7); continue; }
			for (int p = 0; p < 4; p++) layers.Add((byte)(10 * c + p));
		}
		foreach (int type in logoTypes)
		{
			int c = type + 1;
			Big(layers, 1, 2);
			// RLE (compression 1) stores the row byte counts 4 and 2 first. Row 0 has header 2, so
			// three literal bytes follow. Row 1 has 0xFE, a run of three copies of 200 + c.
			Big(layers, 4, 2); Big(layers, 2, 2);
			layers.AddRange(new byte[] { 2, (byte)(100 + c), (byte)(110 + c), (byte)(120 + c) });
			layers.AddRange(new byte[] { 0xFE, (byte)(200 + c) });
		}
		// The outer section length includes the 4-byte layer-info length written next.
		Big(b, layers.Count + 4, 4);
		Big(b, layers.Count, 4);
		b.AddRange(layers);
		return b.ToArray();
	}

	PSDImage Load(byte[] bytes)
	{
		File.WriteAllBytes(path, bytes);
		PSDImage image = new PSDImage();
		Assert.True(image.Load(path));
		return image;
	}

	[Fact]
	public void RawAndRleChannelsBecomeBlueGreenRedAlphaPixels()
	{
		PSDImage image = Load(Make());

		Assert.Equal(4u, image.Width);
		Assert.Equal(new[] { "bg", "logo" }, Array.ConvertAll(image.Layers, l => l.Name));
		LayerInfo bg = image.Layers[0];
		Assert.Equal(2, bg.ImageWidth);
		// Pixel 1 of bg: alpha 1, red 11, green 21, blue 31.
		Assert.Equal(new byte[] { 31, 21, 11, 1 }, bg.pixelData[4..8]);
		LayerInfo logo = image.Layers[1];
		Assert.Equal(3, logo.ImageWidth);
		Assert.Equal(2, logo.ImageHeight);
		// Row 0 literal, row 1 a run of three.
		Assert.Equal(new byte[] { 113, 112, 111, 110 }, logo.pixelData[4..8]);
		// Bytes 20 to 24 are pixel 5, the last pixel of row 1, from the run.
		Assert.Equal(new byte[] { 203, 202, 201, 200 }, logo.pixelData[20..24]);
	}

	[Fact]
	public void ChannelsAreReadByTheirDeclaredCountAndType()
	{
		// bg: five channels, the last a mask; logo: three, with no transparency.
		PSDImage image = Load(Make(bgTypes: new[] { -1, 0, 1, 2, -2 }, logoTypes: new[] { 0, 1, 2 }));

		// The extra mask channel in bg does not change its pixels.
		Assert.Equal(new byte[] { 31, 21, 11, 1 }, image.Layers[0].pixelData[4..8]);
		// Without an alpha channel, alpha is filled with 255.
		Assert.Equal(new byte[] { 113, 112, 111, 255 }, image.Layers[1].pixelData[4..8]);
		Assert.Equal(new byte[] { 203, 202, 201, 255 }, image.Layers[1].pixelData[20..24]);
	}

	[Fact]
	public void WrongFilesAreRefused()
	{
		PSDImage image = new PSDImage();
		// The path has not been written yet, so the first load fails on the missing file.
		Assert.False(image.Load(path));
		File.WriteAllBytes(path, Make(signature: "GIF8"));
		Assert.False(image.Load(path));
		File.WriteAllBytes(path, Make(bitsPerChannel: 16));
		Assert.False(image.Load(path));
		Assert.Null(image.Layers);
	}

	[Fact]
	public void SelectLayersKeepsImportedAndUnknownLayers()
	{
		PSDImage image = Load(Make());
		PSDLayerImportSettings settings = new PSDLayerImportSettings();
		settings["bg"] = new PSDLayerSettings { import = false };

		image.SelectLayers(settings);

		// bg is marked not to import and is dropped. logo had no entry, so it is kept and gets an
		// entry with import on.
		Assert.Equal("logo", Assert.Single(image.Layers).Name);
		Assert.True(settings["logo"].import);
		Assert.Equal(2, settings.layers.Count);
	}

	[Fact]
	public void CropCutsToTheRectangleClampedToTheLayer()
	{
		LayerInfo logo = Load(Make()).Layers[1];

		// A zero-width rectangle is refused.
		Assert.False(logo.Crop(0, 0, 0, 5));
		Assert.True(logo.Crop(2, 1, 5, 1));

		Assert.Equal(new[] { 2, 1, 4, 2 }, new[] { logo.x, logo.y, logo.width, logo.height });
		// The clamped region is the two pixels of row 0 starting at the layer's second column, 8
		// bytes in all.
		Assert.Equal(8, logo.pixelData.Length);
		Assert.Equal(new byte[] { 113, 112, 111, 110 }, logo.pixelData[0..4]);
		// A rectangle wholly outside the layer succeeds but leaves no pixel data.
		Assert.True(logo.Crop(10, 10, 1, 1));
		Assert.Null(logo.pixelData);
	}
}
