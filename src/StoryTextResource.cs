/*
 * Localized strings for the story mode menus. GetText picks the Japanese or English table from the
 * saved language option and indexes it with a StoryText value; GetFileName adds an English suffix
 * to resource names. Both read SaveData.inst on every call, so a language change applies to the
 * next lookup without any cache to refresh. The two tables are parallel: entry i in each is the
 * same item. They are grouped by screen: story start, name and difficulty, popularity, unit
 * choice, save menu, training, parameters, skills and skill acquisition.
 */
using UnityEngine;
using System;

/// <summary>
/// Only static methods and tables; nothing is kept per instance.
/// </summary>
public class StoryTextResource
{
	//言語の設定値を変更して、表示する文字列をかえる
	public static string GetText( StoryText Text )
	{
		// Only Language.JP selects Japanese; every other language value falls back to the English
		// table.
		if( SaveData.inst.optionSettings.language == Language.JP )
		{
			// The enum's integer value is the array index, so StoryText members must stay in the
			// tables' order; a value past the end of the chosen table throws
			// IndexOutOfRangeException.
			return TextJP[ (int)Text ];
		}
		else
		{
			// Same index as the Japanese branch, so a StoryText value shows the same item in
			// either language only while both tables keep their order.
			return TextEN[ (int)Text ];
		}
	}
	public static string GetFileName( string FileName  )
	{
		// Same language test as GetText, so strings and file names switch together.
		if( SaveData.inst.optionSettings.language == Language.JP )
		{
			return FileName;
		}
		else
		{
			// English resources carry an "_EN" suffix, e.g. "story01" becomes "story01_EN";
			// Japanese uses the name unchanged.
			return FileName + "_EN";
		}
	}
	
