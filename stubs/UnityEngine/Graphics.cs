// Stand-in for Unity's textures, sprites, materials, renderers and immediate-mode GUI: state only, nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGBA32 = 4
	}

	public class Texture : Object
	{
		public int width { get; set; }

		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		Color32[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D (int width, int height, TextureFormat textureFormat, bool mipChain) : this (width, height) {}

		public void SetPixel (int x, int y, Color color)
		{
			if (pixels == null || pixels.Length != width * height)
				pixels = new Color32[width * height];
			// Coordinates are not clamped or wrapped by wrap mode as in Unity: an x past the width
			// lands in the next row, and a point outside the array throws.
			pixels [y * width + x] = color;
		}

		public void Apply () {}

		// Reads the size of a PNG or JPEG image; pixels are not decoded.
		public bool LoadImage (byte[] data)
		{
			if (data.Length >= 24 && data [0] == 0x89 && data [1] == 'P' && data [2] == 'N' && data [3] == 'G') {
				width = data [16] << 24 | data [17] << 16 | data [18] << 8 | data [19];
				height = data [20] << 24 | data [21] << 16 | data [22] << 8 | data [23];
				pixels = null;
				return true;
			}
			for (int i = 2; data.Length > 3 && data [0] == 0xFF && data [1] == 0xD8 && i + 8 < data.Length && data [i] == 0xFF; i += 2 + (data [i + 2] << 8 | data [i + 3])) {
				int marker = data [i + 1];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
					height = data [i + 5] << 8 | data [i + 6];
					width = data [i + 7] << 8 | data [i + 8];
					pixels = null;
					return true;
				}
			}
			return false;
		}

		public byte[] EncodeToPNG ()
		{
			var raw = new MemoryStream ();
			for (int y = height - 1; y >= 0; y--) {
				raw.WriteByte (0);
				for (int x = 0; x < width; x++) {
					// Texels that were never set, as after LoadImage, are written as transparent
					// black; Unity encodes the texture's actual pixels.
					Color32 c = pixels == null ? new Color32 () : pixels [y * width + x];
					raw.Write (new[] { c.r, c.g, c.b, c.a }, 0, 4);
				}
			}
			byte[] scanlines = raw.ToArray ();
			var zlib = new MemoryStream ();
			zlib.Write (new byte[] { 0x78, 0x01 }, 0, 2);
			using (var deflate = new DeflateStream (zlib, CompressionMode.Compress, true))
				deflate.Write (scanlines, 0, scanlines.Length);
			uint a = 1, b = 0;
			foreach (byte s in scanlines) {
				a = (a + s) % 65521;
				b = (b + a) % 65521;
			}
			zlib.Write (BigEndian (b << 16 | a), 0, 4);
			var png = new MemoryStream ();
			png.Write (new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			var header = new MemoryStream ();
			header.Write (BigEndian ((uint)width), 0, 4);
			header.Write (BigEndian ((uint)height), 0, 4);
			header.Write (new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk (png, "IHDR", header.ToArray ());
			Chunk (png, "IDAT", zlib.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static byte[] BigEndian (uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk (Stream png, string type, byte[] content)
		{
			byte[] body = new byte[4 + content.Length];
			for (int i = 0; i < 4; i++)
				body [i] = (byte)type [i];
			content.CopyTo (body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in body) {
				crc ^= x;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ crc >> 1 : crc >> 1;
			}
			png.Write (BigEndian ((uint)content.Length), 0, 4);
			png.Write (body, 0, body.Length);
			png.Write (BigEndian (~crc), 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;

		public Shader shader { get; set; }

		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		/// <summary>
		/// This is always an empty box at the origin; Unity gives the renderer's world-space
		/// bounds.
		/// </summary>
		public Bounds bounds { get { return new Bounds (); } }

		public Material[] materials { get; set; } = new[] { new Material () };

		public Material material { get { return materials [0]; } set { materials = new[] { value }; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle () {}

		public GUIStyle (GUIStyle other)
		{
			fontSize = other.fontSize;
			fixedHeight = other.fixedHeight;
			richText = other.richText;
			fontStyle = other.fontStyle;
			normal.textColor = other.normal.textColor;
		}

		public int fontSize { get; set; }

		public float fixedHeight { get; set; }

		public bool richText { get; set; }

		public FontStyle fontStyle { get; set; }

		public GUIStyleState normal { get; set; } = new GUIStyleState ();
	}

	public class GUISkin
	{
		public GUIStyle label { get; set; } = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin ();

		public static Color color { get; set; } = Color.white;

		public static int depth { get; set; }

		public static void DrawTexture (Rect position, Texture image) {}

		public static void Label (Rect position, GUIContent content, GUIStyle style) {}
	}

	public enum EventType
	{
		Layout,
		Repaint
	}

	/// The frame loop calls OnGUI once a frame, to draw, so the current event is always a repaint.
	public class Event
	{
		public static Event current { get; } = new Event ();

		public EventType type { get { return EventType.Repaint; } }
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// Width is half the font size per character, so 10 characters at size 20 give 100, and
		/// height is the style's fixedHeight; Unity measures the text with the style's font.
		/// </summary>
		public static Rect GetRect (GUIContent content, GUIStyle style) { return new Rect (0, 0, content.text.Length * style.fontSize / 2f, style.fixedHeight); }
	}
}
