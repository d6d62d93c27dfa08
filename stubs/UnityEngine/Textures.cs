// Stand-in for the Unity engine (UnityEngine): Texture, Texture2D with real pixels (PNG/JPG through System.Drawing),
// RenderTexture, Sprite, TextAsset, Material and Shader (these two only hold their properties).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		BGRA32 = 14
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1,
		Mirror = 2,
		MirrorOnce = 3
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		ARGBHalf = 2,
		Default = 7
	}

	public enum RenderTextureReadWrite
	{
		Default = 0,
		Linear = 1,
		sRGB = 2
	}

	public enum SpriteMeshType
	{
		FullRect = 0,
		Tight = 1
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get { return wrapModeU; } set { wrapModeU = value; wrapModeV = value; } }
		public TextureWrapMode wrapModeU { get; set; }
		public TextureWrapMode wrapModeV { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		internal Color32[] m_Pixels;
		TextureFormat m_Format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			m_Width = Math.Max(0, width);
			m_Height = Math.Max(0, height);
			m_Format = textureFormat;
			m_Pixels = new Color32[m_Width * m_Height];
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(205, 205, 205, 255);
		}

		public TextureFormat format { get { return m_Format; } }
		public override int width { get { return m_Width; } set { throw new UnityException("Texture2D.width is read-only; use Resize"); } }
		public override int height { get { return m_Height; } set { throw new UnityException("Texture2D.height is read-only; use Resize"); } }

		static Texture2D s_White;
		public static Texture2D whiteTexture { get { return s_White ?? (s_White = Filled(new Color32(255, 255, 255, 255))); } }

		static Texture2D Filled(Color32 c)
		{
			Texture2D t = new Texture2D(4, 4);
			for (int i = 0; i < t.m_Pixels.Length; i++) t.m_Pixels[i] = c;
			return t;
		}

		int Index(int x, int y)
		{
			if (wrapModeU == TextureWrapMode.Repeat) x = ((x % m_Width) + m_Width) % m_Width; else x = Mathf.Clamp(x, 0, m_Width - 1);
			if (wrapModeV == TextureWrapMode.Repeat) y = ((y % m_Height) + m_Height) % m_Height; else y = Mathf.Clamp(y, 0, m_Height - 1);
			return y * m_Width + x;
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			return m_Pixels[Index(x, y)];
		}

		public Color GetPixelBilinear(float u, float v)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			float fx = u * m_Width - 0.5f, fy = v * m_Height - 0.5f;
			int x0 = Mathf.FloorToInt(fx), y0 = Mathf.FloorToInt(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Color.LerpUnclamped(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Color.LerpUnclamped(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Color.LerpUnclamped(a, b, ty);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}

		public Color[] GetPixels() { return GetPixels(0, 0, m_Width, m_Height); }
		/// <summary>
		/// The mip level is ignored and the full-size pixels come back, where Unity returns the
		/// smaller image of that level.
		/// </summary>
		public Color[] GetPixels(int miplevel) { return GetPixels(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					r[j * blockWidth + i] = m_Pixels[(y + j) * m_Width + x + i];
			return r;
		}
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel) { return GetPixels(x, y, blockWidth, blockHeight); }

		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
		public Color32[] GetPixels32(int miplevel) { return GetPixels32(); }

		public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }
		public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than array provided");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					m_Pixels[(y + j) * m_Width + x + i] = colors[j * blockWidth + i];
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel) { SetPixels(x, y, blockWidth, blockHeight, colors); }

		public void SetPixels32(Color32[] colors) { SetPixels32(0, 0, m_Width, m_Height, colors); }
		public void SetPixels32(Color32[] colors, int miplevel) { SetPixels32(colors); }
		public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Texture2D.SetPixels32: size of data to be filled was larger than array provided");
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(colors, j * blockWidth, m_Pixels, (y + j) * m_Width + x, blockWidth);
		}

		void CheckBlock(int x, int y, int w, int h)
		{
			if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > m_Width || y + h > m_Height)
				throw new ArgumentException("Texture rectangle is out of bounds (" + x + "+" + w + " > " + m_Width + " or " + y + "+" + h + " > " + m_Height + ")");
		}

		/// <summary>
		/// Does nothing, because reads come straight from m_Pixels; Unity copies the changed pixels
		/// to the GPU here.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		/// <summary>
		/// Only relabels the format and leaves the pixels as they are, while Unity really
		/// compresses them and picks DXT1 for a texture without alpha.
		/// </summary>
		public void Compress(bool highQuality) { m_Format = TextureFormat.DXT5; }

		public bool Resize(int width, int height) { return Resize(width, height, m_Format, false); }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			m_Width = Math.Max(0, width);
			m_Height = Math.Max(0, height);
			m_Format = format;
			m_Pixels = new Color32[m_Width * m_Height];
			return true;
		}

		// Reads from RenderTexture.active; nothing is rendered here, so the area reads as what the texture holds (blank).
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
		/// <summary>
		/// With no active render texture Unity reads from the screen; here the area becomes opaque
		/// black.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			RenderTexture rt = RenderTexture.active;
			int w = (int)source.width, h = (int)source.height;
			for (int j = 0; j < h; j++)
				for (int i = 0; i < w; i++)
				{
					Color32 c = (object)rt != null ? rt.ReadPixel((int)source.x + i, (int)source.y + j) : new Color32(0, 0, 0, 255);
					SetPixel(destX + i, destY + j, c);
				}
		}

		/// <summary>
		/// Only Alpha8, RGB24 and the four-byte layouts are modelled: every other format, packed or
		/// compressed, counts four bytes per pixel in RGBA order, whereas Unity's raw data for
		/// those formats has their real size.
		/// </summary>
		int BytesPerPixel { get { return m_Format == TextureFormat.RGB24 ? 3 : (m_Format == TextureFormat.Alpha8 ? 1 : 4); } }

		public byte[] GetRawTextureData()
		{
			int bpp = BytesPerPixel;
			byte[] r = new byte[m_Pixels.Length * bpp];
			for (int i = 0; i < m_Pixels.Length; i++)
			{
				Color32 c = m_Pixels[i];
				int o = i * bpp;
				switch (m_Format)
				{
					case TextureFormat.Alpha8: r[o] = c.a; break;
					case TextureFormat.RGB24: r[o] = c.r; r[o + 1] = c.g; r[o + 2] = c.b; break;
					case TextureFormat.ARGB32: r[o] = c.a; r[o + 1] = c.r; r[o + 2] = c.g; r[o + 3] = c.b; break;
					case TextureFormat.BGRA32: r[o] = c.b; r[o + 1] = c.g; r[o + 2] = c.r; r[o + 3] = c.a; break;
					default: r[o] = c.r; r[o + 1] = c.g; r[o + 2] = c.b; r[o + 3] = c.a; break;
				}
			}
			return r;
		}

		public void LoadRawTextureData(byte[] data)
		{
			int bpp = BytesPerPixel;
			if (data == null || data.Length < m_Pixels.Length * bpp) throw new UnityException("LoadRawTextureData: not enough data provided (will result in overread).");
			for (int i = 0; i < m_Pixels.Length; i++)
			{
				int o = i * bpp;
				switch (m_Format)
				{
					case TextureFormat.Alpha8: m_Pixels[i] = new Color32(255, 255, 255, data[o]); break;
					case TextureFormat.RGB24: m_Pixels[i] = new Color32(data[o], data[o + 1], data[o + 2], 255); break;
					case TextureFormat.ARGB32: m_Pixels[i] = new Color32(data[o + 1], data[o + 2], data[o + 3], data[o]); break;
					case TextureFormat.BGRA32: m_Pixels[i] = new Color32(data[o + 2], data[o + 1], data[o], data[o + 3]); break;
					default: m_Pixels[i] = new Color32(data[o], data[o + 1], data[o + 2], data[o + 3]); break;
				}
			}
		}

		// Image files are stored top row first; Unity's row 0 is the bottom.
		public bool LoadImage(byte[] data) { return LoadImage(data, false); }
		/// <summary>
		/// markNonReadable is ignored, so the pixels can still be read afterwards; in Unity the
		/// texture stops being readable.
		/// </summary>
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length == 0) return false;
			try
			{
				using (MemoryStream ms = new MemoryStream(data))
				using (Bitmap bmp = new Bitmap(ms))
				{
					int w = bmp.Width, h = bmp.Height;
					BitmapData bd = bmp.LockBits(new System.Drawing.Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					byte[] raw = new byte[bd.Stride * h];
					Marshal.Copy(bd.Scan0, raw, 0, raw.Length);
					int stride = bd.Stride;
					bmp.UnlockBits(bd);
					m_Width = w;
					m_Height = h;
					m_Pixels = new Color32[w * h];
					for (int y = 0; y < h; y++)
						for (int x = 0; x < w; x++)
						{
							int o = y * stride + x * 4;
							m_Pixels[(h - 1 - y) * w + x] = new Color32(raw[o + 2], raw[o + 1], raw[o], raw[o + 3]);
						}
					if (m_Format != TextureFormat.RGB24) m_Format = TextureFormat.RGBA32;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public byte[] EncodeToPNG() { return Encode(ImageFormat.Png, 100); }
		public byte[] EncodeToJPG() { return Encode(ImageFormat.Jpeg, 75); }
		public byte[] EncodeToJPG(int quality) { return Encode(ImageFormat.Jpeg, quality); }

		byte[] Encode(ImageFormat fmt, int quality)
		{
			int w = Math.Max(1, m_Width), h = Math.Max(1, m_Height);
			using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb))
			{
				BitmapData bd = bmp.LockBits(new System.Drawing.Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				byte[] raw = new byte[bd.Stride * h];
				for (int y = 0; y < m_Height; y++)
					for (int x = 0; x < m_Width; x++)
					{
						Color32 c = m_Pixels[(m_Height - 1 - y) * m_Width + x];
						int o = y * bd.Stride + x * 4;
						raw[o] = c.b; raw[o + 1] = c.g; raw[o + 2] = c.r; raw[o + 3] = c.a;
					}
				Marshal.Copy(raw, 0, bd.Scan0, raw.Length);
				bmp.UnlockBits(bd);
				using (MemoryStream ms = new MemoryStream())
				{
					if (fmt == ImageFormat.Jpeg)
					{
						ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
						EncoderParameters ps = new EncoderParameters(1);
						ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
						if (codec != null) bmp.Save(ms, codec, ps); else bmp.Save(ms, fmt);
					}
					else bmp.Save(ms, fmt);
					return ms.ToArray();
				}
			}
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
			this.format = format;
		}
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }

		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public bool Create() { return true; }
		public void Release() { }

		// Nothing is rendered: a render texture reads as opaque black.
		internal Color32 ReadPixel(int x, int y) { return new Color32(0, 0, 0, 255); }

		/// <summary>
		/// Each call makes a new texture and ReleaseTemporary keeps nothing, unlike Unity, which
		/// reuses released temporaries from a pool.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
		public static void ReleaseTemporary(RenderTexture temp) { if (temp != null) temp.Release(); }
	}

	public sealed class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;
		float m_PixelsPerUnit;
		Vector4 m_Border;

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0u, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0u, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero); }
		/// <summary>
		/// extrude and meshType are ignored and uv always gives the four corners of rect, whereas
		/// Unity builds a Tight sprite's mesh around its opaque pixels.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
		{
			if (texture == null) return null;
			if (rect.xMax > texture.width || rect.yMax > texture.height || rect.x < 0f || rect.y < 0f)
				throw new ArgumentException("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
			Sprite s = new Sprite();
			s.m_Texture = texture;
			s.m_Rect = rect;
			s.m_Pivot = pivot;
			s.m_PixelsPerUnit = pixelsPerUnit;
			s.m_Border = border;
			s.name = texture.name;
			return s;
		}

		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
		public Vector2 pivot { get { return Vector2.Scale(m_Pivot, m_Rect.size); } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
		public Vector4 border { get { return m_Border; } }
		public Bounds bounds
		{
			get
			{
				Vector2 size = m_Rect.size / m_PixelsPerUnit;
				Vector2 center = Vector2.Scale(new Vector2(0.5f, 0.5f) - m_Pivot, size);
				return new Bounds(center, new Vector3(size.x, size.y, 0f));
			}
		}
		public Vector2[] uv
		{
			get
			{
				float w = Math.Max(1, m_Texture.width), h = Math.Max(1, m_Texture.height);
				return new Vector2[] { new Vector2(m_Rect.xMin / w, m_Rect.yMax / h), new Vector2(m_Rect.xMax / w, m_Rect.yMax / h), new Vector2(m_Rect.xMin / w, m_Rect.yMin / h), new Vector2(m_Rect.xMax / w, m_Rect.yMin / h) };
			}
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }

		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	public sealed class Shader : Object
	{
		Shader() { }

		/// <summary>
		/// Gives a new shader for any name, while Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		/// <summary>
		/// Unity maps property names to ids; here an id becomes its own key "#id", so a value set
		/// by id is not seen when read by name, or the other way round.
		/// </summary>
		internal static string IDToName(int id)
		{
			return "#" + id;
		}

	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			CopyPropertiesFromMaterial(source);
		}
		public Material(string contents) { shader = Shader.Find(contents); }

		public Shader shader { get; set; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		T Get<T>(string name, T def)
		{
			object v;
			return m_Props.TryGetValue(name, out v) && v is T ? (T)v : def;
		}

		/// <summary>
		/// Always true, where Unity answers from the shader's properties.
		/// </summary>
		public bool HasProperty(string name) { return true; }
		public bool HasProperty(int nameID) { return true; }

		public void SetColor(string name, Color value) { m_Props[name] = value; }
		public void SetColor(int nameID, Color value) { SetColor(Shader.IDToName(nameID), value); }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public Color GetColor(int nameID) { return GetColor(Shader.IDToName(nameID)); }
		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public void SetFloat(int nameID, float value) { SetFloat(Shader.IDToName(nameID), value); }
		public void SetInt(string name, int value) { m_Props[name] = (float)value; }
		public void SetInt(int nameID, int value) { SetInt(Shader.IDToName(nameID), value); }
		public int GetInt(string name) { return (int)Get(name, 0f); }
		public int GetInt(int nameID) { return GetInt(Shader.IDToName(nameID)); }
		public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
		public void SetVector(int nameID, Vector4 value) { SetVector(Shader.IDToName(nameID), value); }
		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
		public Vector4 GetVector(int nameID) { return GetVector(Shader.IDToName(nameID)); }
		public void SetMatrix(string name, Matrix4x4 value) { m_Props[name] = value; }
		public void SetTexture(string name, Texture value) { m_Props[name] = value; }
		public void SetTexture(int nameID, Texture value) { SetTexture(Shader.IDToName(nameID), value); }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public Texture GetTexture(int nameID) { return GetTexture(Shader.IDToName(nameID)); }

		public void CopyPropertiesFromMaterial(Material mat)
		{
			foreach (KeyValuePair<string, object> kv in mat.m_Props) m_Props[kv.Key] = kv.Value;
		}
	}
}
