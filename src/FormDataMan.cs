using System.IO;
using UnityEngine;

/// <summary>
/// フォームデータ参照システム.
/// Holds the forms (the part layouts of every animation frame) that SkillDataMan, the previews
/// and the move tool look up by index. ResidentObj adds it at boot.
/// The forms are read from the resource Cos_CmnConst.FormDataPath in the layout the move tool writes (.hff):
/// Int32 ver, formNum, startFormIdx, then per form an Int32 part count and per part
/// texKind, cellIdx, flags, brightness, pri (Int32), ang (float), ten position floats in the order
/// RIGHT_TOP, RIGHT_BOTTOM, LEFT_BOTTOM, LEFT_TOP, CENTER, and MAX_POSNUM scale floats.
/// </summary>
public class FormDataMan : MonoBehaviour
{
	public static FormDataMan inst = null;

	private FormData[] formList = new FormData[0];

	private static readonly FormData BlankForm = new FormData { partsNum = 0, formPartsList = new FormPartsData[0] };

	// パーツテクスチャのセル一つあたりの大きさ (PartsTexEnum順)
	private static readonly Vector2[] CellSizeTbl = new[] {
		new Vector2(96, 96),	// Face
		new Vector2(96, 96),	// Chest
		new Vector2(96, 96),	// Body
		new Vector2(96, 96),	// UpperArm
		new Vector2(96, 96),	// ForeArm
		new Vector2(96, 96),	// Shin
		new Vector2(96, 96),	// Thigh
		new Vector2(64, 64),	// Hand
		new Vector2(64, 64),	// Foot
	};

	void Awake()
	{
		inst = this;

		TextAsset resData = Resources.Load(Cos_CmnConst.FormDataPath) as TextAsset;
		if (resData != null)
		{
			formList = LoadForms(resData.bytes);
			Resources.UnloadAsset(resData);
		}
	}

	public FormData GetFormData(int idx)
	{
		// A form the data does not hold has no art: it is blank, with no parts to draw.
		if (idx < 0 || idx >= formList.Length)
		{
			return BlankForm;
		}
		return formList[idx];
	}

	public static FormData[] LoadForms(byte[] data)
	{
		using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
		{
			br.ReadInt32();		// ver
			int formNum = br.ReadInt32();
			br.ReadInt32();		// startFormIdx

			FormData[] forms = new FormData[formNum];
			for (int f = 0; f < formNum; ++f)
			{
				FormData form = new FormData();
				form.partsNum = br.ReadInt32();
				form.formPartsList = new FormPartsData[form.partsNum];
				for (int p = 0; p < form.partsNum; ++p)
				{
					FormPartsData parts = new FormPartsData();
					parts.texKind = (PartsTexEnum)br.ReadInt32();
					parts.cellIdx = br.ReadInt32();
					parts.flags = (FormPartsData.FormPartsFlags)br.ReadUInt32();
					parts.brightness = br.ReadInt32();
					parts.pri = br.ReadInt32();
					parts.ang = br.ReadSingle();
					parts.pos = new Vector2[(int)FormPartsPosDef.MAX_POSNUM];
					ReadPos(br, ref parts.pos[(int)FormPartsPosDef.RIGHT_TOP]);
					ReadPos(br, ref parts.pos[(int)FormPartsPosDef.RIGHT_BOTTOM]);
					ReadPos(br, ref parts.pos[(int)FormPartsPosDef.LEFT_BOTTOM]);
					ReadPos(br, ref parts.pos[(int)FormPartsPosDef.LEFT_TOP]);
					ReadPos(br, ref parts.pos[(int)FormPartsPosDef.CENTER]);
					for (int i = 0; i < (int)FormPartsPosDef.MAX_POSNUM; ++i)
					{
						parts.scale[i] = br.ReadSingle();
					}
					form.formPartsList[p] = parts;
				}
				forms[f] = form;
			}
			return forms;
		}
	}

	private static void ReadPos(BinaryReader br, ref Vector2 pos)
	{
		pos.x = br.ReadSingle();
		pos.y = br.ReadSingle();
	}

	/// <summary>
	/// Number of cells a part texture holds, cut the way FormRenderer.CalcPartsRect cuts it:
	/// cells with a 4 pixel gap, row by row.
	/// </summary>
	private static int GetCellNum(PartsTexEnum texKind)
	{
		Vector2 texSize = FormRenderer.TexSizeTbl[(int)texKind];
		Vector2 cellSize = CellSizeTbl[(int)texKind];
		int row_cells = (int)(texSize.x / (cellSize.x + 4f));
		int col_cells = (int)(texSize.y / (cellSize.y + 4f));
		return row_cells * col_cells;
	}

	/// <summary>
	/// Splits a packed texture number (the cells of all part textures counted in PartsTexEnum
	/// order) into the part texture and the cell in it. A number past the last cell gives Num.
	/// </summary>
	public static void GetTexCellIdx(int tex_no, out PartsTexEnum texKind, out int cellIdx)
	{
		cellIdx = tex_no;
		for (int k = 0; k < (int)PartsTexEnum.Num; ++k)
		{
			int num = GetCellNum((PartsTexEnum)k);
			if (cellIdx < num)
			{
				texKind = (PartsTexEnum)k;
				return;
			}
			cellIdx -= num;
		}
		texKind = PartsTexEnum.Num;
	}

	/// <summary>
	/// Centre and angle a part is stretched around, relative to the centre of its cell. The form
	/// data carries no per-cell centres, so every cell scales about its own centre along its axis.
	/// </summary>
	public static void GetPartsScalingCenter(PartsTexEnum texKind, int cellIdx, out Vector2 trans, out float angle)
	{
		trans = Vector2.zero;
		angle = 0f;
	}
}
