/*
 * Static helpers for NGUI-based objects. They instantiate prefabs from Resources and can put a
 * texture on the clone's UITexture. They set depth, alpha, color or layer on one object or its
 * hierarchy, read bytes, ints, floats and zero-terminated UTF-8 strings from a byte array, and
 * poll confirm, cancel and cursor input. The CreateObj variants pass textures to the SetTexture
 * overloads, which send each texture to the widget's material if it has one, otherwise to
 * mainTexture, and unload the texture being replaced. The byte readers share a caller-held ref
 * index that each call moves past what it read, so calls must follow the data's field order.
 */
using System.IO;
using System.Text;
using UnityEngine;

public static class SUT
{
	public static GameObject CreateObj(string res_name, string tex_path = null)
	{
		GameObject obj = Resources.Load<GameObject>(res_name);
		// Resources.Load gives the prefab asset itself; the caller receives the Instantiate clone,
		// not the loaded prefab.
		obj = GameObject.Instantiate(obj) as GameObject;
		
		if (tex_path != null)
		{
			SetTexture(obj, tex_path);
		}
		
		return obj;
	}
	
	public static GameObject CreateObj_FromAssetBundle(string res_name, string tex_path = null)
	{
		// The prefab still comes from Resources; only tex_path is treated as an asset bundle file
		// path.
		GameObject obj = Resources.Load<GameObject>(res_name);
		obj = GameObject.Instantiate(obj) as GameObject;
		
		if (tex_path != null)
		{
			SetTexture_FromAssetBundle(obj, tex_path);
		}
		
		return obj;
	}

	public static GameObject CreateObj(string res_name, Texture tex)
	{
		GameObject obj = Resources.Load<GameObject>(res_name);
		obj = GameObject.Instantiate(obj) as GameObject;
		
		if (tex != null)
		{
			SetTexture(obj, tex);
		}
		
		return obj;
	}
	
	//Depth設定
	public static void SetDepthNgui(GameObject obj, int depth, bool child = false)
	{
		// With child false only the object's own widget changes; with child true
		// GetComponentsInChildren also includes obj itself and skips inactive objects.
		if (!child)
		{
			UIWidget sprite = obj.GetComponent<UIWidget>();
			if (sprite != null) sprite.depth = depth;
		}
		else
		{
			foreach (UIWidget sprite in obj.GetComponentsInChildren<UIWidget>()) sprite.depth = depth;
		}
	}
	
	//Depthを加算
	public static void AddDepthNgui(GameObject obj, int add, bool child = false)
	{
		// Uses the same selection as SetDepthNgui but offsets each depth, e.g. depths 3 and 5 with
		// add 10 become 13 and 15.
		if (!child)
		{
			UIWidget sprite = obj.GetComponent<UIWidget>();
			if (sprite != null) sprite.depth += add;
		}
		else
		{
			foreach (UIWidget sprite in obj.GetComponentsInChildren<UIWidget>()) sprite.depth += add;
		}
	}

	//アルファ設定
	public static float SetAlpha(GameObject obj, float alpha)
	{
		// Clamping first means the returned value is the one actually applied, e.g. 1.4 yields
		// 1.0; each sprite keeps its own RGB and only alpha changes.
		alpha = Mathf.Clamp(alpha, 0.0f, 1.0f);
		
		foreach (UIBasicSprite sprite in obj.GetComponentsInChildren<UIBasicSprite>())
		{
			Color color = sprite.color;
			
			color.a = alpha;
			
			sprite.color = color;
		}
		
		return alpha;
	}
	
	//カラー
	public static Color SetColor(GameObject obj, Color color)
	{
		// Each channel is clamped on its own; unlike SetAlpha, the whole color, RGB included,
		// overwrites every sprite in the hierarchy.
		color.r = Mathf.Clamp(color.r, 0.0f, 1.0f);
		color.g = Mathf.Clamp(color.g, 0.0f, 1.0f);
		color.b = Mathf.Clamp(color.b, 0.0f, 1.0f);
		color.a = Mathf.Clamp(color.a, 0.0f, 1.0f);
		
		foreach (UIBasicSprite sprite in obj.GetComponentsInChildren<UIBasicSprite>())
		{
			sprite.color = color;
		}
		
		return color;
	}
	
