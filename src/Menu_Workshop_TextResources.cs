/*
 * Supplies the text shown by the Workshop menus, drawn from parallel English and Japanese string
 * tables. Enum values and small integers are used directly as array indexes, so the order of each
 * table is what ties a string to its enum member or setting value. The language-aware getters read
 * SaveData.inst.optionSettings.language on every call, returning the Japanese table for
 * Language.JP and the English table for any other language; the tag and item getters have only an
 * English table. Two further helpers fit user text to a space: one trims input to a UTF-8 byte
 * limit, and the other shortens a UI Text with a trailing "..." until it fits a width or height.
 */
using System;
using UnityEngine.UI;

public class Menu_Workshop_TextResources
{
	/// <summary>
	/// Chooses which byte limit GetLimitInputText applies.
	/// </summary>
	public enum InputTextType
	{
		Title,
		Description,
		ChangeNotes
	}

	/// <summary>
	/// Each member's ordinal is the index of its string in both UItext and UItext_JP, so a member
	/// added or moved here needs a string at the same position in both arrays, or every later
	/// string shifts.
	/// </summary>
	public enum UIText
	{
		Menu_ViewWorkshop,
		Menu_PublishItem,
		Menu_UninstallItem,
		Menu_Return,
		Menu_Wrestler,
		Menu_Referee,
		Menu_RingCraft,
		Menu_CharaCraft,
		Menu_TechnicCraft,
		Menu_ViewWorkshop_Comment,
		Menu_PublishItem_Comment,
		Menu_UninstallItem_Comment,
		Menu_Return_Comment,
		SelectItemCategory_Wrestler,
		SelectItemCategory_Referee,
		SelectItemCategory_RingCraft,
		SelectItemCategory_CharaCraft,
		SelectItemCategory_TechnicCraft,
		SelectItemCategory_Return,
		SelectItemCategory_Wrestler_Comment,
		SelectItemCategory_Referee_Comment,
		SelectItemCategory_RingCraft_Comment,
		SelectItemCategory_CharaCraft_Comment,
		SelectItemCategory_TechnicCraft_Comment,
		SelectItemCategory_Return_Comment,
		PublishMenu_AddItem,
		PublishMenu_Return,
		PublishInfo_Wrestler_DefaultDescription,
		PublishInfo_Wrestler_DefaultFirstChangeNotes,
		PublishInfo_Wrestler_DefaultSecondsChangeNotes,
		PublishInfo_Referee_DefaultDescription,
		PublishInfo_Referee_DefaultFirstChangeNotes,
		PublishInfo_Referee_DefaultSecondsChangeNotes,
		PublishInfo_RingCraft_RingMat_DefaultDescription,
		PublishInfo_RingCraft_RingMat_DefaultFirstChangeNotes,
		PublishInfo_RingCraft_RingMat_DefaultSecondsChangeNotes,
		PublishInfo_RingCraft_Curtain_DefaultDescription,
		PublishInfo_RingCraft_Curtain_DefaultFirstChangeNotes,
		PublishInfo_RingCraft_Curtain_DefaultSecondsChangeNotes,
		PublishInfo_RingCraft_Cornermat_DefaultDescription,
		PublishInfo_RingCraft_Cornermat_DefaultFirstChangeNotes,
		PublishInfo_RingCraft_Cornermat_DefaultSecondsChangeNotes,
		PublishInfo_RingCraft_Post_DefaultDescription,
		PublishInfo_RingCraft_Post_DefaultFirstChangeNotes,
		PublishInfo_RingCraft_Post_DefaultSecondsChangeNotes,
		PublishInfo_CharaCraft_DefaultDescription,
		PublishInfo_CharaCraft_DefaultFirstChangeNotes,
		PublishInfo_CharaCraft_DefaultSecondsChangeNotes,
		PublishInfo_TechnicCraft_DefaultDescription,
		PublishInfo_TechnicCraft_DefaultFirstChangeNotes,
		PublishInfo_TechnicCraft_DefaultSecondsChangeNotes,
		InputPublishInfo_Title,
		InputPublishInfo_Description,
		InputPublishInfo_Tag,
		InputPublishInfo_Visibility,
		InputPublishInfo_ChangeNotes,
		InputPublishInfo_FinalizeRevision,
		InputPublishInfo_Return,
		InputPublishInfo_Preview_Wrestler_Description,
		InputPublishInfo_Preview_Referee_Description,
		InputPublishInfo_Preview_RingCraft_Description,
		InputPublishInfo_Preview_CharaCraft_Description,
		PublishDecide_Wrestler_Title,
		PublishDecide_Referee_Title,
		PublishDecide_RingCraft_Title,
		PublishDecide_CharaCraft_Title,
		PublishDecide_TechnicCraft_Title,
		PublishDecide_Return,
		PublishDecide_AddItem,
		PublishDecide_Agreement,
		PublishDecide_ViewAgreement,
		PublishOverwrite_Title,
		PublishOverwrite_Return,
		PublishOverwrite_AddItem,
		Publishing_CreateThumbnail,
		Publishing_PublishData,
		Publishing_PublishData_Success,
		Publishing_PublishData_Failed,
		Publishing_Thumbnail_Failed,
		ModeStatus_BeltOver,
		UninstallDecide_Message,
		UninstallDecide_Message_Craft,
		UninstallDecide_Return,
		UninstallDecide_Uninstall,
		UninstallReDecide_Message_Wrestler,
		UninstallReDecide_Message_Referee,
		UninstallReDecide_Message_Craft,
		UninstallReDecide_Return,
		UninstallReDecide_Uninstall,
		Uninstalling_DeletingItem,
		Uninstalling_Success,
		Uninstalling_Failed,
		WrestlerRegistration_List,
		WrestlerRegistration_Registration,
		WrestlerRegistrationInfoEdit_Title,
		WrestlerRegistrationInfoEdit_Description,
		WrestlerRegistrationInfoEdit_Tag,
		WrestlerRegistrationInfoEdit_ChangeVisibility,
		WrestlerRegistrationInfoEdit_ChangeNotes,
		RefereeRegistration_List,
		RefereeRegistration_Registration,
		RefereeRegistrationInfoEdit_Title,
		RefereeRegistrationInfoEdit_Description,
		RefereeRegistrationInfoEdit_Tag,
		RefereeRegistrationInfoEdit_ChangeVisibility,
		RefereeRegistrationInfoEdit_ChangeNotes,
		Return,
		InfoEditFinish,
		Uninstall_Wrestler,
		Uninstall_Referee,
		Uninstall_Ring,
		Uninstall_SubscribeWrestlerList,
		Uninstall_SubscribeRefereeList,
		Uninstall_SubscribeRingList
	}

