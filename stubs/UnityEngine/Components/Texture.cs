// Stand-in for the UnityEngine textures (Texture, Texture2D, RenderTexture): pixels are kept in
// memory (row 0 at the bottom, like Unity), ReadPixels copies from RenderTexture.active and
// EncodeToPNG writes a real PNG file image.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		private Color32[] pixels;

		protected Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; }
		public int height { get; }

		internal Color32[] Pixels => pixels ??= new Color32[width * height];
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// The depth argument is ignored and no depth buffer is kept, only colour pixels, whereas
		/// Unity allocates a depth buffer of that bit count.
		/// </summary>
		public RenderTexture(int width, int height, int depth) : base(width, height)
		{
		}

		public static RenderTexture active { get; set; }
	}

	public class Texture2D : Texture
	{
		private static readonly uint[] crcTable = MakeCrcTable();

		private readonly TextureFormat format;

		/// <summary>
		/// mipChain is ignored and no mip levels exist, whereas Unity builds a mip chain when it is
		/// true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height)
		{
			format = textureFormat;
		}

		// Copies the rect of the active render texture (black when reading the screen) to (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			int x0 = (int)source.x;
			int y0 = (int)source.y;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = x0 + x, sy = y0 + y, dx = destX + x, dy = destY + y;
					if (dx < 0 || dy < 0 || dx >= width || dy >= height)
					{
						continue;
					}
					bool inside = from != null && sx >= 0 && sy >= 0 && sx < from.width && sy < from.height;
					Pixels[dy * width + dx] = inside ? from.Pixels[sy * from.width + sx] : new Color32(0, 0, 0, 255);
				}
			}
		}

		public byte[] EncodeToPNG()
		{
			bool alpha = format != TextureFormat.RGB24;
			int channels = alpha ? 4 : 3;
			var raw = new MemoryStream();
			using (var zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * channels];
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						Color32 c = Pixels[y * width + x];
						int i = 1 + x * channels;
						row[i] = c.r;
						row[i + 1] = c.g;
						row[i + 2] = c.b;
						if (alpha)
						{
							row[i + 3] = c.a;
						}
					}
					zlib.Write(row, 0, row.Length);
				}
			}
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = (byte)(alpha ? 6 : 2);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", Array.Empty<byte>());
			return png.ToArray();
		}

		private static void WriteChunk(Stream png, string type, byte[] data)
		{
			var number = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			byte[] typeBytes = Encoding.ASCII.GetBytes(type);
			png.Write(typeBytes);
			png.Write(data);
			uint crc = Crc(Crc(0xFFFFFFFF, typeBytes), data) ^ 0xFFFFFFFF;
			BinaryPrimitives.WriteUInt32BigEndian(number, crc);
			png.Write(number);
		}

		private static uint Crc(uint crc, byte[] data)
		{
			foreach (byte b in data)
			{
				crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			}
			return crc;
		}

		private static uint[] MakeCrcTable()
		{
			var table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				}
				table[n] = c;
			}
			return table;
		}
	}
}