	//テクスチャ設定
	public static void SetTexture(GameObject obj, string path, bool skip_unload = false)
	{
		// Only the object's own UITexture is looked at, and without one the call does nothing. If
		// the widget has a material, the texture goes to that material instead of mainTexture.
		UITexture texture = obj.GetComponent<UITexture>();
		if (texture)
		{
			if (texture.material != null)
			{
				SetTexture(texture.material, path);
			}
			else
			{
				Texture tex = Resources.Load<Texture>(path);
				if (tex != null)
				{
					// The old texture is freed unless the caller keeps it via skip_unload, or it
					// is the very texture being assigned, which would otherwise be unloaded just
					// as it is set.
					if (!skip_unload && texture.mainTexture != null && texture.mainTexture != tex)
					{
						Resources.UnloadAsset(texture.mainTexture);
					}
					
					texture.mainTexture = tex;
				}
			}
		}
	}
	
	//テクスチャ設定　AssetBundle
	public static void SetTexture_FromAssetBundle(GameObject obj, string path, bool skip_unload = false)
	{
		UITexture texture = obj.GetComponent<UITexture>();
		if (texture)
		{
			if (texture.material != null)
			{
				SetTexture_FromAssetBundle(texture.material, path);
			}
			else
			{
				// The bundle is opened from the file on every call, and the asset inside is looked
				// up by the file-name part of the path, e.g. "a/b/tex01" loads asset "tex01".
				AssetBundle previous = AssetBundle.LoadFromFile(path);
				Texture tex = null;
				
				if (previous != null)
				{
					tex = previous.LoadAsset<Texture>(Path.GetFileName(path));
				}
				
				if (tex != null)
				{
					if (!skip_unload && texture.mainTexture != null && texture.mainTexture != tex)
					{
						Resources.UnloadAsset(texture.mainTexture);
					}
					
					texture.mainTexture = tex;
				}
				
				// Unload(false) releases the bundle while keeping the loaded texture alive for the
				// assignment above; it runs whether or not the texture was found.
				if (previous != null) previous.Unload(false);
			}
		}
	}
	
	//テクスチャ設定
	public static bool SetTexture(GameObject obj, Texture tex, bool skip_unload = false)
	{
		UITexture texture = obj.GetComponent<UITexture>();
		if (texture)
		{
			if (texture.material != null)
			{
				SetTexture(texture.material, tex);
			}
			else
			{
				// A null tex is not filtered here, so passing null unloads the current texture and
				// clears mainTexture.
				if (!skip_unload && texture.mainTexture != null && texture.mainTexture != tex)
				{
					Resources.UnloadAsset(texture.mainTexture);
				}
				
				texture.mainTexture = tex;
			}
			
			// true only says a UITexture was found, whichever branch took the texture.
			return true;
		}
		
		return false;
	}
	
	//テクスチャ設定
	public static void SetTexture(Material mat, string path)
	{
		Texture tex = Resources.Load<Texture>(path);
		if (tex != null)
		{
			SetTexture(mat, tex);
		}
	}
	
	//テクスチャ設定　AssetBundle
	public static void SetTexture_FromAssetBundle(Material mat, string path)
	{
		AssetBundle previous = AssetBundle.LoadFromFile(path);
		Texture tex = null;
		
		if (previous != null)
		{
			tex = previous.LoadAsset<Texture>(Path.GetFileName(path));
		}
		
		if (tex != null)
		{
			SetTexture(mat, tex);
		}
		
		if (previous != null) previous.Unload(false);
	}
	
	//テクスチャ設定
	public static void SetTexture(Material mat, Texture tex)
	{
		// There is no skip_unload here: a different previous texture on the material is always
		// unloaded.
		if (mat.mainTexture != null && mat.mainTexture != tex)
		{
			Resources.UnloadAsset(mat.mainTexture);
		}
		
		mat.mainTexture = tex;
	}
	
	//テクスチャ取得
	public static Texture GetTexture(GameObject obj)
	{
		// Reads a Renderer rather than the UITexture the setters use; returns null when the
		// renderer or its material is missing.
		Renderer renderer = obj.GetComponent<Renderer>();
		if (renderer != null)
		{
			if (renderer.material != null)
			{
				return renderer.material.mainTexture;
			}
		}
		
		return null;
	}
	
