/*
 * Static store of the wrestler and costume data exchanged online for four slots, plus helpers that
 * build outgoing data from the built-in database or the save data. Initalize_Online_EditWrestler
 * must run first, because the slot objects are only created there. Incoming data arrives in two
 * parts, OL_Update_WrestlerData and OL_Update_WrestlerCostumeData, and each raises its own flag.
 * The getters return data only after both flags are set, and Clear_OL_GetWrestlerData resets a
 * slot. Costume colours, highlights and part scales travel as integers, packed and unpacked by
 * matching code here.
 */
using UnityEngine;


public class Online_WrestlerData : MonoBehaviour {
	/// <summary>
	/// Per-slot flags, raised by the two update methods and cleared together; a slot counts as
	/// ready only when both are true.
	/// </summary>
	public static bool[] flg_Init_Online_EditWrestler = new bool[4];
	public static bool[] flg_Init_Online_EditWrestlerCostume = new bool[4];

	public static EditWrestlerData[] Online_EditWrestler = new EditWrestlerData[4];//NetConfig.PLAYER_MAX

	/// <summary>
	/// Raised by either update and cleared by Clear_OL_GetWrestlerData, but no getter here reads
	/// it.
	/// </summary>
	public static bool[] flg_Init_Online_EditWrestler_Request = new bool[4];

	//コスチュームのパラメータ　スロット　部位
	public static float[,] Online_EditWrestler_ScalingParts = new float[4,9];//NetConfig.PLAYER_MAX 

	/// <summary>
	/// Replaces all four slot objects with new instances and lowers every flag, so any data held by
	/// the old objects is dropped.
	/// </summary>
	public static void Initalize_Online_EditWrestler()
	{
		Online_EditWrestler[0] = new EditWrestlerData();
		Online_EditWrestler[1] = new EditWrestlerData();
		Online_EditWrestler[2] = new EditWrestlerData();
		Online_EditWrestler[3] = new EditWrestlerData();

		Online_EditWrestler[0].wrestlerParam = new WrestlerParam();
		Online_EditWrestler[1].wrestlerParam = new WrestlerParam();
		Online_EditWrestler[2].wrestlerParam = new WrestlerParam();
		Online_EditWrestler[3].wrestlerParam = new WrestlerParam();

		flg_Init_Online_EditWrestler[0] = false;
		flg_Init_Online_EditWrestler[1] = false;
		flg_Init_Online_EditWrestler[2] = false;
		flg_Init_Online_EditWrestler[3] = false;

		flg_Init_Online_EditWrestlerCostume[0] = false;
		flg_Init_Online_EditWrestlerCostume[1] = false;
		flg_Init_Online_EditWrestlerCostume[2] = false;
		flg_Init_Online_EditWrestlerCostume[3] = false;

		flg_Init_Online_EditWrestler_Request[0] = false;
		flg_Init_Online_EditWrestler_Request[1] = false;
		flg_Init_Online_EditWrestler_Request[2] = false;
		flg_Init_Online_EditWrestler_Request[3] = false;
	}

	//渡す前提
	//スロットに格納するのは自由
	//ベースキャラのみの場合は、データベースから読み込む
	//command server
	public static EditWrestlerData OL_Send_WretlerData(WrestlerID wrestler_no)
	{
		// Invalid yields null, so callers must handle a null result.
		if (wrestler_no == WrestlerID.Invalid)
		{
			return null;
		}
		WrestlerID slot_no = wrestler_no;

		EditWrestlerData elm = new EditWrestlerData();

		// Ids below 10000 are read from the built-in database; higher ids are edit wrestlers
		// looked up in the save data by index.
		if ((int)slot_no < 10000)
		{
            EditWrestlerData work = new EditWrestlerData();

			work.wrestlerParam = DataBase.GetWrestlerParam(wrestler_no);

			work.appearanceData = DataBase.GetAppearanceData(wrestler_no);
			
			elm.Set(work);
			PresetWrestlerData preset = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wrestler_no);
			// The preset keeps one name per language, and the current language setting picks the
			// entry; an empty entry leaves the name that Set copied.
			string criticalMoveName = preset.criticalMoveName[(int)(SaveData.inst.optionSettings.language)];
			//無銘
			if (!string.IsNullOrEmpty(criticalMoveName))
			{
				elm.criticalMoveName = criticalMoveName;
			}
		}
		else
		{
			SaveData sd = SaveData.GetInst();

			//エディットレスラー直接取得するようにしました。
			int idx = sd.GetEditWrestlerIdx(slot_no);

			//指定レスラーをコピーする
			elm.Set(sd.editWrestlerData[idx]);
		}

