/*
 * Converts the online room's setting enums to and from localized display text. Each private nested
 * class builds a fresh array of texts from Menu_OnlineRoom_TextResources on every read, ordered
 * like the matching enum's values. ToName turns a value into text by indexing that array, and
 * ToEnum turns text back into a value by finding its position. List builds one setting's full
 * option list through those ToName overloads, and DefaultValue gives that setting's starting
 * choice as an int. Inside this class the nested class names hide the like-named enums, which are
 * reached through the Menu_OnlineRoom_RoomSetting prefix.
 */
using System.Linq;

/// <summary>
/// ルームセッティング列挙型拡張
/// </summary>
internal static class Menu_OnlineRoom_RoomSettingEnumExtension
{
	#region 項目別名前リスト
    /// <summary>
    /// 項目リスト
    /// </summary>
    private static class SettingType
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
        public static string[] Names
		{
			// Holds one text per setting item, seven in all. Position i is the text ToName returns
			// for the setting type whose integer value is i, so reordering these lines changes
			// which label each item shows.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RoomLock),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.OperationType),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayStyle),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayMode),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayerSkill),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EditPoint),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LineCondition),
			}; }
		}
    }
    /// <summary>
    /// ルームロックリスト
    /// </summary>
    private static class RoomLock
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Index 0 is the off text and index 1 the on text. ToName and ToEnum rely on this
			// order matching the integer values of Menu_OnlineRoom_RoomSetting.RoomLock.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RoomLock_Off),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.RoomLock_On),
			}; }
		}
    }
    /// <summary>
    /// 操作方式リスト
    /// </summary>
    private static class OperationType
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Two entries, logic then manual, matched by position to the values of
			// Menu_OnlineRoom_RoomSetting.OperationType.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Logic),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.Manual),
			}; }
		}
    }
    /// <summary>
    /// プレイスタイルリスト
    /// </summary>
    private static class PlayStyle
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Two entries, matched by position to Menu_OnlineRoom_RoomSetting.PlayStyle.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayStyle_Prowrestling),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayStyle_Cement),
			}; }
		}
    }
    /// <summary>
    /// プレイモードリスト
    /// </summary>
    private static class PlayMode
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Three entries, so ToEnum yields 3 for a text that matches none of them.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayMode_Single),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayMode_Tag),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayMode_BattleRoyal),
			}; }
		}
    }
    /// <summary>
    /// プレイヤースキルリスト
    /// </summary>
    private static class PlayerSkill
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Five entries from rookie to unlimited. A new skill level must go here at the same
			// position as in the enum, or ToName would read the wrong text or run past the end of
			// the array.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayerSKill_Rookie),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayerSKill_Experienced),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayerSKill_Veteran),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayerSKill_HallOfFamer),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.PlayerSKill_Unlimited),
			}; }
		}
    }
    /// <summary>
    /// エディットポイントリスト
    /// </summary>
    private static class EditPoint
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Unlimited comes first here, ahead of the 280 and 180 limits, so its index is 0.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EditPoint_Unlimited),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EditPoint_280),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.EditPoint_180),
			}; }
		}
    }
    /// <summary>
    /// ライン条件リスト
    /// </summary>
    private static class LineCondition
    {
		/// <summary>
		/// 名前リスト
		/// </summary>
		public static string[] Names
		{
			// Four entries: unlimited, then the line limits 2, 3 and 4.
			get { return new string[]
			{
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LineCondition_Unlimited),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LineCondition_2),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LineCondition_3),
				Menu_OnlineRoom_TextResources.Get(OnlineRoomText.LineCondition_4),
			}; }
		}
    }
	#endregion

	/// <summary>
	/// 項目を文字列に変換
	/// </summary>
	/// <param name="value">変換する項目</param>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.SettingType value)
    {
        // Casts the item to its integer value and indexes the seven texts. A value outside 0 to 6
        // throws IndexOutOfRangeException.
        return SettingType.Names[(int)value];
    }

    /// <summary>
    /// 項目リスト取得
    /// </summary>
    /// <param name="value">取得する項目</param>
    /// <returns>文字列</returns>
    public static string[] List(this Menu_OnlineRoom_RoomSetting.SettingType value)
    {
        // Stays null for any setting type that no case below handles.
        string[] getList = null;
        // Each case lists every option in enum order by calling the matching ToName overload, so
        // the result has the same texts and order as that nested class's Names array.
        switch (value)
        {
            case Menu_OnlineRoom_RoomSetting.SettingType.RoomLock:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.RoomLock.Off), ToName(Menu_OnlineRoom_RoomSetting.RoomLock.On) };
                break;

            case Menu_OnlineRoom_RoomSetting.SettingType.OperationType:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.OperationType.Logic), ToName(Menu_OnlineRoom_RoomSetting.OperationType.Manual) };
                break;

            case Menu_OnlineRoom_RoomSetting.SettingType.PlayStyle:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.PlayStyle.Prowrestling), ToName(Menu_OnlineRoom_RoomSetting.PlayStyle.Cement) };
                break;

            case Menu_OnlineRoom_RoomSetting.SettingType.PlayMode:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.PlayMode.Single), ToName(Menu_OnlineRoom_RoomSetting.PlayMode.Tag), ToName(Menu_OnlineRoom_RoomSetting.PlayMode.BattleRoyal) };
                break;

            case Menu_OnlineRoom_RoomSetting.SettingType.PlayerSkill:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.PlayerSkill.Rookie), ToName(Menu_OnlineRoom_RoomSetting.PlayerSkill.Experienced), ToName(Menu_OnlineRoom_RoomSetting.PlayerSkill.Veteran), ToName(Menu_OnlineRoom_RoomSetting.PlayerSkill.HallOfFamer), ToName(Menu_OnlineRoom_RoomSetting.PlayerSkill.Unlimited) };
                break;

            case Menu_OnlineRoom_RoomSetting.SettingType.EditPoint:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.EditPoint.Unlimited), ToName(Menu_OnlineRoom_RoomSetting.EditPoint._280), ToName(Menu_OnlineRoom_RoomSetting.EditPoint._180) };
                break;

            case Menu_OnlineRoom_RoomSetting.SettingType.LineCondition:
                getList = new string[] { ToName(Menu_OnlineRoom_RoomSetting.LineCondition.Unlimited), ToName(Menu_OnlineRoom_RoomSetting.LineCondition._2), ToName(Menu_OnlineRoom_RoomSetting.LineCondition._3), ToName(Menu_OnlineRoom_RoomSetting.LineCondition._4) };
                break;
        }

        // Callers get null back for an unhandled type, so a new setting type needs its own case
        // here.
        return getList;
    }

    /// <summary>
    /// 項目のデフォルト値取得
    /// </summary>
    /// <param name="value">取得する項目</param>
    /// <returns>int</returns>
    public static int DefaultValue(this Menu_OnlineRoom_RoomSetting.SettingType value)
    {
        // Zero is returned for any setting type that no case handles.
        int getValue = 0;
        // RoomLock, OperationType, PlayStyle and PlayMode default to the option that List puts
        // first. PlayerSkill, EditPoint and LineCondition default to their Unlimited member.
        switch (value)
        {
            case Menu_OnlineRoom_RoomSetting.SettingType.RoomLock:
				getValue = (int)Menu_OnlineRoom_RoomSetting.RoomLock.Off;
				break;

            case Menu_OnlineRoom_RoomSetting.SettingType.OperationType:
				getValue = (int)Menu_OnlineRoom_RoomSetting.OperationType.Logic;
				break;

            case Menu_OnlineRoom_RoomSetting.SettingType.PlayStyle:
				getValue = (int)Menu_OnlineRoom_RoomSetting.PlayStyle.Prowrestling;
				break;

            case Menu_OnlineRoom_RoomSetting.SettingType.PlayMode:
				getValue = (int)Menu_OnlineRoom_RoomSetting.PlayMode.Single;
				break;

            case Menu_OnlineRoom_RoomSetting.SettingType.PlayerSkill:
				// Unlimited is the last option List gives for PlayerSkill, so this default is not
				// the first choice in that list.
				getValue = (int)Menu_OnlineRoom_RoomSetting.PlayerSkill.Unlimited;
				break;

            case Menu_OnlineRoom_RoomSetting.SettingType.EditPoint:
				getValue = (int)Menu_OnlineRoom_RoomSetting.EditPoint.Unlimited;
				break;

            case Menu_OnlineRoom_RoomSetting.SettingType.LineCondition:
				getValue = (int)Menu_OnlineRoom_RoomSetting.LineCondition.Unlimited;
				break;
        }

        // The int is the chosen member's integer value, which is also its index in the array List
        // returns while enum order and Names order agree.
        return getValue;
    }

	#region ロックスイッチ
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.RoomLock value)
    {
        // Same indexing rule as the other ToName overloads: the enum's integer value picks the
        // text.
        return RoomLock.Names[(int)value];
    }
    /// <summary>
    /// The second argument picks this overload only through its type. So calling ToEnum on a text
    /// with RoomLock.Off or with RoomLock.On as the argument gives the same result.
    /// </summary>
    public static Menu_OnlineRoom_RoomSetting.RoomLock ToEnum(this string value, Menu_OnlineRoom_RoomSetting.RoomLock type)
    {
        // TakeWhile counts the texts before the first equal one, which gives that text's index;
        // for example, the on text yields 1. A text that matches no entry yields 2, the array's
        // length, and that count is still cast to the enum. If two entries were equal, the first
        // one would win.
        return (Menu_OnlineRoom_RoomSetting.RoomLock)RoomLock.Names.TakeWhile(name => name != value).Count();
    }
    #endregion ロックスイッチ

	#region 操作方式
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.OperationType value)
    {
        // The enum's integer value indexes the two operation texts.
        return OperationType.Names[(int)value];
    }
    public static Menu_OnlineRoom_RoomSetting.OperationType ToEnum(this string value, Menu_OnlineRoom_RoomSetting.OperationType type)
    {
        // The manual text yields 1; an unknown text yields 2.
        return (Menu_OnlineRoom_RoomSetting.OperationType)OperationType.Names.TakeWhile(name => name != value).Count();
    }
    #endregion 操作方式

	#region プレイスタイル
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.PlayStyle value)
    {
        // The enum's integer value indexes the two play style texts.
        return PlayStyle.Names[(int)value];
    }
    public static Menu_OnlineRoom_RoomSetting.PlayStyle ToEnum(this string value, Menu_OnlineRoom_RoomSetting.PlayStyle type)
    {
        // Same position search as the other ToEnum overloads, so an unknown text gives 2.
        return (Menu_OnlineRoom_RoomSetting.PlayStyle)PlayStyle.Names.TakeWhile(name => name != value).Count();
    }
    #endregion プレイスタイル

	#region プレイモード
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.PlayMode value)
    {
        // The enum's integer value indexes the three play mode texts.
        return PlayMode.Names[(int)value];
    }
    public static Menu_OnlineRoom_RoomSetting.PlayMode ToEnum(this string value, Menu_OnlineRoom_RoomSetting.PlayMode type)
    {
        // The battle royal text yields 2 because two entries come before it.
        return (Menu_OnlineRoom_RoomSetting.PlayMode)PlayMode.Names.TakeWhile(name => name != value).Count();
    }
    #endregion プレイモード

	#region プレイヤースキル
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.PlayerSkill value)
    {
        // Reads past the end for any value of 5 or more, since only five texts exist.
        return PlayerSkill.Names[(int)value];
    }
    public static Menu_OnlineRoom_RoomSetting.PlayerSkill ToEnum(this string value, Menu_OnlineRoom_RoomSetting.PlayerSkill type)
    {
        // A text matching none of the five skill names gives 5.
        return (Menu_OnlineRoom_RoomSetting.PlayerSkill)PlayerSkill.Names.TakeWhile(name => name != value).Count();
    }
    #endregion プレイヤースキル

	#region エディットポイント
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.EditPoint value)
    {
        // The enum's integer value indexes the three edit point texts.
        return EditPoint.Names[(int)value];
    }
    public static Menu_OnlineRoom_RoomSetting.EditPoint ToEnum(this string value, Menu_OnlineRoom_RoomSetting.EditPoint type)
    {
        // The 180 text yields 2 because two entries come before it.
        return (Menu_OnlineRoom_RoomSetting.EditPoint)EditPoint.Names.TakeWhile(name => name != value).Count();
    }
    #endregion エディットポイント

	#region ラインコンディション
	/// <summary>コンバート</summary>
	public static string ToName(this Menu_OnlineRoom_RoomSetting.LineCondition value)
    {
        // The enum's integer value indexes the four line condition texts.
        return LineCondition.Names[(int)value];
    }
    public static Menu_OnlineRoom_RoomSetting.LineCondition ToEnum(this string value, Menu_OnlineRoom_RoomSetting.LineCondition type)
    {
        // Matching uses exact, case-sensitive string equality, so any difference in the text gives
        // 4.
        return (Menu_OnlineRoom_RoomSetting.LineCondition)LineCondition.Names.TakeWhile(name => name != value).Count();
    }
    #endregion ラインコンディション
}