	//本文はかえない
	static readonly string[] TextJP =
	{
		"ストーリーデータをロード",
		"ストーリーを新規ではじめる",
		"後編からはじめる",
		"ストーリーデータを削除",
		"戻る",
		
		"「新日本プロレス・激動の2017年 ヘビー級編」をセーブした箇所からゲームを再開します。",
		"「新日本プロレス・激動の2017年 ヘビー級編」を新しく開始します。",
		"「新日本プロレス・激動の2017年 ヘビー級編」の後編から開始します。",
		"「新日本プロレス・激動の2017年 ヘビー級編」のデータを削除します。",
		"1つ前のメニューに戻ります。",
		
		"レスラーの名前を設定します。",
		"難易度を選択してください",
		"イージー",
		"ノーマル",
		"ハード",
		"なし",
		"ニックネーム",
		"ショートネーム",
		"ロングネーム",
		"入れ替え",
		"ニックネーム入力",
		"ショートネーム入力",
		"ロングネーム入力",
		
		"後編開始時の人気を設定できます",
		"人気あり",
		"普通",
		"不人気",
		
		"どのユニットで後編を開始しますか？\n所属するユニットを選択してください。",
		"本隊編",
		"chaos編",
		"LIJ編",
		"鈴木軍",
		
		"シナリオ達成度",
		"次のイベントまでジャンプ",
		
		"ストーリーデータをセーブ",
		"ストーリーデータを削除",
		"先に進む",
		"メニューに戻る",
		
		"ここまでプレイした「新日本プロレス・激動の2017年 ヘビー級編」のデータをセーブします。セーブは{0}個まで可能です。",
		"「新日本プロレス・激動の2017年 ヘビー級編」のデータを削除します。",
		"「新日本プロレス・激動の2017年 ヘビー級編」の続きをプレイします。",
		"ファイティングロードのメインメニューに戻ります。",
		
		"NEW SAVE",
		"このストーリーデータに上書きします。\nよろしいですか？",
		"このストーリーデータを削除します。\nよろしいですか？",
		"現在{0}個のストーリーデータがあるので\n新規にストーリーデータを作成することができません。\n\n新規にストーリーデータを作成する場合は、\nすでにあるストーリーデータを削除してください。",
		"{0}\n\nは現在インストールされていない\n追加アイテムのデータが使用されているため\nロードすることができません。",
		"ファイティングロード2017\n新日本プロレス・激動の2017年 ヘビー級編\n\nを終了します。\n後で続きをプレイする場合は\n前の画面でセーブしておいてください\n\n終了してよろしいですか？",
		
		"筋力トレーニング",
		"瞬発力トレーニング",
		"メンタルトレーニング",
		"持久力トレーニング",
		"技術トレーニング",
		"クリティカル/特殊スキル",
		"レスラーエディット",
		"トレーニング終了",
		
		"ブリッジ、ライオンプッシュアップ、ヒンズースクワット、ロープ懸垂、ベンチプレスを行います",
		"シャドー、反復横跳び、ロープワークを行います",
		"座禅滝行、演技指導、医学講習を行います",
		"ランニング、縄跳び、サーキットトレーニングを行います",
		"スパーリング(立ち)、スパーリング(組み)、寝技講習、受身講習、強化サンドバックを行います",
		"クリティカル/特殊スキルを設定できます",
		"レスラープロフィールや容姿、スキルの一部、技装備をエディットすることができます",
		"トレーニングを終了し、ストーリーを先に進めます",
		
		"ブリッジ","ライオン\nプッシュアップ","ヒンズー\nスクワット","ロープ懸垂","ベンチプレス",
		"シャドー","反復横跳び","ロープワーク",
		"座禅滝行","演技指導","医学講習",
		"ランニング","縄跳び","サーキット\nトレーニング",
		"スパーリング\n（立ち）","スパーリング\n（組み）","寝技講習","受身講習","強化サンドバック",
		
		"ブリッジ","ライオンプッシュアップ","ヒンズースクワット","ロープ懸垂","ベンチプレス",
		"シャドー","反復横跳び","ロープワーク",
		"座禅滝行","演技指導","医学講習",
		"ランニング","縄跳び","サーキットトレーニング",
		"スパーリング（立ち）","スパーリング（組み）","寝技講習","受身講習","強化サンドバック",
		
		
		"パラメータ／攻撃","パラメータ／防御","スキル",
		
		"クリティカル",
		"特殊スキル",
		
		"回復力",
		"回復力（流血）",
		"呼吸法",
		"呼吸法（流血）",
		"精神力",
		"精神力（流血）",
		"首耐久度",
		"腕耐久度",
		"腰耐久度",
		"脚耐久度",
		"移動速度",
		"コーナーへの上り方",
		"コーナー昇降速度",
		
		"突き技",
		"蹴り技",
		"投げ技",
		"関節技",
		"絞め技",
		"馬力",
		"瞬発力",
		"腕力",
		"攻撃テクニック",
		"ラフ攻撃",
		"総合系攻撃",
		"エンタメ攻撃",
		
		"突き技防御",
		"蹴り技防御",
		"投げ技防御",
		"関節技防御",
		"絞め技防御",
		"飛び技防御",
		"叩き付け防御",
		"対ラリアット",
		"防御テクニック",
		"対ラフ攻撃",
		"総合系防御",
		"エンタメ耐性",
		
		"{0}が{1}上がった\n",
		"{0}はランク上限なので経験値は上がらなかった\n",
		"{0}が{1}→{2}にランクアップした\n",
		"スキル{0}が{1}になった\n",
		"スキル{0}の経験値が獲得できるようになった\n",
		
		"クリティカル",
		"特殊スキル",
		
		"戻る",
		
		"必殺",
		"打撃",
		"スープレックス",
		"サブミッション",
		"パワー",
		"テクニカル",
		
		"なし",
		
		"スター性",
		"クイックリターン",
		"一発逆転",
		"スタートダッシュ",
		"根性",
		"反撃",
		"一撃必殺",
		"流血",
		"ハードコア",
		"集中力",
		"柔軟性",
		"ハードボディ",
		"スーパースター",
		"暴走戦士",
		"起死回生",
		"猛反撃",
		"見切り",
		"闘魂",
		"怪物",
		"火事場のクソ力",
		"維新魂",
		
		"獲得不可",
		"獲得可能",
		"所有済み",
		"選択中",
		
		"獲得条件",
		"右の特殊スキルのステータスが\n全て「所有済」または「選択中」に\nなっていること",
		"経験値が指定以上の値になっていること",
		
		"すでに獲得可能",
		"すでに所有済み",
		
		"このスキルを獲得しますか？\n\n獲得後自動的に装備します。\nクリティカルの経験値を{0}消費します。",
		"このスキルを獲得しますか？\n\n獲得後自動的に装備します。\n特殊スキルの経験値を{0}消費します。",
		
		"このスキルを獲得しますか？\n\n獲得後自動的に装備します。",
		"このスキルに変更しますか？",
	};

