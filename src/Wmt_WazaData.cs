/*
 * A Unity editor component that loads, converts, combines and saves wrestling skill ("waza") data.
 * OpenSkillData picks a file and sends it to ReadRSFData for the older packed-byte .rsf format or
 * to ReadHSFData for this tool's own .hsf binary format. Either reader builds a SkillData, stores
 * it in mData, and then refreshes the animation and status lists. SaveHSF, SaveHSFAs and the
 * Ctrl+S shortcuts in Update write the current mData skill with WriteHSF. WriteHSF uses the field
 * order that ReadHSFData expects. The file bank list tracks which bank is selected and the path it
 * last used.
 */
using System.Windows.Forms;
using System.IO;

using UnityEngine;

using System;
using System.Diagnostics;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using Application = UnityEngine.Application;



/// <summary>
/// Holds no skill state of its own apart from the combine list; the current skill always lives in
/// mData.
/// </summary>
public class Wmt_WazaData : MonoBehaviour
{
	/// <summary>
	/// Source and sink of the skill being edited (GetWazaData/SetWazaData). It also supplies form
	/// shapes by index when an .hsf file is read.
	/// </summary>
	[SerializeField]
	Wmt_Data mData;
	/// <summary>
	/// Tracks the selected file bank and that bank's remembered path and file name; used when
	/// loading and saving.
	/// </summary>
	[SerializeField]
	Wmt_FileBankList mFileBankList;

	/// <summary>
	/// Skills queued by AddSkillList for DirectionCollect to merge. The list keeps its contents
	/// until RemoveSkillList clears it.
	/// </summary>
	List<SkillData> mPSkillList = new List<SkillData>();

	/// <summary>
	/// 技データ選択
	/// </summary>
	public void OpenSkillData()
	{
		// A WinForms dialog filtered to skill files. It is disposed right after it closes,
		// whatever the user chose.
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = Wmt_FileConst.SkillDataFilter;

		string path = null;
		if(openFileDialog.ShowDialog() == DialogResult.OK)
		{
			path = openFileDialog.FileName;
		}
		openFileDialog.Dispose();

		// Cancelling leaves the file bank and mData untouched.
		if(path == null)
		{
			return;
		}

		// The selected bank is read before its path is overwritten, so the loaded file is tied to
		// the bank that was active when the dialog opened.
		int filebank = mFileBankList.GetSelecting();
		mFileBankList.SetPathBank(path);
		mFileBankList.SetFileName(path);

		// The extension check ignores case, so ".RSF" also counts as .rsf. Any other extension is
		// still recorded in the bank, but nothing is loaded.
		string extension = Path.GetExtension(path).ToLowerInvariant();
		if (extension == ".rsf")
		{
			ReadRSFData(path, filebank);
		}
		else if (extension == ".hsf")
		{
			ReadHSFData(path, filebank);
		}
	}



	// 技データを編集する
	public void WazaConvert(SkillData sd)
	{
		// Turns the skill into the full-size layout produced by WazaConverter, then makes it the
		// current skill.
		SkillData tmpsd = WazaConverter(sd);
		mData.SetWazaData(tmpsd);
	}



