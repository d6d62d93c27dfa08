/*
 * Converts edited referees between the save list and the JSON text used for Workshop items, and
 * adds, replaces or deletes referees in that list. The two Make methods read a referee by index
 * from SaveData.GetInst().editRefereeData and copy its parameters and appearance into a
 * WorkShop_RefreeData. They flatten the first costume's [part, layer] grids into nine per-part
 * elements of 16 layers and emit compact JSON with JsonUtility. The two Create methods run the
 * reverse path and return a new RefereeData without touching the save list, which the caller then
 * hands to WorkShop_RegistRefereeData or WorkShop_OverrideRefereeData. The plain and _Version
 * pairs differ only in the type key written and, on reading, in the correction for five-entry
 * scale arrays.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;


// ------------------------------
// Subscribeデータ Workshopタイプレフェリー用Script
//
// ------------------------------
public class SubscribeItemData_Referee
{
    // Steam CloudSave時、キー
    public const string KEY_REFEREE_DATA = "REFREE_DATA";
    /// <summary>
    /// Written as the type field by WorkShop_MakeRefereeData_Version, while KEY_REFEREE_DATA is
    /// written by WorkShop_MakeRefereeData; neither Create method checks the type field it parses.
    /// </summary>
    public const string KEY_REFEREE_DATA_VERSION = "REFREE_DATA_VERSION";

    // jsonファイル生成時の整列ON/OFF
    private const bool flg_SHAPING_JSON = false;

    // ------------------------------
    // Workshop登録用
    // ------------------------------
    // type="REFREE_DATA"
    //

    // ------------------------------
    // json格納用クラス
    //  typeはWorkshopにデータアップロードする時に登録する。
    //
    //
    [Serializable]
    public class WorkShop_RefreeData
    {
        /// <summary>
        /// Set to one of the two KEY_ constants by the Make methods and not read back by the Create
        /// methods.
        /// </summary>
        public string type;
        /// <summary>
        /// Local time at serialization from DateTime.Now.ToString(), so its text follows the
        /// current culture; the Create methods ignore it.
        /// </summary>
        public string dateTime;
        /// <summary>
        /// Carries the name, the eight Prm values and appearanceData; the Create methods copy these
        /// out and then overwrite costume slot 0 from scl and costume_data.
        /// </summary>
        public RefereeData    editrefree_data;         // 編集済みﾚｽﾗｰﾃﾞｰﾀ（ゲーム使用時情報）

        // 衣装データ
        public int[] scl = new int[9];
        /// <summary>
        /// Nine elements, one per part, each with 16 layers of texture name, packed RGB and
        /// highlight percent; JsonUtility does not serialize multidimensional arrays such as the
        /// color grid, so the grid values travel here.
        /// </summary>
        public Wrestler_CostumeData_Element[] costume_data = new Wrestler_CostumeData_Element[9];  // 衣装データ（CostumeDataのScaleJson化用配列）
    }

    // ------------------------------
    public static string WorkShop_MakeRefereeData(int referee_no)
    {
        // Reads the referee at index referee_no of the save list; an index outside the list throws
        // when the list is read.
        WorkShop_RefreeData rfd = new WorkShop_RefreeData();

        int     ridx = referee_no;

        RefereeData     erd = new RefereeData();

        rfd.type = KEY_REFEREE_DATA;
        rfd.dateTime = DateTime.Now.ToString();

        // Parameters are copied one by one into a fresh RefereeData; appearanceData is assigned as
        // a whole, and its costume slot 0 is also flattened into scl and costume_data below.
        erd.Prm.name = SaveData.GetInst().editRefereeData[ridx].Prm.name;
        erd.Prm.downTime       = SaveData.GetInst().editRefereeData[ridx].Prm.downTime;
        erd.Prm.fallCount      = SaveData.GetInst().editRefereeData[ridx].Prm.fallCount;
        erd.Prm.foulCount      = SaveData.GetInst().editRefereeData[ridx].Prm.foulCount;
        erd.Prm.walkSpeed      = SaveData.GetInst().editRefereeData[ridx].Prm.walkSpeed;
        erd.Prm.outCount       = SaveData.GetInst().editRefereeData[ridx].Prm.outCount;
        erd.Prm.rumbleTime     = SaveData.GetInst().editRefereeData[ridx].Prm.rumbleTime;
        erd.Prm.interfereTime  = SaveData.GetInst().editRefereeData[ridx].Prm.interfereTime;
        erd.Prm.voiceType      = SaveData.GetInst().editRefereeData[ridx].Prm.voiceType;
        erd.appearanceData     = SaveData.GetInst().editRefereeData[ridx].appearanceData;

        rfd.editrefree_data = erd;

        // The field initializer only creates an outer array of nine nulls, so each part element
        // and its three 16-entry arrays must be created before filling.
        for (int i = 0; i < 9; i++) {
            rfd.costume_data[i] = new Wrestler_CostumeData_Element();
            rfd.costume_data[i].TEX = new string[16];
            rfd.costume_data[i].COL = new int[16];
            rfd.costume_data[i].HL  = new int[16];
        }

        WrestlerAppearanceData apr = SaveData.GetInst().editRefereeData[ridx].appearanceData;

        for (int i = 0; i < 9; ++i)
        {
            // The int cast truncates toward zero, so any fraction below 0.01 of scale is lost.
            rfd.scl[i] = (int)(apr.costumeData[0].partsScale[i] * 100);
        }

        // costume
        CostumeData cs = apr.costumeData[0];          // カスタムでも標準でもnullではなくなっている
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 16; j++)
            {
                rfd.costume_data[i].TEX[j] = cs.layerTex[i, j];
                // Each channel is scaled to 0–255 with Ceil and packed as 0xRRGGBB, dropping
                // alpha. Example: r 1.0, g 0.5, b 0 gives 255<<16 + 128<<8 + 0 = 0xFF8000, and g
                // reads back as 128/255 ≈ 0.502.
                rfd.costume_data[i].COL[j] = ( (int)Mathf.Ceil(cs.color[i, j].r * 255f) << 16 )
                                            +( (int)Mathf.Ceil(cs.color[i, j].g * 255f) << 8  )
                                            +(int)Mathf.Ceil(cs.color[i, j].b * 255f);
                // Highlight is stored as a percent rounded up: 0.255 becomes 26 and reads back as
                // 0.26.
                rfd.costume_data[i].HL[j] = (int)Mathf.Ceil(cs.highlightIntensity[i, j] * 100f);
            }
        }


        string          json_data = JsonUtility.ToJson(rfd,flg_SHAPING_JSON);        // 圧縮出力
        return json_data;
    }

    // ------------------------------
    public static RefereeData WorkShop_CreateRefereeData(string json_data)
    {

        // Parsed with JsonUtility; a costume_data with fewer than nine elements, or element arrays
        // shorter than 16, makes the loops below throw IndexOutOfRangeException.
        WorkShop_RefreeData     workshopdata = JsonUtility.FromJson<WorkShop_RefreeData>(json_data);

        RefereeData     erd = new RefereeData();

        // Parameters go into a new RefereeData; appearanceData is taken over as parsed and its
        // costume slot 0 is then rebuilt from the flat arrays.
        erd.Prm.name = workshopdata.editrefree_data.Prm.name;
        erd.Prm.downTime       = workshopdata.editrefree_data.Prm.downTime;
        erd.Prm.fallCount      = workshopdata.editrefree_data.Prm.fallCount;
        erd.Prm.foulCount      = workshopdata.editrefree_data.Prm.foulCount;
        erd.Prm.walkSpeed      = workshopdata.editrefree_data.Prm.walkSpeed;
        erd.Prm.outCount       = workshopdata.editrefree_data.Prm.outCount;
        erd.Prm.rumbleTime     = workshopdata.editrefree_data.Prm.rumbleTime;
        erd.Prm.interfereTime  = workshopdata.editrefree_data.Prm.interfereTime;
        erd.Prm.voiceType      = workshopdata.editrefree_data.Prm.voiceType;

        // appeaeance
        erd.appearanceData     = workshopdata.editrefree_data.appearanceData;


        // costume
        Wrestler_CostumeData_Element[]  costume_Data = workshopdata.costume_data;

        WrestlerAppearanceData  apr = erd.appearanceData;
        CostumeData cs = apr.costumeData[0];          // カスタムでも標準でもnullではなくなっている

        // Slot 0 is marked valid, and partsScale is replaced by a nine-entry array whatever the
        // parsed appearance held.
        cs.valid = true;
        cs.partsScale = new float[9];
        for (int n = 0; n < 9; n++)
        {
            for (int m = 0; m < 16; m++)
            {
                cs.layerTex[n, m]                 = costume_Data[n].TEX[m];
                // Unpacks 0xRRGGBB back into 0–1 channels, reversing the Make methods; alpha is
                // fixed at 1 since it was never stored.
                cs.color[n, m].r                  = (float)((costume_Data[n].COL[m] & 0x00FF0000) >> 16) / 255.0f;
                cs.color[n, m].g                  = (float)((costume_Data[n].COL[m] & 0x0000FF00) >> 8 ) / 255.0f;
                cs.color[n, m].b                  = (float)((costume_Data[n].COL[m] & 0x000000FF)      ) / 255.0f;
                cs.color[n, m].a                  = 1.0f;
                cs.highlightIntensity[n, m]       = (float)costume_Data[n].HL[m] / 100f;
            }
        }

        // Scale
        int[]   sclJson = new int[9];
        // CopyTo into a nine-entry array: a five-entry scl leaves entries 5 to 8 at 0, and more
        // than nine entries throws ArgumentException.
        workshopdata.scl.CopyTo(sclJson, 0);

        for (int n = 0; n < 9; n++)
        {
            // Percent back to scale, so 105 becomes 1.05.
            cs.partsScale[n] = (float) sclJson[n] / (float)100;
        }

        {

			// ------------------------------
			// レスラーデータ固定変更をかけておく
			//
			if (workshopdata.scl.Length == 5)
			{
                // A five-entry scl marks the older layout; slot 0 here and slots 1 to 3 below are
                // passed to DataCorrector.ModifyCostumeData_PartsScale5To9.
                DataCorrector.ModifyCostumeData_PartsScale5To9(cs);

				// Slots 1 to 3 get a fresh nine-entry copy of their parsed partsScale before
				// correction; a parsed array longer than nine throws on CopyTo.
				for (int n = 1; n < 4; n++)
				{
					float[]	sclJsonNo0 = new float[9];
					workshopdata.editrefree_data.appearanceData.costumeData[n].partsScale.CopyTo(sclJsonNo0, 0);
					apr.costumeData[n].partsScale = sclJsonNo0;

					DataCorrector.ModifyCostumeData_PartsScale5To9(apr.costumeData[n]);
				}
			}
        }

        // The save list is not touched here; register or override the result separately.
        return erd;
    }

    // ------------------------------
    public static string WorkShop_MakeRefereeData_Version(int referee_no)
    {
        // Same as WorkShop_MakeRefereeData except that type is KEY_REFEREE_DATA_VERSION.
        WorkShop_RefreeData rfd = new WorkShop_RefreeData();

        int     ridx = referee_no;

        RefereeData     erd = new RefereeData();

        rfd.type = KEY_REFEREE_DATA_VERSION;
        rfd.dateTime = DateTime.Now.ToString();

        erd.Prm.name = SaveData.GetInst().editRefereeData[ridx].Prm.name;
        erd.Prm.downTime       = SaveData.GetInst().editRefereeData[ridx].Prm.downTime;
        erd.Prm.fallCount      = SaveData.GetInst().editRefereeData[ridx].Prm.fallCount;
        erd.Prm.foulCount      = SaveData.GetInst().editRefereeData[ridx].Prm.foulCount;
        erd.Prm.walkSpeed      = SaveData.GetInst().editRefereeData[ridx].Prm.walkSpeed;
        erd.Prm.outCount       = SaveData.GetInst().editRefereeData[ridx].Prm.outCount;
        erd.Prm.rumbleTime     = SaveData.GetInst().editRefereeData[ridx].Prm.rumbleTime;
        erd.Prm.interfereTime  = SaveData.GetInst().editRefereeData[ridx].Prm.interfereTime;
        erd.Prm.voiceType      = SaveData.GetInst().editRefereeData[ridx].Prm.voiceType;
        erd.appearanceData     = SaveData.GetInst().editRefereeData[ridx].appearanceData;

        rfd.editrefree_data = erd;

        for (int i = 0; i < 9; i++) {
            rfd.costume_data[i] = new Wrestler_CostumeData_Element();
            rfd.costume_data[i].TEX = new string[16];
            rfd.costume_data[i].COL = new int[16];
            rfd.costume_data[i].HL  = new int[16];
        }

        WrestlerAppearanceData apr = SaveData.GetInst().editRefereeData[ridx].appearanceData;

        for (int i = 0; i < 9; ++i)
        {
            rfd.scl[i] = (int)(apr.costumeData[0].partsScale[i] * 100);
        }

        // costume
        CostumeData cs = apr.costumeData[0];          // カスタムでも標準でもnullではなくなっている
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 16; j++)
            {
                rfd.costume_data[i].TEX[j] = cs.layerTex[i, j];
                rfd.costume_data[i].COL[j] = ( (int)Mathf.Ceil(cs.color[i, j].r * 255f) << 16 )
                                            +( (int)Mathf.Ceil(cs.color[i, j].g * 255f) << 8  )
                                            +(int)Mathf.Ceil(cs.color[i, j].b * 255f);
                rfd.costume_data[i].HL[j] = (int)Mathf.Ceil(cs.highlightIntensity[i, j] * 100f);
            }
        }


        string          json_data = JsonUtility.ToJson(rfd,flg_SHAPING_JSON);        // 圧縮出力
        return json_data;
    }

    // ------------------------------
    public static RefereeData WorkShop_CreateRefereeData_Version(string json_data)
    {

        // Same reading path as WorkShop_CreateRefereeData but without the five-entry correction,
        // so a five-entry scl leaves slot 0's parts 5 to 8 at scale 0.
        WorkShop_RefreeData     workshopdata = JsonUtility.FromJson<WorkShop_RefreeData>(json_data);

        RefereeData     erd = new RefereeData();

        erd.Prm.name = workshopdata.editrefree_data.Prm.name;
        erd.Prm.downTime       = workshopdata.editrefree_data.Prm.downTime;
        erd.Prm.fallCount      = workshopdata.editrefree_data.Prm.fallCount;
        erd.Prm.foulCount      = workshopdata.editrefree_data.Prm.foulCount;
        erd.Prm.walkSpeed      = workshopdata.editrefree_data.Prm.walkSpeed;
        erd.Prm.outCount       = workshopdata.editrefree_data.Prm.outCount;
        erd.Prm.rumbleTime     = workshopdata.editrefree_data.Prm.rumbleTime;
        erd.Prm.interfereTime  = workshopdata.editrefree_data.Prm.interfereTime;
        erd.Prm.voiceType      = workshopdata.editrefree_data.Prm.voiceType;

        // appeaeance
        erd.appearanceData     = workshopdata.editrefree_data.appearanceData;


        // costume
        Wrestler_CostumeData_Element[]  costume_Data = workshopdata.costume_data;

        WrestlerAppearanceData  apr = erd.appearanceData;
        CostumeData cs = apr.costumeData[0];          // カスタムでも標準でもnullではなくなっている

        cs.valid = true;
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

        // Scale
        int[]   sclJson = new int[9];
        workshopdata.scl.CopyTo(sclJson, 0);

        for (int n = 0; n < 9; n++)
        {
            cs.partsScale[n] = (float) sclJson[n] / (float)100;
        }

        return erd;

    }


    // ------------------------------
    // ＤＬしたデータをListに登録
    public static int WorkShop_RegistRefereeData(RefereeData erd)
    {
        // Listに追加
        SaveData.GetInst().AddEditReferee(erd, true);

        // 番号を返す
        return SaveData.GetInst().editRefereeData.Count - 1;
    }

    // ------------------------------
    // Workshopでのデータ更新時に呼出し
    public static int WorkShop_OverrideRefereeData(int item_id, RefereeData erd)
    {
       // レフェリーの編集IDは上書き前のデータに合わせる
        erd.editRefereeID = SaveData.inst.editRefereeData[item_id].editRefereeID;

        // Listに上書き
        SaveData.GetInst().editRefereeData[item_id] = erd;

        // 番号を返す
        return item_id;
    }

    // ------------------------------
    // 編集レフェリーの削除
    public static void DeleteEdiRefereeData(int item_id)
    {
        // Listから削除
        SaveData.GetInst().DeleteEditReferee(item_id);
    }

}