	/// <summary>
	/// Must keep the same order as TextJP, since GetText reads both with one index. Entries with
	/// {0}, {1} or {2} are composite format strings. Some English entries have fewer placeholders
	/// than their Japanese counterparts, such as the save-limit and skill-cost prompts, and
	/// string.Format simply ignores unused arguments. Some text repeats, like the offense and
	/// defense parameter names, because each slot still needs its own index.
	/// </summary>
	static readonly string[] TextEN =
	{
		"Load Data",
		"Start from Beginning",
		"Skip Training",
		"Delete Data",
		"Return",
		
		"Continue scenario from where you left off.",
		"Start scenario from the beginning.",
		"Start scenario from the unit of your choice.",
		"Delete scenario data.",
		"Return to previous menu.",
		
		"Enter wrestler name.",
		"Select difficulty.",
		"Easy",
		"Normal",
		"Hard",
		"None",
		"Nickname",
		"Short Name",
		"Long Name",
		"Display Long Name",
		"Enter Nickname",
		"Enter First Name",
		"Enter Last Name",
		
		"How popular is your wrestler?",
		"Popular",
		"Normal",
		"Unpopular",
		
		"What unit will you start from?",
		"Joining the Main Unit",
		"Joining Chaos",
		"Joining LIJ",
		"Joining Suzuki Gun",
		
		"Scenario Progress",
		"Jump to Next Event",
		
		"Save",
		"Delete Data",
		"Continue",
		"Return to Menu",
		
		"Save your progress. You can have up to {0} save files.",
		"Delete scenario data.",
		"Continue story from where you left off.",
		"Return to Fighting Road main menu.",
		
		"NEW SAVE",
		"Overwrite data?",
		"Are you sure you want to delete scenario data?",
		"Cannot create additional save file.\nPlease delete an existing save file first.",
		"{0}\n\ncontains data from uninstalled DLC.\nCannot load system data.",
		"Exit Fighting Road 2017\n\nNJPW 2017: Battle for the Heavyweight Belt.\n\nBe sure to save your data first.\n\nAre you sure you want to exit game mode?",
		
		"Train Strength",
		"Train Agility",
		"Train Mental Fortitude",
		"Train Stamina",
		"Train Technique",
		"Critical/Special Skill",
		"Wrestler Edit",
		"Leave Training",
		
		"Course: Bridge, pike pushup, Hindu squat, rope pull up, bench press.",
		"Course: Shadowboxing, side-to-side hops, heavy rope work out.",
		"Course: Ascetic meditation, acting lesson, sports medicine lesson.",
		"Course: Running, jump rope, circuit training.",
		"Course: Hit the sandbag, practice strikes, grapples, submission moves and ukemi.",
		"Set CRITICAL type/skills",
		"Edit wrestler profile, appearance, certain skills and moveset.",
		"End training and return to the story.",

		"Bridge","Pike Pushup","Hindu Squat","Rope Pull Up","Bench Press",
		"Shadowboxing","Side-to-Side Hops","Heavy Rope Work",
		"Ascetic Meditation","Acting Lesson","Sports Medicine\nLesson",
		"Running","Jump Rope","Circuit Training",
		"Sparring\n(Strikes)","Sparring\n(Grapple)","Submission Moves","Ukemi Training","Sandbag",
		
		"Bridge","Pike Pushup","Hindu Squat","Rope Pull Up","Bench Press",
		"Shadowboxing","Side-to-Side Hops","Heavy Rope Work",
		"Ascetic Meditation","Acting Lesson","Sports Medicine Lesson",
		"Running","Jump Rope","Circuit Training",
		"Sparring (Strikes)","Sparring (Grapple)","Submission Moves","Ukemi Training","Sandbag",
		
		"Parameter／Offense","Parameter／Defense","Skill",
		
		"CRITICAL! Ability",
		"Special Skill",
		
		"Recovery",
		"Recovery (When Bleeding)",
		"Breathing",
		"Breathing (When Bleeding)",
		"Spirit",
		"Spirit (Ween Bleeding)",
		"Neck Endurance",
		"Arm Endurance",
		"Back Endurance",
		"Leg Endurance",
		"Movement Speed",
		"Ascent Style",
		"Up and Down Speed",
		
		"Punch",
		"Kick",
		"Throw",
		"Joint",
		"Stretch",
		"Power",
		"Agility",
		"Arm",
		"Technical",
		"Rough",
		"MMA Overall",
		"Entertain",
		
		
		"Punch",
		"Kick",
		"Throw",
		"Joint",
		"Stretch",
		"Power",
		"Agility",
		"Arm",
		"Technical",
		"Rough",
		"MMA Overall",
		"Entertain",

		
		"{0} rose by {1} points.\n",
		"{0} is maxed out for current rank! No points earned.\n",
		"{0} rose from {1} Rank to {2} Rank.\n",
		"{0} changed to: {1}.\n",
		"Unlocked skill: {0}.\n",
		
		"Critical",
		"Special Skill",
		
		"Return",
		
		"Finisher",
		"Striking",
		"Suplex",
		"Submission",
		"Power",
		"Technical",
		
		"None",
		
		"Stardom",
		"Q. Return",
		"Over Turn",
		"Start Dash",
		"Guts",
		"Strikeback",
		"Finisher",
		"Blood",
		"Hardcore",
		"Focus",
		"Adapt",
		"Hardbody",
		"Superstar",
		"Warrior",
		"Second Wind",
		"Rage",
		"Banish",
		"Spirit",
		"Monster",
		"Do or Die",
		"Reborn",
		
		"Unavailable",
		"Available",
		"Learned",
		"Equipped",
		
		"Unlock Conditions",
		"Must have Learned/Equipped these skills",
		"Must have this much EXP",
		
		"This skill must be Available",
		"This skill must be Equipped",
		
		"Spend EXP to learn this skill?\n\n(Skill will automatically equip.)",
		"Spend EXP to learn this skill?\n\n(Skill will automatically equip.)",

		"Learn this skill?\n\n(Skill will automatically equip.)",
		"Change to this skill?",
	};
}
