/*
 * Maps every UI text key in Rng_Text to an English and a Japanese string. Rng_Text gives each key
 * an index, and TextEN and TextJP hold one string per key at that same index. GetText reads the
 * current language from the save data's option settings on each call and picks the array. Adding,
 * removing or reordering a key therefore means changing both arrays at the same position.
 */
using UnityEngine;



//! @file
//! @brief １ゲームのすべてのテキストの列挙体と実際に表示する文字列を格納するクラスのスクリプト
//! @par [CreateDay] 2020012/01
//! @par [UpDateDay] 2020/12/08

//! @enum Rng_Text
//! @brief １ゲームのすべてのテキストの列挙体
public enum Rng_Text
{
    /// <summary>
    /// Members have no explicit values, so each one's index is its position counted from zero;
    /// inserting one shifts every later index, and matching strings must be inserted at the same
    /// spot in both TextEN and TextJP.
    /// </summary>
    MainMenu_Create,            //!< 「新規作成」
    MainMenu_Load,              //!< 「リングをロード」
    /// <summary>
    /// Also used as the label of the return item in Rng_SubMenu, since there is no SubMenu key for
    /// that label.
    /// </summary>
    MainMenu_Return,            //!< 「戻る」
    MainMenu_Create_Desc,       //!< 「新しいリングを作ります。」
    MainMenu_Load_Desc,         //!< 「作成済のエディットリングを読み込んで再編集します。セーブは別ファイルにも行えるので上書きの有無も選べます。」
    MainMenu_Return_Desc,       //!< 「メインメニュー画面に戻ります。」
    /// <summary>
    /// The four SubMenu labels are written onto the item buttons once, in Rng_SubMenu.Awake.
    /// </summary>
    SubMenu_Save,               //!< 「セーブ」
    SubMenu_RingDesign,         //!< 「リングデザイン」
    SubMenu_Signboard,          //!< 「サインボード設定」
    SubMenu_Delete,             //!< 「このリングを削除」
    /// <summary>
    /// The SubMenu descriptions go to the guide text when the matching item gains the selection.
    /// </summary>
    SubMenu_Save_Desc,          //!< 「現在編集しているリングを保存します。新規／他のリングデータへの上書き、どちらも可能です。」
    SubMenu_RingDesign_Desc,    //!< 「リングのパーツを編集できます。」
    SubMenu_Signboard_Desc,     //!< 「観客が掲げるサインボードの設定を行います。」
    SubMenu_Delete_Desc,        //!< 「現在編集中のリングを削除します。データをロードして編集している場合は、セーブデータごと削除するので気をつけてください。」
    /// <summary>
    /// The stored text contains a line break, so the guide shows it on two lines.
    /// </summary>
    SubMenu_Return_Desc,        //!< 「前のメニューに戻りますか？\n（セーブしていない変更は失われます。）」
    NewSaveData,                //!< "新規リング"
    /// <summary>
    /// Both arrays hold the same text for this key.
    /// </summary>
    NewFile,                    //!< "NEW SAVE"
    /// <summary>
    /// The stored text contains a line break in both languages.
    /// </summary>
    SaveDataCheck,              //!< "このデータに上書きします。\nよろしいですか？"
    Tit_RingName,               //!< "リング名"
    RingNameDesc,               //!< "リング名入力"
    TIT_CPr_Turnbuckle,         //!< "コーナーマット"
    TIT_CPr_RingMat,            //!< "リングマット"
    TIT_CPr_CornerColor,        //!< "コーナー色"
    TIT_CPr_PostColor,          //!< "鉄柱色"
    TIT_CPr_RopeColor,          //!< "ロープ色"
    /// <summary>
    /// The color keys sit between the corner and shape keys; their strings must follow the same
    /// order in both arrays.
    /// </summary>
    TIT_CPr_MatColor,           //!< "マット色"
    TIT_CPr_ApronColor,         //!< "垂れ幕色"
    TIT_CPr_Cylinder,           //!< "円柱"
    TIT_CPr_Triangle1,          //!< "三角柱１"
    TIT_CPr_Triangle2,          //!< "三角柱２"
    TIT_CPr_A_Type,             //!< "Ａタイプ"
    TIT_CPr_B_Type,             //!< "Ｂタイプ"
    TIT_CPr_C_Type,             //!< "Ｃタイプ"
    TIT_CPr_Slot,               //!< "スロット"
    TIT_CPr_Return,             //!< "戻る"
    /// <summary>
    /// Two-line prompt in both languages.
    /// </summary>
    DataEraseCheck,             //!< "このエディットリングを削除します。\nよろしいですか？"
    TIT_Yes,                    //!< "はい"
    TIT_No,          			//!< "いいえ"
    /// <summary>
    /// OK and Cancel use the same text in both arrays.
    /// </summary>
    TIT_OK,          			//!< "OK"
    TIT_Cancel,      			//!< "Cancel"
    TIT_Return_Check_Desc,      //!< "一つ前の画面に戻ります。"
    TIT_Decal,                  //!< "デカールエディット"
    TIT_Decal_Desc,             //!< "リングマットのデカールをエディットします。"
    TIT_EdtTex_RingMat,         //!< "テクスチャ: リングマット"
    TIT_EdtTex_ApronLeft,       //!< "テクスチャ: 垂れ幕　左"
    TIT_EdtTex_ApronRight,      //!< "テクスチャ: 垂れ幕　右"
    TIT_EdtTex_CornerMat,       //!< "テクスチャ: コーナーマット"
    TIT_EdtTex_Post,            //!< "テクスチャ: ポスト"
    /// <summary>
    /// Both arrays give this key the same text as MainMenu_Load_Desc, but each key still needs its
    /// own entry so later indices stay aligned.
    /// </summary>
    RingLoadDesc,               //!< "作成済のエディットリングを読み込んで再編集します。セーブは別ファイルにも行えるので上書きの有無も選べます。"
    /// <summary>
    /// Last key; a new key added after it needs a string appended to the end of both arrays.
    /// </summary>
    RingLoadCheck               //!< "リングデータをセーブする場所を選んでください。「新規作成」以外はすでにあるリングデータの上書きになります。"
};

