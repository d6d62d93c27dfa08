/*
 * Converts edited wrestlers between Workshop JSON and EditWrestlerData, and adds, replaces or
 * deletes them in SaveData's edit list. WorkShop_MakeWrestlerData_Version reads a built-in or
 * edited wrestler, writes all four costume slots into the four-slot WorkShop_WrestlerData_New form
 * and returns compact JSON. Three Create methods parse the one-slot form, the four-slot form with
 * a correction for five-entry scale arrays, and the four-slot form without it; each returns a new
 * EditWrestlerData without touching the save list. Registering or overriding a parsed wrestler
 * runs Check_SubscribeWrestler, which may raise the stored edit-point value and records used
 * skills that are rewards of missions with clear rank 0.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;


// ------------------------------
// Subscribeデータ Workshopタイプレスラー用Script
//
// ------------------------------
public class SubscribeItemData_Wrestler
{
    // Steam CloudSave時、キー
    public const string KEY_WRESTLER_DATA = "WRESTLER_DATA";
    public const string KEY_WRESTLER_DATA_NEW = "WRESTLER_DATA__NEW";
    /// <summary>
    /// Written as type by WorkShop_MakeWrestlerData_Version; no Create method checks the type it
    /// parses.
    /// </summary>
    public const string KEY_WRESTLER_DATA_VERSION = "WRESTLER_DATA_VERSION";

    // jsonファイル生成時の整列ON/OFF
    private const bool flg_SHAPING_JSON = false;

    // ------------------------------
    // Workshop登録用
    // ------------------------------
    // type="WRESTLER_DATA"
    // 

    // ------------------------------
    // json格納用クラス
    //  typeはWorkshopにデータアップロードする時に登録する。
    // 
    // 
    [Serializable]
    public class WorkShop_WrestlerData
    {
        public string type;
        public string dateTime;
        /// <summary>
        /// On parse only wrestlerParam, editPoint, criticalMoveName, ThemeMusic_Filename and
        /// appearance ver, stance and formSize are read from this; costume slots come from the flat
        /// arrays.
        /// </summary>
        public EditWrestlerData editwresler_data;         // 編集済みﾚｽﾗｰﾃﾞｰﾀ（ゲーム使用時情報）

        // 衣装データ
        public int[] scl = new int[9];
        /// <summary>
        /// One-slot form: this single costume is read into slot 0 only, using the same
        /// integer-percent scale and 0xRRGGBB colour packing as the referee data.
        /// </summary>
        public Wrestler_CostumeData_Element[] costume_data = new Wrestler_CostumeData_Element[9];  // 衣装データ（CostumeDataのScaleJson化用配列）
    }

    // ------------------------------
    // json格納用クラス
    //  typeはWorkshopにデータアップロードする時に登録する。
    // 
    // 
    [Serializable]
    public class WorkShop_WrestlerData_New
    {
        public string type;
        public string dateTime;
        public EditWrestlerData editwresler_data;         // 編集済みﾚｽﾗｰﾃﾞｰﾀ（ゲーム使用時情報）

        // 衣装データ
        public bool[] flg_costume_valid = new bool[4];

        /// <summary>
        /// Each numbered scl/costume_data pair carries one costume slot, 1 for slot 0 through 4 for
        /// slot 3; flg_costume_valid holds each slot's valid flag, although every reader forces
        /// slot 0 to true.
        /// </summary>
        public int[] scl1 = new int[9];
        public Wrestler_CostumeData_Element[] costume_data1 = new Wrestler_CostumeData_Element[9];  // 衣装データ（CostumeDataのScaleJson化用配列）

        public int[] scl2 = new int[9];
        public Wrestler_CostumeData_Element[] costume_data2 = new Wrestler_CostumeData_Element[9];  // 衣装データ（CostumeDataのScaleJson化用配列）

        public int[] scl3 = new int[9];
        public Wrestler_CostumeData_Element[] costume_data3 = new Wrestler_CostumeData_Element[9];  // 衣装データ（CostumeDataのScaleJson化用配列）

        public int[] scl4 = new int[9];
        public Wrestler_CostumeData_Element[] costume_data4 = new Wrestler_CostumeData_Element[9];  // 衣装データ（CostumeDataのScaleJson化用配列）
    }

    // ------------------------------
    // path04-s021:旧フォーマットのwrestler_dataから、新フォーマットのMyData作成処理
    // ------------------------------
    public static EditWrestlerData WorkShop_CreateWrestlerData(string json_data)
    {

        // Parsed values go into a fresh EditWrestlerData rather than replacing it, so appearance
        // fields other than ver, stance, formSize and costume slot 0 keep what the
        // EditWrestlerData constructor sets.
        WorkShop_WrestlerData       workshopdata = JsonUtility.FromJson<WorkShop_WrestlerData>(json_data);

        EditWrestlerData ewd = new EditWrestlerData();
        // wrestlerParam is filled through its Set method rather than assigned.
        ewd.wrestlerParam.Set(workshopdata.editwresler_data.wrestlerParam);
        ewd.editPoint = workshopdata.editwresler_data.editPoint;
        ewd.criticalMoveName = workshopdata.editwresler_data.criticalMoveName;

        // パーツ情報
        ewd.appearanceData.ver      = workshopdata.editwresler_data.appearanceData.ver;
        ewd.appearanceData.stance   = workshopdata.editwresler_data.appearanceData.stance;
        ewd.appearanceData.formSize = workshopdata.editwresler_data.appearanceData.formSize;

        ewd.ThemeMusic_Filename     = workshopdata.editwresler_data.ThemeMusic_Filename;
        // A missing theme file name becomes an empty string, so the returned data holds no null
        // here.
        if( ewd.ThemeMusic_Filename == null ) ewd.ThemeMusic_Filename = string.Empty;


        // 衣装情報
        Wrestler_CostumeData_Element[]  costume_Data = workshopdata.costume_data;

        // 衣装情報（パーツ単位でのスケール）
        int[]   sclJson = new int[9];
        // A five-entry scl leaves entries 5 to 8 at 0; more than nine entries throws
        // ArgumentException.
        workshopdata.scl.CopyTo(sclJson, 0);

        WrestlerAppearanceData apr = ewd.appearanceData;
        CostumeData cs = apr.costumeData[0];          // カスタムでも標準でもnullではなくなっている

        // Slot 0 is forced valid and gets a fresh nine-entry partsScale, which the loop after the
        // colour loop fills.
        cs.valid = true;
        cs.partsScale = new float[9];
        for (int n = 0; n < 9; n++)
        {
            for (int m = 0; m < 16; m++)
            {
                cs.layerTex[n, m]                 = costume_Data[n].TEX[m];
                // Unpacks 0xRRGGBB into 0–1 channels, with alpha fixed at 1.
                cs.color[n, m].r                  = (float)((costume_Data[n].COL[m] & 0x00FF0000) >> 16) / 255.0f;
                cs.color[n, m].g                  = (float)((costume_Data[n].COL[m] & 0x0000FF00) >> 8 ) / 255.0f;
                cs.color[n, m].b                  = (float)((costume_Data[n].COL[m] & 0x000000FF)      ) / 255.0f;
                cs.color[n, m].a                  = 1.0f;
                cs.highlightIntensity[n, m]       = (float)costume_Data[n].HL[m] / 100f;
            }
        }

        for (int n = 0; n < 9; n++)
        {
            cs.partsScale[n] = (float) sclJson[n] / (float)100;
        }

		// ------------------------------
		// レスラーデータ固定変更をかけておく
		//
		if (workshopdata.scl.Length == 5)
		{
			// A five-entry scl is the older layout; only slot 0 is corrected, since this form
			// carries no other slot.
			DataCorrector.ModifyCostumeData_PartsScale5To9(cs);
		}

        // ver0151用のバグ修正 path02-s022
        DataCorrector.ModifyAIParam_PriorityAct(ewd.wrestlerParam.aiParam);


        // The AI parameter correction above runs only in this one-slot reader; the result still
        // has to be passed to WorkShop_RegistWrestlerData or WorkShop_OverrideWrestlerData.
        return ewd;
    }
	
	// ------------------------------
	// 旧形式　path05-s041
	// ------------------------------
	public static EditWrestlerData WorkShop_CreateWrestlerData_New(string json_data)
	{
	
        // Four-slot form with the same field copying as WorkShop_CreateWrestlerData, but with no
        // AI parameter correction.
        WorkShop_WrestlerData_New       workshopdata = JsonUtility.FromJson<WorkShop_WrestlerData_New>(json_data);
		
        EditWrestlerData ewd = new EditWrestlerData();
        ewd.wrestlerParam.Set(workshopdata.editwresler_data.wrestlerParam);
        ewd.editPoint = workshopdata.editwresler_data.editPoint;
        ewd.criticalMoveName = workshopdata.editwresler_data.criticalMoveName;

        // パーツ情報
        ewd.appearanceData.ver      = workshopdata.editwresler_data.appearanceData.ver;
        ewd.appearanceData.stance   = workshopdata.editwresler_data.appearanceData.stance;
        ewd.appearanceData.formSize = workshopdata.editwresler_data.appearanceData.formSize;

        ewd.ThemeMusic_Filename     = workshopdata.editwresler_data.ThemeMusic_Filename;
        if( ewd.ThemeMusic_Filename == null ) ewd.ThemeMusic_Filename = string.Empty;


        // 衣装情報
        Wrestler_CostumeData_Element[]  costume_Data = workshopdata.costume_data1;

        WrestlerAppearanceData apr = ewd.appearanceData;
        // First pass: picks the slot's costume array, sets valid from flg_costume_valid, allocates
        // a new partsScale and fills textures, colours and highlights; fewer than four flags
        // throws IndexOutOfRangeException.
        for( int i = 0 ; i < 4 ; ++i )
        {
            switch( i )
            {
            case 0: costume_Data = workshopdata.costume_data1;    break;
            case 1: costume_Data = workshopdata.costume_data2;    break;
            case 2: costume_Data = workshopdata.costume_data3;    break;
            case 3: costume_Data = workshopdata.costume_data4;    break;
            }

            CostumeData cs = apr.costumeData[i];

            cs.valid = workshopdata.flg_costume_valid[i];           // パス３以前　1:有効
            if( i == 0 ) cs.valid = true;                           // path7debug 2018.1.26

            // This allocation must come before the second loop, which writes into this array;
            // swapping the loops would put the scales into an array that is then replaced.
            cs.partsScale = new float[9];
            for (int n = 0; n < 9; n++)
            {
                for (int m = 0; m < 16; m++)
                {
                    cs.layerTex[n, m]                 = costume_Data[n].TEX[m];
                    cs.color[n, m].r                  = (float)((costume_Data[n].COL[m] & 0x00FF0000) >> 16) / 255.0f;
                    cs.color[n, m].g                  = (float)((costume_Data[n].COL[m] & 0x0000FF00) >> 8 ) / 255.0f;
                    cs.color[n, m].b                  = (float)((costume_Data[n].COL[m] & 0x000000FF)      ) / 255.0f;
                    cs.color[n, m].a                  = 1.0f;
                    cs.highlightIntensity[n, m]       = (float)costume_Data[n].HL[m] / 100f;
                }
            }
        }

        // Second pass: scale percents per slot, then the five-entry correction chosen by that
        // slot's own scl length. Example: scl1 with nine entries and scl3 with five corrects only
        // slot 2.
        for( int i = 0 ; i < 4 ; ++i )
        {
            CostumeData cs = apr.costumeData[i];

            // 衣装情報（パーツ単位でのスケール）
            int[]   sclJson = new int[9];
            switch( i )
            {
            case 0: workshopdata.scl1.CopyTo(sclJson, 0);   break;
            case 1: workshopdata.scl2.CopyTo(sclJson, 0);   break;
            case 2: workshopdata.scl3.CopyTo(sclJson, 0);   break;
            case 3: workshopdata.scl4.CopyTo(sclJson, 0);   break;
            }

            for (int n = 0; n < 9; n++)
            {
                cs.partsScale[n] = (float) sclJson[n] / (float)100;
            }

			// ------------------------------
			// レスラーデータ固定変更をかけておく
			//	後から拡張されたパーツがある場合には、こちらで補正する
			//
			switch( i )
			{
			case 0: if (workshopdata.scl1.Length == 5) DataCorrector.ModifyCostumeData_PartsScale5To9(cs); break;
			case 1: if (workshopdata.scl2.Length == 5) DataCorrector.ModifyCostumeData_PartsScale5To9(cs); break;
			case 2: if (workshopdata.scl3.Length == 5) DataCorrector.ModifyCostumeData_PartsScale5To9(cs); break;
			case 3: if (workshopdata.scl4.Length == 5) DataCorrector.ModifyCostumeData_PartsScale5To9(cs); break;
			}

        }

        return ewd;

    }


    // ------------------------------
    //  path04-s024 データ形式変更
    // ------------------------------
    public static string WorkShop_MakeWrestlerData_Version(WrestlerID wrestler_no)
    {
        // Serializes wrestler wrestler_no in the four-slot form, tagged KEY_WRESTLER_DATA_VERSION.
        WorkShop_WrestlerData_New wsd = new WorkShop_WrestlerData_New();

        WrestlerID  wsIdx = wrestler_no;

        EditWrestlerData ewd = new EditWrestlerData();

        wsd.type = KEY_WRESTLER_DATA_VERSION;
        wsd.dateTime = DateTime.Now.ToString();

        // MyData_Ver2用データの作成
        wsd.editwresler_data = Online_WrestlerData.OL_Send_WretlerData(wrestler_no);

        // IDs below 10000 are built from DataBase's parameters and appearance; others are found in
        // the edit list through GetEditWrestlerIdx. Either way ewd is filled through Set and
        // becomes editwresler_data.
        if ((int)wsIdx < 10000)
        {
            EditWrestlerData     ewdBase = new EditWrestlerData();    // レスラーデータ、衣装データを作成
            ewdBase.wrestlerParam = DataBase.GetWrestlerParam(wrestler_no);
            ewdBase.appearanceData = DataBase.GetAppearanceData(wrestler_no);

            ewd.Set(ewdBase);
        }
        else
        {
            int     eidx = SaveData.inst.GetEditWrestlerIdx(wsIdx);
            ewd.Set(SaveData.GetInst().editWrestlerData[eidx]);
        }

        wsd.editwresler_data = ewd;


        // ci selects the costume slot. Each block below creates its nine elements, writes that
        // slot's scales as truncated percent, then passes the array by ref with ci to
        // Online_WrestlerData.OL_Send_Wretler_CostumeData, so each array must pair with its ci:
        // costume_data1 with 0 through costume_data4 with 3.
        int     ci = 0;

        // workshop_data.costume_data にCostumeDataを入力
					// 衣装データ
					//	scl1
					//	costume_data1

		{
            for (int i = 0; i < 9; i++)
            {
                wsd.costume_data1[i] = new Wrestler_CostumeData_Element();
                wsd.costume_data1[i].TEX = new string[16];
                wsd.costume_data1[i].COL = new int[16];
                wsd.costume_data1[i].HL  = new int[16];
            }

            for (int i = 0; i < 9; ++i)
            {
                // Scale is read from editwresler_data, the Set result above; 1.057 is stored as
                // 105.
                wsd.scl1[i] = (int)(wsd.editwresler_data.appearanceData.costumeData[ci].partsScale[i] * 100);
            }
            Online_WrestlerData.OL_Send_Wretler_CostumeData(wrestler_no, ci, ref wsd.costume_data1);
		}


		ci = 1;
        {
            for (int i = 0; i < 9; i++)
            {
                wsd.costume_data2[i] = new Wrestler_CostumeData_Element();
                wsd.costume_data2[i].TEX = new string[16];
                wsd.costume_data2[i].COL = new int[16];
                wsd.costume_data2[i].HL  = new int[16];
            }

            for (int i = 0; i < 9; ++i)
            {
                wsd.scl2[i] = (int)(wsd.editwresler_data.appearanceData.costumeData[ci].partsScale[i] * 100);
            }
            Online_WrestlerData.OL_Send_Wretler_CostumeData(wrestler_no, ci, ref wsd.costume_data2);
        }



		ci = 2;
        {
            for (int i = 0; i < 9; i++)
            {
                wsd.costume_data3[i] = new Wrestler_CostumeData_Element();
                wsd.costume_data3[i].TEX = new string[16];
                wsd.costume_data3[i].COL = new int[16];
                wsd.costume_data3[i].HL  = new int[16];
            }
            for (int i = 0; i < 9; ++i)
            {
                wsd.scl3[i] = (int)(wsd.editwresler_data.appearanceData.costumeData[ci].partsScale[i] * 100);
            }
            Online_WrestlerData.OL_Send_Wretler_CostumeData(wrestler_no, ci, ref wsd.costume_data3);
        }


		ci = 3;
        {
            for (int i = 0; i < 9; i++)
            {
                wsd.costume_data4[i] = new Wrestler_CostumeData_Element();
                wsd.costume_data4[i].TEX = new string[16];
                wsd.costume_data4[i].COL = new int[16];
                wsd.costume_data4[i].HL  = new int[16];
            }
            for (int i = 0; i < 9; ++i)
            {
                wsd.scl4[i] = (int)(wsd.editwresler_data.appearanceData.costumeData[ci].partsScale[i] * 100);
            }

            Online_WrestlerData.OL_Send_Wretler_CostumeData(wrestler_no, ci, ref wsd.costume_data4);
        }

        // Valid flags of all four slots go out as read, though readers still force slot 0 true.
        for( int i = 0 ; i < 4 ; ++i )
        {
            wsd.flg_costume_valid[i] = wsd.editwresler_data.appearanceData.costumeData[i].valid;
        }

        // Compact single-line JSON, since prettyPrint is false.
        string          json_data = JsonUtility.ToJson(wsd,flg_SHAPING_JSON);        // 圧縮出力
        return json_data;

    }

    // ------------------------------
    public static EditWrestlerData WorkShop_CreateWrestlerData_Version(string json_data)
    {
        // Same as WorkShop_CreateWrestlerData_New except that no five-entry correction is made, so
        // a five-entry scl leaves that slot's parts 5 to 8 at scale 0.
        WorkShop_WrestlerData_New       workshopdata = JsonUtility.FromJson<WorkShop_WrestlerData_New>(json_data);

        EditWrestlerData ewd = new EditWrestlerData();
        ewd.wrestlerParam.Set(workshopdata.editwresler_data.wrestlerParam);
        ewd.editPoint = workshopdata.editwresler_data.editPoint;
        ewd.criticalMoveName = workshopdata.editwresler_data.criticalMoveName;

        // パーツ情報
        ewd.appearanceData.ver      = workshopdata.editwresler_data.appearanceData.ver;
        ewd.appearanceData.stance   = workshopdata.editwresler_data.appearanceData.stance;
        ewd.appearanceData.formSize = workshopdata.editwresler_data.appearanceData.formSize;

        ewd.ThemeMusic_Filename     = workshopdata.editwresler_data.ThemeMusic_Filename;
        if( ewd.ThemeMusic_Filename == null ) ewd.ThemeMusic_Filename = string.Empty;


        // 衣装情報
        Wrestler_CostumeData_Element[]  costume_Data = workshopdata.costume_data1;

        WrestlerAppearanceData apr = ewd.appearanceData;
        for( int i = 0 ; i < 4 ; ++i )
        {
            switch( i )
            {
            case 0: costume_Data = workshopdata.costume_data1;    break;
            case 1: costume_Data = workshopdata.costume_data2;    break;
            case 2: costume_Data = workshopdata.costume_data3;    break;
            case 3: costume_Data = workshopdata.costume_data4;    break;
            }

            CostumeData cs = apr.costumeData[i];

            cs.valid = workshopdata.flg_costume_valid[i];           // パス３以前　1:有効
            if( i == 0 ) cs.valid = true;                           // path7debug 2018.1.26

            cs.partsScale = new float[9];
            for (int n = 0; n < 9; n++)
            {
                for (int m = 0; m < 16; m++)
                {
                    cs.layerTex[n, m]                 = costume_Data[n].TEX[m];
                    cs.color[n, m].r                  = (float)((costume_Data[n].COL[m] & 0x00FF0000) >> 16) / 255.0f;
                    cs.color[n, m].g                  = (float)((costume_Data[n].COL[m] & 0x0000FF00) >> 8 ) / 255.0f;
                    cs.color[n, m].b                  = (float)((costume_Data[n].COL[m] & 0x000000FF)      ) / 255.0f;
                    cs.color[n, m].a                  = 1.0f;
                    cs.highlightIntensity[n, m]       = (float)costume_Data[n].HL[m] / 100f;
                }
            }
        }

        // Must run after the first loop, since it writes into the partsScale arrays that loop
        // allocated.
        for( int i = 0 ; i < 4 ; ++i )
        {
            CostumeData cs = apr.costumeData[i];

            // 衣装情報（パーツ単位でのスケール）
            int[]   sclJson = new int[9];
            switch( i )
            {
            case 0: workshopdata.scl1.CopyTo(sclJson, 0);   break;
            case 1: workshopdata.scl2.CopyTo(sclJson, 0);   break;
            case 2: workshopdata.scl3.CopyTo(sclJson, 0);   break;
            case 3: workshopdata.scl4.CopyTo(sclJson, 0);   break;
            }

            for (int n = 0; n < 9; n++)
            {
                cs.partsScale[n] = (float) sclJson[n] / (float)100;
            }
        }

        return ewd;

    }

    // ------------------------------
    // ＤＬしたデータをListに登録
    public static int WorkShop_RegistWrestlerData(EditWrestlerData ewd)
    {
        // レスラーの表示枠を決める
        ewd.wrestlerParam.sortingOrder = SaveData.inst.wrestlerDispOrder.Count - 1;
        // sortingOrder above is taken from wrestlerDispOrder before the new ID is added: with 30
        // entries it becomes 29 and the list then grows to 31. A downloaded wrestler starts in
        // group 0.
        ewd.wrestlerParam.groupID = 0;

        // idを作り作成
        WrestlerID  w_id  = SaveData.inst.AddEditWrestlerData(ewd, true);

        // 表示用のインデックスを登録して増やす
        SaveData.GetInst().wrestlerDispOrder.Add(w_id);

        // path7-s104 編集ポイントと持ち技の解放状態を更新する
        Check_SubscribeWrestler(ewd);

        // 番号を返す
        return SaveData.GetInst().editWrestlerData.Count - 1;
    }

    // ------------------------------
    // Workshopでのデータ更新時に呼出し
    public static int WorkShop_OverrideWrestlerData(int item_id, EditWrestlerData ewd)
    {
        // The old entry at item_id is read first so its sortingOrder, groupID and editWrestlerID
        // carry over and the replacement keeps its place, group and ID; Check_SubscribeWrestler
        // runs on the new data before it is stored.
        EditWrestlerData    ewdOLD = SaveData.inst.editWrestlerData[item_id];

        // path7-s104 編集ポイントと持ち技の解放状態を更新する
        Check_SubscribeWrestler(ewd);

        // レスラーの表示枠を上書き前の枠に合わせる
        ewd.wrestlerParam.sortingOrder = ewdOLD.wrestlerParam.sortingOrder;

        // レスラーのグループIDは上書き前のデータに合わせる
        ewd.wrestlerParam.groupID = ewdOLD.wrestlerParam.groupID;

        // レスラーの編集IDは上書き前のデータに合わせる
        ewd.editWrestlerID = ewdOLD.editWrestlerID;

        // Listに上書き
        SaveData.inst.editWrestlerData[item_id] = ewd;


        // 番号を返す
        return item_id;
    }

    // ------------------------------
    // 編集レスラーの削除
    public static LeagueTournamentProgressData.ProgressDataMod DeleteEditWrestlerData(int item_id)
    {
        // path7-206 プログレスデータも対応
        SaveData    sd = SaveData.inst;

        // Listから削除
        EditWrestlerData eww = sd.editWrestlerData[item_id];
        // Deletion goes by editWrestlerID rather than by list index, and the ProgressDataMod from
        // SaveData.DeleteEditWrestlerData is passed back to the caller.
        var progressDataMod = sd.DeleteEditWrestlerData(eww.editWrestlerID);
        return progressDataMod;
    }

    // ------------------------------
    // DLデータを追加した際に　path7-206
    // 編集ポイントや持ち技を見て、解放が必要なデータをチェック
    private static void Check_SubscribeWrestler( EditWrestlerData ewd )
    {
        // path7-s116 編集ポイントの上限は３８０点
        if ( ewd.editPoint > SaveData.GetInst().subscrib_EditPoint )
        {
            // Changes only when the incoming value exceeds the stored one, then clamps to 380:
            // stored 300 with incoming 400 gives 380, while incoming 250 leaves 300.
            SaveData.GetInst().subscrib_EditPoint = ewd.editPoint;
            if ( ewd.editPoint > 380 ) { SaveData.GetInst().subscrib_EditPoint = 380; }
        }

        // 持ち技チェック
        foreach (SkillID id in ewd.wrestlerParam.skillSlot)
        {
            // For each skill slot every mission index below missionClearRank.Length is scanned;
            // only missions with rank 0 are checked, and their rewardSkills must hold at least
            // five entries.
            for (int i = 0; i < SaveData.GetInst().missionClearRank.Length; i++)
            {
                MissionData data = MissionManager.GetInst().GetMissionData(i);

                if (SaveData.GetInst().missionClearRank[i] == 0)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        // Invalid reward entries are skipped so they never match a slot.
                        if (data.rewardSkills[j] == SkillID.Invalid)
                        {
                            continue;
                        }

                        // 持ち技が使えるようになるミッションをクリアしていない
                        if (id == data.rewardSkills[j])
                        {
                            // The linear search adds each skill at most once, even when several
                            // missions reward the same skill.
                            bool found = false;
                            foreach (SkillID skill_id_tmp in  SaveData.GetInst().subscrib_wrestler_move_id)
                            {
                                if (id == skill_id_tmp)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            // リストに無いので追加
                            if (!found)
                            {
                                SaveData.GetInst().subscrib_wrestler_move_id.Add(id);
                            }
                        }
                    }
                }
            }
        }
    }

}
