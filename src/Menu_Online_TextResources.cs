/*
 * Holds the English and Japanese strings for the online menus and returns the one that matches the
 * saved language option. Each enum indexes its two arrays by ordinal position. DataText and UIText
 * must therefore list their members in exactly the order of the array entries, and both language
 * arrays must stay the same length. Any language setting other than Japanese falls back to
 * English.
 */
using UnityEngine;

/**
 * @brief オンラインメニュー用テキストリソースクラス
 */
public class Menu_Online_TextResources
{

	/// <summary>
	/// English values for room settings. Entry k belongs to the DataText member with ordinal k; for
	/// example, Point_280 (18) reads "280 or below".
	/// </summary>
	private static readonly string[] Datatext = {
        "2", "3", "4","Locked","UnLocked", "CPU", "Player", "Pro Wrestling", "Cement", "Single", "Tag", "Battle Royal", "Rookie", "Experienced", "Veteran", "Hall of Famer", "Unlimited",
        "Unlimited", "280 or below", "180 or below", "Unlimited","2 or above", "3 or above","4 or above", "Normal", "FirstWin", "Endless", "OverRope", "Time"
        };
    /// <summary>
    /// Japanese counterpart of Datatext; its entries must line up one for one with Datatext and
    /// with DataText.
    /// </summary>
    private static readonly string[] Datatext_JP = {
        "2", "3", "4","ロックする","ロックしない", "ロジック", "手動", "プロレス", "セメント", "シングル", "タッグ", "バトルロイヤル", "ルーキー", "中堅", "ベテラン", "メインイベンター", "無制限",
        "無制限", "280以下", "180以下", "無制限", "2以上", "3以上","4以上", "ノーマル", "先勝式", "エンドレス", "オーバーザロープ", "時間差式"
        }; 
    /// <summary>
    /// Ordinals are array indices, so inserting a member means inserting a string at the same
    /// position in both data arrays. "Unlimited" appears three times because skill, point and
    /// connection each have their own entry.
    /// </summary>
    public enum DataText
    {
        Max_Player2,
        Max_Player3,
        Max_Player4,
        Key_Lock,
        Key_UnLock,
        Vs_CPU,
        Vs_Human,
        Style_Pro,
        Style_Cem,
        Mode_Single,
        Mode_Tag,
        Mode_Royal,
        Skill_Rookie,
        Skill_Experienced,
        Skill_Veteran,
        Skill_HallofFamer,
        Skill_Unlimited,
        Point_Unlimited,
        Point_280,
        Point_180,
        Connect_Unlimited,
        Connect_2,
        Connect_3,
        Connect_4,
        Match_Royal_Normal,
        Match_Royal_FirstWin,
        Match_Royal_Endless,
        Match_Royal_OverRope,
        Match_Royal_Time,
    }
    /// <summary>
    /// English UI strings, indexed by UIText ordinal; for example, Message_Search (24) returns
    /// "Searching". The blank line inside the initializer does not add an entry.
    /// </summary>
    private static readonly string[] UItext = {
        "Quick Match",
        "Custom Match",
        "Create Room",
        "Return",
        "Search for an opponent based on general criteria.",
        "Search for an opponent based on specific criteria.",
        "Create room with custom match settings.",
        "Return to Main Menu",
        "Match Record - Pro Wrestling",
        "Match Record - Cement",
        "CPU",
        "Player",
        "Best Match Results:",
        "W",
        "L",
        "D",
        "PLAYER CPU (Pro Wrestling)",
        "PLAYER Player (Pro Wrestling)",
        "PLAYER CPU (Cement)",
        "PLAYER Player (Cement)",
        "Search for CPU-controlled Pro Wrestling-style matches.",
        "Search for player-controlled Pro Wrestling-style matches.",
        "Search for CPU-controlled Cement-style matches.",
        "Search for player-controlled Cement-style matches.",
        "Searching",
        "Joining Room",
        "Creating Room",
        "No results found.",
        "# of Participants",
        "PLAYER",
        "Playstyle",
        "Mode",
        "Skill Level",
        "Edit Point",
        "Connection ",
        "Anything goes",
        "Search Start",
        "Private",
        "Room Name",
        "Skill Level / Edit Point",
        "Line",
        "Password Entry",
        "Password incorrect.",
        "Lock Room",
        "Create Room",
        "Match Rules",
        "Failed to create room",
		"Failed to join in",

        "Signed out from PlayStation™Network",
        "Search for a room with specific conditions. If a room was not found, please wait until a room is created, or change the search conditions."
    ,
        "Via bad or slow connection, application causes lag more often.(Ex. Wi-Fi etc.)"
    };
    /// <summary>
    /// Japanese UI strings in the same order as UItext. Some entries contain a newline escape,
    /// which splits the text over two lines in the label.
    /// </summary>
    private static readonly string[] UItext_JP = {
        "クイック対戦",
        "条件検索",
        "ルーム作成",
        "戻る",
        "プレイ方法（ロジック／手動）とプレイスタイル（プロレス／セメント）を選択し、その範囲内でルームを検索します。",
        "様々な条件（プレイ人数／プレイ方法／プレイスタイル／プレイモード／回線品質）を設定し、そこに当てはまる相手を検索します。",
        "自分で条件を設定して対戦ルームを作成します。",
        "メインメニュー画面に戻ります。",
        "プロレススタイル戦績",
        "セメントスタイル戦績",
        "ロジック",
        "手動",
	    "最高試合評価:",
	    "勝",
	    "負",
	    "分",
        "ロジック対戦（プロレス）",
        "手動対戦（プロレス）",
        "ロジック対戦（セメント）",
        "手動対戦（セメント）",
        "「プレイ方法：ロジック」「プレイスタイル：プロレス」の条件にあった対戦ルームを検索します。",
        "「プレイ方法：手動」「プレイスタイル：プロレス」の条件にあった対戦ルームを検索します。",
        "「プレイ方法：ロジック」「プレイスタイル：セメント」の条件にあった対戦ルームを検索します。",
        "「プレイ方法：手動」「プレイスタイル：セメント」の条件にあった対戦ルームを検索します。",
        "検索中",
        "入室中",
        "ルーム作成中",
        "条件に合うルームが\n見つかりませんでした。",
        "人数",
        "プレイ方法",
        "プレイスタイル",
        "プレイモード",
        "プレイヤースキル",
        "エディットポイント",
        "回線品質 ",
        "何でもＯＫ",
        "この条件で検索",
        "カギ",
        "ルーム名",
        "プレイヤースキル/エディットポイント",
        "回線",
        "パスワード入力",
        "パスワードが間違っています。",
        "ルームのロック",
        "ルームを作成",
        "試合形式",
        "ルームの作成に失敗しました",
		"入室に失敗しました",

        "PlayStation™Networkからサインアウトされました",
        "設定した条件でルームを検索します。指定した検索項目でルームが発見できなかった場合は、しばらくお待ちいただいてから検索してください。もしくは設定を変えて再度検索してください。"
    , "Wi-Fiでの接続や、回線表示2本以下でのマッチング時は、\nラグが発生しやすくなる場合がございます。"
    };
    /// <summary>
    /// To add a string, add a member here and a string at the same position in both UI arrays.
    /// Appending at the end keeps all existing indices valid.
    /// </summary>
    public enum UIText
    {
        Menu_Quick,
        Menu_Search,
        Menu_Create,
        Menu_Return,
        Menu_Quick_Comment,
        Menu_Search_Comment,
        Menu_Create_Comment,
        Menu_Return_Comment,
        Match_Record_Pro,
        Match_Record_Cem,
	    Match_CPU,
	    Match_Human,
	    Match_MaxRecord,
	    Match_Win,
	    Match_Lose,
	    Match_Draw,
        Quick_CPU_Pro,
        Quick_Human_Pro,
        Quick_CPU_Cem,
        Quick_Human_Cem,
        Quick_CPU_Pro_Comment,
        Quick_Human_Pro_Comment,
        Quick_CPU_Cem_Comment,
        Quick_Human_Cem_Comment,
        Message_Search,
        Message_Join,
        Message_CreatingRoom,
        Message_Failed,
        Search_Menu_Num,
        Search_Menu_Vs,
        Search_Menu_Style,
        Search_Menu_Mode,
        Search_Menu_Skill,
        Search_Menu_Point,
        Search_Menu_Connect,
        Search_Menu_AnyOK,
        Search_Menu_Search,
        Search_List_Key,
        Search_List_Name,
        Search_List_Skill_Point,
        Search_List_Line,
        Search_Pass_Input,
        Search_Pass_Miss,
        Create_Lock,
        Create_Create,
        Menu_Match_Label,
        Create_Failed,
        Join_Failed,
        Logout_PSN,
        LoomRetrieval,
        PlayAnnotation,
    }

    /// <summary>
    /// Reads the language from SaveData.inst on every call, so a changed option takes effect on the
    /// next lookup. An int cast to DataText outside the defined members throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetDataText(DataText text)
    {
        if(SaveData.inst.optionSettings.language == Language.JP)
        {
            return Datatext_JP[(int)text];
        }
        else
        {
            return Datatext[(int)text];
        }
    }

    /// <summary>
    /// Same lookup for UI strings, using UItext and UItext_JP.
    /// </summary>
    public static string GetUIText(UIText text)
    {
        if(SaveData.inst.optionSettings.language == Language.JP)
        {
            return UItext_JP[(int)text];
        }
        else
        {
            return UItext[(int)text];
        }
    }
}
