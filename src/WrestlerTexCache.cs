/*
 * Builds, loads and deletes per-costume texture cache files under Unity's temporary cache path,
 * one file per wrestler and costume slot. MakeCache, or the coroutine MakeCacheAsync, renders a
 * costume through FormRenderer and writes a header plus eleven length-prefixed compressed part
 * textures. LoadTexFromCache reads them back in the same order, building the file first if it is
 * absent. Edit wrestlers are named on disk by a random 16-byte cache ID kept in save data and
 * issued before any file name is formed, while presets use their numeric id. Invalidation is a
 * save-data flag that LoadTexFromCache acts on by deleting all four slot files.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public class WrestlerTexCache : MonoBehaviour
{
	const int CacheFileSize = 6037504;

	/// <summary>
	/// Custom yield instruction that runs the MakeCache_Async coroutine and exposes its outcome in
	/// Result once waiting ends.
	/// </summary>
	public class MakeCacheAsync : CustomYieldInstruction
	{
		IEnumerator routine;
		/// <summary>
		/// Enumerators suspended while a nested enumerator they yielded is being run.
		/// </summary>
		Stack<IEnumerator> m_outer = new Stack<IEnumerator>();
		AutoResetEvent m_wEndev = new AutoResetEvent(false);

		class WriteObj
		{
			public BinaryWriter writer { get; private set; }
			public byte[] raw { get; private set; }
			public WriteObj(BinaryWriter _writer, byte[] _raw)
			{
				this.writer = _writer;
				this.raw = _raw;
			}
		}

		public MakeCacheAsync(WrestlerID wid, int slot)
		{
			this.routine = MakeCache_Async(wid, slot);
		}

		public ChacheMakeResult Result { get; private set; }

		/// <summary>
		/// Each time Unity checks this, the routine advances one step, driving any nested
		/// enumerator it yields, so the wait ends once MakeCache_Async finishes.
		/// </summary>
		public override bool keepWaiting
		{
			get
			{
				while (true)
				{
					if (this.routine.MoveNext())
					{
						// A yielded IEnumerator is run inline until it finishes before its parent
						// resumes; any other yielded value, null included, ends this check so
						// Unity waits a frame.
						var nested = this.routine.Current as IEnumerator;
						if (nested == null) return true;
						this.m_outer.Push(this.routine);
						this.routine = nested;
						continue;
					}
					// The current enumerator has finished and no parent is waiting, so the whole
					// routine is done.
					if (this.m_outer.Count == 0) return false;
					this.routine = this.m_outer.Pop();
				}
			}
		}

		/// <summary>
		/// Worker-thread body that writes one length-prefixed texture blob, then signals m_wEndev
		/// so the waiting coroutine can continue.
		/// </summary>
		void Writer(System.Object o)
		{
			WriteObj wo = o as WriteObj;
			wo.writer.Write(wo.raw.Length);
			wo.writer.Write(wo.raw);
			m_wEndev.Set();
		}

		/// <summary>
		/// Compresses on the calling thread, hands the write to a new thread, and yields once per
		/// frame until that thread signals completion.
		/// </summary>
		IEnumerator Write_PartsTex_Raw_Thread(BinaryWriter writer, Texture2D tex)
		{
			tex.Compress(false);
			byte[] raw = tex.GetRawTextureData();

			ParameterizedThreadStart param = new ParameterizedThreadStart(Writer);
			WriteObj obj = new WriteObj(writer, raw);

			Thread th = new Thread(param);
			th.Start(obj);

			while (!m_wEndev.WaitOne(0, false))
			{
				yield return null;
			}
		}

		/// <summary>
		/// Coroutine form of MakeCache with the same file layout; texture setup is awaited through
		/// InitTexture_Async instead of run in one call.
		/// </summary>
		public IEnumerator MakeCache_Async(WrestlerID wid, int slot)
		{
			var time0 = Time.realtimeSinceStartup;

			WrestlerAppearanceData ad = null;
			if (wid >= WrestlerID.EditWrestlerIDTop)
			{
				var d = SaveData.inst.GetEditWrestlerData(wid);
				// The ID must be issued before GetCacheFileName, which builds the edit-wrestler
				// file name from it.
				if (!IsValidCacheID(d.texCacheID)) d.texCacheID = IssueCacheID();
				ad = d.appearanceData;
			}
			else
			{
				ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wid);
			}

			var fn = GetCacheFileName(wid, slot);
			// An existing file is never overwritten; deleting it first is the way to force a
			// rebuild.
			if (File.Exists(fn))
			{
				this.Result = ChacheMakeResult.Skipped;
				yield break;
			}

			FormRenderer form_ren = new FormRenderer(null, null);
			yield return form_ren.InitTexture_Async(ad.costumeData[slot], null);

			try
			{
				using (FileStream fs = new FileStream(fn, FileMode.Create, FileAccess.Write))
				{
					using (BinaryWriter writer = new BinaryWriter(fs))
					{
						Write_Header(writer);

						// Eleven textures in this fixed order; LoadTexFromCache reads them back in
						// the same order, so both lists must change together.
						Write_PartsTex_Raw(writer, form_ren.partsTex[0, 0]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[0, 2]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[1, 0]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[1, 2]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[2, 0]);

						Write_PartsTex_Raw(writer, form_ren.partsTex[3, 0]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[4, 0]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[5, 0]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[6, 0]);

						Write_PartsTex_Raw(writer, form_ren.partsTex[7, 0]);
						Write_PartsTex_Raw(writer, form_ren.partsTex[8, 0]);

						writer.Close();
					}
					fs.Close();
					fs.Dispose();
				}
			}
			catch (System.Exception)
			{
				form_ren.DestroySprite();
				this.Result = ChacheMakeResult.Failed;
				yield break;
			}

			var elapsed = Time.realtimeSinceStartup - time0;
			form_ren.DestroySprite();
			this.Result = ChacheMakeResult.Successed;
		}
	}

	/// <summary>
	/// Set in Awake; LoadTexFromCache is an instance method, so callers reach it through this.
	/// </summary>
	public static WrestlerTexCache inst;

	void Awake()
	{
		inst = this;
	}

	/// <summary>
	/// Edit wrestlers get 32 hex digits of their cache ID plus slot, e.g. ID bytes 0a 1f ... with
	/// slot 2 gives "0a1f..._2.wtc"; presets give "pw_5_1.wtc" for id 5, slot 1.
	/// </summary>
	static string GetCacheFileName(WrestlerID wid, int slot)
	{
		if (wid >= WrestlerID.EditWrestlerIDTop)
		{
			var wdata = SaveData.inst.GetEditWrestlerData(wid);
			var str = Application.temporaryCachePath + "/";
			for (int i = 0; i < 16; i++) str += wdata.texCacheID[i].ToString("x2");
			str += "_" + slot + ".wtc";
			return str;
		}
		else
		{
			var wdata = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wid);
			return Application.temporaryCachePath + "/pw_" + (int)wdata.id + "_" + slot + ".wtc";
		}
	}

	/// <summary>
	/// Only edit wrestlers carry the invalidate flag; presets always report false.
	/// </summary>
	static bool IsUpdateCache(WrestlerID wid)
	{
		if (wid >= WrestlerID.EditWrestlerIDTop)
		{
			var d = SaveData.inst.GetEditWrestlerData(wid);
			return d.invalidateTexCache;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// True if any of the first 16 bytes is nonzero; an all-zero array counts as an unissued ID.
	/// </summary>
	static bool IsValidCacheID(byte[] cid)
	{
		for (int i = 0; i < 16; i++) if (cid[i] != 0) return true;
		return false;
	}

	static bool IsMatchCacheID(byte[] cid1, byte[] cid2)
	{
		for (int i = 0; i < 16; i++) if (cid1[i] != cid2[i]) return false;
		return true;
	}


	/// <summary>
	/// Draws 16 random bytes (Random.Range with int bounds gives 0 to 255) and retries until the
	/// result is not all zero and no edit wrestler already holds it.
	/// </summary>
	public static byte[] IssueCacheID()
	{
		var cid = new byte[16];
		while (true)
		{
			for (int i = 0; i < 16; i++) cid[i] = (byte)Random.Range(0, 256);
			if (!IsValidCacheID(cid)) continue;
			if (WrestlerTexCache.FingEditWrestlerByCacheID(cid) >= 0) continue;
			var str = string.Empty;
			for (int i = 0; i < 16; i++) str += cid[i].ToString("x2");

			return cid;
		}
	}


	/// <summary>
	/// Returns an all-zero ID, which IsValidCacheID treats as unissued, so a new one is issued on
	/// next use.
	/// </summary>
	public static byte[] ResetCacheID()
	{
		return new byte[16];
	}

	/// <summary>
	/// Assigns an ID to each edit wrestler lacking one; each new ID is stored before the next is
	/// drawn, so the uniqueness check sees it.
	/// </summary>
	public static void CheckAllCacheID()
	{
		for (int i = 0; i < SaveData.inst.editWrestlerData.Count; i++)
		{
			var d = SaveData.inst.editWrestlerData[i];
			if (!IsValidCacheID(d.texCacheID)) d.texCacheID = IssueCacheID();
		}
	}

	/// <summary>
	/// Only sets the flag; the files are deleted on the next LoadTexFromCache for this wrestler.
	/// </summary>
	public static void InvalidateTexCache(WrestlerID wid)
	{
		if (wid < WrestlerID.EditWrestlerIDTop) return;
		var d = SaveData.inst.GetEditWrestlerData(wid);
		d.invalidateTexCache = true;
	}

	/// <summary>
	/// Returns an index into editWrestlerData, not a WrestlerID, or -1 when no entry matches.
	/// </summary>
	public static int FingEditWrestlerByCacheID(byte[] cid)
	{
		for (int i = 0; i < SaveData.inst.editWrestlerData.Count; i++)
		{
			var d = SaveData.inst.editWrestlerData[i];
			if (WrestlerTexCache.IsMatchCacheID(cid, d.texCacheID)) return i;
		}
		return -1;
	}

	static void Write_Header(BinaryWriter writer)
	{
		WrestlerTexCacheHeader header = new WrestlerTexCacheHeader();
		header.formatVer = 0;
		header.dataVer = 0;

		writer.Write(header.formatVer);
		writer.Write(header.dataVer);
	}

	/// <summary>
	/// Reads the two header fields in write order; LoadTexFromCache calls it only to move past
	/// them.
	/// </summary>
	WrestlerTexCacheHeader Read_Header(BinaryReader reader)
	{
		WrestlerTexCacheHeader header = new WrestlerTexCacheHeader();
		header.formatVer = reader.ReadInt32();
		header.dataVer = reader.ReadInt32();
		return header;
	}

	void Write_PartsTex_PNG(BinaryWriter writer, Texture2D tex)
	{
		byte[] png = tex.EncodeToPNG();

		writer.Write(png.Length);
		writer.Write(png);
	}

	static void Write_PartsTex_Raw(BinaryWriter writer, Texture2D tex)
	{
		tex.Compress(false);
		byte[] raw = tex.GetRawTextureData();

		writer.Write(raw.Length);
		writer.Write(raw);
	}

	/// <summary>
	/// The 2x2 size is a placeholder; LoadImage resizes the texture to the PNG's dimensions.
	/// </summary>
	Texture2D Read_PartsTex_PNG(BinaryReader reader)
	{
		int size = reader.ReadInt32();
		byte[] bytes = reader.ReadBytes(size);

		var tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		tex.LoadImage(bytes);
		return tex;
	}

	/// <summary>
	/// Builds a DXT5 texture at the size FormRenderer.TexSizeTbl gives for this part kind, so the
	/// stored bytes must match that format and size.
	/// </summary>
	Texture2D Read_PartsTex_Raw(BinaryReader reader, PartsTexEnum tex_kind)
	{
		int size = reader.ReadInt32();
		byte[] bytes = reader.ReadBytes(size);
		var tsize = FormRenderer.TexSizeTbl[(int)tex_kind];
		var tex = new Texture2D((int)tsize.x, (int)tsize.y, TextureFormat.DXT5, false);
		tex.LoadRawTextureData(bytes);
		tex.Apply();
		return tex;
	}

	/// <summary>
	/// Returns Skipped if the file exists, Failed if opening or writing throws, else Successed; the
	/// renderer sprite is destroyed on both the success and failure paths.
	/// </summary>
	public static ChacheMakeResult MakeCache(WrestlerID wid, int slot)
	{
		var time0 = Time.realtimeSinceStartup;

		WrestlerAppearanceData ad = null;
		if (wid >= WrestlerID.EditWrestlerIDTop)
		{
			var d = SaveData.inst.GetEditWrestlerData(wid);
			if (!IsValidCacheID(d.texCacheID)) d.texCacheID = IssueCacheID();
			ad = d.appearanceData;
		}
		else
		{
			ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wid);
		}

		var fn = GetCacheFileName(wid, slot);
		if (File.Exists(fn)) return ChacheMakeResult.Skipped;

		var form_ren = new FormRenderer(null, null);
		form_ren.InitTexture(ad.costumeData[slot], null);

		try
		{
			using (FileStream fs = new FileStream(fn, FileMode.Create, FileAccess.Write))
			{
				using (BinaryWriter writer = new BinaryWriter(fs))
				{
					Write_Header(writer);

					Write_PartsTex_Raw(writer, form_ren.partsTex[0, 0]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[0, 2]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[1, 0]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[1, 2]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[2, 0]);

					Write_PartsTex_Raw(writer, form_ren.partsTex[3, 0]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[4, 0]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[5, 0]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[6, 0]);

					Write_PartsTex_Raw(writer, form_ren.partsTex[7, 0]);
					Write_PartsTex_Raw(writer, form_ren.partsTex[8, 0]);

					writer.Close();
				}
				fs.Close();
				fs.Dispose();
			}
		}
		catch (System.Exception)
		{
			form_ren.DestroySprite();
			return ChacheMakeResult.Failed;
		}

		var elapsed = Time.realtimeSinceStartup - time0;

		form_ren.DestroySprite();

		return ChacheMakeResult.Successed;
	}

	/// <summary>
	/// Fills parts_tex from the cache file for this slot and returns false if reading fails.
	/// </summary>
	public bool LoadTexFromCache(Texture2D[,] parts_tex, WrestlerID wid, int slot)
	{
		var time0 = Time.realtimeSinceStartup;
		if (wid >= WrestlerID.EditWrestlerIDTop)
		{
			var d = SaveData.inst.GetEditWrestlerData(wid);
			if (!IsValidCacheID(d.texCacheID)) d.texCacheID = IssueCacheID();
		}

		var fn = GetCacheFileName(wid, slot);

		// An invalidated edit wrestler loses all four slot files and has its flag cleared, so the
		// rebuild below happens once.
		if (IsUpdateCache(wid))
		{
			for (int i = 0; i < 4; i++) DeleteCahceFile(wid, i);
			if (wid >= WrestlerID.EditWrestlerIDTop)
			{
				var d = SaveData.inst.GetEditWrestlerData(wid);
				d.invalidateTexCache = false;
			}
		}

		if (!File.Exists(fn))
		{
			// The build result is not checked; a failed build surfaces as an open failure below.
			MakeCache(wid, slot);
		}

		try
		{
			using (FileStream fs = new FileStream(fn, FileMode.Open, FileAccess.Read))
			{
				using (BinaryReader reader = new BinaryReader(fs))
				{
					Read_Header(reader);
					// Indices [n,0] and [n,2] of a row share a part kind and so a texture size.
					parts_tex[0, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Face);
					parts_tex[0, 2] = Read_PartsTex_Raw(reader, PartsTexEnum.Face);
					parts_tex[1, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Chest);
					parts_tex[1, 2] = Read_PartsTex_Raw(reader, PartsTexEnum.Chest);
					parts_tex[2, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Body);

					parts_tex[3, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.UpperArm);
					parts_tex[4, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.ForeArm);
					parts_tex[5, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Shin);
					parts_tex[6, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Thigh);

					parts_tex[7, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Hand);
					parts_tex[8, 0] = Read_PartsTex_Raw(reader, PartsTexEnum.Foot);

					reader.Close();
				}
				fs.Close();
				fs.Dispose();
			}
		}
		catch (System.Exception)
		{
			// A file that fails to read is removed, so the next call rebuilds it.
			DeleteCahceFile(wid, slot);
			return false;
		}

		var elapsed = Time.realtimeSinceStartup - time0;

		return true;
	}


	public static void DeleteCahceFile(WrestlerID wid, int slot)
	{
		var fn = GetCacheFileName(wid, slot);
		if (!File.Exists(fn)) return;
		File.Delete(fn);
	}

	/// <summary>
	/// Covers slots 0 to 3, the same range used elsewhere in this class.
	/// </summary>
	public static void DeleteCahceFile(WrestlerID wid)
	{
		for (int i = 0; i < 4; i++) DeleteCahceFile(wid, i);
	}

	/// <summary>
	/// Removes every .wtc file in the cache folder; any exception is swallowed, which stops the
	/// loop and leaves the remaining files.
	/// </summary>
	public static void DeleteAllCahceFiles()
	{
		try
		{
			string[] cache_files = System.IO.Directory.GetFiles(Application.temporaryCachePath, "*.wtc");
			foreach (var f in cache_files)
			{
				File.Delete(f);
			}
		}
		catch
		{

		}
	}

	/// <summary>
	/// Builds each valid costume slot of an edit wrestler, returning at the first Failed; Successed
	/// if at least one file was newly built, else Skipped. Example: slots 0 and 2 valid, slot 0
	/// already cached, slot 2 built, gives Successed.
	/// </summary>
	public static ChacheMakeResult MakeTextureCache_EditWrestler(WrestlerID wid, bool remake)
	{
		if (wid < WrestlerID.EditWrestlerIDTop) return ChacheMakeResult.Skipped;
		var wdata = SaveData.inst.GetEditWrestlerData(wid);

		if (remake)
		{
			for (int i = 0; i < 4; i++)
			{
				DeleteCahceFile(wid, i);
			}
		}

		var ad = wdata.appearanceData;
		bool has_inv = true;
		for (int i = 0; i < 4; i++)
		{
			if (!ad.costumeData[i].valid) continue;
			var res = WrestlerTexCache.MakeCache(wid, i);
			if (res == ChacheMakeResult.Failed) return ChacheMakeResult.Failed;
			if (res == ChacheMakeResult.Successed) has_inv = false;
		}

		if (has_inv) return ChacheMakeResult.Skipped;
		return ChacheMakeResult.Successed;
	}

	/// <summary>
	/// Counts one slot per preset plus each valid edit costume slot, times CacheFileSize; e.g. 3
	/// presets and 5 valid slots give 8 × 6037504 = 48300032.
	/// </summary>
	public static int CalcTotalTextureCacheSize()
	{
		int slot_count = 0;
		slot_count += SaveData.inst.presetWrestlerNum;
		for (int i = 0; i < SaveData.inst.editWrestlerData.Count; i++)
		{
			var wdata = SaveData.inst.editWrestlerData[i];
			var ad = wdata.appearanceData;
			for (int j = 0; j < 4; j++)
			{
				if (ad.costumeData[j].valid) slot_count++;
			}
		}

		var total = slot_count * CacheFileSize;

		return total;
	}
}