	/// <summary>
	/// English strings in UIText ordinal order; for example, Menu_Return is member 3 and maps to
	/// "Return", the fourth entry.
	/// </summary>
	private static readonly string[] UItext = new string[]{"View WorkShop", "Publish Item", "Uninstall Item", "Return", "Wrestler", "Referee", "Ring Texture", "(仮)CharaTexture", "(仮)TechnicCraft", "Access the Workshop via the Steam browser.", "Publish custom data to the Workshop.", "Unsubscribe and uninstall item.", "Return to Main Menu", "Wrestler", "Referee", "Ring Texture", "(仮)CharaTexture", "(仮)TechnicCraft", "Return", "Upload edit wrestler to Steam Workshop.", "Upload edit referee to Steam Workshop.", "Upload ring texture to Steam Workshop.", "(仮)Publish edit chara craft to the FPW NET.", "(仮)Publish edit Technic craft to the FPW NET.", "Return to previous menu.", "Add Item", "Return", "This is a custom wrestler.", "New wrestler published.", "Wrestler data tweaked.", "This is a custom referee.", "New referee published.", "Referee data tweaked.", "This is a custom ring mat.", "New ring mat published.", "Ring mat data tweaked.", "This is a custom apron.", "New apron published.", "Apron data tweaked.", "This is a custom corner mat.", "New corner mat published.", "Corner mat data tweaked.", "This is a custom post.", "New post published.", "Post data tweaked.", "(仮)This is a custom chara.", "(仮)New chara published.", "(仮)Chara data tweaked.", "(仮)This is a custom technic.", "(仮)New chara published.", "(仮)Chara data tweaked.", "Title", "Description", "Tag", "Change Visibility", "Change Notes", "Finalize Revision", "Return", "Register this wrestler to the Work Shop.\nPress \"Finalize Revision\" after editing parameters.", "Register this referee to the Work Shop.\nPress \"Finalize Revision\" after editing parameters.", "Register this ring texture to the Work Shop.\nPress \"Finalize Revision\" after editing parameters.", "(仮)Register this chara texture to the Work Shop.\nPress \"Finalize Revision\" after editing parameters.", "Publish this wrestler to the Workshop.", "Publish this referee to the Workshop.", "Publish this ring texture to the Workshop.", "(仮)Publish this chara texture to the Workshop.", "(仮)Publish this technic_craft to the Workshop.", "Return", "Add Item", "By uploading this item, you agree to and accept the Steam Subscriber Agreement.", "View Steam Subscriber Agreement", "This item is already published to the Workshop.\nOverwrite data?", "Return", "Overwrite and Publish", "Create Thumbnail", "Publish Data", "Item published successfully.", "Failed to register item.", "Failed to register item.", "Other", "Are you sure you want to uninstall this item?", "Uninstalling this item will delete it from the game directory \nand unsubscribe it from the Workshop.\nUninstall item?", "Cancel", "Ok", "Item is linked to the following data.\nUninstalling it deletes the in-progress Tournament and League save data it is entered in and vacates its title belts. Fire Promoter save data it takes part in can no longer be continued.\nAre you sure you want to uninstall this item?", "Item is linked to the following data.\nIf it is participating in a Tournament, League\nor Fire Promoter, it will be changed\nto Mr. Judgment instead.\nAre you sure you want to uninstall this item?", "Item is linked to the following data.\nAre you sure you want to uninstall this item?", "Cancel", "Ok", "Deleting item", "Item uninstalled successfully.", "Failed to delete item.", "Select edit wrestlers to upload.", "Upload checkmarked wrestlers to the Steam Workshop.", "Item name. Other users will see this name, so it should accurately describe your item.", "Description section. Offer relevant information about your item for other users.", "Tag for search filters. Can specify country and gender.", "Visibility settings. Set who may view this item. (Public/Friends Only/Private)", "Changelog. Let subscribers know what changes you made to a re-uploaded item.", "Select edit referees to upload.", "Upload checkmarked referees to the Steam Workshop.", "Item name. Other users will see this name, so it should accurately describe your item.", "Description section. Offer relevant information about your item for other users.", "Tag for search filters. Can specify country and gender.", "Visibility settings. Set who may view this item. (Public/Friends Only/Private)", "Changelog. Let subscribers know what changes you made to a re-uploaded item.", "Return to previous menu.", "Press this button once the item is ready to upload.", "Delete and unsubscribe from wrestler.", "Delete and unsubscribe from referee.", "Delete and unsubscribe from ring texture.", "View subscribed wrestlers.", "View subscribed referees.", "View subscribed ring textures."};