//<summary>
//リングエディット上で表示する文字列をまとめて管理するクラス
//</summary>
public class Rng_TextResources
{
	//引数のexpressionに応じて変換した文字列を返す
	public static string GetText(Rng_Text text)
	{
        // The enum value is used directly as an array index. Language.EN selects TextEN, and every
        // other language value falls back to TextJP. Example: SubMenu_Save is at position 6, so
        // English gives "Save" and Japanese gives "セーブ". The language is read on each call, so a
        // change affects only later calls; labels already set, such as those set in
        // Rng_SubMenu.Awake, keep the old text. A value outside the array throws
        // IndexOutOfRangeException.
        return SaveData.inst.optionSettings.language == Language.EN ? TextEN[(int)text] : TextJP[(int)text];
	}

    #region 文字列群

    /// <summary>
    /// English strings, one per Rng_Text key in the same order; the trailing comments name the key
    /// for each position.
    /// </summary>
    static readonly string[] TextEN = new string[]{
        "Create",                                               //!< "MainMenu_Create"の文字列
        "Load Custom Ring",                                     //!< "MainMenu_Load"の文字列
        "Return",                                               //!< "MainMenu_Return"の文字列
        "Create a new wrestling ring.",                         //!< "MainMenu_Create_Desc"の文字列
        "Load custom ring for further edits. You can overwrite the current data or create new save data.",   //!< "MainMenu_Load_Desc"の文字列
        "Return to Main Menu.",                                 //!< "MainMenu_Return_Desc"の文字列
        "Save",                                                 //!< "SubMenu_Save"の文字列
        "Ring Design",                                          //!< "SubMenu_RingDesign"の文字列
        "Signboard Settings",                                   //!< "SubMenu_Signboard"の文字列
        "Delete Ring",                                          //!< "SubMenu_Delete"の文字列
        "Save current edit ring. Can be saved as a new ring or overwrite an existing custom ring.",   //!< "SubMenu_Save_Desc"の文字列
        "Edit the ring's parts.",                               //!< "SubMenu_RingDesign_Desc"の文字列
        "Configure signs held by audience.",                    //!< "SubMenu_Signboard_Desc"の文字列
        "Delete current edit ring. Deleted data can not be recovered, so make sure you really want to delete it!",   //!< "SubMenu_Delete_Desc"の文字列
        "Return to previous menu?\n(All unsaved changes will be lost.)",    //!< "SubMenu_Return_Desc"の文字列
        "New Ring",                                             //!< "NewSaveData"の文字列
        "NEW SAVE",                                             //!< "NewFile"の文字列
        "Overwrite data?",                                      //!< "SaveDataCheck"の文字列
        "Ring Name",                                            //!< "Tit_RingName"の文字列
        "Name Entry",                                           //!< "RingNameDesc"の文字列
        "Turnbuckle",                                           //!< "TIT_CPr_Turnbuckle"の文字列
        "Ring Mat",                                             //!< "TIT_CPr_RingMat"の文字列
        "Corner Color",                                         //!< "TIT_CPr_CornerColor"の文字列
        "Post Color",                                           //!< "TIT_CPr_PostColor"の文字列
        "Rope Color",                                           //!< "TIT_CPr_RopeColor"の文字列
        "Mat Color",                                            //!< "TIT_CPr_MatColor"の文字列
        "Apron Color",                                          //!< "TIT_CPr_ApronColor"の文字列
        "Cylinder",                                             //!< "TIT_CPr_Cylinder"の文字列
        "Triangle 1",                                           //!< "TIT_CPr_Triangle1"の文字列
        "Triangle 2",                                           //!< "TIT_CPr_Triangle2"の文字列
        "A Type",                                               //!< "TIT_CPr_A_Type"の文字列
        "B Type",                                               //!< "TIT_CPr_B_Type"の文字列
        "C Type",                                               //!< "TIT_CPr_C_Type"の文字列
        "Slot",                                                 //!< "TIT_CPr_Slot"の文字列
        "Return",                                               //!< "TIT_CPr_Return"の文字列
        "Are you sure you want to delete this ring?",           //!< "DataEraseCheck"の文字列
        "Yes",                                                  //!< "TIT_Yes"の文字列
        "No",                                                   //!< "TIT_No"の文字列
        "OK",                                                   //!< "TIT_OK"の文字列
        "Cancel",                                               //!< "TIT_Cancel"の文字列
        "Return to previous menu.",                             //!< "TIT_Return_Check_Desc"の文字列
        "EditDecal",                                            //!< "TIT_Decal"の文字列
        "Edit Decal Desc",                                      //!< "TIT_Decal_Desc"の文字列
        "Texture: Ring Mat",                                    //!< "TIT_EdtTex_RingMat"の文字列
        "Texture: Apron Left",                                  //!< "TIT_EdtTex_ApronLeft"の文字列
        "Texture: Apron Right",                                 //!< "TIT_EdtTex_ApronRight"の文字列
        "Texture: Corner Mat",                                  //!< "TIT_EdtTex_CornerMat"の文字列
        "Texture: Post",                                        //!< "TIT_EdtTex_Post"の文字列
        "Load custom ring for further edits. You can overwrite the current data or create new save data.",  //!< "RingLoadDesc"の文字列
        "Select where to save edit ring. Note: Selecting an existing edit ring will overwrite that data."   //!< "RingLoadCheck"の文字列
    };

