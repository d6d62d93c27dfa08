/*
 * Supplies the data behind a match-condition settings menu: for each option kind, an ordered list
 * of choices, each pairing a Japanese label and an English label with an integer. GetButtonList
 * picks a list by casting the option kind to an int and indexing the shared ListItemDataList
 * table; the music kind alone is rebuilt on every call from three fixed tracks plus the current
 * match music files. GetButtonListIdx goes through GetButtonList and searches for the entry whose
 * val equals a given value, giving its position on screen. The public ButtonListTbl (4 by 7) and
 * FP_ButtonListTbl (2 by 7) tables hold ordered button layouts, one per pair of condition and
 * style. Each button names a config value, the option kind whose choice list it shows, and whether
 * it is changeable, fixed or not active. All tables are static fields built once, in textual
 * order, when the class is first used.
 */
using System.Collections.Generic;
using UnityEngine;

// カスタムマッチ設定画面（試合条件画面）のパラメータ

/// <summary>
/// 試合条件設定パラメータ構造体設定データ
/// </summary>
public class Dialog_BattleConfig_Param {
	#region メソッド
	/// <summary>
	/// 引数の値が入ったリストデータを受け取る
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public static MatchConfigMenu_ListItemData[] GetButtonList(MatchConfigOptionKind type) {
        // The music kind is the only one rebuilt here; every other kind falls through to a direct
        // table lookup. The result is a new array holding the default track entries followed by
        // one entry per file in MyMusic.FileList_Match, in that list's order. With two files, the
        // result has five entries: the three defaults, then the two files. Because a new array is
        // built each time, two calls can return arrays of different lengths if the file list
        // changes between them.
        if( type == MatchConfigOptionKind.MATCH_BGM ) {
            // 起動中に新しい音楽が追加された時のために、毎回リストを作る
            List<MatchConfigMenu_ListItemData> list = new List<MatchConfigMenu_ListItemData>();
            // #0はデフォルトの曲
            MatchConfigMenu_ListItemData[] defaultBgmTable = ListItemDataList[(int)MatchConfigOptionKind.MATCH_BGM];
            // The default entries are copied one by one into a new list rather than appending to
            // the static table itself. Add on this list never changes
            // ButtonList_Defuault_MatchBgm, so repeated calls do not keep growing the defaults.
            // The list holds the same entry objects as the static table, so the defaults are
            // shared by reference, not duplicated.
            for( int i = 0; i < defaultBgmTable.Length; i++ ) {
                // Entries keep their position from the default table, so the first entry of the
                // result is always the first default track. The values of all later entries depend
                // on this position.
                list.Add( defaultBgmTable[i] );
            }

            // 音楽ファイルが無い場合はデフォルトのまま
            for( int i = 0; i < MyMusic.FileList_Match.Count; i++ ) {
                // The file's name is shortened through MyMusic.TrimFileName with the limit 26
                // before it is used as a label. The same trimmed text is used for both language
                // slots, since a file name has no separate translation. Two files whose trimmed
                // names come out the same get identical labels, though their values still differ.
                string name = MyMusic.TrimFileName( MyMusic.FileList_Match[i].name, 26 );
                // The value is list.Count at the moment of creation, so each file's value is also
                // its position in the returned array. With the three defaults already copied in,
                // the first file gets 3, the second 4, and so on. If a file is removed, every
                // later file moves down by one and takes over the removed file's value. Any stored
                // value that pointed past the end then no longer matches, and GetButtonListIdx
                // falls back to position 0, the first default track.
                MatchConfigMenu_ListItemData item = new MatchConfigMenu_ListItemData( new string[2] { name, name }, list.Count );
                // Adding the item here, after reading list.Count, keeps values and positions in
                // step. Reading Count after Add would start the file values at 4 and break that
                // match.
                list.Add( item );
            }

            // ToArray makes a new array, so a caller that writes into the result does not change
            // the default table or other callers' arrays. The entry objects inside are still
            // shared with the default table.
            return list.ToArray();
        }

		// For every other kind, this returns the shared static array itself, not a copy. Writing
		// into it changes what every later caller sees. The cast depends on the enum's numeric
		// order matching the order of ListItemDataList, which has 28 slots. The last four slots
		// are null, so those kinds return null here. A kind whose number is 28 or more throws
		// IndexOutOfRangeException.
		return ListItemDataList[(int)type];
	}

	/// <summary>
	/// 値が入ったリストセットのインデックスを調べる
	/// </summary>
	/// <param name="type"></param>
	/// <param name="val"></param>
	/// <returns></returns>
	public static int GetButtonListIdx(MatchConfigOptionKind type, int val) {
		// Going through GetButtonList means the music kind is rebuilt, and the file list is read
		// again, on every lookup. For kinds whose slot is null, lstData is null and reading its
		// Length throws NullReferenceException. Callers must only pass kinds that have a list.
		MatchConfigMenu_ListItemData[] lstData = GetButtonList(type);
		// This is a linear search in list order. None of the tables is sorted by value, so a
		// binary search or indexing by value would give wrong answers. For example, the time list
		// has 0 at its last position, not its first.
		for(int i = 0; i < lstData.Length; i++) {
			// The first entry whose val matches wins. If a table ever held two equal values, the
			// later entry could never be found by value.
			if(lstData[i].val == val) {
				// The result is the position within the list, not the value. For SETTLE_TYPE2,
				// looking up value 0 returns 1, because the escape entry sits at position 0. The
				// same lookup for SETTLE_TYPE1 returns 0. If no entry matches, the method returns
				// 0, the first entry, so an unknown value shows the list's first choice.
				return i;
			}
		}

		// 見つからなかった場合は0を返す
		return 0;
	}
	#endregion