	/// <summary>
	/// 
	/// 技ファイルを形式17に変換する
	/// 
	/// 形式16で読み込んだ技ファイルを最新形式に変換する関数
	/// 
	/// </summary>
	public SkillData WazaConverter(SkillData sd)
	{
		// Builds a new SkillData with every array at full size. There are 16 animation slots, each
		// with ListDataMax + 1 form slots, and each form holds 20 parts. Scalar fields are copied
		// from the source. An .rsf read gives arrays only as long as the data it found, so this
		// fills them out to the full editing size.
		SkillData newSkill = new SkillData();

		newSkill.ver				= sd.ver;
		newSkill.skillType			= sd.skillType;
		newSkill.anmType			= sd.anmType;
		newSkill.anmNum				= sd.anmNum;
		newSkill.flags				= sd.flags;
		newSkill.comboAnmPosMdf		= sd.comboAnmPosMdf;
		newSkill.atkStartDist		= sd.atkStartDist;
		newSkill.hitDmgType_Single	= sd.hitDmgType_Single;
		newSkill.hitDmgType_Combo	= sd.hitDmgType_Combo;
		newSkill.atkPow_HP			= sd.atkPow_HP;
		newSkill.atkPow_SP			= sd.atkPow_SP;
		newSkill.atkPow_Neck		= sd.atkPow_Neck;
		newSkill.atkPow_Arm			= sd.atkPow_Arm;
		newSkill.atkPow_Waist		= sd.atkPow_Waist;
		newSkill.atkPow_Leg			= sd.atkPow_Leg;
		newSkill.atkPow_BP			= sd.atkPow_BP;
		newSkill.atkPrmType_Main	= sd.atkPrmType_Main;
		newSkill.atkPrmType_Sub		= sd.atkPrmType_Sub;
		newSkill.defPrmType_Main	= sd.defPrmType_Main;
		newSkill.defPrmType_Sub		= sd.defPrmType_Sub;
		newSkill.suicideDamage_HP	= sd.suicideDamage_HP;
		newSkill.suicideDamage_SP	= sd.suicideDamage_SP;
		newSkill.suicideDamage_Neck	= sd.suicideDamage_Neck;
		newSkill.suicideDamage_Arm	= sd.suicideDamage_Arm;
		newSkill.suicideDamage_Waist= sd.suicideDamage_Waist;
		newSkill.suicideDamage_Leg	= sd.suicideDamage_Leg;
		newSkill.bleedingRate		= sd.bleedingRate;
		newSkill.anmLoopTimes		= sd.anmLoopTimes;
		newSkill.flyRangeDist		= sd.flyRangeDist;
		newSkill.flyFrm				= sd.flyFrm;
		newSkill.flyV0				= sd.flyV0;
		newSkill.flyStartY			= sd.flyStartY;
		newSkill.flyEndY			= sd.flyEndY;
		newSkill.winningTechDispType= sd.winningTechDispType;
		newSkill.artPoint			= sd.artPoint;
		newSkill.cheerLevel			= sd.cheerLevel;
		newSkill.cheerType			= sd.cheerType;
		newSkill.ropeEscapeDir		= sd.ropeEscapeDir;
		newSkill.reversalSkillType	= sd.reversalSkillType;
		newSkill.reversalRateType	= sd.reversalRateType;

		newSkill.anmData = new WrestlerAnmData[16];

		int i = 0;
		// Copies only the first anmNum animations, so sd.anmData must hold at least anmNum
		// entries.
		for (i = 0; i < newSkill.anmNum; i++)
		{
			newSkill.anmData[i] = new WrestlerAnmData();
			WrestlerAnmData oldAnm = sd.anmData[i];
			WrestlerAnmData newAnm = newSkill.anmData[i];

			newAnm.formNum				= oldAnm.formNum;
			newAnm.loopReturnPoint		= oldAnm.loopReturnPoint;
			newAnm.loopReturnTo			= oldAnm.loopReturnTo;
			newAnm.fallTiming			= oldAnm.fallTiming;
			newAnm.terrainColType		= oldAnm.terrainColType;
			newAnm.atkColPos			= oldAnm.atkColPos;
			newAnm.atkColSize			= oldAnm.atkColSize;
			newAnm.atkColAng			= oldAnm.atkColAng;
			newAnm.hitSE				= oldAnm.hitSE;
			newAnm.cheerLevel			= oldAnm.cheerLevel;
			newAnm.anmStartState		= oldAnm.anmStartState;
			newAnm.anmEndState	        = oldAnm.anmEndState;

			// Every form slot gets 20 fresh parts before any copying, so slots beyond formNum are
			// still usable.
			newAnm.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];

			int j = 0;
			for (j = 0; j < Wmt_AnimListConst.ListDataMax + 1; j++)
			{
				newAnm.formDispList[j] = new FormDispInfo();
				newAnm.formDispList[j].formPartsList = new FormPartsData[20];
				for( int j2 = 0; j2 < 20; j2++ )
				{
					newAnm.formDispList[j].formPartsList[j2] = new FormPartsData();
				}
			}

			// Only the form fields are copied; the parts of each copied form stay as the empty
			// ones created above.
			for (j = 0; j < newAnm.formNum; j++)
			{
				FormDispInfo oldForm = oldAnm.formDispList[j];
				FormDispInfo newForm = newAnm.formDispList[j];

				newForm.centerPos	= oldForm.centerPos;
				newForm.formIdx		= oldForm.formIdx;
				newForm.formOfsPos	= oldForm.formOfsPos;
				newForm.dispFrm		= oldForm.dispFrm;
				newForm.formPri		= oldForm.formPri;
				newForm.ringPri		= oldForm.ringPri;
				newForm.dir_LR		= oldForm.dir_LR;
				newForm.dir_UD		= oldForm.dir_UD;
				newForm.altitude	= oldForm.altitude;
				newForm.seID		= oldForm.seID;
				newForm.effectID	= oldForm.effectID;
				newForm.ringVibration = oldForm.ringVibration;
				newForm.flags			= oldForm.flags;
				newForm.seLevel		= oldForm.seLevel;
			}
		}

		// i carries on from anmNum. Example: with anmNum 3, slots 3 to 15 become empty animations,
		// each with full form and part arrays.
		for (; i < 16; i++)
		{
			newSkill.anmData[i] = new WrestlerAnmData();
			WrestlerAnmData newAnm = newSkill.anmData[i];

			newAnm.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];