	//テクスチャサイズでサイズ変更
	public static void SetTextureScl(GameObject obj)
	{
		// Scale becomes the texture's pixel size, e.g. 256x128 gives (256, 128, 1); with no
		// texture the scale resets to (1, 1, 1).
		Vector3 scl = Vector3.one;
		Texture tex = GetTexture(obj);
		if (tex != null)
		{
			scl.x = tex.width;
			scl.y = tex.height;
		}
		
		obj.transform.localScale = scl;
	}
	
	//表示
	public static void SetVisible(GameObject obj, bool sw)
	{
		// Only this object's own sprite is toggled, not its children; with no sprite nothing
		// happens.
		UIBasicSprite sprite = obj.GetComponent<UIBasicSprite>();
		
		if (sprite != null)
		{
			sprite.enabled = sw;
		}
	}
	
	//Layer設定
	public static void SetLayer(GameObject obj, int layer, bool child)
	{
		if (!child)
		{
			obj.layer = layer;
		}
		else
		{
			// GetComponentsInChildren<Transform> includes obj itself, so the root also gets the
			// layer.
			foreach (Transform tr in obj.GetComponentsInChildren<Transform>()) tr.gameObject.layer = layer;
		}
	}
	
	//Layer設定
	public static void SetLayer(GameObject obj, string name, bool child)
	{
		SUT.SetLayer(obj, LayerMask.NameToLayer(name), child);
	}
		
	public static void GetByteStr(byte[] p, ref int idx, out string dst)
	{
		// The first loop stops one past the zero byte, so idx - start counts the bytes including
		// the terminator. The second loop copies them, and the decode drops the zero. E.g. 41 42
		// 00 at idx 10 gives array length 3, "AB", and idx 13. With no zero before the array end,
		// IndexOutOfRangeException is thrown.
		int start = idx;
		while (p[idx++] != 0);
		
		byte[] bytes = new byte[idx - start];
		
		int i = 0;
		for (idx = start; (bytes[i++] = p[idx++]) != 0; );
		
		dst = Encoding.UTF8.GetString(bytes, 0, i - 1);
	}

	public static void GetByteInt(byte[] p, ref int idx, ref int dst)
	{
		// The four bytes are decoded in the platform's byte order by BitConverter, e.g. 01 00 00
		// 00 yields 1 on little-endian hardware; idx then moves past them.
		byte[] bytes = new byte[4];
		bytes[0] = p[idx + 0];
		bytes[1] = p[idx + 1];
		bytes[2] = p[idx + 2];
		bytes[3] = p[idx + 3];
		
		dst = System.BitConverter.ToInt32(bytes, 0);

		idx = idx+4;
	}
	
	public static void GetByte(byte[] p, ref int idx, ref byte dst)
	{
		dst = p[idx];

		idx = idx+1;
	}
	
	public static void GetByteFloat(byte[] p, ref int idx, ref float dst)
	{
		// Same four-byte layout and cursor step as GetByteInt, decoded as a 32-bit float.
		byte[] bytes = new byte[4];
		bytes[0] = p[idx + 0];
		bytes[1] = p[idx + 1];
		bytes[2] = p[idx + 2];
		bytes[3] = p[idx + 3];
		
		dst = System.BitConverter.ToSingle(bytes, 0);

		idx = idx+4;
	}
	
	
	
	//PAD　カーソル上 If
	public static bool IsPadDownCursorU()
	{
		// Pad only, queried on PadPort.Any; unlike Ok and Cancel there is no mouse equivalent.
		return GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorUp);
	}
	
	//PAD　カーソル下 If
	public static bool IsPadDownCursorD()
	{
		return GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.CursorDown);
	}
	
	//PAD　Ok If
	public static bool IsPadDownOk(bool skip_mouse = false)
	{
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
		{
			return true;
		}
		// The left mouse button (0) also counts as confirm unless skip_mouse is set.
		if (!skip_mouse)
		{
			if (Input.GetMouseButtonDown(0))
			{
				return true;
			}
		}
		
		return false;
	}
	
	//PAD　Cancel If
	public static bool IsPadDownCancel(bool skip_mouse = false)
	{
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
		{
			return true;
		}
		// The right mouse button (1) is the mouse equivalent of cancel.
		if (!skip_mouse)
		{
			if (Input.GetMouseButtonDown(1))
			{
				return true;
			}
		}
		
		return false;
	}
}