	/// <summary>
	/// Japanese strings in the same UIText ordinal order as UItext, read in place of UItext when
	/// the language is JP.
	/// </summary>
	private static readonly string[] UItext_JP = new string[]{"ワークショップの閲覧", "アイテムの登録", "アイテムのアンインストール", "戻る", "レスラー", "レフェリー", "リングテクスチャ", "キャラテクスチャ", "(仮)技クラフト", "Steamブラウザを起動し、本作のワークショップページに遷移します。", "エディットで作成したアイテムをワークショップへ登録します。", "サブスクリプションされたアイテムの削除を行います。", "メインメニューに戻ります。", "レスラー", "レフェリー", "リングテクスチャ", "キャラテクスチャ", "(仮)技クラフト", "戻る", "ワークショップにエディットレスラーを登録します。", "ワークショップにエディットレフェリーを登録します。", "ワークショップにリングテクスチャを登録します。", "FPW NETにキャラテクスチャを登録します。", "FPW NETに技クラフトを登録します。", "一つ前のメニューに戻ります。", "登録", "戻る", "ファイヤープロレスリング用のレスラーです。", "新規レスラーを登録しました。", "レスラーの修正を行いました。", "ファイヤープロレスリング用のレフェリーです。", "新規レフェリーを登録しました。", "レフェリーの修正を行いました。", "ファイヤープロレスリング用のリングマットデータです。", "新規リングマット用データを登録しました。", "リングマット用データの修正を行いました。", "ファイヤープロレスリング用の垂れ幕データです。", "新規垂れ幕用データを登録しました。", "垂れ幕用データの修正を行いました。", "ファイヤープロレスリング用のコーナーマットデータです。", "新規コーナーマット用データを登録しました。", "コーナーマット用データの修正を行いました。", "ファイヤープロレスリング用のポストデータです。", "新規ポスト用データを登録しました。", "ポスト用データの修正を行いました。", "ファイヤープロレスリング用の新規キャラテクスチャ用です。", "新規キャラテクスチャ用データを登録しました。", "キャラテクスチャ用の修正を行いました。", "(仮)ファイヤープロレスリング用の技クラフトです。", "(仮)新規技クラフトを登録しました。", "(仮)技クラフトの修正を行いました。", "Title", "Description", "Tag", "Change Visibility", "Change Notes", "登録情報の編集を終了", "戻る", "上記レスラーをワークショップに登録します。\n右側の項目を編集して「登録情報の編集を終了」を押してください。", "上記レフェリーをワークショップに登録します。\n右側の項目を編集して「登録情報の編集を終了」を押してください。", "上記リングテクスチャをワークショップに登録します。\n右側の項目を編集して「登録情報の編集を終了」を押してください。", "上記キャラテクスチャをワークショップに登録します。\n右側の項目を編集して「登録情報の編集を終了」を押してください。", "以下のレスラーをワークショップに登録します。", "以下のレフェリーをワークショップに登録します。", "以下のリングテクスチャをワークショップに登録します。", "以下のキャラテクスチャをワークショップに登録します。", "(仮)以下の技クラフトをワークショップに登録します。", "戻る", "ワークショップ登録", "このアイテムを送信することで、あなたは Workshop 利用規約に同意するものと見なされます。", "利用規約を見る", "以下のアイテムは、すでにワークショップに登録済です。\n上書きアップロードを行いますか？", "戻る", "上書きして登録", "サムネイル画像作成", "データ登録", "アイテムの登録が完了しました。", "アイテムの登録に失敗しました。", "アイテムの登録に失敗しました。", "ほか", "このアイテムをアンインストールします。\nよろしいですか？", "このアイテムをアンインストールします。\n\nこのデータを削除した場合、\n同一アカウントの他のＰＣからも\n同様に削除されます。\n\nよろしいですか？", "いいえ", "はい", "このアイテムは以下のデータに登録されています。\nアイテムを削除すると、参加中のトーナメント・リーグ戦の途中セーブデータは削除され、保持ベルトは空位になり、参加中のファイヤープロモーターのセーブデータから再開できなくなります。\n削除してよろしいですか？", "このアイテムは以下のデータに登録されています。\nアイテムを削除すると、トーナメント、リーグ戦、\nファイヤープロモーターに参加中の場合は、\nかわりにミスター・ジャッジメントに変更されます。\n削除してよろしいですか？", "このアイテムは以下のデータに登録されています。\nよろしいですか？", "いいえ", "はい", "アイテム削除中", "アイテムの削除に成功しました。", "アイテムの削除に失敗しました。", "エディットレスラーの一覧です。登録したいレスラーをここから選びます。", "チェックのついたレスラーをSteamワークショップに登録します。", "登録時のタイトル名です。編集をしなければレスラー名がそのままタイトル名になります。", "説明文です。読むとこのアイテムを理解できるような内容が望ましいです。", "タグです。大まかな分類を行えます。レスリングスタイル／レスラーの種別／出身地／階級／性別、が入力可能です。", "公開範囲です。投稿者をベースのどの範囲まで公開するかを決められます。誰でも閲覧可能／フレンドのみ閲覧可能／自分のみ閲覧可能、の３通りから選べます。", "更新履歴です。何度もアップデートを繰り返すアイテムであれば、こちらに履歴を記述するとサブスクライブする側も、アップロードする側も役に立ちます。", "エディットレフェリーの一覧です。登録したいレフェリーをここから選びます。", "チェックのついたレフェリーをSteamワークショップに登録します。", "登録時のタイトル名です。編集をしなければレフェリー名がそのままタイトル名になります。", "説明文です。読むとこのアイテムを理解できるような内容が望ましいです。", "タグです。大まかな分類を行えます。出身地／性別、が入力可能です。", "公開範囲です。投稿者をベースのどの範囲まで公開するかを決められます。誰でも閲覧可能／フレンドのみ閲覧可能／自分のみ閲覧可能、の３通りから選べます。", "更新履歴です。何度もアップデートを繰り返すアイテムであれば、こちらに履歴を記述するとサブスクライブする側も、アップロードする側も役に立ちます。", "一つ前の画面に戻ります。", "登録の準備が完了したら、このボタンを押しましょう。", "レスラーのアンインストールを行います。", "レフェリーのアンインストールを行います。", "リングテクスチャのアンインストールを行います。", "サブスクライブ済のレスラーの一覧です。", "サブスクライブ済のレフェリーの一覧です。", "サブスクライブ済のリングテクスチャの一覧です。"};

