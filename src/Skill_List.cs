/*
 * Supplies the option tables for the wrestler skill-edit menu, and reads and checks a wrestler's
 * settings against them. Each SkillEditOption row pairs two labels with a stored value and a point
 * cost. The fixed tables are static, while the theme music and voice lists are built in Start from
 * the content that is installed. Get_DataListNum turns a WrestlerParam setting into a row index,
 * going through GetSkillEditOptions and GetSkillEditOptionIdx where the stored value and the row
 * position differ. Other scripts reach the live instance through GetInst, which Awake sets, and
 * Check_ViolationWrestler uses ResultEditPoint and the save's point allowance to flag over-budget
 * edits.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillEditOption
{
    /// <summary>
    /// Two display labels: index 0 comes from the first constructor argument and index 1 from the
    /// second.
    /// </summary>
    public string[] label;
    /// <summary>
    /// Value stored in WrestlerParam for this choice; it need not equal the row position, e.g. row
    /// 0 of Blow_reward_List holds 1.
    /// </summary>
    public int val;
    /// <summary>
    /// Point cost of the choice; every row of the rank, style, counter, blow-reward and weapon
    /// tables uses -1, as do the music and voice lists built at Start.
    /// </summary>
    public int point;

    public SkillEditOption(string label_J , string label_E ,  int v , int point_num ) 
    {
        // Always exactly two slots, filled in argument order.
        label = new string[2];
        label[0] = label_J;
        label[1] = label_E;
        val = v;
        point = point_num;
    }
}
/// <summary>
/// Holds fixed static tables shared by every instance, plus per-instance music and voice lists that
/// exist only after Start has run.
/// </summary>
public class Skill_List : MonoBehaviour {

   
    /// <summary>
    /// Set by Awake and returned by GetInst; a later Awake on another instance replaces it.
    /// </summary>
    static private Skill_List Inst;
    /// <summary>
    /// Built in Start from themeMusicList, leaving out entries whose DLC is not installed; null
    /// until then.
    /// </summary>
    SkillEditOption[] Music_List;
    /// <summary>
    /// Built by MakeVoiceTypeList in sortOrder order; each row's val is a voice type number.
    /// </summary>
    SkillEditOption[] Voice_List;
    public SkillEditOption[] plist_table;

    //-------------------------------------------------------
    public static RefereeVoiceTypeEnum[] voiceTypeList_Referee = new RefereeVoiceTypeEnum[] 
	{ 
		RefereeVoiceTypeEnum.American_M_0,
		RefereeVoiceTypeEnum.American_M_1,
		RefereeVoiceTypeEnum.American_M_2,
		RefereeVoiceTypeEnum.American_M_3,
		RefereeVoiceTypeEnum.American_M_4,
		RefereeVoiceTypeEnum.American_M_5,
		RefereeVoiceTypeEnum.American_F_0,
		RefereeVoiceTypeEnum.American_F_1,
		RefereeVoiceTypeEnum.Japanease_M_0,
		RefereeVoiceTypeEnum.Japanease_M_1,
		RefereeVoiceTypeEnum.Japanease_M_2,
		RefereeVoiceTypeEnum.Japanease_M_3,
		RefereeVoiceTypeEnum.Japanease_M_4,
		RefereeVoiceTypeEnum.Japanease_M_5,
		RefereeVoiceTypeEnum.Japanease_M_6,
		RefereeVoiceTypeEnum.Japanease_F_0,
		RefereeVoiceTypeEnum.Japanease_F_1,
		RefereeVoiceTypeEnum.Japanease_F_2,
		RefereeVoiceTypeEnum.Japanease_F_3,
		RefereeVoiceTypeEnum.Japanease_F_4,
    };
    //-------------------------------------------------------
    //各メニューのリスト
    //-------------------------------------------------------
    // ランク
    static SkillEditOption[] Rank_List = {
                                new SkillEditOption("E", "E",0,-1),
                                new SkillEditOption("D", "D",1,-1),
                                new SkillEditOption("C", "C",2,-1),
                                new SkillEditOption("B", "B",3,-1),
                                new SkillEditOption("A", "A",4,-1),
                                new SkillEditOption("S", "S",5,-1),



    };
    // ファイトスタイル
    static SkillEditOption[] Faightstyle_List = {
                                new SkillEditOption("オーソドックス", "Orthodox",0,-1),
                                new SkillEditOption("テクニシャン", "Technician",1,-1),
                                new SkillEditOption("レスリング", "Wrestling",2,-1),
                                new SkillEditOption("グラウンド", "Ground",3,-1),
                                new SkillEditOption("パワー", "Power",4,-1),
                                new SkillEditOption("アメリカン", "American",5,-1),
                                new SkillEditOption("ジュニア", "Junior",6,-1),
                                new SkillEditOption("ルチャドール", "Luchador",7,-1),
                                new SkillEditOption("ヒール", "Heel",8,-1),
                                new SkillEditOption("ミステリアス", "Mysterious",9,-1),
                                new SkillEditOption("シューター", "Shooter",10,-1),
                                new SkillEditOption("ファイター", "Fighter",11,-1),
                                new SkillEditOption("グラップラー", "Grappler",12,-1),
                                new SkillEditOption("パンサー", "Panther",13,-1),
                                new SkillEditOption("ジャイアント", "Giant",14,-1),
                                new SkillEditOption("魔性", "Vicious",15,-1),


    };
    // カウンター
    static SkillEditOption[] Countermaneuver_List = {
                                new SkillEditOption("オーソドックス", "Orthodox",0,-1),
                                new SkillEditOption("テクニシャン", "Technician",1,-1),
                                new SkillEditOption("パワー", "Power",2,-1),
                                new SkillEditOption("アメリカン", "American",3,-1), 
                                new SkillEditOption("ジュニア", "Junior",4,-1),
                                new SkillEditOption("ルチャドール", "Luchador",5,-1),
                                new SkillEditOption("ヒール", "Heel",6,-1), 
                                new SkillEditOption("ミステリアス", "Mysterious",7,-1),
                                new SkillEditOption("オールラウンド", "All-Round",8,-1),
                                new SkillEditOption("シューター", "Shooter",9,-1),
                                new SkillEditOption("ファイター", "Fighter",10,-1),
                                new SkillEditOption("グラップラー", "Grappler",11,-1),
                                new SkillEditOption("ジャイアント", "Giant",12,-1),
                                new SkillEditOption("魔性", "Vicious",13,-1),
};
    // 必殺技タイプ
    static SkillEditOption[] Critical_List = {
                                new SkillEditOption("必殺", "Finisher",0,0),
                                new SkillEditOption("打撃", "Striking",1,20),
                                new SkillEditOption("スープレックス", "Suplex",2,20),
                                new SkillEditOption("サブミッション", "Submission",3,25),
                                new SkillEditOption("パワー", "Power",4,30),
                                new SkillEditOption("テクニカル", "Technical",5,30),
                                
    };
    // 特殊スキル
    static SkillEditOption[] Specialskills_List = {
                                new SkillEditOption("なし", "None",0,0),
                                new SkillEditOption("スター性", "Stardom",1,15),
                                new SkillEditOption("クイックリターン", "Q.Return",2,15),
                                new SkillEditOption("一発逆転", "Over Turn",3,15), 
                                new SkillEditOption("スタートダッシュ", "Start Dash",4,15),
                                new SkillEditOption("根性", "Guts",5,15),
                                new SkillEditOption("反撃", "Strikeback",6,15),
                                new SkillEditOption("一撃必殺", "Finisher",7,15),
                                new SkillEditOption("流血", "Blood",8,15), 
                                new SkillEditOption("ハードコア", "Hardcore",9,15),
                                new SkillEditOption("集中力", "Focus",10,15),
                                new SkillEditOption("柔軟性", "Adapt",11,15),
                                new SkillEditOption("ハードボディ", "Hardbody",12,15), 
                                new SkillEditOption("スーパースター", "Superstar",13,25),
                                new SkillEditOption("暴走戦士", "Warrior",14,25),
                                new SkillEditOption("起死回生", "Second Wind",15,25), 
                                new SkillEditOption("猛反撃", "Rage",16,25),
                                new SkillEditOption("見切り", "Banish",17,25),
                                new SkillEditOption("闘魂", "Spirit",18,35),
                                new SkillEditOption("怪物", "Monster",19,35),
                                new SkillEditOption("火事場のクソ力", "Do or Die",20,35),
                                new SkillEditOption("維新魂", "Reborn",21,35),
    };
    // 耐力回復
    static SkillEditOption[] Recovery_List = {
                                new SkillEditOption("遅い", "Slow",0,0),
                                new SkillEditOption("普通", "Medium",1,6),
                                new SkillEditOption("早い", "Fast",2,12),

    };
    // 息
    static SkillEditOption[] Breath_List = {
                                new SkillEditOption("下手", "Below",0,0),
                                new SkillEditOption("普通", "Normal",1,6),
                                new SkillEditOption("上手い", "Good",2,12),

    };
    // メンタル
    static SkillEditOption[] Mental_List = {
                                new SkillEditOption("弱い", "Poor",0,0),
                                new SkillEditOption("普通", "Medium",1,6),
                                new SkillEditOption("強い", "Strong",2,12),

    };
    // 防御力
    static SkillEditOption[] Endurance_List = {
                                new SkillEditOption("低い", "Low",0,0),
                                new SkillEditOption("普通", "Normal",1,2),
                                new SkillEditOption("高い", "High",2,5),

    };
    // スピード
    static SkillEditOption[] Speed_List = {
                                new SkillEditOption("遅い", "Slow",0,0),
                                new SkillEditOption("やや遅い", "Medium Slow",1,2),
                                new SkillEditOption("普通", "Medium",2,6),
                                new SkillEditOption("やや速い", "Medium Fast",3,12),
                                new SkillEditOption("速い", "Fast",4,20),

    };
    // コーナーポスト
    static SkillEditOption[] Corner_up_List = {
                                new SkillEditOption("上れない", "Disable",0,0),
                                new SkillEditOption("上れる", "Enable",1,2),
                                new SkillEditOption("駆け上がり", "Run",2,4),

    };
    // コーナー移動速度
    static SkillEditOption[] Corner_Speed_List = {
                                new SkillEditOption("遅い", "Slow",0,0),
                                new SkillEditOption("やや遅い", "Medium Slow",1,1),
                                new SkillEditOption("普通", "Medium",2,2),
                                new SkillEditOption("やや速い", "Medium Fast",3,3),
                                new SkillEditOption("速い", "Fast",4,4),

    };
    // ブロー報酬
    static SkillEditOption[] Blow_reward_List = {
                                new SkillEditOption("する", "Enable",1,-1),
                                new SkillEditOption("しない", "Disable",0,-1),

    };
    // ウエポン(凶器)
    static SkillEditOption[] Wepon_List = {
                                new SkillEditOption("無し", "None",0,-1),
                                new SkillEditOption("イス", "Chair",1,-1),
                                new SkillEditOption("机の破片", "Table",2,-1),
                                new SkillEditOption("竹刀", "Kendo Stick",3,-1),
                                new SkillEditOption("ハンマー", "Hammer",4,-1),
                                new SkillEditOption("バット", "Bat",5,-1),
                                new SkillEditOption("有刺鉄線バット", "Barbed Wire Bat",6,-1),
                                new SkillEditOption("蛍光灯", "Light Tube",7,-1),
    };
    //-------------------------------------------------------

    static SkillEditOption[][] SkillEditOptionTbl = {
                                Rank_List ,                 //レスラーランク
                                Rank_List ,                 //カリスマランク
                                Faightstyle_List ,          //ファイトスタイル
                                Countermaneuver_List ,      //カウンター
                                Critical_List ,             //必殺技
                                Specialskills_List ,        //特殊スキル
                                Recovery_List ,             //耐力回復
                                Recovery_List ,             //体力回復スピード
                                Breath_List ,               //息
                                Breath_List ,               //息スピード
                                Mental_List ,               //メンタル
                                Mental_List ,               //メンタルスピード
                                Blow_reward_List ,          //ブロー報酬
                                Endurance_List ,            //防御力首
                                Endurance_List ,            //防御力腕
                                Endurance_List ,            //防御力腰
                                Endurance_List ,            //防御力足
                                Speed_List ,                //歩行スピード
                                Corner_up_List ,            //コーナーポスト
                                Corner_Speed_List ,         //コーナー移動速度
                                Wepon_List ,                //ウェポン（凶器）
                                null ,                        //テーマ曲
                                null,                         // VoiceType0
                                null,                         // VoiceID0
                                null,                         // VoiceType1
                                null,                         // VoiceID1
                                null,                         // VoiceType2
                                null,                         // VoiceID2
                                null,                         // VoiceTyp3
                                null,                         // VoiceID3
                                null,                         // VoiceType4
                                null,                         // VoiceID4
                                null,                         // Exit
		};

    //各項目のデフォルト値を返す。
    public int Get_DataListNum(SkillMenuItem menu_item, WrestlerParam WrestlerParamData)
    {
        // The result is a row position in the item's option list, not necessarily the stored
        // value; for most fixed tables the two agree because val counts up from 0 with the row.
        int data =0;
        //defaultを０にしているのは、ownerがnullの場合にクラッシュ防止のため。
        switch (menu_item) {
            //skill_menu =0　レスラーランク
            case SkillMenuItem.WrestlerRank:
                // The cast enum number is used directly as the row index; in Rank_List val and row
                // are the same, 0 for E up to 5 for S.
                data = (int)WrestlerParamData.wrestlerRank;
                break;
            //skill_menu =1　カリスマランク
            case SkillMenuItem.CharismaRank:
                // Charisma rank uses the same Rank_List rows as wrestler rank.
                data = (int)WrestlerParamData.charismaRank;
                break;
                //skill_menu =2　ファイトスタイル
            case SkillMenuItem.FightStyle:
                data = (int)WrestlerParamData.fightStyle;
                break;
                //skill_menu =3　カウンター
            case SkillMenuItem.ReversalType:
                data = (int)WrestlerParamData.reversalType;
                break;
                //skill_menu =4　必殺技
            case SkillMenuItem.CriticalType:
                data = (int)WrestlerParamData.criticalType;
                break;
                //skill_menu =5　特殊スキル
            case SkillMenuItem.SpecialSkill:
                data = (int)WrestlerParamData.specialSkill;
                break;
                //skill_menu =6　体力回復
            case SkillMenuItem.HPRecovery:
                data = WrestlerParamData.hpRecovery;
                break;
                //skill_menu =7　体力回復 流血時
            case SkillMenuItem.HPRecovery_Bleeding:
                data = WrestlerParamData.hpRecovery_Bleeding;
                break;
                //skill_menu =8　息
            case SkillMenuItem.BPRecovery:
                data = WrestlerParamData.bpRecovery;
                break;
                //skill_menu =9　息 流血時
            case SkillMenuItem.BPRecovery_Bleeding:
                data = WrestlerParamData.bpRecovery_Bleeding;
                break;
                //skill_menu =10　掛け合いの出やすさ
            case SkillMenuItem.SPRecovery:
                data = WrestlerParamData.spRecovery;
                break;
                //skill_menu =11　掛け合いの出やすさ 流血時
            case SkillMenuItem.SPRecovery_Bleeding:
                data = WrestlerParamData.spRecovery_Bleeding;
                break;
                //skill_menu =12　ブロー報酬
            case SkillMenuItem.ExchangeOfStriking:
                // Blow_reward_List puts Enable (val 1) first, so true maps to row 0 and false to
                // row 1, the reverse of the stored values.
                if (WrestlerParamData.exchangeOfStriking) data = 0;
                else data = 1;
                break;
                //skill_menu =13　防御力 首
            case SkillMenuItem.DefNeck:
                data = WrestlerParamData.defNeck;
                break;
                //skill_menu =14　防御力 腕
            case SkillMenuItem.DefArm:
                data = WrestlerParamData.defArm;
                break;
                //skill_menu =15　防御力 腰
            case SkillMenuItem.DefWaist:
                data = WrestlerParamData.defWaist;
                break;
                //skill_menu =16　防御力 脚
            case SkillMenuItem.DefLeg:
                data = WrestlerParamData.defLeg;
                break;
                //skill_menu =17　歩行スピード
            case SkillMenuItem.WalkSpeed:
                int walkSpeeed = WrestlerParamData.walkSpeed;
                // Speed_List has five rows, 0 to 4, so larger stored speeds are clamped to the
                // last row; a walkSpeed of 7 shows as row 4, Fast.
                if (walkSpeeed > 4) walkSpeeed = 4;
                data = walkSpeeed;
                break;
                //skill_menu =18　コーナーポスト
            case SkillMenuItem.CornerPostActType:
                data = (int)WrestlerParamData.cornerPostActType;
                break;
                //skill_menu =19　コーナー移動速度
            case SkillMenuItem.UpDownSpeed:
                int UpDownSpeed = WrestlerParamData.upDownSpeed;
                // Corner_Speed_List also ends at row 4, so values above 4 are clamped the same
                // way.
                if (UpDownSpeed > 4) UpDownSpeed = 4;
                data = UpDownSpeed;
                break;
                //skill_menu =20　ウェポン（凶器）
            case SkillMenuItem.WeaponLotTbl:
                data = (int)WrestlerParamData.weaponLotTbl;
                break;
            case SkillMenuItem.ThemeMusic:
                // The theme music number is returned as it is, with no lookup in Music_List.
                data = (int)WrestlerParamData.themeMusic;
                
                break;
            case SkillMenuItem.VoiceType_0:
                // Voice_List is ordered by sortOrder, so the stored voice type is searched for by
                // val to find its row; this gives -1 when the type is not in the list, for example
                // when its DLC is not installed.
                data = GetSkillEditOptionIdx(SkillMenuItem.VoiceType_0,(int)WrestlerParamData.voiceType[0]);
                break;
            case SkillMenuItem.VoiceID_0:
                // Voice IDs are returned directly; voiceType and voiceID are read from matching
                // slots 0 to 4.
                data = WrestlerParamData.voiceID[0];
                break;
            case SkillMenuItem.VoiceType_1:
                data = GetSkillEditOptionIdx(SkillMenuItem.VoiceType_1, (int)WrestlerParamData.voiceType[1]);
                break;
            case SkillMenuItem.VoiceID_1:
                data = WrestlerParamData.voiceID[1];
                break;
            case SkillMenuItem.VoiceType_2:
                data = GetSkillEditOptionIdx(SkillMenuItem.VoiceType_2, (int)WrestlerParamData.voiceType[2]);
                break;
            case SkillMenuItem.VoiceID_2:
                data = WrestlerParamData.voiceID[2];
                break;
            case SkillMenuItem.VoiceType_3:
                data = GetSkillEditOptionIdx(SkillMenuItem.VoiceType_3, (int)WrestlerParamData.voiceType[3]);
                break;
            case SkillMenuItem.VoiceID_3:
                data = WrestlerParamData.voiceID[3];
                break;
            case SkillMenuItem.VoiceType_4:
                data = GetSkillEditOptionIdx(SkillMenuItem.VoiceType_4, (int)WrestlerParamData.voiceType[4]);
                break;
            case SkillMenuItem.VoiceID_4:
                data = WrestlerParamData.voiceID[4];
                break;
          
        }

        return data;
    }

    /// <summary>
    /// Linear scan of the item's option list for the first row whose val matches; with duplicates
    /// the earliest row wins, and no match returns -1.
    /// </summary>
    public int GetSkillEditOptionIdx(SkillMenuItem item,int val)
    {
        // tbl must be non-null, so call this only after Start and only for items that have a list,
        // since the VoiceID and Exit slots of the static table are null.
        SkillEditOption[] tbl = GetSkillEditOptions(item);
        for (int i = 0; i < tbl.Length; i++)
        {
            if(tbl[i].val == val)
            {
                return i;
            }
        }

        return -1;
    }

           
    public int ResultEditPoint(WrestlerParam WrestlerParamData )
    {
        // The sum is computed entirely by EditPointTbl.CalcEditPointSum; this is the entry point
        // other scripts call, such as WrestlerDataWindow.
        int all_point = EditPointTbl.CalcEditPointSum(WrestlerParamData);

        return all_point;
    }

    public SkillEditOption[] GetSkillEditOptions(SkillMenuItem menu_item)
    {
        // Music and voice items are served from the lists built at Start; every other item comes
        // from the static table.
        switch (menu_item)
        {
            case SkillMenuItem.ThemeMusic:
                return Music_List;
            case SkillMenuItem.VoiceType_0:
            case SkillMenuItem.VoiceType_1:
            case SkillMenuItem.VoiceType_2:
            case SkillMenuItem.VoiceType_3:
            case SkillMenuItem.VoiceType_4:
                return Voice_List;
            default:
                // Indexed by the item's enum number, so SkillEditOptionTbl rows must stay in
                // SkillMenuItem order, Rank_List twice included; items whose row is null, such as
                // the VoiceID entries and Exit, get null back.
                return SkillEditOptionTbl[(int)menu_item];
        }
    }

    
    private void Awake()
    {
        // Setting Inst in Awake, which runs before any Start, lets other scripts' Start methods
        // reach this instance through GetInst.
        Inst = this;
    }

    //-----------------------------------------------------------
    // Use this for initialization
    void Start()
    {
        // The voice list is built first; the music list below applies the same rule of skipping
        // content whose DLC is not installed.
        MakeVoiceTypeList();

        List<SkillEditOption> list = new List<SkillEditOption>();
        for (int i = 0; i < ThemeMusicInfoManager.inst.themeMusicList.Count; i++)
        {
            ThemeMusicInfo info = ThemeMusicInfoManager.inst.themeMusicList[i];
            // Entries whose dlc is DLCEnum.Invalid are kept without a check; all others are kept
            // only when IsDLCInstalled reports them installed.
            if( info.dlc != DLCEnum.Invalid )
            {
                if (!SaveData.inst.IsDLCInstalled(info.dlc, true))
                {
                    continue;
                }
            }

            // val is the index in the full themeMusicList, not the row in Music_List, so once an
            // entry is skipped the two drift apart: if entry 2 is skipped, row 2 holds val 3.
            SkillEditOption data = new SkillEditOption(info.name[0], info.name[1], i, -1);
            list.Add(data);
        }
        Music_List = list.ToArray();
    }

    /// <summary>
    /// Returns whatever Awake last stored; null until an instance has woken.
    /// </summary>
    public static Skill_List GetInst()
    {
        return Inst;
    }

    //-----------------------------------------------------------
    void MakeVoiceTypeList()
    {
        // Same DLC filter as the music list in Start.
        List<WrestlerVoiceInfo> tempList = new List<WrestlerVoiceInfo>();
        foreach (WrestlerVoiceInfo info in WrestlerVoiceInfoManager.inst.wrestlerVoiceInfo)
        {
            if( info.dlc != DLCEnum.Invalid )
            {
                if(! SaveData.inst.IsDLCInstalled(info.dlc,true ) )
                {
                    continue;
                }
            }
            tempList.Add(info);
			
        }
		
		int count = tempList.Count;
		// numbers starts as 0 to count-1 and is passed with sortOrders to the sort, after which
		// numbers[i] is read as the tempList position that belongs at row i.
		int[] numbers = new int[ count ];
		int[] sortOrders = new int[ count ];
		for( int i=0;i<count;i++ )
		{
			numbers[i] = i;
			sortOrders[i] = tempList[i].sortOrder;
		}
		Misc.QuickSort_Int( sortOrders, numbers, 0, 0, count-1 ); // sortOrderでソート

        List<SkillEditOption> list = new List<SkillEditOption>();
        for (int i=0;i<count;i++)
        {
			// Rows come out in sortOrder order while val keeps the voice type number, which is why
			// Get_DataListNum maps voice types through GetSkillEditOptionIdx instead of using them
			// as row indexes.
			WrestlerVoiceInfo info =tempList[ numbers[i] ];
            SkillEditOption data = new SkillEditOption(info.name[0], info.name[1], (int)info.type, -1);
            list.Add(data);
        }
        Voice_List = list.ToArray();
    }

    //---------------------------------------------------------------------------
    public bool Check_ViolationWrestler(WrestlerID wrestler_id)
    {
        // Wrestler IDs below 10000 are never flagged and skip every check below.
        if( (int)wrestler_id < 10000 )
        {
            return false;
        }

        WrestlerParam tempWrestlerParam = DataBase.GetWrestlerParam(wrestler_id);

        // The loaded parameters go into the static Dialog_Create.wparam, which the attack and
        // guard checks below read, so each call replaces whatever that field held.
        Dialog_Create.wparam = tempWrestlerParam;
        
        int  one_edit_point;

        // Outside story mode the points come from the wrestler loaded above; in story mode they
        // come from the story player's wrestlerParam instead, while the atkParam and defParam
        // checks still use the loaded wrestler.
        if (! GlobalParam.IsStoryMode() )
        {
            one_edit_point = ResultEditPoint(Dialog_Create.wparam);
        }
        else
        {
            one_edit_point =ResultEditPoint(SaveData.story_data.m_pc.wrestlerParam);
        }

        // 持ち点超えているかチェック
        if ( one_edit_point > SaveData.GetInst().GetEditPoint())
        {
            // Over the save's edit point allowance counts as a violation: e.g. 300 points against
            // an allowance of 250.
            return true;
        }
        // 一人の使用ポイントが380越えしていたら、編集違反
        if (one_edit_point > 380) return true;
        //針違反ポイント1を確認
        for (int i = 0; i < 24; i++)
        {
            //対戦ポイント
            if (i < 12)
            {
                // Indices 0 to 11 check atkParam[0..11]; any value above 9 is a violation.
                if (Dialog_Create.wparam.atkParam[i] > 9)
                {
                    return true;
                }
            }
            //ガードポイント
            else
            {
                // Indices 12 to 23 check defParam[0..11]; i = 15 reads defParam[3].
                if (Dialog_Create.wparam.defParam[i - 12] > 9)
                {
                    return true;
                }
            }
        }
        // Reached only when the total is within both limits and all 24 values are 9 or less.
        return false;
    }
}