			int j = 0;
			for (j = 0; j < Wmt_AnimListConst.ListDataMax + 1; j++)
			{
				newAnm.formDispList[j] = new   FormDispInfo();
				FormDispInfo newForm = newAnm.formDispList[j];
				newForm.formPartsList = new FormPartsData[20];
				for( int l = 0; l < 20; l++ )
				{
					newForm.formPartsList[l] = new FormPartsData();
				}
			}
		}

		return newSkill;
	}



	/// <summary>
	/// 
	/// バイナリから技ファイルを読み込む
	/// 
	/// </summary>
	public void ReadHSFData(string path, int filebank)
	{
		// Reads the .hsf layout written by WriteHSF with little-endian BinaryReader values. The
		// header is mostly Int32; flyStartY and flyEndY are Single. Then come anmNum animation
		// records, each followed by its forms.
		FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
		BinaryReader br = new BinaryReader(file);

		float time				= Time.realtimeSinceStartup;

		SkillData sd				= new SkillData();

        sd.ver						= br.ReadInt32();
		sd.skillType				= (SkillTypeEnum)br.ReadInt32();
		sd.anmType					= (SkillAnmTypeEnum)br.ReadInt32();
		sd.anmNum					= br.ReadInt32();
		sd.flags					= (SkillData.SkillFlags)br.ReadUInt32();
		sd.comboAnmPosMdf			= (SkillData.ComboAnmPosMdfType)br.ReadInt32();
		sd.atkStartDist				= br.ReadInt32();
		sd.hitDmgType_Single		= br.ReadInt32();
		sd.hitDmgType_Combo			= br.ReadInt32();
		sd.atkPow_HP				= br.ReadInt32();
		sd.atkPow_SP				= br.ReadInt32();
		sd.atkPow_Neck				= br.ReadInt32();
		sd.atkPow_Arm				= br.ReadInt32();
		sd.atkPow_Waist				= br.ReadInt32();
		sd.atkPow_Leg				= br.ReadInt32();
		sd.atkPow_BP				= br.ReadInt32();
		sd.atkPrmType_Main			= (AtkPrmType)br.ReadInt32();
		sd.atkPrmType_Sub			= (AtkPrmType)br.ReadInt32();
		sd.defPrmType_Main			= (DefPrmType)br.ReadInt32();
		sd.defPrmType_Sub			= (DefPrmType)br.ReadInt32();
		sd.suicideDamage_HP			= br.ReadInt32();
		sd.suicideDamage_SP			= br.ReadInt32();
		sd.suicideDamage_Neck		= br.ReadInt32();
		sd.suicideDamage_Arm		= br.ReadInt32();
		sd.suicideDamage_Waist		= br.ReadInt32();
		sd.suicideDamage_Leg		= br.ReadInt32();
		sd.bleedingRate				= br.ReadInt32();
		sd.anmLoopTimes				= br.ReadInt32();
		sd.flyRangeDist				= br.ReadInt32();
		sd.flyFrm					= br.ReadInt32();
		sd.flyV0					= br.ReadInt32();
		sd.flyStartY				= br.ReadSingle();
		sd.flyEndY					= br.ReadSingle();
		sd.winningTechDispType		= (WinningTechDispType)br.ReadInt32();
		sd.artPoint					= (SkillArtPoint)br.ReadInt32();
		sd.cheerLevel				= (SkillCheerLevel)br.ReadInt32();
		sd.cheerType				= (CheerType)br.ReadInt32();
		sd.ropeEscapeDir			= (SkillData.RopeEscapeDirFlags)br.ReadUInt32();
		sd.reversalSkillType		= br.ReadInt32();
		sd.reversalRateType			= br.ReadInt32();

		// Always 16 slots; only the first anmNum are filled from the file.
		sd.anmData					= new WrestlerAnmData[16];

		for (int i = 0; i < sd.anmNum; i++)
		{
			sd.anmData[i] = new WrestlerAnmData();
			WrestlerAnmData anm = sd.anmData[i];

			// Per animation: five ints, five floats for the hit box position, size and angle, then
			// four ints.
			anm.formNum						= br.ReadInt32();
			anm.loopReturnPoint				= br.ReadInt32();
			anm.loopReturnTo				= br.ReadInt32();
			anm.fallTiming					= br.ReadInt32();
			anm.terrainColType				= (WrestlerAnmData.TerrainColTypeEnum)br.ReadInt32();
			anm.atkColPos.x					= br.ReadSingle();
			anm.atkColPos.y					= br.ReadSingle();
			anm.atkColSize.x				= br.ReadSingle();
			anm.atkColSize.y				= br.ReadSingle();
			anm.atkColAng					= br.ReadSingle();
			anm.hitSE						= br.ReadInt32();
			anm.cheerLevel					= br.ReadInt32();
			anm.anmStartState				= (WrestlerAnmData.AnmStartStateEnum)br.ReadInt32();
			anm.anmEndState					= (WrestlerAnmData.AnmEndStateEnum)br.ReadInt32();

			// Form slots are pre-filled with empty forms and 20 parts each, so the form list is
			// full-length whatever formNum is.
			anm.formDispList = new FormDispInfo[Wmt_AnimListConst.ListDataMax + 1];
			int j = 0;
			for (; j <Wmt_AnimListConst.ListDataMax; j++)
			{
				anm.formDispList[j] = new FormDispInfo();
				anm.formDispList[j].formPartsList = new FormPartsData[20];
				for( int j2 = 0; j2 < 20; j2++ )
				{
					anm.formDispList[j].formPartsList[j2] = new FormPartsData();
				}
			}

			j = 0;
			// The first formNum slots are replaced by forms read from the stream. Each form is 16
			// values followed by 20 parts.
			for (; j < anm.formNum; j++)
			{
				anm.formDispList[j] = new FormDispInfo();
				FormDispInfo form = anm.formDispList[j];

				form.centerPos.x			= br.ReadSingle();
				form.centerPos.y			= br.ReadSingle();
				form.formIdx				= br.ReadInt32();
				form.formOfsPos.x			= br.ReadSingle();
				form.formOfsPos.y			= br.ReadSingle();
				form.dispFrm				= br.ReadInt32();
				form.formPri				= br.ReadInt32();
				form.ringPri				= (SpecialPriProcessEnum)br.ReadInt32();
				form.dir_LR					= br.ReadInt32();
				form.dir_UD					= br.ReadInt32();
				form.altitude				= br.ReadInt32();
				form.seID					= (MatchSEEnum)br.ReadInt32();
				form.effectID				= br.ReadInt32();
				form.ringVibration			= br.ReadInt32();
				form.flags					= (FormDispInfo.FormDispFlags)br.ReadUInt32();
				form.seLevel				= br.ReadInt32();

				// Parts come from the form data held by mData for formIdx, not from the file; a frame
				// without a shape (no form data) keeps empty parts.
				FormData wotherFormData = mData.GetFormData(form.formIdx);
				form.formPartsList = new FormPartsData[20];
				for( int k = 0; k < 20; k++ )
                {
					form.formPartsList[k] = new FormPartsData();
					FormPartsData part = form.formPartsList[k];
                    FormPartsData wOtherPartData = (wotherFormData != null) ? wotherFormData.formPartsList[k] : part;

					// The 21 stored values of each part (5 ints, then the angle, 10 position and 5
					// scale floats, as WriteHSF writes them) are read and discarded. They must still
					// be consumed so the next form starts at the right place in the stream.
					br.ReadInt32();
					br.ReadInt32();
					br.ReadUInt32();
					br.ReadInt32();
					br.ReadInt32();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					br.ReadSingle();
					part.texKind      = wOtherPartData.texKind;
					part.cellIdx      = wOtherPartData.cellIdx;
					part.flags        = wOtherPartData.flags;
					part.brightness   = wOtherPartData.brightness;
					part.pri          = wOtherPartData.pri;
					part.ang          = wOtherPartData.ang;
					part.pos[1].x     = wOtherPartData.pos[1].x;
					part.pos[1].y     = wOtherPartData.pos[1].y;
					part.pos[0].x     = wOtherPartData.pos[0].x;
					part.pos[0].y     = wOtherPartData.pos[0].y;
					part.pos[2].x     = wOtherPartData.pos[2].x;
					part.pos[2].y     = wOtherPartData.pos[2].y;
					part.pos[3].x     = wOtherPartData.pos[3].x;
					part.pos[3].y     = wOtherPartData.pos[3].y;
					part.pos[4].x     = wOtherPartData.pos[4].x;
					part.pos[4].y     = wOtherPartData.pos[4].y;
					wOtherPartData.scale.CopyTo(part.scale, 0);
				}
			}
		}

		// The stream is closed before the skill is published, so the file is not held open while
		// the lists refresh.
		br.Close();
		file.Close();

		float time2 = Time.realtimeSinceStartup - time;

        // The lists are refreshed only after the new skill has been stored in mData.
        mData.SetWazaData(sd);
		Wmt_AnimList.inst.SetAnmData();
		Wmt_StatusList.inst.StatusUpdate();
	}



	/// <summary>
	/// Merges the queued skills into one. Scalar parameters come from the first skill, and the
	/// animations of all skills are joined in list order. At least one skill must be queued; with
	/// an empty list, reading element 0 throws.
	/// </summary>
	public SkillData DirectionCollect()
	{
		SkillData sd = new SkillData();

		// The running total is capped at 16. Example: skills with 10 and 9 animations give anmNum
		// 16, not 19.
		int anmNum = 0;
		for(int i = 0; i < mPSkillList.Count; i++)
		{
			anmNum = anmNum + mPSkillList[i].anmNum;

			if(16 < anmNum)
			{
				anmNum = 16;
			}
		}
		sd.anmData = new WrestlerAnmData[anmNum];

		// 1つ目のパラメータ
		sd.ver							= mPSkillList[0].ver;
		sd.skillType					= mPSkillList[0].skillType;
		sd.anmType						= mPSkillList[0].anmType;
		sd.anmNum						= anmNum;
		sd.flags						= mPSkillList[0].flags;
		sd.comboAnmPosMdf				= mPSkillList[0].comboAnmPosMdf;
		sd.atkStartDist					= mPSkillList[0].atkStartDist;
		sd.hitDmgType_Single			= mPSkillList[0].hitDmgType_Single;
		sd.hitDmgType_Combo				= mPSkillList[0].hitDmgType_Combo;
		sd.atkPow_HP					= mPSkillList[0].atkPow_HP;
		sd.atkPow_SP					= mPSkillList[0].atkPow_SP;
		sd.atkPow_Neck					= mPSkillList[0].atkPow_Neck;
		sd.atkPow_Arm					= mPSkillList[0].atkPow_Arm;
		sd.atkPow_Waist					= mPSkillList[0].atkPow_Waist;
		sd.atkPow_Leg					= mPSkillList[0].atkPow_Leg;
		sd.atkPow_BP					= mPSkillList[0].atkPow_BP;
		sd.atkPrmType_Main				= mPSkillList[0].atkPrmType_Main;
		sd.atkPrmType_Sub				= mPSkillList[0].atkPrmType_Sub;
		sd.defPrmType_Main				= mPSkillList[0].defPrmType_Main;
		sd.defPrmType_Sub				= mPSkillList[0].defPrmType_Sub;
		sd.suicideDamage_HP				= mPSkillList[0].suicideDamage_HP;
		sd.suicideDamage_SP				= mPSkillList[0].suicideDamage_SP;
		sd.suicideDamage_Neck			= mPSkillList[0].suicideDamage_Neck;
		sd.suicideDamage_Arm			= mPSkillList[0].suicideDamage_Arm;
		sd.suicideDamage_Waist			= mPSkillList[0].suicideDamage_Waist;
		sd.suicideDamage_Leg			= mPSkillList[0].suicideDamage_Leg;
		sd.bleedingRate					= mPSkillList[0].bleedingRate;
		sd.anmLoopTimes					= mPSkillList[0].anmLoopTimes;
		sd.flyRangeDist					= mPSkillList[0].flyRangeDist;
		sd.flyFrm						= mPSkillList[0].flyFrm;
		sd.flyV0						= mPSkillList[0].flyV0;
		sd.flyStartY					= mPSkillList[0].flyStartY;
		sd.flyEndY						= mPSkillList[0].flyEndY;
		sd.winningTechDispType			= mPSkillList[0].winningTechDispType;
		sd.artPoint						= mPSkillList[0].artPoint;
		sd.cheerLevel					= mPSkillList[0].cheerLevel;
		sd.cheerType					= mPSkillList[0].cheerType;
		sd.ropeEscapeDir				= mPSkillList[0].ropeEscapeDir;
		sd.reversalSkillType			= mPSkillList[0].reversalSkillType;
		sd.reversalRateType				= mPSkillList[0].reversalRateType;

		// Fills slots in order until 16 are used. With the 10 + 9 example, all 10 of skill 0 are
		// taken, then the first 6 of skill 1.
		int sum = 0;
		int n = 0;
		for(int i = 0; i < mPSkillList.Count; i++)
		{
			sum = mPSkillList[i].anmNum;
			for(int j = 0; j < sum; j++)
			{
				if(16 <= n)
				{
					break;
				}
				sd.anmData[n] = mPSkillList[i].anmData[j];
				n++;
			}
		}
		return sd;
	}
	/// <summary>
	/// Queue a skill for the next DirectionCollect. Duplicates are allowed and are merged twice.
	/// </summary>
	public void AddSkillList(SkillData skill)
	{
		mPSkillList.Add(skill);
	}

	/// <summary>
	/// Empties the queue so the next merge starts fresh.
	/// </summary>
	public void RemoveSkillList()
	{
		mPSkillList.Clear();
	}


	/// <summary>
	/// 
	/// 形式16（.rsf）の技ファイル読み込み
	/// 
	/// </summary>
	public void ReadRSFData(string path, int filebank)
	{
		// Decodes the packed .rsf byte format. The whole file is read into memory, and fields are
		// then taken one byte at a time by advancing offset. ver is set to 0, and effectID is
		// never set. The byte order below must be kept, because every later field depends on the
		// offsets before it.
		FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
		byte[] data		= new byte[file.Length];
		file.Read(data, 0, data.Length);
		file.Close();

		float time	= Time.realtimeSinceStartup;

		SkillData sd	= new SkillData();
		sd.ver			= 0;

		int offset;
		offset = 0;
		// Bytes 0 to 9 are skipped; the first field read is byte 10.
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		offset ++;
		sd.reversalSkillType = data[offset++];
		sd.reversalRateType = data[offset++];
		// The hit box angle is stored halved. A byte of 45 gives 90.0, so the range is 0 to 510.
		// It is applied to every animation below.
		float angle = (float)data[offset++] * 2.0f;
		offset ++;


		byte tmp1;
		// Byte 14 packs two 4-bit values: the low nibble is winningTechDispType and the high
		// nibble is artPoint. Example: 0x32 gives 2 and 3.
		tmp1 = data[offset++];
		sd.winningTechDispType = (WinningTechDispType)(tmp1 & 0x0f);
		sd.artPoint = (SkillArtPoint)((tmp1 >> 4) & 0x0f);

		// Byte 15 holds cheerLevel in bits 0 to 3 and cheerType in bits 4 to 6. Bit 7 sets the
		// Sexual flag.
		tmp1 = data[offset++];
		sd.cheerLevel = (SkillCheerLevel)(tmp1 & 0x0f);
		sd.cheerType = (CheerType)((tmp1 >> 4) & 0x07);
		if((tmp1 & 0x80) != 0)
		{//bit7
			sd.flags |= SkillData.SkillFlags.Sexual;
		}

		// Bytes 16 to 24 are single unsigned bytes, so each power is between 0 and 255.
		sd.anmType			 = (SkillAnmTypeEnum)data[offset++];
		sd.comboAnmPosMdf	 = (SkillData.ComboAnmPosMdfType)data[offset++];
		sd.atkPow_HP		 = data[offset++];
		sd.atkPow_SP		 = data[offset++];
		sd.atkPow_Neck		 = data[offset++];
		sd.atkPow_Arm		 = data[offset++];
		sd.atkPow_Waist		 = data[offset++];
		sd.atkPow_Leg		 = data[offset++];
		sd.atkPow_BP		 = data[offset++];

		// One byte serves two fields. Values below 50 are a bleeding rate; 50 and above give loop
		// counts. Example: 53 gives anmLoopTimes 3 and bleedingRate 0.
		byte tmp				= data[offset++];
		if(tmp < 50)
		{
			sd.bleedingRate		= tmp;
			sd.anmLoopTimes		= 0;
		}
		else
		{
			sd.bleedingRate		= 0;
			sd.anmLoopTimes		= tmp - 50;
		}

		// The high nibble is the main type and the low nibble the sub type. Example: 0x21 gives
		// main 2 and sub 1. The defence byte after it works the same way.
		tmp						= data[offset++];
		sd.atkPrmType_Main		= (AtkPrmType)((tmp & 0xf0) >> 4);
		sd.atkPrmType_Sub		= (AtkPrmType)(tmp & 0x0f);
		tmp						= data[offset++];
		sd.defPrmType_Main		= (DefPrmType)((tmp & 0xf0) >> 4);
		sd.defPrmType_Sub		= (DefPrmType)(tmp & 0x0f);
		// Bits 0 to 3 of byte 28 set the leg, waist, arm and neck injury modifiers, in that order.
		tmp						= data[offset++];
		if ((tmp & 0x01) != 0)
		{
			sd.flags			|= SkillData.SkillFlags.InjuryAtkMdf_Leg;
		}
		if ((tmp & 0x02) != 0)
		{
			sd.flags			|= SkillData.SkillFlags.InjuryAtkMdf_Waist;
		}
		if ((tmp & 0x04) != 0)
		{
			sd.flags			|= SkillData.SkillFlags.InjuryAtkMdf_Arm;
		}
		if ((tmp & 0x08) != 0)
		{
			sd.flags			|= SkillData.SkillFlags.InjuryAtkMdf_Neck;
		}

		sd.suicideDamage_HP		= data[offset++];
		sd.suicideDamage_SP		= data[offset++];
		sd.suicideDamage_Neck	= data[offset++];
		sd.suicideDamage_Arm	= data[offset++];
		sd.suicideDamage_Waist	= data[offset++];
		sd.suicideDamage_Leg	= data[offset++];
		// Byte 35 is OR-ed into flags as it stands, so its bit values line up with the low bits of
		// SkillFlags.
		sd.flags				|= (SkillData.SkillFlags)data[offset++];

		// The hit box offset is signed (-128 to 127) and the size unsigned. This single box is
		// copied into every animation.
		sbyte hX		= (sbyte)data[offset++];
		sbyte hY		= (sbyte)data[offset++];
		Vector2 ofs		= Vector2.zero;
		ofs.x			= (float)hX;
		ofs.y			= (float)hY;

		byte wX					= data[offset++];
		byte wY					= data[offset++];
		Vector2 size			= Vector2.zero;
		size.x					= (float)wX;
		size.y					= (float)wY;

		// Bytes 40 to 46 are plain unsigned values; flyStartY and flyEndY therefore come out as
		// whole numbers.
		sd.atkStartDist			= data[offset++];
		sd.flyRangeDist			= data[offset++];
		sd.flyFrm				= data[offset++];
		sd.flyV0				= data[offset++];
		sd.flyStartY			= data[offset++];
		sd.flyEndY				= data[offset++];
		sd.skillType			= (SkillTypeEnum)data[offset++];

		// The low nibble is the single-hit damage type and the high nibble the combo type.
		byte hitDmg				= (data[offset++]);
		sd.hitDmgType_Single	= (hitDmg & 0x0f);
		sd.hitDmgType_Combo		= ((hitDmg >> 4) & 0x0f);

		// Bytes 48 to 63 form a 16-entry offset table. It is used only to count animations; the
		// records are then read in sequence, not by seeking to these offsets.
		int[] anmOfs			= new int[16];
		for (int i = 0; i < 16; i++)
		{
			anmOfs[i]			= data[offset++];
		}

		// Animation records start at byte 64.
		sd.anmNum				= GetAnmNum(anmOfs);
		sd.anmData				= new WrestlerAnmData[sd.anmNum];
		// Each animation record is 9 bytes. The hit box decoded from the header fills in the
		// collision fields.
		for (int i = 0; i < sd.anmNum; i++)
		{
			sd.anmData[i]		= new WrestlerAnmData();
			WrestlerAnmData anm	= sd.anmData[i];

			anm.formNum				= data[offset++];
			anm.loopReturnPoint		= data[offset++];
			anm.loopReturnTo		= data[offset++];
			anm.fallTiming			= data[offset++];
			anm.terrainColType		= (WrestlerAnmData.TerrainColTypeEnum)data[offset++];
			anm.atkColPos			= ofs;
			anm.atkColSize			= size;
			anm.atkColAng			= angle;
			anm.hitSE				= data[offset++];
			anm.cheerLevel			= data[offset++];
			anm.anmStartState		= (WrestlerAnmData.AnmStartStateEnum)data[offset++];
			anm.anmEndState			= (WrestlerAnmData.AnmEndStateEnum)data[offset++];

			// Sized exactly to formNum, with no spare slots and no parts. WazaConverter can widen
			// it later.
			anm.formDispList		= new FormDispInfo[anm.formNum];
			// Each form record is 11 bytes.
			for (int j = 0; j < anm.formNum; j++)
			{
				anm.formDispList[j]		= new FormDispInfo();
				FormDispInfo form		= anm.formDispList[j];

				hX										= (sbyte)data[offset++];
				hY										= (sbyte)data[offset++];
				form.centerPos							= new Vector2((float)hX, (float)hY);
				// formIdx is big-endian. Example: bytes 0x01 and 0x2C give 300.
				form.formIdx							= (ushort)((data[offset] << 8) + data[offset + 1]);
				offset += 2;

				//フォーム位置ずれ量算出
				hX										= (sbyte)data[offset++];
				hY										= (sbyte)data[offset++];
				// The offset is stored halved. Example: a byte of 0xFD (-3) gives -6.0.
				form.formOfsPos							= new Vector2(hX * 2.0f, hY * 2.0f);
				form.dispFrm							= data[offset++];

				//bit76 : 通常優先
				//bit543 : リング優先
				tmp							= data[offset++];
				form.formPri							= (tmp >> 6) & 0x03;
				form.ringPri							= (SpecialPriProcessEnum)((tmp >> 3) & 0x07);

				form.flags								= (FormDispInfo.FormDispFlags)data[offset++];

				// Mode byte layout: bit 0 is in-ring, bit 1 out-of-ring, bit 2 horizontal flip,
				// bit 3 dir_LR, bits 4-6 altitude and bit 7 dir_UD. Example: 0x3D sets in-ring and
				// flip, with dir_LR 1, altitude 3 and dir_UD 0.
				tmp											= data[offset++];
				if ((tmp & 0x01) != 0)
				{
					form.flags								|= FormDispInfo.FormDispFlags.FormDispMode_InRing;
				}
				if (((tmp & 0x02) >> 1) != 0)
				{
					form.flags								|= FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
				}
				if ((tmp & 0x04) != 0)
				{
					form.flags								|= FormDispInfo.FormDispFlags.Flip_H;
				}
				form.dir_LR								= 0;
				if ((tmp & 0x08) != 0)
				{
					form.dir_LR								= 1;
				}
				form.dir_UD								= 0;
				if ((tmp & 0x80) != 0)
				{
					form.dir_UD								= 1;
				}
				form.altitude							= (tmp >> 4) & 0x07;

				// Bit 5 marks an independent priority group; bits 3-4 give ringVibration (0 to 3).
				tmp										= data[offset++];
				if ((tmp & 0x20) != 0)
				{
					form.flags							|= FormDispInfo.FormDispFlags.IndependentPriGroup;
				}
				form.ringVibration						= (tmp >> 3) & 0x03;

				// The low 6 bits are the sound ID. seLevel keeps bits 6-7 in place without
				// shifting. Example: 0xC5 gives seID 5 and seLevel 192.
				tmp										= data[offset++];
				form.seID								= (MatchSEEnum)(tmp & 0x3f);
				form.seLevel							= (tmp & 0xC0);

				anm.formDispList[j] = form;
			}
			sd.anmData[i] = anm;
		}

		float time2 = Time.realtimeSinceStartup - time;
		mData.SetWazaData(sd);
		Wmt_AnimList.inst.SetAnmData();
		Wmt_StatusList.inst.StatusUpdate();
	}



	/// <summary>
	/// 
	/// ディレクトリを作成
	/// 
	/// </summary>
	string CreateSaveDirectory()
	{
		// Builds the default save path, creating each missing folder level in turn. The path is
		// Application.dataPath plus the two settings paths, the skill folder, and the selected
		// bank's name with ".hsf".
		string path = string.Empty;
		int filebank = mFileBankList.GetSelecting();

        path = Application.dataPath + Wmt_ToolSettingInfoDefine.path;
        if (Directory.Exists(path) == false)
        {
            Directory.CreateDirectory(path);
        }

        path += Wmt_ToolSettingInfoDefine.path2;
        if(Directory.Exists(path) == false)
        {
            Directory.CreateDirectory(path);
        }

		path										= path +  "/" + Wmt_FileConst.SkillFolderName;
		if (Directory.Exists(path) == false)
		{
			Directory.CreateDirectory(path);
		}

		// The bank index selects the file name, so each bank has its own default file.
		path										= path + "/" + Wmt_FileConst.FileBank[filebank] + ".hsf";

		return path;
	}



	//hsf（上書き）
	public void SaveHSF()
	{
		// Overwrite save. With no remembered path, or when that file no longer exists, the skill
		// goes to the bank's default file, and the remembered path is left as it was.
		string path = mFileBankList.GetPathBank();

		SkillData sd = new SkillData();
		sd = mData.GetWazaData();

		if(string.IsNullOrEmpty(path))
		{
			string s = CreateSaveDirectory();
			WriteHSF(s, sd);
		}
		else
		{
			if (File.Exists(path) == false)
			{
				string s = CreateSaveDirectory();
				WriteHSF(s, sd);
			}
			else
			{
				// An .rsf source is renamed to .hsf, and the .hsf content is written there. The
				// old .rsf name no longer exists afterwards. File.Move throws if a file with the
				// new name already exists.
				String extension = Path.GetExtension(path).ToLowerInvariant();
				//RSFだったらHSFに戻す
				if (extension == ".rsf")
				{
					string extension2 = Path.ChangeExtension(path, ".hsf");

					File.Move(path, extension2);
					path = extension2;

					mFileBankList.SetPathBank(path);
					mFileBankList.SetFileName(path);
				}
				WriteHSF(path, sd);
			}
		}
	}
	//hsf（名前を付けて保存）
	public void SaveHSFAs()
	{
		// Save-as. Cancelling the dialog returns without writing anything.
		SkillData sd	= new SkillData();
		sd		= mData.GetWazaData();

		SaveFileDialog sfd = new SaveFileDialog();
		sfd.Filter = Wmt_FileConst.SkillSaveFilter;
		String path = String.Empty;

		if (sfd.ShowDialog() == DialogResult.OK)
		{
			path = sfd.FileName;
		}
		else
		{
			sfd.Dispose();
			return;
		}

		if (string.IsNullOrEmpty(path))
		{
			int filebank										= mFileBankList.GetSelecting();
			string directory01									= Application.dataPath + "/../" + Wmt_FileConst.SkillFolderName;
			if (Directory.Exists(directory01) == false)
			{
				Directory.CreateDirectory(directory01);
			}

			directory01												= directory01 +  "/" + Wmt_FileConst.FileBank[filebank] + ".hsf";
		}

		// After writing, the chosen path becomes the bank's remembered path, so later Ctrl+S saves
		// overwrite it.
		WriteHSF(path, sd);
		sfd.Dispose();
		mFileBankList.SetPathBank(path);
		mFileBankList.SetFileName(path);
	}



	/// <summary>
	/// Writes the current skill in the exact field order ReadHSFData reads. Any field added or
	/// moved here must be changed in the reader too, or every later value will be misread.
	/// </summary>
	public void WriteHSF(string path, SkillData skill)
	{
		SkillData sd						= new SkillData();
		sd									= skill;

		// FileMode.Create truncates an existing file, so the previous contents are replaced
		// entirely.
		FileStream file						= new FileStream(path, FileMode.Create, FileAccess.Write);
		BinaryWriter bw						= new BinaryWriter(file);

		// The header is written in the same order and types as the reader's header.
		bw.Write(sd.ver);
		bw.Write((int)sd.skillType);
		bw.Write((int)sd.anmType);
		bw.Write(sd.anmNum);
		bw.Write((uint)sd.flags);
		bw.Write((int)sd.comboAnmPosMdf);
		bw.Write(sd.atkStartDist);
		bw.Write(sd.hitDmgType_Single);
		bw.Write(sd.hitDmgType_Combo);
		bw.Write(sd.atkPow_HP);
		bw.Write(sd.atkPow_SP);
		bw.Write(sd.atkPow_Neck);
		bw.Write(sd.atkPow_Arm);
		bw.Write(sd.atkPow_Waist);
		bw.Write(sd.atkPow_Leg);
		bw.Write(sd.atkPow_BP);
		bw.Write((int)sd.atkPrmType_Main);
		bw.Write((int)sd.atkPrmType_Sub);
		bw.Write((int)sd.defPrmType_Main);
		bw.Write((int)sd.defPrmType_Sub);
		bw.Write(sd.suicideDamage_HP);
		bw.Write(sd.suicideDamage_SP);
		bw.Write(sd.suicideDamage_Neck);
		bw.Write(sd.suicideDamage_Arm);
		bw.Write(sd.suicideDamage_Waist);
		bw.Write(sd.suicideDamage_Leg);
		bw.Write(sd.bleedingRate);
		bw.Write(sd.anmLoopTimes);
		bw.Write(sd.flyRangeDist);
		bw.Write(sd.flyFrm);
		bw.Write(sd.flyV0);
		bw.Write(sd.flyStartY);
		bw.Write(sd.flyEndY);
		bw.Write((int)sd.winningTechDispType);
		bw.Write((int)sd.artPoint);
		bw.Write((int)sd.cheerLevel);
		bw.Write((int)sd.cheerType);
		bw.Write((int)sd.ropeEscapeDir);
		bw.Write((int)sd.reversalSkillType);
		bw.Write((int)sd.reversalRateType);

		// Only the first anmNum animations are written; slots beyond that are not saved.
		for (int i = 0; i < sd.anmNum; i++)
		{
			WrestlerAnmData anm	= new WrestlerAnmData();
			anm									= sd.anmData[i];
			bw.Write(anm.formNum);
			bw.Write(anm.loopReturnPoint);
			bw.Write(anm.loopReturnTo);
			bw.Write(anm.fallTiming);
			bw.Write((int)anm.terrainColType);
			bw.Write(anm.atkColPos.x);
			bw.Write(anm.atkColPos.y);
			bw.Write(anm.atkColSize.x);
			bw.Write(anm.atkColSize.y);
			bw.Write(anm.atkColAng);
			bw.Write(anm.hitSE);
			bw.Write((int)anm.cheerLevel);
			bw.Write((int)anm.anmStartState);
			bw.Write((int)anm.anmEndState);

			// Only the first formNum forms of each animation are written.
			for (int j = 0; j < anm.formNum; j++)
			{
				FormDispInfo form		= new FormDispInfo();
				form								= anm.formDispList[j];
				bw.Write(form.centerPos.x);
				bw.Write(form.centerPos.y);
				bw.Write(form.formIdx);
				bw.Write(form.formOfsPos.x);
				bw.Write(form.formOfsPos.y);
				bw.Write(form.dispFrm);
				bw.Write(form.formPri);
				bw.Write((int)form.ringPri);
				bw.Write(form.dir_LR);
				bw.Write(form.dir_UD);
				bw.Write(form.altitude);
				bw.Write((int)form.seID);

				bw.Write(form.effectID);
				bw.Write(form.ringVibration);
				bw.Write((uint)form.flags);
				bw.Write(form.seLevel);

				// Each part takes 5 ints and 16 floats (84 bytes): the angle, five position pairs
				// in the order 1, 0, 2, 3, 4, and five scale values. The reader expects 20 parts
				// per form.
				if (form.formPartsList != null) 
                {
                    for (int k = 0,iLen= form.formPartsList.Length; k < iLen; k++)
				    {
					    FormPartsData part = new FormPartsData();
					    part = form.formPartsList[k];

					    bw.Write((int)part.texKind);
					    bw.Write(part.cellIdx);
					    bw.Write((uint)part.flags);
					    bw.Write(part.brightness);
					    bw.Write(part.pri);
					    bw.Write(part.ang);
					    bw.Write(part.pos[1].x);
					    bw.Write(part.pos[1].y);
					    bw.Write(part.pos[0].x);
					    bw.Write(part.pos[0].y);
					    bw.Write(part.pos[2].x);
					    bw.Write(part.pos[2].y);
					    bw.Write(part.pos[3].x);
					    bw.Write(part.pos[3].y);
					    bw.Write(part.pos[4].x);
					    bw.Write(part.pos[4].y);
					    for(int l = 0; l < 5; l++)
						{
						    bw.Write(part.scale[l]);
					    }
				    }

                }
            }
		}
		bw.Close();
		file.Close();
	}
	//ファイルの本数を調べる
	public int GetAnmNum(int[] a_ofs)
	{
		// Counts animations in an .rsf offset table. A first entry of 0 means none. Otherwise
		// counting stops at the first entry equal to the one before it. Example: {16, 32, 48, 48,
		// ...} gives 3. If no two adjacent entries match, the result is 16.
		int ret = 0;
		if(a_ofs[0] == 0)
		{
			return 0;
		}

		ret = 1;
		for(int i = 1; i < 16; i++)
		{
			if(a_ofs[i-1] == a_ofs[i])
			{
				break;
			}
			ret++;
		}
		return ret;
	}

	/// <summary>
	/// Keyboard shortcuts: Ctrl+S saves over the current file and Ctrl+Shift+S opens save-as.
	/// GetKeyDown fires once per press, so holding the keys does not repeat the save.
	/// </summary>
	void Update()
	{
		if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			// Shift must be up here, otherwise Ctrl+Shift+S would trigger both saves in the same
			// frame.
			if (Input.GetKeyDown(KeyCode.S) && !(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)))
			{
				SaveHSF();
			}
		}
		if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				if (Input.GetKeyDown(KeyCode.S))
				{
					SaveHSFAs();
				}
			}
		}
	}
}