	/// <summary>
	/// This and the other tag tables hold an empty string at index 0, so an enum value that casts
	/// to 0 yields empty text.
	/// </summary>
	private static readonly string[] Workshop_ItemText = new string[5]{"", "Wrestler", "Referee", "Ring Texture", "Chara Texture"};

	private static readonly string[] Workshop_TagStyleText = new string[3]{"", "Pro Wrestling Style", "Cement Style"};

	private static readonly string[] Workshop_TagCategoryText = new string[6]{"", "Pro Wrestler", "MMA Fighter", "Body", "Wear", "Accessory"};

	private static readonly string[] Workshop_RingCraft_TagText = new string[5]{"", "Ring Mat", "Apron", "Corner Mat", "Post"};

	private static readonly string[] Workshop_CharaCraft_TagText = new string[10]{"", "Face", "Chest", "Waist", "Upper Arm", "Lower Arm", "Hnad", "Thigh", "Calf", "Feet"};

	/// <summary>
	/// The profile category labels use the same sub-item index as Workshop_RingCraft_TagText, and
	/// the _JP table below must keep that order.
	/// </summary>
	private static readonly string[] Workshop_RingCraftProfile_TagCategoryText = new string[5]{"", "Texture: Ring Mat", "Texture: Apron", "Texture: Corner Mat", "Texture: Post"};