		return elm;
	}

		//渡す前提
	//スロットに格納するのは自由
	//ベースキャラのみの場合は、データベースから読み込む
	//command server
	public static void OL_Send_Wretler_CostumeData_OLData(int slot_no,ref Wrestler_CostumeData_Element[] cos_list)//9:Type_Num 16:SLOT_NUM
	{
		int costume_no = 0;//現状はネットは一個
		// Reads costume 0 of the received slot. cos_list must already hold 9 elements whose TEX,
		// COL and HL arrays have at least 16 entries, because they are written in place.
		WrestlerAppearanceData app = Online_EditWrestler[slot_no].appearanceData;
		
		CostumeData cd = app.costumeData[costume_no];

		for (int i=0;i<9;++i)
		{
			for (int j=0;j<16;++j)
			{
				cos_list[i].TEX[j] = cd.layerTex[i,j];
				// Each channel is scaled to 0–255, rounded up and packed as 0xRRGGBB; e.g. r=1,
				// g=0.5, b=0 gives 255, 128 (127.5 rounded up) and 0, so 0xFF8000.
				cos_list[i].COL[j] = ((int)Mathf.Ceil(cd.color[i,j].r*255f) << 16) + 
									 ((int)Mathf.Ceil(cd.color[i,j].g*255f) << 8) + 
									  (int)Mathf.Ceil(cd.color[i,j].b*255f);// r8bit + g8bit + b8bit
				// Highlight is stored as a percentage rounded up, e.g. 0.254 becomes 26.
				cos_list[i].HL[j] = (int)Mathf.Ceil(cd.highlightIntensity[i,j]*100f);
			}
		}
	}

	public static void OL_Send_Wretler_CostumeData(WrestlerID wrestler_no,int costume_no,ref Wrestler_CostumeData_Element[] cos_list)//9:Type_Num 16:SLOT_NUM
	{
		if (wrestler_no == WrestlerID.Invalid)
		{
			return;
		}
		WrestlerID slot_no = wrestler_no;

		// Uses the same split at 10000 as OL_Send_WretlerData, with a caller-chosen costume; both
		// branches pack it the same way.
		if ((int)slot_no < 10000)
		{
			WrestlerAppearanceData app;
			app = DataBase.GetAppearanceData(slot_no);
			
			CostumeData cd = app.costumeData[costume_no];

			for (int i=0;i<9;++i)
			{
				for (int j=0;j<16;++j)
				{
					cos_list[i].TEX[j] = cd.layerTex[i,j];
					cos_list[i].COL[j] = ((int)Mathf.Ceil(cd.color[i,j].r*255f) << 16) + 
										 ((int)Mathf.Ceil(cd.color[i,j].g*255f) << 8) + 
										  (int)Mathf.Ceil(cd.color[i,j].b*255f);// r8bit + g8bit + b8bit
					cos_list[i].HL[j] = (int)Mathf.Ceil(cd.highlightIntensity[i,j]*100f);
				}
			}
		}
		else
		{
			WrestlerAppearanceData app;
			SaveData sd = SaveData.GetInst();

			//エディットレスラー直接取得するようにしました。
			int idx = sd.GetEditWrestlerIdx(slot_no);

			app = sd.editWrestlerData[idx].appearanceData;
			
			CostumeData cd = app.costumeData[costume_no];

			for (int i=0;i<9;++i)
			{
				for (int j=0;j<16;++j)
				{
					cos_list[i].TEX[j] = cd.layerTex[i,j];
					cos_list[i].COL[j] = ((int)Mathf.Ceil(cd.color[i,j].r*255f) << 16) + 
										 ((int)Mathf.Ceil(cd.color[i,j].g*255f) << 8) + 
										  (int)Mathf.Ceil(cd.color[i,j].b*255f);// r8bit + g8bit + b8bit
					cos_list[i].HL[j] = (int)Mathf.Ceil(cd.highlightIntensity[i,j]*100f);
				}
			}
		}

	}

	//構造体の退避先
	//指定個所に対して、呼び出して格納する
	//command server
	public static void OL_Set_MySlot_WretlerData(int wrestler_no)
	{
	}

	//渡す前提
	//intからenumへ
	//command client
	public static void OL_Update_WrestlerData(int slot_no,EditWrestlerData data)
	{
		// Copies only the parameters, edit points, critical move name and three appearance fields;
		// the costume comes from OL_Update_WrestlerCostumeData.
		Online_EditWrestler[slot_no].wrestlerParam.Set(data.wrestlerParam);
		Online_EditWrestler[slot_no].editPoint = data.editPoint;
		

		//大技
		Online_EditWrestler[slot_no].criticalMoveName = data.criticalMoveName;

		//出力値未対応
		Online_EditWrestler[slot_no].appearanceData.ver 		= data.appearanceData.ver;
		Online_EditWrestler[slot_no].appearanceData.stance 		= data.appearanceData.stance;
		Online_EditWrestler[slot_no].appearanceData.formSize 	= data.appearanceData.formSize;

		// Marks the parameter half of the slot as received; OL_GetWrestlerData still waits for the
		// costume flag.
		flg_Init_Online_EditWrestler[slot_no] = true;
		flg_Init_Online_EditWrestler_Request[slot_no] = true;	

		//00は基本属性なので変更
		WrestlerAppearanceData app = Online_EditWrestler[slot_no].appearanceData;
		// TMPで部位パーツのスケールを外から入れてる
			CostumeData cd = app.costumeData[0];

			for (int i=0;i<9;++i)
			{
				// Reapplies the scales saved by the costume update, so costume 0 ends with the
				// same scales whichever update arrives first.
				cd.partsScale[i] = Online_EditWrestler_ScalingParts[slot_no,i];
			}
	}

	//渡す前提・データ番号指定して中身だけ返す
	//intからenumへ
	//command client
	//データのある番号を指定する想定
	public static void OL_Update_WrestlerCostumeData(int slot_no,int[] scl_data,Wrestler_CostumeData_Element[] cos_list)//9:Type_Num 16:SLOT_NUM
	{
		int costume_no = 0;//コスチュームは1
		WrestlerAppearanceData app = Online_EditWrestler[slot_no].appearanceData;

		CostumeData cd = app.costumeData[costume_no];

		// The costume is marked valid and given a new 9-entry scale array before its fields are
		// overwritten from cos_list.
		cd.valid = true;
		cd.partsScale = new float[9];
		for (int i=0;i<9;++i)
		{
			for (int j=0;j<16;++j)
			{
				cd.layerTex[i,j] = cos_list[i].TEX[j];
				// Unpacks 0xRRGGBB back into 0–1 channels, e.g. 0xFF8000 gives r=1,
				// g=128/255≈0.502, b=0; alpha is forced to 1.
				cd.color[i,j].r = ((cos_list[i].COL[j] >> 16) & 0xFF) / 255f;// r8bit - g8bit - b8bit

				cd.color[i,j].g = ((cos_list[i].COL[j] >> 8 ) & 0xFF) / 255f;
				cd.color[i,j].b = ((cos_list[i].COL[j]      ) & 0xFF) / 255f;
				cd.color[i,j].a = 1.0f;
				// Turns the highlight percentage back into a fraction, e.g. 26 becomes 0.26.
				cd.highlightIntensity[i,j] = (float)cos_list[i].HL[j]/100f;
			}
		}

		//出力値未対応
		for(int i = 0;i < 9; ++i)
		{
			// Scales arrive as hundredths, e.g. 150 becomes 1.5. They are also kept in
			// Online_EditWrestler_ScalingParts so OL_Update_WrestlerData can reapply them;
			// scl_data needs at least 9 entries.
			cd.partsScale[i] = (float)scl_data[i]/100f;
			Online_EditWrestler_ScalingParts[slot_no,i] = cd.partsScale[i];
		}
		
		flg_Init_Online_EditWrestlerCostume[slot_no] = true;
		flg_Init_Online_EditWrestler_Request[slot_no] = true;	
	}
	//指定個所に対して、呼び出して確認する
	//command client
	public static void OL_Check_WrestlerCostumeData(int slot_no)
	{
		
	}
	
	//取得の可否
	public static bool Check_OL_GetWrestlerData_Ready(int w_no)
	{
		// Both halves must have arrived; the request flag plays no part here.
		if (flg_Init_Online_EditWrestler[w_no] && flg_Init_Online_EditWrestlerCostume[w_no])
		{
			return true;
		}
		return false;
	}
	
	//取得済みのリクエストをリセットする
	public static void Clear_OL_GetWrestlerData(int w_no)
	{
		flg_Init_Online_EditWrestler[w_no] = false;
		flg_Init_Online_EditWrestlerCostume[w_no] = false;
		flg_Init_Online_EditWrestler_Request[w_no] = false;
	}

	//取得
	public static EditWrestlerData OL_GetWrestlerData(int w_no)
	{
		if (flg_Init_Online_EditWrestler[w_no] && flg_Init_Online_EditWrestlerCostume[w_no])
		{
			// Returns the stored slot object itself, so changes made by the caller alter the
			// stored data.
			return Online_EditWrestler[w_no];
		}
		return null;
	}

	//レスラーネーム
	public static string GetWrestlerName(int w_no)
	{
		if (flg_Init_Online_EditWrestler[w_no] && flg_Init_Online_EditWrestlerCostume[w_no])
		{
			WrestlerParam p = Online_EditWrestler[w_no].wrestlerParam;
			return DataBase.GetWrestlerFullName(p);
		}
		return null;
	}

	//レスラーネームSP
	public static string GetWrestlerName_NewLine(int w_no)
	{
		if (flg_Init_Online_EditWrestler[w_no] && flg_Init_Online_EditWrestlerCostume[w_no])
		{
			WrestlerParam p = Online_EditWrestler[w_no].wrestlerParam;
			string name = DataBase.GetWrestlerFullName(p);
			// Breaks the name onto two lines when GlobalParam.IsOneByteChar(name, 12) is true or
			// the name is longer than 16 characters.
			if (GlobalParam.IsOneByteChar(name, 12) || name.Length > 16)
			{
				int length = 0;
				if (p.isReverseNameDispOrder)
				{
					length = p.name2.Length;
				}
				else
				{
					length = p.name1.Length;
				}

				// The insert index is the length of name2 when isReverseNameDispOrder is set,
				// otherwise of name1, plus one when nameDelimiter is non-empty; e.g. 4 characters
				// plus a delimiter gives index 5.
				if (p.nameDelimiter != "")
				{
					length += 1;
				}
				name = name.Insert(length, "\n"); //name1文字目に改行を入れる
			}
			
			return name;
		}
		return null;
	}

	//レスラーアンドテキスト
	public static WrestlerParam GetWrestlerParam(int w_no)
	{
		// No ready check is made, unlike the other getters, so this returns the slot's parameters
		// even before any data arrives.
		return Online_EditWrestler[w_no].wrestlerParam;
	}

	public static int GetWrestlerPadNo(int w_no)
	{
		if (flg_Init_Online_EditWrestler[w_no] && flg_Init_Online_EditWrestlerCostume[w_no])
		{
			// A ready slot maps to a pad number counted from 1, e.g. slot 2 gives 3. A slot that
			// is not ready also returns 1, the same as slot 0.
			return w_no +1;
		}
		return 1;//エラー
	}

}