	#region 定数
	/// <summary>
	/// 設定する値が入ったリストデータ(ONOFF)
	/// </summary>
	private const int LIST_ONOFF_MAX = 2;
	/// <summary>
	/// Two-state list, used by every layout button whose option kind is ONOFF. OFF carries 0 and ON
	/// carries 1, so value and position match. C# requires the number of initializer elements to
	/// equal the size given in brackets, so adding or removing an entry here, or in any table
	/// below, also needs its size constant changed, or the code will not compile.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_ONOFF = new MatchConfigMenu_ListItemData[LIST_ONOFF_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"ＯＦＦ","OFF"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"ＯＮ","ON"}, 1)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(決着条件その１)
	/// </summary>
	private const int LIST_SETTLETYPE1_MAX = 4;
	/// <summary>
	/// Four settle choices with values 0 to 3 in list order, so value and position match. The
	/// layouts pair this list with the SETTLE1 config value. SETTLE_TYPE2 below reuses these same
	/// four values and adds one more, so both lists agree on what 0 to 3 mean.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_SettleType1 = new MatchConfigMenu_ListItemData[LIST_SETTLETYPE1_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"３カウント","3 Count"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"２カウント","2 Count"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"フォールのみ","Pinfall Only"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"ギブアップのみ","Give Up Only"}, 3)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(決着条件その２)
	/// </summary>
	private const int LIST_SETTLETYPE2_MAX = 5;
	/// <summary>
	/// Same four choices as the first settle list, with an escape entry carrying 4 placed first.
	/// Value and position no longer match: value 0 is at position 1, and value 3 is at position 4.
	/// Lookups must therefore go by value through GetButtonListIdx. An unknown value falls back to
	/// position 0, which is the escape entry with value 4, not the entry with value 0. The layouts
	/// pair this list with the SETTLE2 config value.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_SettleType2 = new MatchConfigMenu_ListItemData[LIST_SETTLETYPE2_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"脱出","Escape"}, 4),
						new MatchConfigMenu_ListItemData(new string[2]{"３カウント","3 Count"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"２カウント","2 Count"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"フォールのみ","Pinfall Only"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"ギブアップのみ","Give Up Only"}, 3)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(試合形式)
	/// </summary>
	private const int LIST_TAGTYPE_MAX = 5;
	/// <summary>
	/// Labels come from StringData.TagType: row 0 for the Japanese slot and row 1 for the English
	/// slot, across columns 0 to 4. Values equal the column index. TagType must therefore have at
	/// least two rows and five columns when this class is first used. Otherwise the index throws,
	/// and the type initializer fails as a whole, taking every table in the class with it. The
	/// trailing comma after the last element is legal C# and adds no entry.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_MatchType = new MatchConfigMenu_ListItemData[LIST_TAGTYPE_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{StringData.TagType[0,0],StringData.TagType[1,0]}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{StringData.TagType[0,1],StringData.TagType[1,1]}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{StringData.TagType[0,2],StringData.TagType[1,2]}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{StringData.TagType[0,3],StringData.TagType[1,3]}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{StringData.TagType[0,4],StringData.TagType[1,4]}, 4),
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(制限時間)
	/// </summary>
	private const int LIST_BATTLETIME_MAX = 9;
	/// <summary>
	/// Nine time choices, in the slot commented BATTLE_TIME. Each value equals the number of
	/// minutes shown in its label, from 3 up to 60. The unlimited choice carries 0 and sits last,
	/// so position 8 holds value 0. Looking up value 0 therefore returns 8, while an unknown value
	/// such as 7 returns position 0, the 3-minute entry.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_BattleTime = new MatchConfigMenu_ListItemData[LIST_BATTLETIME_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"３分","3 Minutes"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"５分","5 Minutes"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"１０分","10 Minutes"}, 10),
						new MatchConfigMenu_ListItemData(new string[2]{"１５分","15 Minutes"}, 15),
						new MatchConfigMenu_ListItemData(new string[2]{"２０分","20 Minutes"}, 20),
						new MatchConfigMenu_ListItemData(new string[2]{"３０分","30 Minutes"}, 30),
						new MatchConfigMenu_ListItemData(new string[2]{"４５分","45 Minutes"}, 45),
						new MatchConfigMenu_ListItemData(new string[2]{"６０分","60 Minutes"}, 60),
						new MatchConfigMenu_ListItemData(new string[2]{"無制限","Unlimited"}, 0)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(制限時間 LI用)
	/// </summary>
	private const int LIST_BATTLETIME_LI_MAX = 8;
	/// <summary>
	/// Same eight timed choices as the list above, without the unlimited entry, and in the slot
	/// commented BATTLE_TIME2. The GrueSomeFighting and S1Rules layouts use that kind for TIME, so
	/// those layouts cannot offer 0. A stored 0 looked up here is not found and shows as position
	/// 0, the 3-minute entry. Values again equal the minutes in each label.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_BattleTime_LI = new MatchConfigMenu_ListItemData[LIST_BATTLETIME_LI_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"３分","3 Minutes"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"５分","5 Minutes"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"１０分","10 Minutes"}, 10),
						new MatchConfigMenu_ListItemData(new string[2]{"１５分","15 Minutes"}, 15),
						new MatchConfigMenu_ListItemData(new string[2]{"２０分","20 Minutes"}, 20),
						new MatchConfigMenu_ListItemData(new string[2]{"３０分","30 Minutes"}, 30),
						new MatchConfigMenu_ListItemData(new string[2]{"４５分","45 Minutes"}, 45),
						new MatchConfigMenu_ListItemData(new string[2]{"６０分","60 Minutes"}, 60)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(制限時間その２)
	/// </summary>
	private const int LIST_BATTLETIME2_MAX = 6;
	/// <summary>
	/// Only the first six timed choices, up to 30 minutes, in the slot commented BATTLE_TIME3.
	/// Values equal the minutes in each label. A stored 45, 60 or 0 is not found here and falls
	/// back to position 0, the 3-minute entry.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_BattleTime2 = new MatchConfigMenu_ListItemData[LIST_BATTLETIME2_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"３分","3 Minutes"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"５分","5 Minutes"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"１０分","10 Minutes"}, 10),
						new MatchConfigMenu_ListItemData(new string[2]{"１５分","15 Minutes"}, 15),
						new MatchConfigMenu_ListItemData(new string[2]{"２０分","20 Minutes"}, 20),
						new MatchConfigMenu_ListItemData(new string[2]{"３０分","30 Minutes"}, 30)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(試合数)
	/// </summary>
	private const int LIST_BATTLECOUNT_MAX = 2;
	/// <summary>
	/// Labels show 1 and 3, but the values are 0 and 1, so the stored value is a position in this
	/// two-entry list rather than the count itself. Code reading MATCH_COUNT must not treat 1 as a
	/// single match: 1 is the entry labelled 3, and 0 is the entry labelled 1.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_BattleCount = new MatchConfigMenu_ListItemData[LIST_BATTLECOUNT_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"３","3"}, 1)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(コンピューターレベル)
	/// </summary>
	private const int LIST_COMLEVEL_MAX = 10;
	/// <summary>
	/// Ten levels where the value is one less than the level shown: Level 1 carries 0, and Level 10
	/// carries 9. Value and position match, so a stored value of 4 shows at position 4 as Level 5.
	/// An out-of-range value such as 10 is not found and falls back to Level 1.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_ComLevel = new MatchConfigMenu_ListItemData[LIST_COMLEVEL_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"レベル １","Level 1"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ２","Level 2"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ３","Level 3"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ４","Level 4"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ５","Level 5"}, 4),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ６","Level 6"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ７","Level 7"}, 6),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ８","Level 8"}, 7),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル ９","Level 9"}, 8),
						new MatchConfigMenu_ListItemData(new string[2]{"レベル １０","Level 10"}, 9)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(ゲームスピード)
	/// </summary>
	private const int LIST_GAMESPEED_MAX = 8;
	/// <summary>
	/// Eight speed choices whose values equal the number shown in each label, from 100 to 800. The
	/// gaps are uneven: steps of 25 up to 200, then 300, 400 and 800. A stored value between steps,
	/// such as 250, is not found by GetButtonListIdx and shows as position 0, the 100 entry.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_GameSpeed = new MatchConfigMenu_ListItemData[LIST_GAMESPEED_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１００","100"}, 100),
						new MatchConfigMenu_ListItemData(new string[2]{"１２５","125"}, 125),
						new MatchConfigMenu_ListItemData(new string[2]{"１５０","150"}, 150),
						new MatchConfigMenu_ListItemData(new string[2]{"１７５","175"}, 175),
						new MatchConfigMenu_ListItemData(new string[2]{"２００","200"}, 200),
						new MatchConfigMenu_ListItemData(new string[2]{"３００","300"}, 300),
						new MatchConfigMenu_ListItemData(new string[2]{"４００","400"}, 400),
						new MatchConfigMenu_ListItemData(new string[2]{"８００","800"}, 800)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(クリティカル率)
	/// </summary>
	private const int LIST_CRITICALLEVEL_MAX = 4;
	/// <summary>
	/// Four choices with values 0 to 3 in list order, from none up to high, so value and position
	/// match. An unknown value falls back to position 0, the entry with 0.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_CriticalLevel = new MatchConfigMenu_ListItemData[LIST_CRITICALLEVEL_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"なし","None"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"低い","Low"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"普通","Normal"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"高い","High"}, 3)
	};
	

	/// <summary>
	/// 設定する値が入ったリストデータ(爆殺武器の数)
	/// </summary>
	private const int LIST_DEADLYWEAPONNUM_MAX = 9;
	/// <summary>
	/// Nine choices whose values equal the numbers shown, 0 to 8, in list order, so value and
	/// position match. The layouts use this list for DEADLY_WEAPON, but only in the wire-mesh,
	/// barbed-wire and cliff-bomb layouts.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_DeadlyWeaponNum = new MatchConfigMenu_ListItemData[LIST_DEADLYWEAPONNUM_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"０","0"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"２","2"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"３","3"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"４","4"}, 4),
						new MatchConfigMenu_ListItemData(new string[2]{"５","5"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"６","6"}, 6),
						new MatchConfigMenu_ListItemData(new string[2]{"７","7"}, 7),
						new MatchConfigMenu_ListItemData(new string[2]{"８","8"}, 8)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(爆破時間)
	/// </summary>
	private const int LIST_EXPLOSIONTIME_MAX = 8;
	/// <summary>
	/// Seven timed choices whose values equal their labels: 1, 5, 10, 15, 30, 45 and 60. The choice
	/// with no explosion carries 0 and is placed last, at position 7. Looking up 0 returns 7, while
	/// an unknown value returns position 0, the entry with 1. The layouts use this list for
	/// EXPLOSION_TIME, but only in the barbed-wire layouts.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_ExplosionTime = new MatchConfigMenu_ListItemData[LIST_EXPLOSIONTIME_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"５","5"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"１０","10"}, 10),
						new MatchConfigMenu_ListItemData(new string[2]{"１５","15"}, 15),
						new MatchConfigMenu_ListItemData(new string[2]{"３０","30"}, 30),
						new MatchConfigMenu_ListItemData(new string[2]{"４５","45"}, 45),
						new MatchConfigMenu_ListItemData(new string[2]{"６０","60"}, 60),
						new MatchConfigMenu_ListItemData(new string[2]{"爆破なし","None"}, 0)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(ラウンド数)
	/// </summary>
	private const int LIST_ROUNDCOUNT_MAX = 7;
	/// <summary>
	/// Seven choices whose values equal their labels: 1, 2, 3, 5, 10, 12 and 15. There is no 0
	/// entry, and 4 is skipped. A stored 0 or 4 is therefore not found and shows as position 0, the
	/// entry with 1. The layouts use this list for ROUND_COUNT in the SWA, GrueSomeFighting and
	/// S1Rules layouts.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_RoundCount = new MatchConfigMenu_ListItemData[LIST_ROUNDCOUNT_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"２","2"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"３","3"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"５","5"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"１０","10"}, 10),
						new MatchConfigMenu_ListItemData(new string[2]{"１２","12"}, 12),
						new MatchConfigMenu_ListItemData(new string[2]{"１５","15"}, 15)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(TKO数)
	/// </summary>
	private const int LIST_TKO_COUNT_MAX = 6;
	/// <summary>
	/// Values equal the numbers 1 to 5 shown in the labels, and the none choice carries 0 at the
	/// end, position 5. Looking up 0 returns 5, while an unknown value such as 6 returns position
	/// 0, the entry with 1. The layouts use this list for TKO_COUNT in the SWA and S1Rules layouts.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_TKO_Count = new MatchConfigMenu_ListItemData[LIST_TKO_COUNT_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"２","2"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"３","3"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"４","4"}, 4),
						new MatchConfigMenu_ListItemData(new string[2]{"５","5"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"なし","None"}, 0)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(コーナーオプション)
	/// </summary>
	private const int LIST_CORNER_OPTION_MAX = 2;
	/// <summary>
	/// Two corner choices with values 0 and 1, so value and position match. The layouts use this
	/// list for CORNER_OPTION, but only in the cliff-bomb layouts. An unknown value falls back to
	/// the first entry.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_CornerOption = new MatchConfigMenu_ListItemData[LIST_CORNER_OPTION_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"有刺鉄線","Barbed Wire"}  , 0),
						new MatchConfigMenu_ListItemData(new string[2]{"蛍光灯","Fluorescent Lamp"}  , 1)
	};

	
	/// <summary>
	/// 設定する値が入ったリストデータ(ポイント制)
	/// </summary>
	private const int LIST_POINT_TYPE_MAX = 2;
	/// <summary>
	/// Labels show 2 and 5 points, but the values are 0 and 1, so the stored value is a position in
	/// this list, not a point count. Value 1 means the 5-point choice. The layouts use this list
	/// for POINT_TYPE, but only in the BATTLE_LUMBER row of ButtonListTbl.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_PointType = new MatchConfigMenu_ListItemData[LIST_POINT_TYPE_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"２ポイント制","2 Point win"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"５ポイント制","5 Point win"}, 1)
	};
	

	/// <summary>
	/// 設定する値が入ったリストデータ(ブロック数)
	/// </summary>
	private const int LIST_BLOCK_COUNT_MAX = 3;
	/// <summary>
	/// Values equal the labels 1, 2 and 4; there is no 3. A stored 3 is not found and shows as
	/// position 0, the entry with 1. The BATTLE_LUMBER layouts mark BLOCK_COUNT as Fixed rather
	/// than Changeable, and only those layouts use it.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_BlockCount = new MatchConfigMenu_ListItemData[LIST_BLOCK_COUNT_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"２","2"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"４","4"}, 4)
	};


	/// <summary>
	/// 設定する値が入ったリストデータ(トーナメント特別試合数)
	/// </summary>
	private const int TOURNAMENT_FINAL_MATCH_MAX = 3;
	/// <summary>
	/// Values equal the labels 1 to 3, so each value is one more than its position. Looking up 2
	/// returns position 1. The BATTLE_LUMBER layouts mark TOURNAMENT_FINAL_MATCH_NUM as Fixed, and
	/// only those layouts use it.
	/// </summary>
	private static readonly MatchConfigMenu_ListItemData[] ButtonList_Tournamnt_Final_Num = new MatchConfigMenu_ListItemData[TOURNAMENT_FINAL_MATCH_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"１","1"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"２","2"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"３","3"}, 3)
	};

    /// <summary>
    /// 設定する値が入ったリストデータ(曲選択)
    /// </summary>
	private const int DEFAULT_BGM_MAX = 3;
    /// <summary>
    /// Three fixed tracks whose values 0, 1 and 2 match their positions, with the same title in
    /// both language slots. GetButtonList copies these first and then gives each music file a value
    /// equal to list.Count. Changing the number of entries here therefore shifts the value assigned
    /// to every file by the same amount. With three entries, the first file always gets 3.
    /// </summary>
    private static readonly MatchConfigMenu_ListItemData[] ButtonList_Defuault_MatchBgm = new MatchConfigMenu_ListItemData[DEFAULT_BGM_MAX]{
    // BGMリストの先頭は必ずデフォルトの曲になるので、値を変更してはいけない
                        new MatchConfigMenu_ListItemData(new string[2]{"Fire Pro Wrestling 2017", "Fire Pro Wrestling 2017"}, 0),
                        new MatchConfigMenu_ListItemData(new string[2]{"Spinning Panther 2017", "Spinning Panther 2017"}, 1),
                        new MatchConfigMenu_ListItemData(new string[2]{"Lonely Stage 2017", "Lonely Stage 2017"}, 2)
	};

    /// <summary>
    /// 設定する値が入ったリストデータ(ファイトスタイル)
    /// </summary>
	private const int MATCH_STYLE_MAX = 7;
    /// <summary>
    /// Seven style choices with values 0 to 6 in list order, so value and position match. This list
    /// sits in the slot commented MATCH_STYLE. Only the FP_ layouts use that kind, for the STYLE
    /// config value, and always as their first, changeable button.
    /// </summary>
    private static readonly MatchConfigMenu_ListItemData[] ButtonList_Match_Style = new MatchConfigMenu_ListItemData[MATCH_STYLE_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{ "ストロング", "Strong" }, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"王道","King's Road"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"ショーマン","Showman"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"ストイック","Stoic"}, 3),
						new MatchConfigMenu_ListItemData(new string[2]{"ルチャ","Lucha"}, 4),
						new MatchConfigMenu_ListItemData(new string[2]{"ハードコア","Hardcore"}, 5),
						new MatchConfigMenu_ListItemData(new string[2]{"フリー","Free Agent"}, 6)
	};

    /// <summary>
    /// 設定する値が入ったリストデータ(チケット)
    /// </summary>
    private const int TICKET_MAX = 6;
    /// <summary>
    /// Six price choices. Each value is the yen amount in the Japanese label, from 1000 to 10000.
    /// The English label shows a dollar figure one hundredth of that amount, for example value 1000
    /// shows as ¥1,000 and $10. Code using the value gets the yen figure whichever label is shown.
    /// None of the layouts in this class reference the TICKET kind.
    /// </summary>
    private static readonly MatchConfigMenu_ListItemData[] ButtonList_Ticket = new MatchConfigMenu_ListItemData[TICKET_MAX]{
                        new MatchConfigMenu_ListItemData(new string[2]{"￥1,000", "＄10"}, 1000),
                        new MatchConfigMenu_ListItemData(new string[2]{"￥2,000", "＄20"}, 2000),
                        new MatchConfigMenu_ListItemData(new string[2]{"￥4,000", "＄40"}, 4000),
                        new MatchConfigMenu_ListItemData(new string[2]{"￥6,000", "＄60"}, 6000),
                        new MatchConfigMenu_ListItemData(new string[2]{"￥8,000", "＄80"}, 8000),
                        new MatchConfigMenu_ListItemData(new string[2]{"￥10,000", "＄100"}, 10000)
    };

    /// <summary>
    /// 設定する値が入ったリストデータ(入場演出)
    /// </summary>
    private const int ENTRANCE_SCENE_KIND_MAX = 2;
    /// <summary>
    /// Two choices with values 0 and 1, in the slot commented GROUP. The layouts show this list for
    /// the ENTRANCE_MODE config value by pairing it with the GROUP kind. Most layouts mark that
    /// button NotActive; it is changeable only in the normal-style layouts of the BATTLE_ON,
    /// BATTLE_OFF and BATTLE_LUMBER rows and in the first layout of each FP_ row. The Battle Royal
    /// layouts have no such button.
    /// </summary>
    private static readonly MatchConfigMenu_ListItemData[] ButtonList_EntranceSceneKind = new MatchConfigMenu_ListItemData[ENTRANCE_SCENE_KIND_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"個人別","Individual"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"チーム一括","Team"}, 1),
	};

    /// <summary>
    /// 設定する値が入ったリストデータ（乱入確立）
    /// </summary>
    private const int INTRUTION_RATE_MAX = 4;
    /// <summary>
    /// Four rate choices, none to high, with values 0 to 3 in list order. Only the normal-style
    /// layouts of the BATTLE_ON, BATTLE_OFF and BATTLE_LUMBER rows include an IntrutionRate button.
    /// This is the last choice list; ListItemDataList, declared right after it, gathers all of
    /// them. C# runs static field initializers in textual order, so every list referenced there is
    /// already built. Moving ListItemDataList above any list would leave that slot null.
    /// </summary>
    private static readonly MatchConfigMenu_ListItemData[] ButtonList_IntrutionRate = new MatchConfigMenu_ListItemData[INTRUTION_RATE_MAX]{
						new MatchConfigMenu_ListItemData(new string[2]{"無し","None"}, 0),
						new MatchConfigMenu_ListItemData(new string[2]{"低い","Low"}, 1),
						new MatchConfigMenu_ListItemData(new string[2]{"普通","Normal"}, 2),
						new MatchConfigMenu_ListItemData(new string[2]{"高い","High"}, 3),
    };

	/// <summary>
    /// カスタム設定用ボタンテーブル
    /// </summary>
	private static MatchConfigMenu_ListItemData[][] ListItemDataList = new MatchConfigMenu_ListItemData[][]{
		ButtonList_ONOFF,				// MATCHCONFIGOPTIONKIND.ONOFF
		ButtonList_GameSpeed,			// MATCHCONFIGOPTIONKIND.GAME_SPEED
		ButtonList_SettleType1,			// MATCHCONFIGOPTIONKIND.SETTLE_TYPE1
		ButtonList_SettleType2,			// MATCHCONFIGOPTIONKIND.SETTLE_TYPE2
		ButtonList_MatchType,			// MATCHCONFIGOPTIONKIND.MATCH_TYPE
		ButtonList_BattleTime,			// MATCHCONFIGOPTIONKIND.BATTLE_TIME
		ButtonList_BattleTime_LI,		// MATCHCONFIGOPTIONKIND.BATTLE_TIME2
		ButtonList_BattleTime2,			// MATCHCONFIGOPTIONKIND.BATTLE_TIME3
		ButtonList_BattleCount,			// MATCHCONFIGOPTIONKIND.BATTLE_COUNT
		ButtonList_ComLevel,			// MATCHCONFIGOPTIONKIND.COM_LEVEL
		ButtonList_CriticalLevel,		// MATCHCONFIGOPTIONKIND.CRITICAL_LEVEL
		ButtonList_DeadlyWeaponNum,		// MATCHCONFIGOPTIONKIND.DEADLYWEAPON_NUM
		ButtonList_ExplosionTime,		// MATCHCONFIGOPTIONKIND.EXPLOSION_TIME
		ButtonList_RoundCount,			// MATCHCONFIGOPTIONKIND.ROUND_COUNT
		ButtonList_TKO_Count,			// MATCHCONFIGOPTIONKIND.TKO_COUNT
		ButtonList_CornerOption,		// MATCHCONFIGOPTIONKIND.CORNER_OPTION
        ButtonList_Defuault_MatchBgm,   // MATCHCONFIGOPTIONKIND.MATCH_BGM
        ButtonList_PointType,           // MATCHCONFIGOPTIONKIND.POINT_TYPE
        ButtonList_BlockCount,          // MATCHCONFIGOPTIONKIND.BLOCK_COUNT
        ButtonList_Tournamnt_Final_Num, // MATCHCONFIGOPTIONKIND.TOURNAMENT_FINAL_MATCH_NUM
		ButtonList_EntranceSceneKind,	// MATCH_CONFIG_OPTION_KIND.GROUP
        ButtonList_Match_Style,         // MATCH_CONFIG_OPTION_KIND.MATCH_STYLE
        ButtonList_IntrutionRate,       // MATCH_CONFIG_OPTION_KIND.INTRUTION_RATE
        ButtonList_Ticket,              // MATCH_CONFIG_OPTION_KIND.TICKET
        null,                           // MATCH_CONFIG_OPTION_KIND.TEAMMATCH_ENTRANT_NUM
        null,                           // MATCH_CONFIG_OPTION_KIND.RETURN
        null,                           // MATCH_CONFIG_OPTION_KIND.ENTRANCE_SCENE_TYPE
        null                            // MATCH_CONFIG_OPTION_KIND.SELECT_ENTRANCE_KIND
	};

	/// <summary>
	/// カスタム設定データ(勝負ON、通常時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_Normal = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.IntrutionRate, MatchConfigOptionKind.IntrutionRate,        MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(勝負ON、鉄柵時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_WireMesh = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE2,MatchConfigOptionKind.SETTLE_TYPE2,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(勝負ON、有刺鉄線時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_BarbedWire = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.EXPLOSION_TIME,MatchConfigOptionKind.EXPLOSION_TIME,   MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(勝負ON、崖上時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_CliffBomb = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CORNER_OPTION,MatchConfigOptionKind.CORNER_OPTION,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(勝負ON、生粋時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_SWA = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT,MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(勝負ON、そこから飛ぶな！、殺すぞ時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_GrueSomeFighting = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(勝負ON、S-1ルールス時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleON_S1Rules = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT, MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(勝負OFF、通常時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_Normal = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.IntrutionRate, MatchConfigOptionKind.IntrutionRate,        MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};	

	/// <summary>
	/// カスタム設定データ(勝負OFF、鉄柵時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_WireMesh = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE2,MatchConfigOptionKind.SETTLE_TYPE2,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(勝負OFF、有刺鉄線時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_BarbedWire = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.EXPLOSION_TIME,MatchConfigOptionKind.EXPLOSION_TIME,   MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
		
	/// <summary>
	/// カスタム設定データ(勝負OFF、崖上時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_CliffBomb = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CORNER_OPTION,MatchConfigOptionKind.CORNER_OPTION,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(勝負OFF、生粋時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_SWA = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT,MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(勝負OFF、そこから飛ぶな！、殺すぞ時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_GrueSomeFighting = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(勝負OFF、S-1ルールス時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleOT_S1Rules = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT, MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};	

	/// <summary>
	/// カスタム設定データ(ランブル、通常時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_Normal = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.POINT_TYPE,MatchConfigOptionKind.POINT_TYPE,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BLOCK_COUNT,MatchConfigOptionKind.BLOCK_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM,MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.IntrutionRate, MatchConfigOptionKind.IntrutionRate,        MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};	

	/// <summary>
	/// カスタム設定データ(ランブル、鉄柵時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_WireMesh = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType, MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE2,MatchConfigOptionKind.SETTLE_TYPE2,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.POINT_TYPE,MatchConfigOptionKind.POINT_TYPE,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BLOCK_COUNT,MatchConfigOptionKind.BLOCK_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM,MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(ランブル、有刺鉄線時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_BarbedWire = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.EXPLOSION_TIME,MatchConfigOptionKind.EXPLOSION_TIME,   MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.POINT_TYPE,MatchConfigOptionKind.POINT_TYPE,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BLOCK_COUNT,MatchConfigOptionKind.BLOCK_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM,MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
		
	/// <summary>
	/// カスタム設定データ(ランブル、崖上時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_CliffBomb = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CORNER_OPTION,MatchConfigOptionKind.CORNER_OPTION,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.POINT_TYPE,MatchConfigOptionKind.POINT_TYPE,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BLOCK_COUNT,MatchConfigOptionKind.BLOCK_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM,MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(ランブル、生粋時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_SWA = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT,MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.POINT_TYPE,MatchConfigOptionKind.POINT_TYPE,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BLOCK_COUNT,MatchConfigOptionKind.BLOCK_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM,MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(ランブル、そこから飛ぶな！、殺すぞ時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_GrueSomeFighting = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.POINT_TYPE,MatchConfigOptionKind.POINT_TYPE,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BLOCK_COUNT,MatchConfigOptionKind.BLOCK_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM,MatchConfigOptionKind.TOURNAMENT_FINAL_MATCH_NUM,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(ランブル、S-1ルールス時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleLG_S1Rules = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT, MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(Battle Royal、通常時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleBR_Normal = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定データ(Battle Royal、レディー・トゥ・ウィン時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleBR_ReadyToWin = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(Battle Royal、Endless Rumble時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleBR_Endless = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(Battle Royal、コーナーオーバー・ザ・ロープ時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleBR_OverTheRope = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
	/// <summary>
	/// カスタム設定データ(Battle Royal、TimeLag時)
	/// </summary>
	private static MatchConfig_ButtonData[] Button_BattleBR_TimeLag = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TagType,MatchConfigOptionKind.MATCH_TYPE,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_COM_SKIP,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	/// <summary>
	/// カスタム設定用試合条件ボタンテーブル
	/// </summary>
	public static MatchConfig_ButtonData[,][] ButtonListTbl = new MatchConfig_ButtonData[,][] {
		{
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.NORMAL
			Button_BattleON_Normal,
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.WIRE_MESH
			Button_BattleON_WireMesh,
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.BARBED_WIRE
			Button_BattleON_BarbedWire,
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.CLIFF_BOMB
			Button_BattleON_CliffBomb,
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.SWA
			Button_BattleON_SWA,
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.GRUE_SOMEONE_FIGHTING
			Button_BattleON_GrueSomeFighting,
			// MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.S1_RULES
			Button_BattleON_S1Rules
		},
		{
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.NORMAL
			Button_BattleOT_Normal,
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.WIRE_MESH
			Button_BattleOT_WireMesh,
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.BARBED_WIRE
			Button_BattleOT_BarbedWire,
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.CLIFF_BOMB
			Button_BattleOT_CliffBomb,
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.SWA
			Button_BattleOT_SWA,
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.GRUE_SOMEONE_FIGHTING
			Button_BattleOT_GrueSomeFighting,
			// MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.S1_RULES
			Button_BattleOT_S1Rules
		},
		{
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.NORMAL
			Button_BattleLG_Normal,
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.WIRE_MESH
			Button_BattleLG_WireMesh,
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.BARBED_WIRE
			Button_BattleLG_BarbedWire,
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.CLIFF_BOMB
			Button_BattleLG_CliffBomb,
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.SWA
			Button_BattleLG_SWA,
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.GRUE_SOMEONE_FIGHTING
			Button_BattleLG_GrueSomeFighting,
			// MATCH_OPTION_COND.BATTLE_LUMBER, MATCH_STYLE_KIND.S1_RULES
			Button_BattleLG_S1Rules

		},
		{
			// MATCH_OPTION_COND.BATTLE_ROYAL, MATCH_STYLE_KIND.NORMAL
			Button_BattleBR_Normal,
			// MATCH_OPTION_COND.BATTLE_ROYAL, MATCH_STYLE_KIND.READY_TO_WIN
			Button_BattleBR_ReadyToWin,
			// MATCH_OPTION_COND.BATTLE_ROYAL, MATCH_STYLE_KIND.ENDLESS_RUMBLE
			Button_BattleBR_Endless,
			// MATCH_OPTION_COND.BATTLE_ROYAL, MATCH_STYLE_KIND.OVER_THE_ROPE
			Button_BattleBR_OverTheRope,
			// MATCH_OPTION_COND.BATTLE_ROYAL, MATCH_STYLE_KIND.TIMELAG
			Button_BattleBR_TimeLag,
            null,
            null,
		}
	};


    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、通常時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_Normal = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,  MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,      MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal,MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};


    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、鉄柵時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_WireMesh = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE2,MatchConfigOptionKind.SETTLE_TYPE2,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};


    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、有刺鉄線時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_BarbedWire = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.EXPLOSION_TIME,MatchConfigOptionKind.EXPLOSION_TIME,   MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,     MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,            MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	
    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、崖上時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_CliffBomb = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CORNER_OPTION, MatchConfigOptionKind.CORNER_OPTION,     MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON, MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL, MatchConfigOptionKind.COM_LEVEL,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED, MatchConfigOptionKind.GAME_SPEED,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE, MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION, MatchConfigOptionKind.ONOFF,      MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK, MatchConfigOptionKind.ONOFF,      MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO, MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY, MatchConfigOptionKind.ONOFF,      MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY, MatchConfigOptionKind.ONOFF,      MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT, MatchConfigOptionKind.ONOFF,      MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL, MatchConfigOptionKind.CRITICAL_LEVEL, MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,      MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,            MatchConfig_ButtonData.ValueChangeType.Changeable)
	};


    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、生粋時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_SWA = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT,MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,            MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、そこから飛ぶな！、殺すぞ時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_GrueSomeFighting = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

	
    /// <summary>
    /// カスタム設定データ(OverMars、勝負ON、S-1ルールス時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleON_OM_S1Rules = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT, MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,            MatchConfig_ButtonData.ValueChangeType.Changeable)
	};


    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、通常時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_Normal = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.OVER_THE_TOPROPE,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};	

    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、鉄柵時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_WireMesh = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE2,MatchConfigOptionKind.SETTLE_TYPE2,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、有刺鉄線時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_BarbedWire = new MatchConfig_ButtonData[]{
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE,       MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.EXPLOSION_TIME,MatchConfigOptionKind.EXPLOSION_TIME,   MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};

    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、崖上時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_CliffBomb = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE, MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CORNER_OPTION,MatchConfigOptionKind.CORNER_OPTION,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.DEADLY_WEAPON,MatchConfigOptionKind.DEADLYWEAPON_NUM,    MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、生粋時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_SWA = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE, MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT,MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,            MatchConfig_ButtonData.ValueChangeType.Changeable)
	};
	
    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、そこから飛ぶな！、殺すぞ時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_GrueSomeFighting = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE, MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.SETTLE1,MatchConfigOptionKind.SETTLE_TYPE1,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};	

    /// <summary>
    /// カスタム設定データ(OverMars、勝負OFF、S-1ルールス時)
    /// </summary>
    private static MatchConfig_ButtonData[] FP_Button_BattleOT_OM_S1Rules = new MatchConfig_ButtonData[]{
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.STYLE, MatchConfigOptionKind.MATCH_STYLE, MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TIME,MatchConfigOptionKind.BATTLE_TIME2,			MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ROUND_COUNT,MatchConfigOptionKind.ROUND_COUNT,	MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.TKO_COUNT, MatchConfigOptionKind.TKO_COUNT,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.MATCH_COUNT,MatchConfigOptionKind.BATTLE_COUNT,	MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.COM_LEVEL,MatchConfigOptionKind.COM_LEVEL,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.GAME_SPEED,MatchConfigOptionKind.GAME_SPEED,		MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ROPE,MatchConfigOptionKind.ONOFF,			MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_ELIMINAION,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_LUMBER_JACK,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_TORNADO,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_CUT_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_FOUL_PLAY,MatchConfigOptionKind.ONOFF,		MatchConfig_ButtonData.ValueChangeType.Fixed),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT,MatchConfigOptionKind.ONOFF,	MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.CRITICAL_LEVEL,MatchConfigOptionKind.CRITICAL_LEVEL,MatchConfig_ButtonData.ValueChangeType.Changeable),
        new MatchConfig_ButtonData(GlobalParam.CFG_VAL.BGM_BATTLE,MatchConfigOptionKind.MATCH_BGM,      MatchConfig_ButtonData.ValueChangeType.Changeable),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.ENTRANCE_MODE, MatchConfigOptionKind.GROUP,		MatchConfig_ButtonData.ValueChangeType.NotActive),
		new MatchConfig_ButtonData(GlobalParam.CFG_VAL.NotVal, MatchConfigOptionKind.RETURN,				MatchConfig_ButtonData.ValueChangeType.Changeable)
	};	

	/// <summary>
	/// ファイヤープロレスリー2017の独自表記用
	/// カスタム設定用試合条件ボタンテーブル
	/// </summary>
	public static MatchConfig_ButtonData[,][] FP_ButtonListTbl = new MatchConfig_ButtonData[,][] {
		{
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.NORMAL
			FP_Button_BattleON_OM_Normal,
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.WIRE_MESH
			FP_Button_BattleON_OM_WireMesh,
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.BARBED_WIRE
			FP_Button_BattleON_OM_BarbedWire,
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.CLIFF_BOMB
			FP_Button_BattleON_OM_CliffBomb,
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.SWA
			FP_Button_BattleON_OM_SWA,
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.GRUE_SOMEONE_FIGHTING
			FP_Button_BattleON_OM_GrueSomeFighting,
			// FP_MATCH_OPTION_COND.BATTLE_ON, MATCH_STYLE_KIND.S1_RULES
			FP_Button_BattleON_OM_S1Rules
		},
		{
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.NORMAL
			FP_Button_BattleOT_OM_Normal,
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.WIRE_MESH
			FP_Button_BattleOT_OM_WireMesh,
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.BARBED_WIRE
			FP_Button_BattleOT_OM_BarbedWire,
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.CLIFF_BOMB
			FP_Button_BattleOT_OM_CliffBomb,
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.SWA
			FP_Button_BattleOT_OM_SWA,
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.GRUE_SOMEONE_FIGHTING
			FP_Button_BattleOT_OM_GrueSomeFighting,
			// FP_MATCH_OPTION_COND.BATTLE_OFF, MATCH_STYLE_KIND.S1_RULES
			FP_Button_BattleOT_OM_S1Rules
		}
	};
	#endregion
}