	private static readonly string[] Workshop_RingCraftProfile_TagCategoryText_JP = new string[5]{"", "テクスチャ: リングマット", "テクスチャ: 垂れ幕", "テクスチャ: コーナーマット", "テクスチャ: ポスト"};

	/// <summary>
	/// Same indexing as Workshop_CharaCraft_TagText, paired with the _JP table below entry for
	/// entry.
	/// </summary>
	private static readonly string[] Workshop_CharaCraftProfile_TagCategoryText = new string[10]{"", "Texture: Face", "Texture: Chest", "Texture: Waist", "Texture: Upper Arm", "Texture: Fore Arm", "Texture: Hand", "Texture: Thigh", "Texture: Calf", "Texture: Feet"};

	private static readonly string[] Workshop_CharaCraftProfile_TagCategoryText_JP = new string[10]{"", "テクスチャ: 顔", "テクスチャ: 胸", "テクスチャ: 腰", "テクスチャ: 上腕", "テクスチャ: 前腕", "テクスチャ: 手", "テクスチャ: 太腿", "テクスチャ: すね", "テクスチャ: 足"};

	private static readonly string[] Workshop_TagAreaText = new string[6]{"", "America", "Japan", "Mexico", "Unlisted", "Parts Unknown"};

	private static readonly string[] Workshop_TagWeightText = new string[3]{"", "Heavy", "Junior"};

	private static readonly string[] Workshop_TagGenderText = new string[5]{"", "Male", "Female", "Male(?)", "Female(?)"};

	/// <summary>
	/// Index 0 is empty; indexes 1 to 3 run from widest to narrowest visibility, matching the
	/// Japanese table below.
	/// </summary>
	private static readonly string[] Workshop_VisibilityText = new string[4]{"", "Public", "Friends-only", "Hidden"};