    /// <summary>
    /// Japanese strings, same order and length as TextEN; this array is also used for any language
    /// other than EN.
    /// </summary>
    static readonly string[] TextJP = new string[]{
        "新規作成",                                                         //!< "MainMenu_Create"の文字列
        "リングをロード",                                                   //!< "MainMenu_Load"の文字列
        "戻る",                                                             //!< "MainMenu_Return"の文字列
        "新しいリングを作ります。",                                         //!< "MainMenu_Create_Desc"の文字列
        "作成済のエディットリングを読み込んで再編集します。セーブは別ファイルにも行えるので上書きの有無も選べます。",   //!< "MainMenu_Load_Desc"の文字列
        "メインメニュー画面に戻ります。",                                   //!< "MainMenu_Return_Desc"の文字列
        "セーブ",                                                           //!< "SubMenu_Save"の文字列
        "リングデザイン",                                                   //!< "SubMenu_RingDesign"の文字列
        "サインボード設定",                                                 //!< "SubMenu_Signboard"の文字列
        "このリングを削除",                                                 //!< "SubMenu_Delete"の文字列
        "現在編集しているリングを保存します。新規／他のリングデータへの上書き、どちらも可能です。",                   //!< "SubMenu_Save_Desc"の文字列
        "リングのパーツを編集できます。",                                   //!< "SubMenu_RingDesign_Desc"の文字列
        "観客が掲げるサインボードの設定を行います。",                       //!< "SubMenu_Signboard_Desc"の文字列
        "現在編集中のリングを削除します。データをロードして編集している場合は、セーブデータごと削除するので気をつけてください。",//!< "SubMenu_Delete_Desc"の文字列
        "前のメニューに戻りますか？\n（セーブしていない変更は失われます。）", 				//!< "SubMenu_Return_Desc"の文字列
        "新規リング",                                                       //!< "NewSaveData"の文字列
        "NEW SAVE",                                                         //!< "NewFile"の文字列
        "このデータに上書きします。\nよろしいですか？",                //!< "SaveDataCheck"の文字列
        "リング名",                                                         //!< "Tit_RingName"の文字列
        "リング名入力",                                                     //!< "RingNameDesc"の文字列
        "コーナーマット",                                                   //!< "TIT_CPr_Turnbuckle"の文字列
        "リングマット",                                                     //!< "TIT_CPr_RingMat"の文字列
        "コーナー色",                                                       //!< "TIT_CPr_CornerColor"の文字列
        "鉄柱色",                                                           //!< "TIT_CPr_PostColor"の文字列
        "ロープ色",                                                         //!< "TIT_CPr_RopeColor"の文字列
        "マット色",                                                         //!< "TIT_CPr_MatColor"の文字列
        "垂れ幕色",                                                         //!< "TIT_CPr_ApronColor"の文字列
        "円柱",                                                             //!< "TIT_CPr_Cylinder"の文字列
        "三角柱１",                                                         //!< "TIT_CPr_Triangle1"の文字列
        "三角柱２",                                                         //!< "TIT_CPr_Triangle2"の文字列
        "Ａタイプ",                                                         //!< "TIT_CPr_A_Type"の文字列
        "Ｂタイプ",                                                         //!< "TIT_CPr_B_Type"の文字列
        "Ｃタイプ",                                                         //!< "TIT_CPr_C_Type"の文字列
        "スロット", //!< "TIT_CPr_Slot"の文字列
        "戻る",                                                             //!< "TIT_CPr_Return"の文字列
        "このエディットリングを削除します。\nよろしいですか？",            //!< "DataEraseCheck"の文字列
        "はい",                                                             //!< "TIT_Yes"の文字列
        "いいえ",                                                           //!< "TIT_No"の文字列
        "OK",                                                               //!< "TIT_OK"の文字列
        "Cancel",                                                           //!< "TIT_Cancel"の文字列
        "一つ前の画面に戻ります。",                                         //!< "TIT_Return_Check_Desc"の文字列
        "デカールエディット",                                               //!< "TIT_Decal"の文字列
        "リングマットのデカールをエディットします。",                       //!< "TIT_Decal_Desc"の文字列
        "テクスチャ: リングマット",                                         //!< "TIT_EdtTex_RingMat"の文字列
        "テクスチャ: 垂れ幕　左",                                         //!< "TIT_EdtTex_ApronLeft"の文字列
        "テクスチャ: 垂れ幕　右",                                         //!< "TIT_EdtTex_ApronRight"の文字列
        "テクスチャ: コーナーマット",                                       //!< "TIT_EdtTex_CornerMat"の文字列
        "テクスチャ: ポスト",                                               //!< "TIT_EdtTex_Post"の文字列
        "作成済のエディットリングを読み込んで再編集します。セーブは別ファイルにも行えるので上書きの有無も選べます。",    //!< "RingLoadDesc"の文字列
        "リングデータをセーブする場所を選んでください。「新規作成」以外はすでにあるリングデータの上書きになります。"      //!< "RingLoadCheck"の文字列
    };

    #endregion
}