	private static readonly string[] Workshop_VisibilityText_JP = new string[4]{"", "誰でも閲覧可能", "フレンドのみ閲覧可能", "自分のみ閲覧可能"};

	/// <summary>
	/// Indexed directly by the int given to GetRefereePrmTime, so valid values are 0 to 4, running
	/// from Long to Short.
	/// </summary>
	private static readonly string[] Workshop_RefereePrmTime = new string[5]{"Long", "Slightly Long", "Normal", "Slightly Short", "Short"};

	private static readonly string[] Workshop_RefereePrmTime_JP = new string[5]{"長い", "やや長い", "普通", "やや短い", "短い"};

	/// <summary>
	/// Indexed directly by the int given to GetRefereePrmSpeed, valid 0 to 4, running from slowest
	/// to fastest.
	/// </summary>
	private static readonly string[] Workshop_RefereePrmSpeed = new string[5]{"Slow", "Medium Slow", "Normal", "Medium Fast", "Fast"};

	private static readonly string[] Workshop_RefereePrmSpeed_JP = new string[5]{"遅い", "やや遅い", "普通", "やや速い", "速い"};

	/// <summary>
	/// Indexed directly by the int given to GetRefereePrmVoice, so valid values are 0 to 19; the
	/// _JP table lists the same voices in the same order.
	/// </summary>
	private static readonly string[] Workshop_RefereePrmVoice = new string[20]{"American Male 1", "American Male 2", "American Male 3", "American Female 1", "American Female 2", "Japanese Male 1", "Japanese Male 2", "Japanese Female 1", "Japanese Female 2", "American Male 4", "American Male 5", "American Male 6", "Japanese Male 3", "Japanese Male 4", "Japanese Male 5", "Japanese Male 6", "Japanese Male 7", "Japanese Female 3", "Japanese Female 4", "Japanese Female 5"};

	private static readonly string[] Workshop_RefereePrmVoice_JP = new string[20]{"アメリカ人男 1", "アメリカ人男 2", "アメリカ人男 3", "アメリカ人女 1", "アメリカ人女 2", "日本人男 1", "日本人男 2", "日本人女 1", "日本人女 2", "アメリカ人男 4", "アメリカ人男 5", "アメリカ人男 6", "日本人男 3", "日本人男 4", "日本人男 5", "日本人男 6", "日本人男 7", "日本人女 3", "日本人女 4", "日本人女 5"};

	/// <summary>
	/// Fixed slots read by index: 0 tournament, 1 league, 2 belt, 3 ring; each holds one {0}
	/// placeholder for the name.
	/// </summary>
	private static readonly string[] Workshop_ModeStatusFormat = new string[4]{"Participating in Tournament「{0}」", "Participating in League「{0}」", "Current {0} Champion", "Current ring: {0}"};

	private static readonly string[] Workshop_ModeStatusFormat_JP = new string[4]{"トーナメント「{0}」参加中", "リーグ「{0}」参加中", "{0}タイトル現王者", "{0}が使用中"};

	/// <summary>
	/// Fixed slots: 0 tournament, 1 league, 2 belt, with the same order in the _JP table.
	/// </summary>
	private static readonly string[] Workshop_UninstallRedecideFormat = new string[3]{"{0} Trounament/In-progress Save Data", "{0} League/In-progress Save Data", "Current {0} Champion"};

	private static readonly string[] Workshop_UninstallRedecideFormat_JP = new string[3]{"{0}トーナメント/途中セーブデータ", "{0}リーグ/途中セーブデータ", "{0}タイトル現王者"};

	/// <summary>
	/// The language is read on each call rather than cached, so a change in the options shows up on
	/// the next lookup.
	/// </summary>
	public static string GetUIText(UIText text)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			// The enum is cast to its ordinal and used as the index; this lookup has no range
			// check.
			return UItext_JP[(int)text];
		}
		return UItext[(int)text];
	}

	/// <summary>
	/// These tag and item lookups have no Japanese table and return English in every language.
	/// </summary>
	public static string GetItemText(Workshop_Item item)
	{
		return Workshop_ItemText[(int)item];
	}

	public static string GetTagStyleText(Workshop_TagStyle style)
	{
		return Workshop_TagStyleText[(int)style];
	}

	public static string GetTagCategoryText(Workshop_TagCategory category)
	{
		return Workshop_TagCategoryText[(int)category];
	}

	public static string GetCharaCraftTagText(Workshop_SubItem_CharaCraft ringcraft)
	{
		return Workshop_CharaCraft_TagText[(int)ringcraft];
	}

	public static string GetRingCraftTagText(Workshop_SubItem_RingCraft ringcraft)
	{
		return Workshop_RingCraft_TagText[(int)ringcraft];
	}

	/// <summary>
	/// Ring-craft profile categories do switch language, unlike GetRingCraftTagText, which returns
	/// English in every language.
	/// </summary>
	public static string GetRingCraftProfileTagCategoryText(Workshop_SubItem_RingCraft sub_item)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return Workshop_RingCraftProfile_TagCategoryText_JP[(int)sub_item];
		}
		return Workshop_RingCraftProfile_TagCategoryText[(int)sub_item];
	}

	public static string GetCharaCraftProfileTagCategoryText(Workshop_SubItem_CharaCraft sub_item)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return Workshop_CharaCraftProfile_TagCategoryText_JP[(int)sub_item];
		}
		return Workshop_CharaCraftProfile_TagCategoryText[(int)sub_item];
	}

	public static string GetTagAreaText(Workshop_TagArea area)
	{
		return Workshop_TagAreaText[(int)area];
	}

	public static string GetTagWeightText(Workshop_TagWeight weight)
	{
		return Workshop_TagWeightText[(int)weight];
	}

	public static string GetTagGenderText(Workshop_TagGender gender)
	{
		return Workshop_TagGenderText[(int)gender];
	}

	public static string GetVisibilityText(Workshop_Visibility visibility)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return Workshop_VisibilityText_JP[(int)visibility];
		}
		return Workshop_VisibilityText[(int)visibility];
	}

	/// <summary>
	/// The int is used unchecked as the index, so a value outside 0 to 4 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string GetRefereePrmTime(int time)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return Workshop_RefereePrmTime_JP[time];
		}
		return Workshop_RefereePrmTime[time];
	}

	public static string GetRefereePrmSpeed(int speed)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return Workshop_RefereePrmSpeed_JP[speed];
		}
		return Workshop_RefereePrmSpeed[speed];
	}

	/// <summary>
	/// Valid voices are 0 to 19; any other value throws IndexOutOfRangeException.
	/// </summary>
	public static string GetRefereePrmVoice(int voice)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return Workshop_RefereePrmVoice_JP[voice];
		}
		return Workshop_RefereePrmVoice[voice];
	}

	/// <summary>
	/// Example: "Spring Cup" gives "Participating in Tournament「Spring Cup」" in English.
	/// </summary>
	public static string GetModeStatusTournamentFormatText(string tournament)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_ModeStatusFormat_JP[0], tournament);
		}
		return string.Format(Workshop_ModeStatusFormat[0], tournament);
	}

	public static string GetModeStatusLeagueFormatText(string league)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_ModeStatusFormat_JP[1], league);
		}
		return string.Format(Workshop_ModeStatusFormat[1], league);
	}

	/// <summary>
	/// Example: "World Heavyweight" gives "Current World Heavyweight Champion".
	/// </summary>
	public static string GetModeStatusBeltFormatText(string belt)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_ModeStatusFormat_JP[2], belt);
		}
		return string.Format(Workshop_ModeStatusFormat[2], belt);
	}

	/// <summary>
	/// Formats the ring slot, index 3, which only the mode-status table has.
	/// </summary>
	public static string GetModeStatusRingFormatText(string ring)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_ModeStatusFormat_JP[3], ring);
		}
		return string.Format(Workshop_ModeStatusFormat[3], ring);
	}

	/// <summary>
	/// Example: "Spring Cup" gives "Spring Cup Trounament/In-progress Save Data", the label used in
	/// the uninstall re-confirmation.
	/// </summary>
	public static string GetUninstallRedecideTournamentFormatText(string tournament)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_UninstallRedecideFormat_JP[0], tournament);
		}
		return string.Format(Workshop_UninstallRedecideFormat[0], tournament);
	}

	public static string GetUninstallRedecideLeagueFormatText(string league)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_UninstallRedecideFormat_JP[1], league);
		}
		return string.Format(Workshop_UninstallRedecideFormat[1], league);
	}

	public static string GetUninstallRedecideBeltFormatText(string belt)
	{
		if (SaveData.inst.optionSettings.language == Language.JP)
		{
			return string.Format(Workshop_UninstallRedecideFormat_JP[2], belt);
		}
		return string.Format(Workshop_UninstallRedecideFormat[2], belt);
	}

	/// <summary>
	/// Returns text shortened from the end until its UTF-8 form fits the limit for its field type,
	/// and returns text that already fits unchanged.
	/// </summary>
	public static string GetLimitInputText(InputTextType inputTextType, string text)
	{
		System.Text.Encoding unicode = System.Text.Encoding.Unicode;
		System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
		// An InputTextType value outside the three cases leaves the limit at 0, so the loop trims
		// the text down to an empty string.
		int byteLimit = 0;
		switch (inputTextType)
		{
		case InputTextType.Title:
			byteLimit = 128;
			break;
		case InputTextType.Description:
			byteLimit = 8000;
			break;
		case InputTextType.ChangeNotes:
			byteLimit = 8000;
			break;
		}
		// The size is measured in UTF-8 bytes, not characters: ASCII letters count 1 byte each and
		// Japanese kana count 3, so 43 kana (129 bytes) already exceed the 128-byte title limit.
		byte[] bytes = System.Text.Encoding.Convert(unicode, utf8, unicode.GetBytes(text));
		// Each pass removes a third of the excess bytes, rounded up, as characters from the end:
		// one UTF-16 unit becomes at most 3 UTF-8 bytes, so fewer units could not hold the excess
		// and no more is cut than needed. Example: 50 three-byte characters make 150 bytes against
		// a limit of 128. The excess is 22, so 8 characters are removed, leaving 42 characters, or
		// 126 bytes.
		while (bytes.Length > byteLimit)
		{
			int cutCount = (bytes.Length - byteLimit + 2) / 3;
			if (cutCount < 0)
			{
				cutCount = 1;
			}
			// A third of the excess is never more than the character count; this still keeps
			// Remove from being asked for more characters than exist.
			if (cutCount > text.Length)
			{
				cutCount = Math.Max(1, cutCount / 3);
			}
			text = text.Remove(text.Length - cutCount, cutCount);
			// The size is measured again after each cut, because a cut of mixed one-byte and
			// three-byte characters can free fewer bytes than the excess.
			bytes = System.Text.Encoding.Convert(unicode, utf8, unicode.GetBytes(text));
		}
		return text;
	}

	/// <summary>
	/// Measures with Text.preferredWidth, so it must run after the Text has its font and final
	/// content; the Text is changed in place.
	/// </summary>
	public static void InsertDOTAtEndOfTextExceedingDisplayWidth(Text text, int max_width)
	{
		// The "..." is added only when the text overflows, so text that already fits is left as it
		// is.
		if (text.preferredWidth > max_width)
		{
			text.text += "...";
		}
		// The dots are part of the text while it is measured, so the result fits together with
		// them.
		while (text.preferredWidth > max_width)
		{
			// Length - 4 is the last character before the three dots, so each pass drops one real
			// character and keeps the ellipsis; for example, "Championship..." becomes
			// "Championshi...".
			text.text = text.text.Remove(text.text.Length - 4, 1);
		}
	}

	/// <summary>
	/// Works like the width version but measures preferredHeight.
	/// </summary>
	public static void InsertDOTAtEndOfTextExceedingDisplayHeight(Text text, int max_height)
	{
		// Unlike the width version, "..." is appended before any check, so text that already fits
		// still ends with an ellipsis.
		text.text += "...";
		while (text.preferredHeight > max_height)
		{
			// Drops the character just before the dots one at a time until the wrapped text fits
			// the height.
			text.text = text.text.Remove(text.text.Length - 4, 1);
		}
	}
}
