/// <summary>
/// Holds the user-facing text of the FP screens in two languages, along with helpers that format
/// years, months, money, ranks and regions to match. The text lives in static arrays. In
/// one-dimensional arrays the only index is the language value; in two-dimensional tables the first
/// index is the language and the second picks the item. Row 0 holds the Japanese text and row 1 the
/// English text. The helper methods read SaveData.inst.optionSettings.language on every call and
/// cache nothing, so a language change shows on the next call. Static field initializers run before
/// the class is first used, so the helpers can rely on tables such as YearNum and Month_EN already
/// being filled.
/// </summary>
public class FP_StringData
{
	/// <summary>
	/// Builds a duration such as "1 year" or "3 years" by appending a unit from the language's row
	/// to the number. A year of 1 or less, including 0 and negatives, takes the singular table
	/// YearNum, and anything larger takes YearsNum. Both tables hold the same character in the
	/// Japanese row, so the branch only changes English output: 1 gives "1 year" and 5 gives "5
	/// years". Any language value other than 0 or 1 makes the table lookup throw
	/// IndexOutOfRangeException.
	/// </summary>
	public static string GetString_YearNum(int year)
	{
		// The language is read fresh on each call, so the result follows the current option
		// setting.
		int lang = (int)SaveData.inst.optionSettings.language;
		if (year <= 1)
		{
			// Concatenating an int with a string calls the int's ToString, so the number prints in
			// the current culture's integer form.
			return year + YearNum[lang];
		}
		return year + YearsNum[lang];
	}

	/// <summary>
	/// Month counterpart of GetString_YearNum, with the same rule that 1 or less counts as
	/// singular. With lang 1, 1 gives "1 month" and 6 gives "6 months". With lang 0, both branches
	/// give the number followed by the same counter, for example "6ヶ月".
	/// </summary>
	public static string GetString_MonthNum(int month)
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		if (month <= 1)
		{
			return month + MonthNum[lang];
		}
		return month + MonthsNum[lang];
	}

	/// <summary>
	/// Looks up a region name in Country, using the enum's numeric value as the column. The column
	/// order is America, Japan, Latin America, Europe, No Preference, and it has to line up with
	/// the numeric values of FP_Country. A value outside 0 to 4, or a language value outside 0 to
	/// 1, throws IndexOutOfRangeException.
	/// </summary>
	public static string GetCountryString(FP_Country country)
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		return Country[lang, (int)country];
	}

	/// <summary>
	/// Returns a calendar month label. For language 0 the month character is appended to the
	/// number, so 4 gives "4月" and any integer passes through unchanged. For every other language
	/// value the result comes from Month_EN, which is not indexed by language. That branch accepts
	/// only a one-based month from 1 to 12: 4 gives "Apr.", while 0 or 13 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string GetString_Month(int month_num)
	{
		if ((int)SaveData.inst.optionSettings.language == 0)
		{
			return month_num + "月";
		}
		// Subtracting one turns the one-based month into the zero-based index of Month_EN.
		return Month_EN[month_num - 1];
	}

	/// <summary>
	/// Formats a year ordinal. The word order comes from SaveData.GetLanguage(), while the wording
	/// comes from the row picked by optionSettings.language; these are two separate reads. When
	/// GetLanguage() yields 0, the number comes first, so year 2 with lang 0 gives "2年目". Otherwise
	/// the label comes first, followed by a space, so year 2 with lang 1 gives "Year 2".
	/// </summary>
	public static string GetString_Year(int year_num)
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		// This branch tests the result of SaveData.GetLanguage(), not the lang value read just
		// above, so the order and the wording each follow their own source.
		if ((int)SaveData.GetLanguage() == 0)
		{
			return year_num + Years[lang];
		}
		return Year[lang] + " " + year_num;
	}

	/// <summary>
	/// Gives the same output in every language because no table is read; scale 3 gives "Lv.3".
	/// There is no range check, so 0 or a negative scale prints as passed in.
	/// </summary>
	public static string GetOrgScaleString(int scale)
	{
		return string.Format("Lv.{0}", scale);
	}

	/// <summary>
	/// Formats a money amount with digit grouping and an optional currency mark. For language 0 the
	/// value is used as is. For any other language it is first divided by 100 using long division,
	/// which truncates toward zero. For example, 1234567 gives "￥1,234,567" in Japanese and
	/// "＄12,345" in English; 199 becomes "＄1" and -150 becomes "＄-1". With mark set to false, only
	/// the grouped number is returned.
	/// </summary>
	public static string GetMoneyString(long val, bool mark = true)
	{
		int lang = (int)SaveData.inst.optionSettings.language;
		long amount = val;
		if (lang != 0)
		{
			// Integer division drops the remainder, so English amounts below 100 in absolute value
			// show as 0.
			amount /= 100L;
		}
		// In the custom format "#,0", the comma requests group separators and the 0 forces at
		// least one digit, so zero prints as "0". The separator character comes from the current
		// culture.
		string text = amount.ToString("#,0");
		if (mark)
		{
			// The mark goes in front of the whole formatted text, so it also comes before any
			// minus sign that ToString produced. Both marks are full-width characters.
			text = (lang != 0 ? "＄" : "￥") + text;
		}
		return text;
	}

	/// <summary>
	/// Turns a rank into display text. For language 0 the rank counter is appended, so 3 gives
	/// "3位". Other languages get an English ordinal suffix chosen from the last digit. Traces: 1
	/// gives "1st", 22 gives "22nd", 13 gives "13th" because of the exception inside case 3, and 0
	/// or 7 keep the default "th".
	/// </summary>
	public static string GetRankingString(int ranking)
	{
		if ((int)SaveData.inst.optionSettings.language == 0)
		{
			return ranking + "位";
		}
		// "th" is the default and stays unless one of the three cases below replaces it.
		string suffix = "th";
		// In C#, % keeps the sign of the dividend, so a negative rank gives a negative remainder,
		// matches no case and keeps "th".
		switch (ranking % 10)
		{
		case 1:
			// The value 11 is excluded here, just as 12 and 13 are excluded below, so 11, 12 and
			// 13 keep "th" even though their last digits are 1, 2 and 3.
			if (ranking != 11)
			{
				suffix = "st";
			}
			break;
		case 2:
			if (ranking != 12)
			{
				suffix = "nd";
			}
			break;
		case 3:
			if (ranking != 13)
			{
				suffix = "rd";
			}
			break;
		}
		return ranking + suffix;
	}

	/// <summary>
	/// Three condition labels, with one column per level running from Poor through Normal to Good,
	/// indexed as [language, level]. Every table here declared with explicit [2,N] sizes has its
	/// initializer checked by the compiler, which requires exactly two rows of N entries each, so
	/// adding a label also means raising N.
	/// </summary>
	public static string[,] FP_WrestlerCondition = new string[2,3]
	{
		{ "不調", "普通", "良好" },
		{ "Poor", "Normal", "Good" },
	};

	/// <summary>
	/// One-dimensional text arrays give no size, so nothing checks that both language entries
	/// exist; index 0 is Japanese and index 1 is English. This message covers a failed load of the
	/// save data management file.
	/// </summary>
	public static string[] FP_LoadSaveDataList_FailedToLoad = new string[]
	{
		"ファイヤープロモーターの\nセーブデータ管理ファイルの\nロードに失敗しました。",
		"Failed to load save data \nmanagement file of Fire Promoter."
	};

	/// <summary>
	/// The columns run load, create, delete and return, and FP_TopMenu_Brief below uses the same
	/// order, so one column index gives both a button label and its help line.
	/// </summary>
	public static string[,] FP_TopMenuItem = new string[2,4]
	{
		{ "団体運営データをロード", "団体運営を新規ではじめる", "団体運営データを削除", "戻る" },
		{ "Load Data", "Create Data", "Delete Data", "Return" },
	};

	public static string[,] FP_TopMenu_Brief = new string[2,4]
	{
		{ "「ファイヤープロモーター」をセーブした箇所からゲームを再開します。", "「ファイヤープロモーター」を新しく開始します。", "「ファイヤープロモーター」のデータを削除します。", "メインメニューに戻ります。" },
		{ "Continue Fire Promoter from where you left off.", "Start a new Fire Promoter session.", "Delete Fire Promoter data.", "Return to main menu." },
	};

	/// <summary>
	/// Two start choices: a ready-made promotion or a custom promotion.
	/// </summary>
	public static string[,] FP_TopMenuItem_NewGame = new string[2,2]
	{
		{ "新規団体ではじめる", "クリエイト団体ではじめる" },
		{ "Start with a new promotion", "Start with a custom promotion" },
	};

	/// <summary>
	/// This table has one more column than FP_TopMenuItem_NewGame. Columns 0 and 1 describe the two
	/// start choices, and column 2 is a prompt for picking the custom promotion.
	/// </summary>
	public static string[,] FP_TopMenu_Brief_NewGame = new string[2,3]
	{
		{ "あらかじめ用意された団体で気軽にファイヤープロモーターを開始します。", "クリエイトで作成した団体を使用してファイヤープロモーターを開始します。", "ファイヤープロモーターで使用するクリエイト団体を選択してください。" },
		{ "Start Fire Promoter with a pre-prepared promotion.", "Start Fire Promoter with a custom promotion.", "Select custom promotion to participate in Fire Promoter." },
	};

	/// <summary>
	/// Help lines for the new-promotion setup screen. Columns 0 to 9 cover fields and buttons.
	/// Columns 10 to 16 hold the seven style descriptions in FP_Style order, with the same text as
	/// FP_Style_Brief columns 0 to 6. Columns 17 to 20 describe the regions in Country column
	/// order, and 21 to 23 the alignments in RecordsPromotion_Stable_Alignment order. Column 24
	/// covers difficulty and column 25 the number of rival promotions. So style s sits at column 10
	/// + s; Lucha, FP_Style column 4, is at 14.
	/// </summary>
	public static string[,] FP_TopMenu_Brief_NewGame_NewOrg = new string[2,26]
	{
		{ "プレイヤーが運営する団体を設定をしてください。", "プレイヤーが運営する団体の短縮名称です。", "プレイヤーが運営する団体の正式名称です。", "プレイヤーが運営する団体のスタイルです。選択したスタイルを団体のカラーとしてアピールすることになります。", "本拠地をどの地域に置くかを設定します。地域にあった試合を行うことで団体の人気が上がって行きますので、目指すプロレスに合った地域を設定してください。", "軍団の短縮名称です。開始時には２つの軍団に分かれてレスラーが所属しています。", "軍団の正式名称です。開始時には２つの軍団に分かれてレスラーが所属しています。", "軍団には属性の設定が必要となります。ベビーフェイス／ニュートラル／ヒールの３種類あります。", "一つ前の画面に戻ります。", "プレイヤーが運営する団体と軍団の設定を決定します。", "己の強さを競い合いながら、派手さや魅せる要素もある、バランスの取れたスタイルです。", "相手の攻撃を受けながら大技を駆使して、お互いの限界まで時間をかけて戦うスタイルです。", "観客に対するアピールを交えながら戦い、最後は必殺技１発で決めるスタイルです。", "比較的短時間で決着する、打投極の３つを主軸にした、格闘寄りのスタイルです。", "華麗な飛び技、独特の絞め技、テクニカルな丸め込み技を駆使して戦うスタイルです。", "凶器攻撃を中心としたラフ攻撃や場外乱闘を好み、流血してもお構いなしで戦うスタイルです。", "立ち技と総合系を含む、格闘技のスタイルです。クリティカルを含めた、Ｋ．Ｏ．決着が好まれます。", "大きくて力のあるレスラーが好まれる、ショー的要素の強い、プロレスの本場とも言える国。世界中の数多くのレスラーがこの地での成功を目指す。", "格闘系、ショーマン系、デスマッチ系など、様々なスタイルが混在する、プロレスにおいて独自の進化を遂げた国。", "飛び技、複雑な関節技、マスクなどのシンボルを持つ、ルチャと呼ばれる独自のプロレス文化を築き上げた土地。一家でルチャをやっている事も多い。", "ランカシャースタイルと呼ばれる、レスリングの源流とも言えるものの発祥の地。現代においても、緻密なキャッチレスリングを得意とするレスラーが多い。", "興行のストーリーの役割で「善」として振る舞う軍団。", "「善」にも「悪」にも属さない立場である軍団。", "興行のストーリーの役割で「悪」として振る舞う軍団。", "ファイヤープロモーターの運営難易度を選択して下さい。難易度によって開始時の資産や興行結果などが変化します。", "ファイヤープロモーターに参加する他団体の数を選択して下さい。参加団体数が多いほど、より多くのドラマが生まれます。" },
		{ "Please configure promotion managed by the player.", "The short name of the promotion.", "The official name of the promotion.", "Your promotion's fight style. Play up the strengths of your fight style for the fans.", "Set your promotion's home territory. Different territories prefer different match styles, so adjust accordingly. ", "Stable short name. Your wrestlers are initially split between two stables.", "Stable long name. Your wrestlers are initially split between two stables.", "Set stable alignment. Choose either Babyface, Neutral, or Heel.", "Return to previous menu.", "Confirm settings of your promotion and stables.", "Balanced style. Contest of strength with some flashy elements for good measure.", "Classic style. Take hits, push each other to the limit and pull out your big moves.", "Entertainment-focused style. Play to the crowd and close the match with your finisher.", "MMA and pro wrestling mix style. Relatively short matches focused on strikes, throws, and submissions.", "High-flying style. Features slingshot and post moves in addition to unique holds and technical pins.", "Rough style. Fans expect to see weapons, brawls outside the ring, and bleeding.", "MMA style. Standing and ground moves allowed. Match tends to end in a K.O.", "America is the home of pro wrestling and athletes from around the world hope to boost their career here. Favors large, powerful wrestlers with a strong slant towards entertainment.", "Japan mix-and-matches various styles such as deathmatch, showman, and MMA for a truly unique product. ", "Latin America developed its own indigenous style of Lucha wrestling, known for its high-flying moves, complex joint locks, and masks. The sport often runs in the family.", "Europe is the birthplace of the Lancashire style, which is said to be the roots of modern wrestling. Expect many catch and shoot-style athletes.", "A stable that plays the \"good guys\".", "A stable that is neither good nor bad.", "A stable that plays the \"bad guys\".", "Select difficulty level. This affects your initial assets and event results.", "Select the number of participating promotions. The more participating promotions, the more drama is born." },
	};

	/// <summary>
	/// Both entries start with a line break, so the dialog text opens with an empty line. The
	/// reference mark is kept as a literal character.
	/// </summary>
	public static string[] FP_TopMenu_NewOrganizationConfirm = new string[]
	{
		"\nこの団体で始めますか？\n※開始後に団体名などの\n変更をすることは出来ません。",
		"\nWould you like to start with this promotion?\n※ After starting, you can not change\n\"Promotion Name\" or \"Home Territory\"."
	};

	/// <summary>
	/// Like FP_LoadGameWarning_FailedToLoad and FP_LoadGameWarning_NotMatchSaveDataID, this one
	/// ends by asking whether to delete the save data.
	/// </summary>
	public static string[] FP_LoadGameWarning_ShortOfEditWrestler = new string[]
	{
		"このセーブデータには、削除された\nエディットレスラーが含まれているため\n再開できません。\n\nこのセーブデータを削除しますか？",
		"This save data can not be used\nbecause it contains a deleted edit wrestler.\n\nDelete this save data?"
	};

	/// <summary>
	/// Unlike the other load warnings, this one asks no question; it only tells the player to
	/// install the missing content.
	/// </summary>
	public static string[] FP_LoadGameWarning_InvalidDLC = new string[]
	{
		"このセーブデータには\nインストールされていないDLCレスラー、\nDLCパーツ、DLC技が含まれているため再開できません。\n再開するには該当するDLCを\nインストールしてください。",
		"This save data can not be used\nbecause it contains uninstalled DLC wrestlers, parts, or moves.\nPlease install the applicable DLC first."
	};

	/// <summary>
	/// This warning asks whether to continue with substitutes instead of asking about deletion: the
	/// default referee for the referee and the default ring for the ring.
	/// </summary>
	public static string[] FP_LoadGameWarning_ShortOfEditReferee = new string[]
	{
		"このセーブデータには、\n削除されたエディットレフェリー・リング、\nまたはインストールされていない\nDLCレフェリー・リングが含まれています。\n\n該当するレフェリーをミスター・ジャッジメントに、\n該当するリングをSWAリングに変更して\n再開しますか？",
		"This save data can not be used\nbecause it contains a deleted edit referee.\nChange corresponding referee to Mr. Judgment\nand the corresponding ring to the SWA ring?"
	};

	public static string[] FP_LoadGameWarning_FailedToLoad = new string[]
	{
		"セーブデータのロードに失敗しました。\n\nこのセーブデータを削除しますか？",
		"Unable to load save data.\nDelete this save data?"
	};

	public static string[] FP_LoadGameWarning_NotMatchSaveDataID = new string[]
	{
		"このセーブデータは、本編のセーブデータと\n一致しないので再開できません。\n\nこのセーブデータを削除しますか？",
		"This save data can not be used\nbecause it does not match the core save data.\nDelete this save data?"
	};

	/// <summary>
	/// Plain yes-or-no prompt for deleting a save entry.
	/// </summary>
	public static string[] FP_Delete_SaveData = new string[]
	{
		"セーブデータを削除しますか？",
		"Delete save data?"
	};

	public static string[] FP_Not_SaveData = new string[]
	{
		"団体運営データがありません。",
		"Data does not exist"
	};

	/// <summary>
	/// Seven headings for the save summary panel. FP_SaveDataInfo_ElapsedPeriod and
	/// FP_SaveDataInfo_MatchInProgress supply matching value strings with string.Format
	/// placeholders.
	/// </summary>
	public static string[,] FP_SaveDataInfo_Title = new string[2,7]
	{
		{ "期間", "本拠地", "資産", "人気", "スタイル", "総合順位", "難易度" },
		{ "Progress", "Home Territory", "Assets", "Popularity", "Style", "Rank", "Difficulty" },
	};

	/// <summary>
	/// Both rows hold the same English words, so these headings do not change with the language.
	/// </summary>
	public static string[,] FP_SaveListTitle = new string[2,2]
	{
		{ "NAME", "DATE" },
		{ "NAME", "DATE" },
	};

	/// <summary>
	/// In both rows {0} is the year and {1} the month, so one string.Format call with the same
	/// arguments fits either row; year 2 and month 5 give "Year 2 / Month 5".
	/// </summary>
	public static string[] FP_SaveDataInfo_ElapsedPeriod = new string[]
	{
		"{0}年目 {1}月",
		"Year {0} / Month {1}",
	};

	/// <summary>
	/// {0} is the number of the match in progress; 3 gives "Match #3".
	/// </summary>
	public static string[] FP_SaveDataInfo_MatchInProgress = new string[]
	{
		"興行中 第{0}試合",
		"Match #{0}",
	};

	public static string[,] FP_OrgSelectInfo_Title = new string[2,2]
	{
		{ "レスラー数", "軍団数" },
		{ "Wrestlers", "Stables" },
	};

	/// <summary>
	/// {0} is a wrestler count; passing 30 gives "*30 or more wrestlers required ...".
	/// </summary>
	public static string[] FP_OrgSelectInfo_Info = new string[]
	{
		"※ファイヤープロモーターのプレイには\nレスラー数が{0}人以上必要となります。",
		"*{0} or more wrestlers required to play Fire Promoter.",
	};

	public static string[,] FP_NewGame_Prerequisites = new string[2,4]
	{
		{ "ファイヤープロモーターを新規でプレイするには、以下の条件を満たすことが必要です。", "[FFFF00]条件①[-]団体(チーム)を4団体以上作成する\n\u3000\u3000\u3000 (「RETIRE」を除く)\n\u3000\u3000\u3000 (FPMではプレイヤーが操作する団体を含めて\n\u3000\u3000\u3000最大30団体まで登場させることができます)", "[FFFF00]条件②[-]登場させる団体1つにつき、6人以上のレスラーを所属させる\n\u3000\u3000\u3000(1つの団体は最大60人まで所屬可能です)\t", "[FFFF00]条件③[-]セーブデータ内に30人以上のレスラーが存在している\n\u3000\u3000\u3000 (ただしレスラーはできるだけ多い方が望ましいです)" },
		{ "Before starting a new session, your collection must contain:", "[FFFF00]1)[-]6+ active promotions (excluding 'Retired').", "[FFFF00]2)[-]Minimum 6 wrestlers per promotion.\n   (Maximum 60 wrestlers per promotion.)", "[FFFF00]3)[-]At least 30 wrestlers.\n   (But it never hurts to have more.)" },
	};

	public static string[] FP_NewGroupSetting = new string[]
	{
		"新規軍団設定",
		"Create New Stable",
	};

	public static string[] FP_ShortName = new string[]
	{
		"ショートネーム",
		"Short Name",
	};

	public static string[] FP_LongName = new string[]
	{
		"ロングネーム",
		"Long Name",
	};

	public static string[] FP_PromotionStyle = new string[]
	{
		"団体スタイル",
		"Promotion Style",
	};

	public static string[] FP_Home = new string[]
	{
		"本拠地",
		"Home Territory",
	};

	public static string[] FP_Alignment = new string[]
	{
		"属性",
		"Alignment",
	};

	public static string[] FP_Random = new string[]
	{
		"ランダム",
		"Random",
	};

	public static string[] FP_OK = new string[]
	{
		"決定",
		"OK",
	};

	public static string[] FP_Confirm = new string[]
	{
		"確認",
		"Confirm",
	};

	/// <summary>
	/// Difficulty labels in column order Easy, Normal, Hard.
	/// </summary>
	public static string[,] FP_Difficulty = new string[2,3]
	{
		{ "イージー", "ノーマル", "ハード" },
		{ "Easy", "Normal", "Hard" },
	};

	/// <summary>
	/// The columns come in short-name and long-name pairs: 0 and 1 for the promotion, then 2 and 3,
	/// and 4 and 5, as two identical pairs for the stables. Stable k, where k is 0 or 1, therefore
	/// uses columns 2 + 2k and 3 + 2k.
	/// </summary>
	public static string[,] FP_NewOrgInput = new string[2,6]
	{
		{ "団体の短縮名称を入力してください。", "団体の正式名称を入力してください。", "軍団の短縮名称を入力してください。", "軍団の正式名称を入力してください。", "軍団の短縮名称を入力してください。", "軍団の正式名称を入力してください。" },
		{ "Enter Short Name", "Enter Long Name", "Enter Short Name", "Enter Long Name", "Enter Short Name", "Enter Long Name" },
	};

	/// <summary>
	/// Column 0 is the dialog title and columns 1 to 3 are the choices from largest to smallest:
	/// 16, 12, 8.
	/// </summary>
	public static string[,] FP_DialogEntry = new string[2,4]
	{
		{ "他団体の参加数を選択して下さい", "１６団体", "１２団体", "８団体" },
		{ "Select the number of participating promotions.", "16 Promotions", "12 Promotions", "8 Promotions" },
	};

	/// <summary>
	/// readonly only stops the field from being reassigned to a different array; the array's
	/// elements can still be written.
	/// </summary>
	public static readonly string[] FirePromoter = new string[]
	{
		"ファイヤープロモーター",
		"Fire Promoter",
	};

	/// <summary>
	/// Status label with the Japanese entry at index 0 and the English at index 1.
	/// </summary>
	public static readonly string[] ParticipatingFirePromoter = new string[]
	{
		"ファイヤープロモーター参加中",
		"Participationg in Fire Promoter",
	};

	/// <summary>
	/// Every label but the first ends with a space, so a count written right after it stays
	/// separated: "Total " followed by 20 reads "Total 20".
	/// </summary>
	public static string[,] FP_NewGameStatus = new string[2,5]
	{
		{ "団体状況", "総数 ", "1P ", "CP ", "参加不可 " },
		{ "Promotion Status", "Total ", "1P ", "CP ", "Unavailable " },
	};

	/// <summary>
	/// Same trailing-space layout as FP_NewGameStatus, here for the wrestler totals.
	/// </summary>
	public static string[,] FP_NewGameStatusWrestler = new string[2,4]
	{
		{ "レスラー", "総数 ", "団体所属 ", "フリー " },
		{ "Wrestler ", "Total ", "Signed ", "Free Agent " },
	};

	/// <summary>
	/// Error text for the rule that exactly one human-controlled promotion is set; this class only
	/// holds the text.
	/// </summary>
	public static string[] FP_1PRange = new string[]
	{
		"操作欄の1Pの数は必ず1にしてください",
		"Set number of human players to 1."
	};

	/// <summary>
	/// Error text for the rule that the CP count lies in 3 to 29 inclusive.
	/// </summary>
	public static string[] FP_CPRange = new string[]
	{
		"CPは3～29に設定してください",
		"Set CP from 3-29."
	};

	/// <summary>
	/// Error text for the rule that at least six free agents are set.
	/// </summary>
	public static string[] FP_FreeRange = new string[]
	{
		"フリー所属のレスラーを6人以上設定してください",
		"Set the number of free agents to at least six."
	};

	public static string[] FP_NoParticipationOrg = new string[]
	{
		"参加条件を満たしていない団体があります",
		"Some promotions do not meet participation conditions"
	};

	public static string[] FP_StartButton = new string[]
	{
		"開始",
		"Start",
	};

	public static string[] FP_Next_Brief = new string[]
	{
		"この画面の内容でファイヤープロモーターを開始します。",
		"Proceed using current settings.",
	};

	public static string[] FP_RandomButton = new string[]
	{
		"ランダムエントリー",
		"Random Entry"
	};

	public static string[] FP_Random_Brief = new string[]
	{
		"全ての設定をランダムで設定し、すぐにプレイできるようにします。",
		"Fill all open slots with random wrestlers.",
	};

	public static string[] FP_ReturnButton = new string[]
	{
		"戻る",
		"Return"
	};

	public static string[] FP_Return_Brief = new string[]
	{
		"1つ前のメニューに戻ります。",
		"Return to previous menu.",
	};

	/// <summary>
	/// The English label contains a line break, so the button text spans two lines.
	/// </summary>
	public static string[] FP_OrgSelectButton = new string[]
	{
		"参加団体の変更",
		"Change\nPromotion"
	};

	public static string[] FP_OrgSelect_Brief = new string[]
	{
		"クリエイト団体がある場合、設定されている参加団体を置き換えて変更することができます。団体規模は置き換えた団体と同じとなります。",
		"When you swap in a custom promotion, the size is determined by the current promotion.",
	};

	/// <summary>
	/// Shown when choosing which participating promotion a custom promotion will replace.
	/// </summary>
	public static string[] FP_OrgSelect_Brief2 = new string[]
	{
		"クリエイト団体と置き換える団体を選択して下さい。団体規模は置き換えた団体と同じとなります。",
		"When you swap in a custom promotion, the size is determined by the ocurrent promotion.",
	};

	/// <summary>
	/// Both labels contain a line break, so the button text spans two lines in either language.
	/// </summary>
	public static string[] FP_OrgSelectResetButton = new string[]
	{
		"参加団体の変更を\n取り消し",
		"Undo\nChanges"
	};

	public static string[] FP_OrgSelectReset_Brief = new string[]
	{
		"参加団体の変更を取り消し、最初の状態に戻します。",
		"Reset all participating promotions to their default."
	};

	/// <summary>
	/// Five random-entry choices ending with Cancel. FP_RandomSub_Brief gives the hint for each one
	/// in the same column order.
	/// </summary>
	public static string[,] FP_RandomSubButton = new string[2,5]
	{
		{ "全ランダムエントリー", "団体ランダムエントリー", "所属レスラーランダムエントリー", "フリーレスラーランダムエントリー", "キャンセル" },
		{ "Quick Random Select", "Promotion Random Select", "Signed Wrestler Random Select", "Free Agent Random Select", "Cancel" },
	};

	public static string[,] FP_RandomSub_Brief = new string[2,5]
	{
		{ "全ての設定をランダムで設定し、すぐにプレイできるようにします。", "団体がどう言う形で参加するのか、操作するのはプレイヤーかCPかをランダムで設定します。", "全ての団体の、所属として参戦するレスラーをランダムで設定します。", "全ての団体の、フリーとして参戦するレスラーをランダムで設定します。", "ランダムエントリーを中止します。" },
		{ "Randomly assign all fields and jump straight into the match.", "Randomize which promotions are player controlled and which are CPU controlled.", "Randomly select signed wrestlers for all promotions.", "Randomly select free agents for all promotions.", "Reset random wrestler selection." },
	};

	/// <summary>
	/// Column headings for the promotion list. The Japanese asset heading counts in ten-thousands
	/// and the English one in thousands, matching column 1 of the Unit table in each row.
	/// </summary>
	public static string[,] FP_OrgListLabel = new string[2,6]
	{
		{ "資産(万)", "団体規模", "レスラー", "本拠地", "団体スタイル", "操作" },
		{ "Assets(K)", "Size", "Wrestler", "Home\nTerritory", "Promotion Style", "Controls" },
	};

	/// <summary>
	/// Three hints for the wrestler, home territory and style columns. Each starts with the note
	/// that only custom promotions can be edited.
	/// </summary>
	public static string[,] FP_OrgList_Brief = new string[2,3]
	{
		{ "クリエイト団体のみ設定が可能です。参戦するレスラーをリスト上から設定することができます。黄色が団体所属で参戦する人数、緑色がフリーで参加する人数、青色が本編で団体に所属している総人数を表しています。", "クリエイト団体のみ設定が可能です。本拠地をどの地域に置くかを設定します。地域にあった試合を行うことで団体の人気が上がって行きますので、目指すプロレスに合った地域を設定してください。", "クリエイト団体のみ設定が可能です。団体のスタイル設定です。選択したスタイルを団体のカラーとしてアピールすることになります。" },
		{ "Only custom promotions can be edited. Yellow represents the number of signed wrestlers, green represents the number of free agents, and blue represents the total number of wrestlers.", "Only custom promotions can be edited. Different territories expect certain match styles, so adjust to match your home territory.", "Only custom promotions can be edited. Set the fight style of your promotion to set the tone for your product." },
	};

	/// <summary>
	/// Control states CP, 1P, Free, Non-Participant and Unavailable, followed by a dash in the last
	/// column.
	/// </summary>
	public static string[,] FP_Control = new string[2,6]
	{
		{ "CP", "1P", "フリー", "不参加", "参加不可", "-"},
		{ "CP", "1P", "Free", "Non-Participant", "Unavailable", "-" },
	};

	/// <summary>
	/// Headings for the style percentage editor. FP_Style_Warning below covers a total that is not
	/// 100 percent.
	/// </summary>
	public static string[,] FP_Style_Title = new string[2,3]
	{
		{ "スタイル", "確率", "合計" },
		{ "Style", "Probability", "Total" },
	};

	public static string[,] FP_Style_Button = new string[2,2]
	{
		{ "キャンセル", "決定" },
		{ "Cancel", "OK" },
	};

	/// <summary>
	/// The seven styles occupy columns 0 to 6 and No Preference is column 7.
	/// </summary>
	public static string[,] FP_Style = new string[2,8]
	{
		{ "ストロング", "王道", "ショーマン", "ストイック", "ルチャ", "ハードコア", "フリー", "指定なし" },
		{ "Strong", "King's Road", "Showman", "Stoic", "Lucha", "Hardcore", "Freestyle", "No Preference" },
	};

	/// <summary>
	/// Columns 0 to 6 describe the styles in FP_Style order. Columns 7 and 8 describe
	/// FP_Style_Button's Cancel and OK, so button b maps to column 7 + b.
	/// </summary>
	public static string[,] FP_Style_Brief = new string[2,9]
	{
		{ "己の強さを競い合いながら、派手さや魅せる要素もある、バランスの取れたスタイルです。", "相手の攻撃を受けながら大技を駆使して、お互いの限界まで時間をかけて戦うスタイルです。", "観客に対するアピールを交えながら戦い、最後は必殺技１発で決めるスタイルです。", "比較的短時間で決着する、打投極の３つを主軸にした、格闘寄りのスタイルです。", "華麗な飛び技、独特の絞め技、テクニカルな丸め込み技を駆使して戦うスタイルです。", "凶器攻撃を中心としたラフ攻撃や場外乱闘を好み、流血してもお構いなしで戦うスタイルです。", "立ち技と総合系を含む、格闘技のスタイルです。クリティカルを含めた、Ｋ．Ｏ．決着が好まれます。", "スタイルの設定を中止します。", "現在のスタイルで決定します。" },
		{ "Balanced style. Contest of strength with some flashy elements for good measure.", "Classic style. Take hits, push each other to the limit and pull out your big moves.", "Entertainment-focused style. Play to the crowd and close the match with your finisher.", "MMA and pro wrestling mix style. Relatively short matches focused on strikes, throws, and submissions.", "High-flying style. Features slingshot and post moves in addition to unique holds and technical pins.", "Rough style. Fans expect to see weapons, brawls outside the ring, and bleeding.", "MMA style. Standing and ground moves allowed. Match tends to end in a K.O.", "Cancel wrestling style selection.", "Confirm wrestling style." },
	};

	/// <summary>
	/// The warning wording assumes the style percentages are whole numbers that must sum to exactly
	/// 100.
	/// </summary>
	public static string[] FP_Style_Warning = new string[]
	{
		"編集中のスタイル合計値が\n100%になっていません。",
		"Wrestling style percentages must add up to 100%"
	};

	/// <summary>
	/// Free-agent region names in Country column order.
	/// </summary>
	public static string[,] FreeAgentName = new string[2,4]
	{
		{ "フリーアメリカ", "フリー日本", "フリー中南米", "フリーヨーロッパ" },
		{ "Free Agent: North America", "Free Agent: Japan", "Free Agent: Latin America", "Free Agent: Europe" },
	};

	/// <summary>
	/// Same Japanese row as FreeAgentName; only the English entries are shortened, so column 2
	/// reads "Free Agent: LA".
	/// </summary>
	public static string[,] FreeAgentName_WithReturn = new string[2,4]
	{
		{ "フリーアメリカ", "フリー日本", "フリー中南米", "フリーヨーロッパ" },
		{ "Free Agent: NA", "Free Agent: JPN", "Free Agent: LA", "Free Agent: EUR" },
	};

	/// <summary>
	/// Entries alternate urban and rural for each region in the order America, Japan, Mexico,
	/// Europe. Region r's urban venue is therefore column 2r and its rural venue column 2r + 1;
	/// Japan Rural, for example, is column 3.
	/// </summary>
	public static string[,] VenueName = new string[2,8]
	{
		{ "アメリカ都市会場", "アメリカ地方会場", "日本都市会場", "日本地方会場", "メキシコ都市会場", "メキシコ地方会場", "ヨーロッパ都市会場", "ヨーロッパ地方会場" },
		{ "America Urban", "America Rural", "Japan Urban", "Japan Rural", "Mexico Urban", "Mexico Rural", "Europe Urban", "Europe Rural" },
	};

	/// <summary>
	/// Five venue sizes, from Gymnasium in column 0 to Arena in column 4.
	/// </summary>
	public static string[,] VenueScale = new string[2,5]
	{
		{ "体育館", "小ホール", "中ホール", "大ホール", "ドーム" },
		{ "Gymnasium", "Small Hall", "Medium Hall", "Large Hall", "Arena" },
	};

	public static string[] PlayPeriod = new string[]
	{
		"プレイ期間設定",
		"Session Length",
	};

	/// <summary>
	/// The English text describes an appraisal at the end of the chosen period; the Japanese text
	/// describes an ending that play may continue past.
	/// </summary>
	public static string[] PlayPeriod_Brief = new string[]
	{
		"プレイする期間を設定してください。期間が終わるとエンディングを迎えますが、その後もプレイは継続可能なので、目安として設定しても問題ありません。",
		"Set length of session. Your promotion will be appraised at the end of the session. You can continue after the current session ends.",
	};

	/// <summary>
	/// GetString_Year places this word after the number when its order check yields 0.
	/// </summary>
	public static string[] Years = new string[]
	{
		"年目",
		"Years"
	};

	/// <summary>
	/// GetString_Year places this word before the number, followed by a space, in the other order.
	/// </summary>
	public static string[] Year = new string[]
	{
		"年目",
		"Year"
	};

	/// <summary>
	/// The English singular starts with a space so the number and the word stay apart; the Japanese
	/// entry needs none.
	/// </summary>
	public static string[] YearNum = new string[]
	{
		"年",
		" year"
	};

	/// <summary>
	/// Plural counterpart used by GetString_YearNum for values above 1.
	/// </summary>
	public static string[] YearsNum = new string[]
	{
		"年",
		" years"
	};

	/// <summary>
	/// Singular month unit used by GetString_MonthNum for values of 1 or less.
	/// </summary>
	public static string[] MonthNum = new string[]
	{
		"ヶ月",
		" month"
	};

	/// <summary>
	/// Plural month unit used by GetString_MonthNum for values above 1.
	/// </summary>
	public static string[] MonthsNum = new string[]
	{
		"ヶ月",
		" months"
	};

	/// <summary>
	/// Not indexed by language: twelve abbreviations, with index 0 for January. Within this class
	/// it is read only by GetString_Month's non-Japanese branch, after one is subtracted from the
	/// month.
	/// </summary>
	public static string[] Month_EN = new string[]
	{
		"Jan.", "Feb.", "Mar.", "Apr.", "May", "June", "July", "Aug.", "Sep.", "Oct.", "Nov.", "Dec."
	};

	/// <summary>
	/// Read by GetCountryString as [language, FP_Country value]. Column 4 is the No Preference
	/// entry.
	/// </summary>
	public static string[,] Country = new string[2,5]
	{
		{ "アメリカ", "日本", "中南米", "ヨーロッパ", "指定なし" },
		{ "America", "Japan", "Latin America", "Europe", "No Preference" },
	};

	/// <summary>
	/// The English entry has no leading space, unlike YearNum, so any spacing before it comes from
	/// whoever joins it to a number.
	/// </summary>
	public static string[] People = new string[]
	{
		"人",
		"people"
	};

	/// <summary>
	/// Magnitude suffixes, with column 0 as the empty suffix. Each Japanese step is ten thousand
	/// times the one before, while each English step (K, M, G) is a thousand times the one before.
	/// The same column therefore means a different magnitude in each row: column 1 is 10,000 in
	/// Japanese and 1,000 in English.
	/// </summary>
	public static string[,] Unit = new string[2,4]
	{
		{"", "万", "億", "兆"},
		{"", "K", "M", "G"},
	};

	public static string[] NotEnoughParticipants = new string[]
	{
		"規定の人数になっていません。\nレスラーをエントリーしてください。",
		"Not enough participants."
	};

	public static string[] IllegalNumberOfEntrants = new string[]
	{
		"人数設定が正しくありません。",
		"Illegal number of entrants."
	};

	public static string[] IllegalTitleMatchSetting = new string[]
	{
		"タイトルマッチの条件を満たしていません。",
		"Settings do not match title match conditions."
	};

	/// <summary>
	/// Match-booking error for a cross-promotion event that lacks a title match for each side.
	/// </summary>
	public static string[] NoTitleMatch_CrossPromotion = new string[]
	{
		"タイトルマッチを設定してください。\n団体対抗戦では、お互いにタイトルマッチを\n最低１つずつ設定する必要があります。",
		"Set up a title match.\nIn a cross-promotion event, you need to book\nat least one title match for each promotion."
	};

	public static string[] NotMeetTitleMatchCondition = new string[]
	{
		"エントリーの人数が、選択されているベルトの条件と合っていません。",
		"Illegal number of entrants."
	};

	/// <summary>
	/// Confirmation for choosing a match setting that differs from the event already set; agreeing
	/// discards the current event settings.
	/// </summary>
	public static string[] DifferentTagType = new string[]
	{
		"設定済みの興行と違う試合設定が\n選択されました。\n現在の興行設定は破棄されますが\nよろしいですか？",
		"Match settings contradict event settings\nIgnore event settings and proceed?"
	};

	public static string[] MatchEvaluation = new string[]
	{
		"試合評価",
		"Match Evaluation",
	};

	public static string[] NoAffiliation = new string[]
	{
		"無所属",
		"No Affiliation",
	};

	public static string[] WrestlerName = new string[]
	{
		"レスラー名",
		"Wrestler Name",
	};

	/// <summary>
	/// Headings for the add-wrestler list: team name, wrestler name and signed count.
	/// </summary>
	public static string[,] FP_AddWrestler = new string[2,3]
	{
		{ "チーム名", "レスラー名", "所属数" },
		{ "Team Name", "Wresler Name", "Signed" },
	};

	/// <summary>
	/// The Japanese row wraps the wrestler name between a prefix in column 0 and a suffix in column
	/// 1. The English row has only a prefix and string.Empty as its suffix, so prefix + name +
	/// suffix works for both rows.
	/// </summary>
	public static string[,] FP_AddWrestlerConfirmation = new string[2,2]
	{
		{ "以下のレスラーを", "に追加します" },
		{ "Add wrestler to:", string.Empty },
	};

	/// <summary>
	/// Six member-setting actions. FP_MenberSettingMenu_Brief gives a hint for each in the same
	/// column order.
	/// </summary>
	public static string[,] FP_MenberSettingMenu = new string[2,6]
	{
		{ "手動設定", "団体所属ランダムセレクト", "フリー所属ランダムセレクト", "団体所属リセット", "フリー所属リセット", "戻る"},
		{ "Manual Select", "Randomize Signed Wrestlers", "Randomize Free Agents", "Reset Signed Wrestlers", "Reset Free Agents", "Return" },
	};

	public static string[,] FP_MenberSettingMenu_Brief = new string[2,6]
	{
		{ "リストから手動で1人1人設定することができます。", "団体所属として参加するレスラーをランダムで設定します。フリーに設定してあるレスラーは選択されません。", "フリーとして参加するレスラーをランダムで設定します。団体所属に設定してあるレスラーは選択されません。", "団体所属の設定を全てクリアします。", "フリー所属の設定を全てクリアします。", "1つ前のメニューに戻ります。" },
		{ "Manually select wrestlers.", "Randomly select signed wrestlers.", "Randomly select free agents.", "Remove all signed wrestlers.", "Remove all free agents.", "Return to previous menu." },
	};

	/// <summary>
	/// Caution text stating that deleting a participating wrestler deletes the related save data.
	/// </summary>
	public static string[] FP_MenberSettingMenu_Caution = new string[]
	{
		"【！注意！】ファイヤープロモーター参加レスラーを削除すると、そのレスラーが参加しているファイヤープロモーターのデータが全て削除されます",
		"[!CAUTION!]Deleting a participating wrestler will delete all related Fire Promoter data."
	};


	/// <summary>
	/// Breakdown headings in column order: Total, Signed, Free, Non-Participants.
	/// </summary>
	public static string[,] FP_MenberSettingMenu_BreakdownList = new string[2,4]
	{
		{ "総数", "団体所属", "フリー所属", "不参加" },
		{ "Total", "Signed Wrestlers", "Free Agents", "Non-Participants" },
	};

	public static string[] FP_MenberSettingMenu_TeamNameLabel = new string[]
	{
		"団体名",
		"Promotion Name"
	};

	/// <summary>
	/// Check-box column headings for signed, free and the wrestler name.
	/// </summary>
	public static string[,] FP_MenberSettingMenu_CheckLabel = new string[2,3]
	{
		{ "団体", "フリー", "レスラー名" },
		{ "Signed", "Free", "Wrestler Name" },
	};

	/// <summary>
	/// Column 0 is a confirmation to proceed anyway. Column 1 is the Select All label. Columns 2 to
	/// 4 are the messages for exactly six, at least four and at least six signed wrestlers.
	/// </summary>
	public static string[,] FP_WrestlerSettingWindow = new string[2,5]
	{
		{ "「団体所属レスラー」が6人未満に設定されています。\n\nこのままではこの団体は\nファイヤープロモーター参加不可になりますが\nよろしいですか？", "全選択", "「団体所属レスラー」は6人に設定してください。", "「団体所属レスラー」は4人以上に設定してください。", "「団体所属レスラー」は6人以上に設定してください。" },
		{ "At least six signed wrestlers required per promotion.\n\nThis promotion will not be able to participate\nin Fire Promoter.\n\nProceed?", "Select All", "Please set six signed wrestlers.", "Please set at least four signed wrestlers", "Please set at least six signed wrestlers." },
	};

	/// <summary>
	/// Exit confirmation warning that unsaved new-game settings are discarded.
	/// </summary>
	public static string[] FP_NewGame_ConfirmExit = new string[]
	{
		"ファイヤープロモーターの新規開始設定を\n終了します。\n編集中の設定は全て破棄されますが\nよろしいですか？",
		"Unsaved settings will be lost\nif you leave this screen.\n\nProceed?"
	};

	public static string[] FP_NewGame_ConfirmStart = new string[]
	{
		"設定を確定してファイヤープロモーターを\n開始してもよろしいですか？",
		"Start Fire Promoter \nwith current settings?"
	};

	/// <summary>
	/// Hint for selecting one or more wrestlers for a transfer, from the TransferWrestler group
	/// used when moving wrestlers.
	/// </summary>
	public static readonly string[] TransferWrestler_SelectWrestler = new string[]
	{
		"レスラーを選んでください。まとめて同じ軍団に追加参戦させたい場合は、複数のチェックボックスにチェックを入れてから決定ボタンを押してください。",
		"Select wrestler. Tick the checkbox to assign multiple wrestlers to the same stable.",
	};

	public static readonly string[] TransferWrestler_SelectTeam = new string[]
	{
		"追加参戦させたいレスラーが所属している団体／軍団を選んでください。",
		"Select wrestler's current promotion/stable.",
	};

	public static readonly string[] TransferWrestler_SelectDestTeam = new string[]
	{
		"レスラーが追加参戦する軍団を選んでください。",
		"Select stable to assign new wrestler(s) to.",
	};

	/// <summary>
	/// Seven main-menu buttons. MainMenu_Guide_Main holds the hint for each in the same column
	/// order.
	/// </summary>
	public static string[,] MainMenu_ButtonLabel = new string[2,7]
	{
		{ "翌月へ", "興行", "運営", "人事", "情報", "セーブ", "ファイヤープロモーターを終了" },
		{ "Proceed", "Event", "Management", "Human Resources", "Records & Help", "Save", "Quit Fire Promoter" },
	};

	/// <summary>
	/// Six event-menu labels; Return sits at column 4, ahead of Confirm Event at column 5.
	/// </summary>
	public static readonly string[,] MainMenu_Event1 = new string[2,6]
	{
		{ "興行設定", "参戦依頼", "他団体参戦", "対抗戦", "戻る", "興行確認" },
		{ "Book Event", "Invite", "Loan", "Cross-Promotion", "Return", "Confirm Event" },
	};

	/// <summary>
	/// Two event formats, Standard Event and Tournament. MainMenu_Guide_Event explains them in its
	/// columns 5 and 6.
	/// </summary>
	public static readonly string[,] MainMenu_Event2 = new string[2,2]
	{
		{ "通常開催", "トーナメント" },
		{ "Standard Event", "Tournament" },
	};

	/// <summary>
	/// Five management labels ending with Return. MainMenu_Guide_Manage columns 0 to 4 follow this
	/// order.
	/// </summary>
	public static readonly string[,] MainMenu_Manage = new string[2,5]
	{
		{ "設備拡張", "グッズ製作", "スポンサー契約", "放送契約", "戻る" },
		{ "Training Center", "Produce Merchandise", "Sponsor Contracts", "Broadcast Contracts", "Return" },
	};

	/// <summary>
	/// Seven talent labels ending with Return. MainMenu_Guide_Talent columns 0 to 6 follow this
	/// order.
	/// </summary>
	public static readonly string[,] MainMenu_Talent = new string[2,7]
	{
		{ "スカウト", "入団交渉", "軍団管理", "団体提携", "武者修行", "待遇変更／解雇", "戻る" },
		{ "Scout", "Offer Contract", "Manage Stables", "Broker Contract", "Training Expedition", "Consultation", "Return" },
	};

	/// <summary>
	/// Five stable labels ending with Return. MainMenu_Guide_Stable columns 0 to 4 follow this
	/// order.
	/// </summary>
	public static readonly string[,] MainMenu_Stable = new string[2,5]
	{
		{ "新軍団作成", "軍団設定", "軍団移動", "レスラー移籍", "戻る" },
		{ "Create New Stable", "Configure Stable", "Transfer Stable", "Transfer Wrestler", "Return" },
	};

	/// <summary>
	/// Seven records labels ending with Return. MainMenu_Guide_Records follows this order.
	/// </summary>
	public static readonly string[,] MainMenu_Records = new string[2,7]
	{
		{ "団体情報", "レスラー情報", "タイトル閲覧", "ランキング", "状況別アドバイス", "汎用アドバイス", "戻る" },
		{ "Promotion", "Wrestler", "View Title Belts", "Ranking", "Personal Advice", "General Advice", "Return" },
	};

	/// <summary>
	/// {0} is the wrestler, {1} the cost and {2} a line placed before the closing question. Each
	/// ConfirmInvite_Situation entry ends with two line breaks, so when one fills {2} the question
	/// follows after a blank line.
	/// </summary>
	public static readonly string[] ConfirmInvite = new string[]
	{
		"{0}に参戦を依頼するには\n費用として{1}必要です。\n\n{2}参戦を依頼しますか？",
		"Inviting {0} costs {1}.\n\n{2}Proceed?",
	};

	/// <summary>
	/// {0} is the wrestler, {1} the host promotion and {2} a line in the style of
	/// ConfirmParticipate_Situation, which also ends with two line breaks.
	/// </summary>
	public static readonly string[] ConfirmParticipate = new string[]
	{
		"{0}を{1}の興行に参戦するように交渉を行います。\n\n{2}他団体参戦を依頼しますか？",
		"We will negotiate for {0} to perform in {1}'s event.\n\n{2}Ask another promotion to participate?"
	};

	/// <summary>
	/// Only {0}, the rival promotion, is filled in; the warning about income and popularity is
	/// fixed text.
	/// </summary>
	public static readonly string[] ConfirmCrossPromotion = new string[]
	{
		"団体の威信を掛けて\n{0}と対抗戦の交渉を行います。\n\n勝敗の結果は興行収入や人気に大きく影響\nしますが対抗戦を申し込みますか？",
		"We will negotiate with {0} to hold a cross-promotion event.\n\nThe outcome can make our break our popularity and income. Proceed"
	};

	/// <summary>
	/// Five situation lines: estranged, indifferent, large rank gap, few wrestlers at the other
	/// promotion, and a free agent.
	/// </summary>
	public static readonly string[,] ConfirmInvite_Situation = new string[2,5]
	{
		{ "我が団体と絶縁状態の団体所属レスラーですので\n交渉自体が行えないと思いますが…\n\n", "我が団体に対してレスラー所属団体が\n無関心ですので期待は出来ないと思いますが…\n\n", "我が団体とランク差が大きい事から\n結果は期待は出来ないと思いますが…\n\n", "相手の団体のレスラー数が少ないので\n交渉は難しいと思われますが…\n\n", "フリーのレスラーですので\n我が団体に魅力を感じてくれれば良いのですが…\n\n" },
		{ "I think that it is impossible to negotiate\nbecause it is insulated state...\n\n", "We don't have a great relationship with their parent company.\nFingers crossed that they accept...\n\n", "I think that it's impossible to expect results from the fact\nthat the rank difference is big with our promotion...\n\n", "It seems that negotiations are difficult\nbecause the number of wrestlers of the other promotion is small...\n\n", "They're freelance so I hope they're fans of our product... \n\n" },
	};

	/// <summary>
	/// Four situation lines. The first three match the first three of ConfirmInvite_Situation in
	/// topic, and the fourth concerns the wrestler's low popularity.
	/// </summary>
	public static readonly string[,] ConfirmParticipate_Situation = new string[2,4]
	{
		{ "我が団体と絶縁状態の団体ですので\n交渉自体が行えないと思いますが…\n\n", "我が団体に対して無関心な団体ですので\n期待は出来ないと思いますが…\n\n", "我が団体とランク差が大きい事から\n結果は期待は出来ないと思いますが…\n\n", "人気レスラーではありませんので\n受け入れられない可能性もありますが…\n\n" },
		{ "I think that it is impossible to negotiate\nbecause it is insulated state...\n\n", "We don't have a great relationship with their parent company.\nFingers crossed that they accept...\n\n", "I think that it is impossible to expect results\nbecause the rank difference is big...\n\n", "They're not a popular wrestler\nso the offer may fall through...\n\n" },
	};

	public static readonly string[] ConfirmInvite_nReconfigureMatch = new string[]
	{
		"既に今月の興行が設定されています。\n交渉が成立した場合、興行設定を破棄しますか？",
		"You already have an event scheduled this month.\nReconfigure fight card if negotiations succeed ? "
	};

	/// <summary>
	/// {0} is the progress percentage. Both rows follow it with a full-width percent sign, so the
	/// number is passed in without one.
	/// </summary>
	public static readonly string[] ConfirmInvite_NotEvaluation = new string[]
	{
		"「通常開催」にて平均観客満足度の高い\n興行を目指して実績を積んで下さい。\n実績が１００％になると開催が可能です。\n\n現在の実績 {0}％",
		"Run a string of high-rated Standard Events\nto make a tournament viable.\n\nCurrent progress: {0}％"
	};

	/// <summary>
	/// Shown when no wrestler is outside a stable, so a new stable cannot be created.
	/// </summary>
	public static readonly string[] MainMenu_Stable_Warning_CantCreateNew = new string[]
	{
		"団体に無所属のレスラーが1人もいないため\n新軍団作成ができません。\n新軍団を作成したい場合は無所属のレスラーを\n1人以上在籍させてください。",
		"All wrestlers currently assigned to stables;\ncannot create new stable."
	};

	public static readonly string[] MainMenu_Stable_Warning_NoStable = new string[]
	{
		"軍団がないため、選択できません。\n軍団を作成してください。",
		"No stables to check on.\nCreate a stable first!"
	};

	/// <summary>
	/// Shown for actions that need at least two stables.
	/// </summary>
	public static readonly string[] MainMenu_Stable_Warning_NoTwoStable = new string[]
	{
		"軍団が2つ以上ないため、選択できません。\n軍団を作成してください。",
		"At least two stables required.\nCreate more stables first!"
	};

	public static string[] MainMenu_ConfirmExit = new string[] 
	{
		"ファイヤープロモーターを終了します。\n後で続きをプレイする場合は\nデータをセーブしておいてください。\n\n終了してよろしいですか？",
		"Any unsaved progress will be lost.\n\nAre you sure you want to quit?"
	};

	/// <summary>
	/// Warning that the gym is at its wrestler capacity; the first facility in FP_FacilityName is
	/// the one whose effect raises that limit.
	/// </summary>
	public static string[] MainMenu_Talent_Warning_WrestlerNum = new string[]
	{
		"我が団体の道場ではこれ以上レスラーを雇うことができません・・\n\n運営から設備拡張を行い、道場を広くしてから交渉してみましょう！",
		"Gym has reached maximum wrestler capacity. \n\nLet's renovate and make space for future talent!"
	};

	/// <summary>
	/// Five month-end confirmations: normal, no event set, cross-promotion set, cross-promotion
	/// missing, and a bare results prompt.
	/// </summary>
	public static string[,] MainMenu_ConfirmAdvance = new string[2,5]
	{
		{ "今月の興行内容を確定して\n結果の確認を行いますか？", "興行の設定が行われていません。\n今月の興行は行わない方針でしょうか・・・\n\n今月の興行内容を確定して\n結果の確認を行いますか？", "今月は対抗戦ですね。\n結果が楽しみです。\n\n今月の興行内容を確定して\n結果の確認を行いますか？", "対抗戦が設定されていません。\nこのままでは団体の責任を問われるかもしれません。\n\n今月の興行内容を確定して\n結果の確認を行いますか？", "結果の確認を行いますか？" },
		{ "Finalize management decisions for month\n and proceed to the results?", "You haven't set up an event.\nIt's a good idea to run one each month.\nFinalize management decisions for month\n and proceed to the results?", "I can't wait to see how the.\ncross-promotion event goes!\nFinalize management decisions for month\n and proceed to the results?", "You're backing out of the cross-promotion event?\nThere will be major backlash.\nFinalize management decisions for month\n and proceed to the results?", "Proceed to the results?" },
	};

	public static string[] MainMenu_VacationConfirm = new string[]
	{
		"バカンス中は興行を行うことができません。",
		"You can not hold an event while on vacation."
	};

	/// <summary>
	/// {0} is the number of existing saves. The English entry has no placeholder, and string.Format
	/// ignores arguments that are not referenced, so the same call works for both rows.
	/// </summary>
	public static string[] Save_UnavailableNewSave = new string[]
	{
		"現在{0}個のセーブデータがあるので\n新規にセーブデータを作成することができません。\n\n新規にセーブデータを作成する場合は、\nすでにあるセーブデータを削除してください。",
		"Cannot create additional save file.\nPlease delete an existing save file first."
	};

	public static string[] Save_Saving = new string[]
	{
		"ファイヤープロモーターの\n進行状況をセーブ中",
		"Saving Fire Promoter progress."
	};

	public static string[] SaveData_Details = new string[]
	{
		"ファイヤープロモーターの進行データ",
		"Fire Promoter: Progress Data"
	};

	public static string[] SaveDataList_Details = new string[]
	{
		"ファイヤープロモーターセーブデータ管理ファイル",
		"Fire Promoter: Data Management File"
	};

	/// <summary>
	/// Tag text for a partner promotion; it matches the last column of OrgSelect_Friendship.
	/// </summary>
	public static string[] OrgSelect_Partner = new string[]
	{
		"提携中",
		"Partner"
	};

	public static string[] OrgSelect_FailedToContract = new string[]
	{
		"交渉失敗",
		"Failed"
	};

	/// <summary>
	/// Five relationship levels in rising order, from Estranged at column 0 to Partner at column 4.
	/// </summary>
	public static string[,] OrgSelect_Friendship = new string[2,5]
	{
		{ "絶縁", "無関心", "普通", "友好的", "提携中" },
		{ "Estranged", "Indifferent", "Normal", "Friendly", "Partner" },
	};

	/// <summary>
	/// Menu labels fill columns 0 to 7 and 14 to 21, and columns 8 to 13 are empty.
	/// BookMatch_MenuTitle is the reverse, so for any column one of the two tables gives the text
	/// and the other is empty.
	/// </summary>
	public static readonly string[,] BookMatch_MenuItem = new string[2,22]
	{
		{ "エントリー完了", "未決定枠ランダムエントリー", "エントリー枠入れ替え", "エントリー全解除", "エントリー解除", "タイトルマッチ設定", "試合スタイルとルール設定", "試合スタイルとルール確認", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "ルールと環境設定", "戻る", "自動進行", "次の試合を開始", "次の試合をスキップ", "セーブ", "ファイヤープロモーターを終了", "興行終了"},
		{ "Confirm Match Card", "Random Entry", "Swap Wrestlers", "Clear Wrestlers", "Remove Wrestler", "Configure Title Match", "Configure Match Style and Rules", "Check Match Rules", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Settings", "Return", "Auto", "Next Match", "Skip Match", "Save", "Quit Fire Promoter", "End Event" },
	};

	/// <summary>
	/// Titles exist only in columns 8 to 13: ring, venue location, venue size, ticket price,
	/// advertising and referee.
	/// </summary>
	public static readonly string[,] BookMatch_MenuTitle = new string[2,22]
	{
		{ string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "リング", "会場場所", "会場規模", "チケット料金", "宣伝", "レフェリー", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
		{ string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Ring", "Venue Location", "Venue Size", "Ticket Price", "Advertising", "Referee", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty },
	};

	/// <summary>
	/// Columns 0 to 21 explain the same columns of BookMatch_MenuItem and BookMatch_MenuTitle;
	/// column 8 covers the ring and column 13 the referee. Column 22 is an extra prompt for
	/// choosing which match card to configure.
	/// </summary>
	public static readonly string[,] MatchMenu_GuideText = new string[2,23]
	{
		{ "エントリーを完了します。一度決定した興行内容は変更を行う事が出来ませんので注意してください。", "エントリー可能な枠全てにレスラーをランダムでエントリーします。興行に参加出来ないレスラーや体調が不調のレスラーはエントリーされません。", "２つのエントリー枠を入れ替えます。エントリー枠を選択すると緑色の枠が表示されるので、それを２つ選択してください。", "現在のエントリーを全て消去します。確認ウィンドウでokを選択すると消去完了です。", "選択すると、そのエントリー枠に設定したレスラーを全てエントリー解除します。", "ベルトを選ぶとタイトルマッチになります。エントリー済のレスラーは、エントリーから除外されることがあります。", "ファイヤープロモーターでは試合の勝敗条件やルールの設定などを、１試合毎に設定できます。試合のスタイルも選べますので、目指すスタイルに設定しましょう。", "ルールの確認ができます。また試合環境の一部が設定できます。", "使用するリングを選べます。ゲーム購入時からあるリングの他に、クリエイトモードで作ったリングも選べます。", "舞台となる国や、都市会場か地方会場かを選べます。都市会場の方が会場は大きくなります。", "観客の収容人数に関係する、会場の大きさを選べます。規模の大きい会場を選ぶと、必要費用が大きくなりますが、最大収容人数がアップします。", "チケット料金を選べます。チケット料金が高いと収入は大きくなりますが観客動員数は大きく下がってしまいます。", "大会の宣伝方法を選択します。規模の大きい宣伝を選ぶと、必要費用が大きくなりますが、集客力がアップします。", "この興行を裁くレフェリーを選択することができます。人気レフェリーに依頼することによって試合満足度に影響があります。", "ファイヤープロモーターでは試合の勝敗条件やルールの設定などを、１試合毎に設定できます。試合のスタイルも選べますので、目指すスタイルに設定しましょう。", "設定した内容を破棄して一つ前の画面に戻ります。", "試合を、操作を行わずに自動で進めます。ONになっているとき、もう一度決定するとOFFになります。また自動進行のキャンセルは試合画面では行えません。", "次の試合を開始します。", "次の試合の観戦をスキップして結果を表示します。", "ファイヤープロモーター自体と、開催中の興行の現在の進行状況をセーブします。興行を途中まで進めてある場合、そこまでの試合結果もセーブされます。", "興行を終了してファーヤープロモーターのスタートメニューに戻ります。後で続きを行いたい場合はセーブしてください。", "興行を終了して、今月の収支の結果を確認します。", "試合スタイルやルールを設定したい対戦カードを選択してください。" },
		{ "NOTE: Once you confirm these settings, you can't make further changes.", "Fill all open slots with random wrestlers. Wrestlers who can not participate in event or wrestlers with poor physical condition will not be entered.", "Swap the ring or card position of two entrants.", "Remove all entrants. ", "Remove selected entrant.", "Select belt to put on the line for a title match. Depending on match rules, current wrestlers may be removed.", "Adjust match rules, such as victory conditions and match style, to put on the best possible event.", "Check rules and configure match settings.", "Select a ring to fight in. Custom rings can be selected along with the default rings.", "Select venue location. An urban venue can hold more people than a rural venue.", "Select venue size. A large venue can hold more people, but costs more.", "Select ticket price. High prices increase income but decrease audience turnout.", "Select advertising method. A large-scale ad campaign can draw a larger crowd, but costs more.", "Select a referee to oversee match. By offering for a popular referee there is an effect on match satisfaction.", "Adjust match rules, such as victory conditions and wrestling style, to put on the best possible event.", "Discard settings and return to previous menu.", "CPU controls all wrestlers. Cannot be cancelled during a match. ", "Begin the next match. ", "Skip the next match and go straight to the results.", "Save Fire Promoter data and progress of current event. You can continue the event from where you last saved.", "Return to main menu. Be sure to save your progress if you plan to resume the current season.", "End event and check monthly finances.", "Select match card to configure." },
	};

	/// <summary>
	/// A single-column table, read as [language, 0].
	/// </summary>
	public static readonly string[,] MatchMenu_GuideText_AlreadyEnd = new string[2,1]
	{
		{ "メインコマンド画面へ戻ります。" },
		{ "Return to top menu." },
	};

	/// <summary>
	/// Entry-slot hint while booking the card.
	/// </summary>
	public static readonly string[] MatchMenu_GuideText_EntrySelect_Booking = new string[]
	{
		"出場するレスラーを選びます。エントリー済のレスラーであればエントリー解除もできます。",
		"Add/remove wrestler from match card.",
	};

	/// <summary>
	/// Entry-slot hint when viewing a confirmed card.
	/// </summary>
	public static readonly string[] MatchMenu_GuideText_EntrySelect_BookConfirm = new string[]
	{
		"対戦カードを閲覧することができます。",
		"You can view match cards.",
	};

	/// <summary>
	/// Entry-slot hint during a standard event: whichever slot is picked, the next match in card
	/// order starts.
	/// </summary>
	public static readonly string[] MatchMenu_GuideText_EntrySelect_NormalMatch = new string[]
	{
		"次の試合を開始します。どの枠を選んでも、試合順で次の試合が始まります。",
		"Begin the next match. Match order is determined by the fight card.",
	};

	public static readonly string[] MatchMenu_GuideText_EntrySelect_TournamentMatch = new string[]
	{
		"次の試合を開始します。",
		"Begin the next match.",
	};

	/// <summary>
	/// Entry-slot hint once every match has finished.
	/// </summary>
	public static readonly string[] MatchMenu_GuideText_EntrySelect_AllMatchFinished = new string[]
	{
		"興行は全試合終了しています。",
		"All matches have finished.",
	};

	/// <summary>
	/// Five advertising choices, from None at column 0 to TV Commercial at column 4.
	/// </summary>
	public static readonly string[,] BookMatch_Advertise = new string[2,5]
	{
		{ "無し", "ポスター", "SNS", "雑誌広告", "TV CM" },
		{ "None", "Poster", "Social Media", "Print Ad", "TV Commercial" },
	};

	/// <summary>
	/// Eleven facility names. FP_FacilityDescription and FP_FacilityEffect use the same columns, so
	/// one index gives a facility's name, description and effect; column 0 is the gym.
	/// </summary>
	public static string[,] FP_FacilityName = new string[2,11]
	{
		{ "道場", "サンドバッグ", "メディスンボール", "超重量ダミー人形", "寝技練習場", "受け身練習場", "バランスボール", "リングドクタールーム", "メディカルルーム", "リフレッシュルーム", "レクレーションルーム" },
		{ "Gym", "Sandbag", "Medicine Ball", "Grappling Dummy", "Mat Work Coach Room", "Judo Coach Room", "Balance Ball", "Ring Doctor Room", "Clinic", "Lounge", "Rec Room" },
		};

	/// <summary>
	/// Descriptions in FP_FacilityName column order; line breaks are part of the text.
	/// </summary>
	public static string[,] FP_FacilityDescription = new string[2,11]
	{
		{ "レスラーが練習を行うための場所\n広いと多くのレスラーが練習可能になる", "打撃の練習を行うことで\n基本的な攻撃能力を高める", "体幹を鍛えると共に\n持久力や筋力を高める", "練習用に重量のある人形を相手に\n様々な技の練習を行う", "寝技の掛け合いを行い耐性を付ける\n関節のダメージに強くなる", "受け身の練習を行い\n試合中の故障に備える為の設備", "バランス感覚のトレーニングに使用する\n体幹を鍛えて故障し難い体を作る", "レスラーの故障に備えて\n体の状態をチェックする", "疲労したレスラーとコミュニケーションを\n取る事でコンディションの調整を行う", "リラックスした空間で\nレスラーの疲れを癒す事が出来る", "レスラー達がレクレーションを通じて\n交流を行い団体の雰囲気を良くする" },
		{ "The larger your gym,\nthe more wrestlers you can train at once", "Practice strikes to improve \nbasic attack power", "Strengthen core to increase \nendurance and explosive movements", "Practice techniques on \nweighted dummies", "Put each other in joint locks \nto raise resilience to joint damage", "Learn how to take a hit \nwithout getting injured", "Train your core to reduce \nchance of injury", "Physical examination to determine \npossible risk of injury", "Consult with doctor for health \nand self-care advice", "Melt away stress in a relaxed environment", "Wrestlers bond while hanging out \nto create a relaxed social environment" },
	};

	/// <summary>
	/// Effects in FP_FacilityName column order; column 0 raises the maximum number of wrestlers.
	/// </summary>
	public static string[,] FP_FacilityEffect = new string[2,11]
	{
		{ "所属レスラーの最大人数増加", "攻撃力が上昇", "防御力が上昇", "攻撃力がやや上昇\n防御力がやや上昇", "攻撃力がやや上昇\n故障がやや発生し難い", "防御力がやや上昇\n故障が発生し難い", "攻撃力がやや上昇\n防御力がやや上昇", "体力の回復速度が向上する", "故障の回復速度が向上する", "信頼度が下がり難い", "レスラーをスカウトし易くなる" },
		{ "Maximum number of wrestlers increased", "Attack increased", "Defense increased", "Attack slightly increased. \nDefense slightly increased", "Attack slightly increased \nDurability increased", "Defense slightly increased. \nDurability increased", "Attack slightly increased. \nDefense slightly increased", "Physical recovery speed increased", "Injury recovery speed increased", "Less likely to lose trust", "Easier to scout wrestlers" },
	};

	/// <summary>
	/// Column 0 takes a wrestler count as {0} and column 1 a gym level as {0}.
	/// </summary>
	public static string[,] FP_FacilityCondition = new string[2,2]
	{
		{ "レスラーの所属人数が{0}人以上", "道場のLVが{0}以上" },
		{ "{0} or more signed wrestlers", "Gym LV of {0} or above" },
	};

	/// <summary>
	/// {0} is a discount percentage; the percent sign is part of the text.
	/// </summary>
	public static string[] FP_FacilityBonus = new string[]
	{
		"スポンサー特典により費用{0}％OFF",
		"Sponsor benefits reduce price by {0}%"
	};

	/// <summary>
	/// {0} is the facility name and {1} the cost, the same layout used by FP_Facility_expStr and
	/// FP_Facility_repairStr.
	/// </summary>
	public static string[] FP_Facility_setStr = new string[]
	{
		"{0}を設置しますか？\n\n費用は{1}となります。",
		"Procure a {0}?\n\nCost: {1}"
	};

	public static string[] FP_Facility_expStr = new string[]
	{
		"{0}を拡張しますか？\n\n費用は{1}となります。",
		"Level up the {0}?\n\nCost: {1}"
	};

	public static string[] FP_Facility_repairStr = new string[]
	{
		"{0}を修繕しますか？\n\n費用は{1}となります。",
		"Repair the {0}? \n\nCost: {1}"
	};

	/// <summary>
	/// Four facility states from best to worst: Good, Normal, Worn, Broken.
	/// </summary>
	public static string[,] FP_Facility_stateStr = new string[2,4]
	{
		{ "良好", "普通", "老朽", "破損" },
		{ "Good", "Normal", "Worn", "Broken" },
	};

	/// <summary>
	/// {0} and {1} are string.Format arguments, with {1} as the cost.
	/// </summary>
	public static readonly string[] FP_Scout_DialogConfirm = new string[]
	{
		"スカウト{0}人に依頼しますか？\n\n費用は{1}となります。",
		"Send {0} out to scout?\n\nCost: {1}"
	};

	public static readonly string[] SettingAttendance = new string[]
	{
		"予測観客動員数",
		"Audience Forecast"
	};

	public static readonly string[] SettingExpenses = new string[]
	{
		"経費",
		"Expenses",
	};

	public static readonly string[] Attendance = new string[]
	{
		"観客動員数",
		"Attendance",
	};

	public static readonly string[] AttendanceFull = new string[]
	{
		"超満員",
		"Full House",
	};

	public static readonly string[] Capacity = new string[]
	{
		"定員",
		"Capacity",
	};

	public static readonly string[] AvgCardRating = new string[]
	{
		"平均観客満足度",
		"Avg. Card Rating",
	};

	public static readonly string[] MPCost = new string[]
	{
		"必要経費",
		"Overhead",
	};

	/// <summary>
	/// Exit confirmation for the booking screen; unsaved changes there are lost.
	/// </summary>
	public static readonly string[] BookMatch_ConfirmExit = new string[]
	{
		"この画面で設定した項目は\n全て無効になります。\nメニューに戻ってよろしいですか？",
		"You will lose all unsaved changes.\nReturn to previous menu?",
	};

	public static readonly string[] BookMatch_ConfirmDeleteAll = new string[]
	{
		"現在のエントリーを全て消去します。\nよろしいですか？",
		"Remove all wrestlers?"
	};

	/// <summary>
	/// Ten wrestler-info headings. The English row is in capitals.
	/// </summary>
	public static readonly string[,] BookMatch_WrestlerInfoItems = new string[2,10]
	{
		{ "所属団体", "軍団", "攻撃力", "防御力", "体調", "給料", "スタイル", "人気", "状態", "信頼度" },
		{ "PROMOTION", "STABLE", "ATTACK", "DEFENSE", "CONDITION", "SALARY", "MATCH STYLE", "POPULARITY", "STATUS", "TRUST" },
	};

	public static readonly string[] BookMatch_Dialog_TagTypeSelect = new string[]
	{
		"試合形式を選択してください",
		"Select match type"
	};

	/// <summary>
	/// Ten match-order labels; index i names match i + 1, so index 0 is the 1st match.
	/// </summary>
	public static readonly string[,] RuleSetting_MatchIdx = new string[2,10]
	{
		{ "第1試合", "第2試合", "第3試合", "第4試合", "第5試合", "第6試合", "第7試合", "第8試合", "第9試合", "第10試合" },
		{ "1st Match", "2nd Match", "3rd Match", "4th Match", "5th Match", "6th Match", "7th Match", "8th Match", "9th Match", "10th Match" },
	};

	public static readonly string[] Invite_Guide_SelectWrestler = new string[]
	{
		"参戦依頼を出すレスラーを選んでください。人気レスラーほど交渉費が高額になります。また、団体友好度が高いと成功確率も高くなります。",
		"Select wrestler to invite. Popular wrestlers demand high negotiation fees. Friendly promotions are more likely to accept."
	};

	public static readonly string[] Loan_Guide_SelectOrg = new string[]
	{
		"参戦する団体を選んでください。成功すると団体友好度のアップが期待できます。",
		"Select promotion to invite. If they accept, you'll increase goodwill."
	};

	public static readonly string[] Loan_Guide_SelectWrestler = new string[]
	{
		"派遣するレスラーを選んでください。レスラーの人気が高いほど成功の確率も上昇します。",
		"Select wrestler to loan to another promotion.The higher the popularity of the wrestler, the higher the probability of success.",
	};

	public static readonly string[] CrossPromotion_Guide_SelectOrg = new string[]
	{
		"対抗戦を行う団体を選んでください。団体の人気が離れている場合は実現が難しくなります。",
		"Select partner for cross-promotion event. You should both be of comparable popularity.",
	};

	/// <summary>
	/// Six advisor remarks for the start of a contract offer.
	/// </summary>
	public static string[,] MainMenu_TalentOfferStartStatus = new string[2,6]
	{
		{ "人気レスラーですので是非獲得したい所ですね。", "高額な給料のレスラーですが、実力は本物だと思います。", "我が団体に悪い印象は持っていないようです。", "団体との信頼関係が厚いようですので厳しいと思いますが…。", "スタイルが合わないことを懸念しているようです。", "我が団体への印象が良くないようですが…。" },
		{ "I'd love to have a popular wrestler like them join us.", "They're expensive but well worth it.", "Well, they don't hate us, that I can say for sure.", "They have a good relationship with their current company. We're a hard sell...", "They're concerned that our wrestling style doesn't match theirs.", "I don't think they like is much, boss." },
	};

	/// <summary>
	/// Six advisor remarks during a contract negotiation.
	/// </summary>
	public static string[,] MainMenu_TalentOfferNegotiationStatus = new string[2,6]
	{
		{ "我が団体への入団に意欲を持っているようです。", "決め手は入団契約費の金額だけになりそうです。", "我が団体への入団に興味を持っているようです。", "低い入団契約費では興味を持って貰えないかもしれません。", "我が団体に余り関心が無いようです。", "入団契約費で心が動いてくれれば良いのですが…。" },
		{ "They say they want to join us.", "Only thing left is to negotiate their salary.", "They seem interested in signing.", "We might not be able to hook them if the salary is too low.", "They're not interested in us.", "I hope a fat signing bonus is enough to change their mind." },
	};

	/// <summary>
	/// {0} is the offered signing bonus.
	/// </summary>
	public static string[] MainMenu_TalentOfferConfirm = new string[]
	{
		"入団契約費として{0}を提示します。\nよろしいですか？",
		"Offer a signing bonus of {0}?",
	};

	/// <summary>
	/// Salary-and-release menu in column order Return, Change Salary, Release.
	/// </summary>
	public static string[,] MainMenu_TalentTreatmentMenu = new string[2,3]
	{
		{ "戻る", "給与変更", "解雇" },
		{ "Return", "Change Salary", "Release" },
	};

	/// <summary>
	/// {0} is the wrestler and {1} the new salary.
	/// </summary>
	public static string[] MainMenu_TalentSalaryConfirm = new string[]
	{
		"{0}の給与を\n{1} に変更してもよろしいですか？\n\n※給与の変更はレスラーの信頼度に\n大きく影響します。",
		"Are you sure you want to change {0}'s salary to {1}？\n\n*This can totally change their level of trust."
	};

	public static string[] MainMenu_TalentSalaryNotChangable = new string[]
	{
		"{0}の給与は今月すでに変更しています。",
		"You've already changed {0}'s salary this month."
	};

	public static string[] MainMenu_OrgBrokerContractConfirm = new string[]
	{
		"交渉費用は {0} となりますが\n実行しますか？",
		"Negotiation will cost {0}.\nIs it OK?",
	};

	public static string[,] MainMenu_WarriorTrainingMenu = new string[2,4]
	{
		{ "修行先", "期間", "キャンセル", "決定" },
		{ "Destination", "Length", "Cancel", "OK" },
	};

	/// <summary>
	/// The English row uses {2} before {1}. string.Format resolves placeholders by number, so one
	/// argument list of name, cost and months fits both rows.
	/// </summary>
	public static string[] MainMenu_WarriorTrainingConfirm = new string[]
	{
		"{0}を費用{1}で\n{2}ヶ月の武者修行に出しますか？\n\n※武者修行中は興行に参加出来なくなります。",
		"Send {0} on a {2} month training expedition at a cost of {1}？\n\n*Wrestler can not participate in events while away."
	};

	public static string[,] RecordsPromotion_PromotionParam = new string[2,3]
	{
		{ "他団体", "軍団情報", "前月の興行結果" },
		{ "Other Promotions", "Stable Data", "Results of Previous Event" },
	};

	/// <summary>
	/// Eleven promotion-info labels. Column 10 is a suffix written after a rank number.
	/// </summary>
	public static string[,] OrgInfo_Param = new string[2,11]
	{
		{ "団体人気", "詳細", "レスラー", "本拠地", "資産", "保有ベルト数", "関係", "団体スタイル", "レスラースタイル割合", "前年度順位", "位" },
		{ "Popularity", "Details", "Wrestlers", "Home Territory", "Assets", "Number of Title Belts", "Relationship", "Promotion Style", "Fight Style Ratio", "Previous Rank", "st Place" },
	};

	/// <summary>
	/// {0} is the years and {1} the months left.
	/// </summary>
	public static string[] RecordsPromotion_Promotion_Remaining = new string[]
	{
		"残り{0}年{1}ヶ月",
		"{0} Year / {1} Month",
	};

	public static string[] OrgInfo_ChangeStyle = new string[]
	{
		"スタイル変更",
		"Change Style"
	};

	public static readonly string[,] RecordsPromotion_Stable_Element = new string[2,4]
	{
		{ "軍団名(ロング/ショート)", "人気", "属性", "レスラー" },
		{ "Stable Name (Long/Short)", "Alignment", "Popularity", "Wrestler" },
	};

	/// <summary>
	/// Alignment labels Babyface, Neutral, Heel. The last three columns of
	/// FP_TopMenu_Brief_NewGame_NewOrg describe them in the same order.
	/// </summary>
	public static readonly string[,] RecordsPromotion_Stable_Alignment = new string[2,3]
	{
		{ "ベビーフェイス", "ニュートラル", "ヒール" },
		{ "Babyface", "Neutral", "Heel" },
	};

	/// <summary>
	/// The Japanese row puts two ideographic spaces before {0}.
	/// </summary>
	public static string[] Cooperation_Remaining = new string[]
	{
		"残り\u3000\u3000{0}ヶ月",
		"{0} months remaining",
	};

	public static readonly string[] RankingMenu_Title = new string[]
	{
		"団体順位",
		"Ranking",
	};

	/// <summary>
	/// Six ranking categories. RankingMenu_Guide explains each one in the same column order.
	/// </summary>
	public static readonly string[,] Ranking_ItemName = new string[2,6]
	{
		{ "総合", "人気", "レスラー", "設備", "資産", "ベルト" },
		{ "Overall", "Popularity", "Wrestlers", "Gym", "Assets", "Title Belts" },
	};

	/// <summary>
	/// Columns 0 to 5 explain the Ranking_ItemName categories, and column 6 is a general hint for
	/// the ranking screen.
	/// </summary>
	public static readonly string[,] RankingMenu_Guide = new string[2,7]
	{
		{ "各評価ポイントを合計して総合ランキングが決定されます。", "各地域に対する団体人気をポイント化してランキングが決定されます。本拠地以外の地域の人気が高い方がより評価されます。", "所属レスラーの人数や人気をポイント化してランキングが決定されます。", "団体設備の充実具合をポイント化してランキングが決定されます。", "資産をポイント化してランキングが決定されます。本拠地の地域によって評価がことなります。", "所有しているベルトによってランキングが決定されます。ベルトの価値は団体人気によって変動します。", "各項目ごとの団体ランキングを確認することができます。選択すると詳細画面に移動してポイントの比較などより細かな内容を確認することができます。" },
		{ "Ranking as determined by the promotion's overall ranking.", "Promotions are ranked in popularity by region. Being popular outside of your home region counts for a lot.", "Ranking as determined by the number of wrestlers and their popularity.", "Ranking as determined by the promotion's training facility.", "Ranking as determined by assets. Weighted according to home region.", "Ranking as determined by number of title belts. Value of a belt changes with the promotion's popularity.", "Compare rankings for each category. Select a category for details." },
	};

	/// <summary>
	/// Four end-of-ranking dialogs: first result, improved, held position, and dropped.
	/// </summary>
	public static readonly string[,] RankingMenu_ResultDialog = new string[2,4]
	{
		{ "ついにランキング結果が明らかになりました。\n我が団体がさらに飛躍できるように頑張りましょう！\nランキングは「情報」でいつでも確認出来ます。\n\nランキングの確認を終了してもよろしいですか？", "我が団体は着実に成長していますね。\n今後もこの調子で頑張りましょう！\n\nランキングの確認を終了してもよろしいですか？", "現在の位置をキープした形となりました。\n次回こそは飛躍できるように頑張りましょう！\n\nランキングの確認を終了してもよろしいですか？", "残念な結果でしたね・・・。\n次回こそは飛躍できるように頑張りましょう！\n\nランキングの確認を終了してもよろしいですか？" },
		{ "Rankings are finally up!\nWe should always aim to outdo ourselves, boss.\nCheck rankings from the [Records & Help] menu. \n\nReady to go back to work?", "We're growing, slowly but surely.\nLet's keep up the momentum.\n\nReady to go back to work?", "We didn’t grow, but we didn't shrink either .\nWe'll take it to the next level this year! \n\nReady to go back to work?", "Ouch, now that's depressing...\nLet 's turn things around this year! \n\nReady to go back to work." },
	};

	/// <summary>
	/// {0} is the year number.
	/// </summary>
	public static readonly string[] RankingMenu_YearEnd = new string[]
	{
		"{0}年目\u3000団体ランキング",
		"Year {0} Ranking",
	};

	/// <summary>
	/// Twenty-three ledger line names. Column 16 contains {0}, so that entry must go through
	/// string.Format with an item name before it is shown.
	/// </summary>
	public static readonly string[,] RecordMoney_Name = new string[2,23]
	{
		{ "諸経費", "チケット代", "観客動員数", "バカンス", "入団交渉費", "移籍金", "設備設置費", "設備拡張費", "設備修繕費", "団体提携交渉費", "会場費用", "宣伝費用", "レスラー給与合計", "レスラー参戦依頼", "スカウト費", "道場維持費", "{0}製作費", "武者修行費用", "会場修理費", "資金援助", "レフェリー費用", "対抗戦分配率", "他団体負担費用" },
		{ "Overhead", "Ticket Price", "Attendance ", "Vacation", "Negotiations", "Transfers", "Gym Amenities", "Gym Renovation", "Gym Repair", "Partnership Negotiation", "Venue", "Advertising", "Salaries", "Guest Wrestlers", "Scouting", "Gym Upkeep", "{0} Production", "Training Expedition", "Venue Repair", "Financial Support", "Referee", "Cross-Promotion Distribution Ratio", "Other Promotion Burden Expenses" },
	};

	public static readonly string[,] Advice_Items_Situation = new string[2,6]
	{
		{ "運営", "人気", "レスラー", "設備", "ベルト", "信頼度" },
		{ "Management", "Popularity", "Wrestler", "Gym", "Title Belts", "Trust" },
	};

	/// <summary>
	/// Twenty-seven advice topic titles.
	/// </summary>
	public static readonly string[,] Advice_Items_Generic = new string[2,27]
	{
		{ "興行をしよう", "対戦カードに注意", "トーナメントについて", "会場の設定ポイント", "チケット料について", "観客動員数を伸ばす", "他団体と交流しよう", "他団体との関係", "団体提携の効果", "対抗戦について", "レスラー人気", "団体人気を上げよう", "団体人気を下げない", "スカウトでレスラー獲得", "入団交渉について", "入団交渉と友好度", "武者修行について", "武者修行の隠れた効果", "設備拡張について", "グッズ製作について", "放送契約", "スポンサー契約", "関節・体調", "レスラーの怪我", "レスラーの解雇", "信頼度について", "給与と信頼度" },
		{ "Hold Events!", "Booking a Match Card", "Running a Tournament", "Choosing a Venue", "Setting Ticket Prices", "Increasing Viewership", "Interact with Other Promotions!", "Relations with Other Promotions", "Partnering with Another Promotion", "Cross-Promotion Events", "Wrestler Popularity", "Raise Your Popularity!", "Maintain Your Popularity", "Scouting Talent", "Contract Negotiations", "Contract Negotiations & Goodwill", "About Training Expeditions", "The Hidden Effect of Expeditions", "Renovating the Training Center", "Making Merchandise", "Broadcast Contracts", "Sponsorship Contracts", "Joints & Physical Condition", "Wrestler Injury", "Firing Wrestlers", "The Value of Trust", "Salary & Trust" },
	};

	/// <summary>
	/// Four merchandise states: N/A, Available, Sold out, Unsellable.
	/// </summary>
	public static readonly string[,] Goods_State = new string[2,4]
	{
		{ "未製作", "販売中", "在庫切れ", "販売不可" },
		{ "N/A", "Available", "Sold out", "Unsellable" },
	};

	public static readonly string[] Broadcast_Area = new string[]
	{
		"放送エリア",
		"Area"
	};

	public static readonly string[] Broadcast_Price = new string[]
	{
		"放映権料（月次）",
		"Revenue (Monthly)"
	};

	public static readonly string[] Broadcast_Periode = new string[]
	{
		"契約期間",
		"Term"
	};

	/// <summary>
	/// Five broadcast coverage levels, from none up to satellite.
	/// </summary>
	public static string[,] Broadcast_Area_Name = new string[2,5] {
		{ "無し", "地域", "地方", "全国", "衛星" },
		{ "N/A", "Local", "Regional", "National", "Satellite" },
	};

	/// <summary>
	/// Broadcast contract conditions. The circled one (①) is a literal marker that string.Format
	/// leaves alone, so the value has to be put in by replacing that character.
	/// </summary>
	public static readonly string[,] Broadcast_ContractText = new string[2,5] {
		{ "特に無し", "契約期間中は毎月興行を実施する", "契約期間中はレスラーを①人以上解雇しない", "契約期間中は観客動員数を①人以上にする", "契約期間中は平均観客満足度を①%以上にする" },
		{ "None", "Must perform an event every month", "Must not dismiss  ① or more wrestlers", "Must maintain an audience turnout of ① people or more", "Average match evaluation must be ①% or more" }
	};

	public static readonly string[] Sponsor_SumMonth = new string[]
	{
		"合計スポンサー料（月次）",
		"Total Sponsor Fee (Monthly)"
	};

	public static readonly string[] Sponsor_Month = new string[]
	{
		"スポンサー料（月次）",
		"Sponsor Fee (Monthly)"
	};

	public static readonly string[] Contract_Bonus = new string[]
	{
		"契約特典",
		"Benefits"
	};

	public static readonly string[] Contract_Term = new string[]
	{
		"契約条件",
		"Conditions"
	};

	public static readonly string[] Contract_Year = new string[]
	{
		"契約年数",
		"Length"
	};

	public static readonly string[] Sponsor_Remaining = new string[]
	{
		"残り",
		"Remaining"
	};

	public static readonly string[] Sponsor_Introduction = new string[]
	{
		"社長！\n我が団体にもスポンサー契約の話が来ています。スポンサー契約する会社の決定をお願いします！",
		"Boss, we're living the dream! \nSomeone wants to offer us a sponsorship. \nWho are you gonna go with?"
	};

	public static readonly string[] Sponsor_Introduction2 = new string[]
	{
		"年度が変わりましたので\n本年度のスポンサー契約を決定して下さい。",
		"Please decide the sponsor contract for the new fiscal year."
	};

	public static readonly string[] Sponsor_Orver_Select = new string[]
	{
		"契約可能スポンサーが上限に達しています。\n他の契約を取り消してから選択して下さい。",
		"We've hit our limit for sponsorship contracts. \nYou gotta cancel a current contract before signing a new one."
	};

	public static readonly string[] Sponsor_Dialog_Check = new string[]
	{
		"スポンサーの選択が完了しました。\n最後に本年度のスポンサー契約の内容を確認して下さい。",
		"OK, that settles it.\nLet's review the contracts just to be safe."
	};

	public static readonly string[] Sponsor_Contract_Revocation = new string[]
	{
		"契約が継続しているスポンサーです。\n契約中の取り消しは禁止されています。",
		"This contract is still ongoing.\nBack out, and we've got a lawsuit on our hands!"
	};

	/// <summary>
	/// Sponsor conditions using the same ① marker as Broadcast_ContractText.
	/// </summary>
	public static readonly string[,] Sponsor_ContractText = new string[2,4]{
		{ "特に無し", "契約期間中は興行でデスマッチの試合禁止", "契約期間中は①が所属していること", "契約期間中は平均観客満足度を①%以上にする" },
		{ "None", "May not hold a deathmatch", "① must be signed to the promotion", "Average match evaluation must be ①% or more" }
	};

	/// <summary>
	/// Column 1 uses both markers, ② for the merchandise name and ① for the percentage. In column
	/// 4, ① is completed by a word rather than a number, and Sponsor_Bonus_Decrease holds such
	/// words.
	/// </summary>
	public static readonly string[,] Sponsor_BonusText = new string[2,5]
	{
		{ "特に無し", "グッズ「②」の製作費用が①％カットされる", "施設の拡張費用が①％カットされる", "武者修行の費用が①％カットされる", "レスラーの故障確率が①する" },
		{ "None", "The production cost of \"②\" is cut by ①％", "Cost of renovating training center cut by ①％", "Cost of training expedition cut by ①％", "Probability of wrestler being injured is ①" }
	};

	/// <summary>
	/// Two strength words, a slight decrease and a decrease.
	/// </summary>
	public static string[,] Sponsor_Bonus_Decrease = new string[2,2]
	{
		{ "少し減少", "減少" },
		{ "slightly decreased", "decreased" }
	};

	/// <summary>
	/// In column 0, ① is the merchandise name; in column 1, ① is the cost.
	/// </summary>
	public static readonly string[,] Goods_Create_Dialog = new string[2,2]
	{
		{ "①の製作個数を決定して下さい。\n製作個数が多い場合は割安となります。", "費用は①となります。\n製作を開始しても問題無いでしょうか？" },
		{ "Decide how many ① to make.\nIncrease lot size to lower cost per unit.", "Cost: ①.\nProceed with production?" },
	};

	public static readonly string[,] Goods_Menu_Param = new string[2,6]
	{
		{ "状態", "グッズ名", "販売価格", "在庫数", "経過月", "行動" },
		{ "Status", "Name", "Price", "Stock", "Product Age", "Action" },
	};

	public static readonly string[] Goods_Create = new string[]
	{
		"製作",
		"Produce"
	};

	public static readonly string[] Goods_Delete = new string[]
	{
		"破棄",
		"Dispose of"
	};

	public static readonly string[] Goods_NewSale = new string[]
	{
		"新発売",
		"New Release"
	};

	public static readonly string[] Goods_SaleState = new string[]
	{
		"販売状況",
		"Sales"
	};

	/// <summary>
	/// Column 0 is empty in both rows, so state 0 shows no summary. Columns 2 and 4 hold the same
	/// text.
	/// </summary>
	public static readonly string[,] Goods_SaleStateSummary = new string[2,8]
	{
		{ string.Empty, "新しいグッズを製作しました。\n今月の収支が楽しみですね。", "売上は好調のようですね。\nこのまま持続してくれることを祈りましょう。", "売上はイマイチのようです。\n市場のニーズに合って居なかったのでしょうか…。", "売上は好調のようですね。\nこのまま持続してくれることを祈りましょう。", "売上はイマイチのようです。\n販売してから時間がたって魅力を失ってしまったようですね。", "在庫が無くなっています。\n是非もう一度作製してみてはいかがでしょうか？", "現在は販売不可の状態です。\n在庫は破棄するしか無いようですね。" },
		{ string.Empty, "We produced new merch.\nThis should boost our income this month.", "These things are flying off the shelves!\nI hope the trend continues.", "Sales aren't so hot, boss.\nWe may ahave misread he market...", "These things are flying off the shelves!\nI hope the trend continues.", "Sales aren't so hot, boss.\nThis stuff may be past its shelf life...", "We're all sold out.\nMake more while it's a hot commodity!", "We can't sell this, boss.\nWe'll have to dispose of our inventory." },
	};

	public static readonly string[] Goods_Bonus = new string[]
	{
		"スポンサー特典",
		"Sponsor Benefits",
	};

	/// <summary>
	/// ① is the discount percentage, followed by a full-width percent sign.
	/// </summary>
	public static readonly string[] Goods_BonusSummary = new string[]
	{
		"費用①％OFF中",
		"Cost ①％ OFF",
	};

	/// <summary>
	/// The Japanese row has ① before ②, while the English row has ② before ①. The markers must
	/// therefore be replaced by character rather than by position; ① is the item and ② the stock
	/// count.
	/// </summary>
	public static readonly string[] Goods_DeleteDialog = new string[]
	{
		"①の在庫②\nを破棄しますがよろしいでしょうか？\n\n※破棄した在庫は消滅します。",
		"Dispose of ② units of ①?\n\n*Inventory can not be recovered."
	};

	/// <summary>
	/// Hints in MainMenu_ButtonLabel column order.
	/// </summary>
	public static readonly string[,] MainMenu_Guide_Main = new string[2,7]
	{
		{ "行動を終了し翌月に移ります。興行設定をしている場合は興行を行います。", "会場や試合形式の設定、マッチメイクなどを行います。", "施設拡張やグッズ製作、その他契約状況の確認などを行います。", "レスラーの発掘や入退団、武者修行を行います。また団体の提携もこちらです。", "団体やレスラー、ベルト保持者やランキングを確認できます。アドバイスも見られます。", "ゲームデータをセーブします。", "ファイヤープロモーターを終了します。" },
		{ "Close out this month and hold any events you've booked.", "Select venue, match style and fight card.", "Manage training center, produce merchandise, and review contracts.", "Scout, hire, fire and train wrestlers. Also manage relationship with other promotions.", "Review teams, wrestlers, title holders and rankings. Also ask for advice.", "Save game data.", "Exit Fire Promoter Mode." },
	};

	/// <summary>
	/// Columns 0 to 4 follow MainMenu_Event1 columns 0 to 4, and columns 5 and 6 follow
	/// MainMenu_Event2. Columns 7 to 13 describe rule and ring types. Column 14 covers
	/// MainMenu_Event1's Confirm Event, which is column 5 of that table.
	/// </summary>
	public static readonly string[,] MainMenu_Guide_Event = new string[2,15]
	{
		{ "今月に開催する興行内容を設定します。興行は団体運営の基本となりますので、必ず毎月行うようにしましょう。", "他団体のレスラーに自興行への参戦を依頼します。他団体のレスラーが興行に参加することで注目を集めて興行を成功させやすくなる他、団体との友好度向上も期待出来ます。", "所属レスラーを無償で他団体に貸し出します。交流を行うことで団体間の友好度がアップして参戦依頼などが成功しやすくなります。", "人気が同ランクの団体にシングル戦5試合の対抗戦を行えるよう交渉します。依頼先団体のスタイルでの試合となります。ひと月に一度しか実行できません。", "メインコマンド画面へ戻ります。", "通常の興行形式での開催です。最大で１０試合までの対戦カードを設定して興行を行うことができます。対戦カード数が多い方が観客が盛り上がります。", "トーナメント形式で興行を行います。トーナメントは注目度が高く観客動員数が向上しますが、参加レスラーへの負担が大きくなるデメリットを合わせ持ちます。", "一般的なプロレスのルール、ノーマルなリングで試合を行います。ルールはカスタマイズできます。", "リングの四方を高い金網が囲んだ中で試合を行います。先にそこから脱出した方が勝利というルールでも遊べます。", "リングの四方を触れると爆発する有刺鉄線で囲んで試合をします。スリリングでショーマンシップにあふれた試合形式です。", "場外に爆弾を設置して試合を行います。当然のことながら、レスラーが場外に落ちると大ダメージを負います。", "総合格闘技とプロレスを両立したルールを用いて試合を行います。", "総合格闘技で用いられる１２角形の金網で囲まれた中で試合を行います。試合の決着方法はギブアップのみです。", "攻撃手段は打撃のみという、主に立ち技格闘技で使用されるルールで試合を行います。", "設定した今月の興行内容を確認します。決定後は内容を編集することはできません。" },
		{ "Book this month's event. A promotion lives and dies by the content of its events, so run one monthly.", "Invite wrestlers from another promotion to perform in your event. This will build buzz about the event and built goodwill with the other promotion.", "Loan one of your wrestlers to another promotion, no strings attached. This will improve goodwill and make future negotiations easier.", "Challenge another promotion of similar popularity/rank to a 5-match event. Fight style determined by rival.", "Return to top menu.", "Hold a standard event of up to 10 matches. The more matches, the more excited the audience.", "Hold a tournament for a championship title. A tournament will have a high turnout, but is a huge physical strain on your wrestlers.", "Fight with standard pro wrestling rules in a standard ring. Customize the rules of the match.", "Fight enclosed in a metal cage. Escaping the cage can be set as a victory condition.", "Fight in a ring surrounded by barbed wire that explodes in impact. This high-octane match type tests a wrestler's skill and showmanship.", "Fight in a ring with landmines planted on the outside. Throw the opponent out of the ring for massive damage.", "Fight with a fusion of pro wrestling and mixed martial arts rules.", "Fight in a steel dodecagon commonly used in MMA matches. Win via submission or knock out.", "Fight in a match that only allows the use of striking attacks, similar to boxing or stand-up fighting.", "You can check the contents of the event to be held this month. After making the decision, you can not edit the contents." }
	};

	/// <summary>
	/// Columns 0 to 4 follow MainMenu_Manage. Columns 5 and 6 cover repair and expansion, 7 and 9
	/// return to the management menu, and 8 covers making or disposing of merchandise.
	/// </summary>
	public static readonly string[,] MainMenu_Guide_Manage = new string[2,10]
	{
		{ "設備の拡張／修繕を行うことができます。設備にはLVがあり、高くなるとパラメータアップなどの効果が大きくなります。また、各設備は時間が経過することで老朽化してしまい本来の効果が発揮出来なくなりますので注意して下さい。", "グッズを製作し興行で販売することで収入を得ます。製作したグッズは在庫となりその数以上に販売することはできません。また、製作してから期間が経過するとグッズの魅力が低くなってしまいますので注意してください。", "スポンサー契約を行っている場合、その内容を確認することができます。", "放送契約を行っている場合、その内容を確認することができます。", "メインコマンド画面へ戻ります。", "設備の状態を「良好」まで回復させることができます。LVには変化が生じません。", "設備を拡張してLVを１つアップさせます。また、状態は「良好」となります。", "運営メニューに戻ります。", "選択したグッズの製作／破棄を行います。製作する際には製作個数を選択します。また、在庫が残っている場合などは破棄しないと新しいグッズを製作することができません。", "運営メニューに戻ります。" },
		{ "Expand and improve training facility. Higher level amenities give higher stat boosts. Don't skimp on the upkeep or your gym will turn into a junk heap! ", "Produce merchandise as another form of revenue. Be careful not to keep too much stock on hand, as fans will lose interest in old merch.", "Check details of sponsorship contract.", "Check details of broadcast contract.", "Return to top menu.", "Restore condition of amenities to \"Good.\" Does not raise the level.", "Improve amenities by one level and restore condition to \"Good.\"", "Return to Management menu.", "Produce/discard selected merchandise. You can't produce extra stock until you discard the current stock.", "Return to Management menu." }
	};

	/// <summary>
	/// Columns 0 to 6 follow MainMenu_Talent, and the later columns cover the scouting, negotiation
	/// and expedition sub-screens. Column 4 contains {0}, a cost, so it must go through
	/// string.Format before it is shown.
	/// </summary>
	public static readonly string[,] MainMenu_Guide_Talent = new string[2,23]
	{
		{ "レスラーとして活躍出来る人材を発掘します。団体のレスラーが多くなれば様々な運営を展開できるようになります。", "他団体のレスラーに対して、自団体へ入団してくれるよう交渉します。ひと月に一度しか実行できません。", "レスラーの所属する軍団を作成し、移籍させる事ができます。", "他団体と提携して、交流しやすい関係を築きます。提携を結ぶと参戦依頼の成功率が高くなったり、交渉料が安く済む効果が期待出来ます。", "所属レスラーを武者修行の旅へ出します。レスラーの武者修行先の人気を高めたり現地のレスラーや団体と交流を深めますが、怪我や消息不明となるリスクがあります。{0}消費します。", "所属レスラーの報酬を増額したり、解雇など待遇を見直すことができます。待遇の変更はレスラーの信頼度に大きく影響します。", "メインコマンド画面へ戻ります。", "スカウトや依頼内容を設定してください。スカウトによって得意なスタイルや得意な地域が異なります。期間が長い方が成功の確率が高くなります。", "発掘するレスラーのスタイルを選択してください。スカウトによって得意なスタイルがことなります。", "発掘するレスラーの地域を選択してください。スカウトによって得意な地域がことなります。", "発掘する期間を選択してください。期間が長い方が成功の確率が高くなります。", "現在スカウトはレスラー発掘を行っています。", "スカウトを依頼する場合は「依頼する」を選んでください。", "設定した内容を破棄して一つ前の画面に戻ります。", "設定した内容でスカウトにレスラー発掘を依頼します。", "入団交渉を行うレスラーを選択してください。所属団体への信頼度が高い、団体人気に差がある、または人気レスラーの場合は交渉が難しくなります。", "提携を交渉する団体を選んでください。団体友好度が低かったり、団体人気の差が大きい場合には失敗の可能性が高くなります。", "武者修行を行うレスラーを選択してください。武者修行中は興行などを行う事ができなくなります。", "武者修行に向かう地域を選んでください。その地域の人気アップが期待できます。", "武者修行の期間を選んでください。長い方がより効果が高くなります。", "一つ前の画面に戻ります。", "武者修行の内容設定を決定します。", "待遇を変更したいレスラーを選択してください。"},
		{ "Dig up future wrestling talent. The deeper your talent pool, the wider your promotion can expand.", "Negotiate with talent to join your promotion. This can only be done once per month.", "Create and assign wrestlers to a team.", "We will partner with other promotions and build relationships that are easy to exchange. If you tie up, you can expect the success rate of participation warranty will be high, or the negotiation fee will be cheaper.", "Send wrestler on a training expedition abroad. Increases popularity and goodwill in target territory, but risks wrestler injury or them going AWOL. Cost: {0}.", "Change wrestler salary or fire talent. This will greatly impact your rosters trust in you.", "Return to top menu.", "Select talent scout and conditions. Some scouts are better suited for certain fight styles and territories. You're more likely to find good talent on a long assignment.", "Select fight style of wrestler to scout. Some talent scouts are better suited for certain fight styles.", "Select territory of wrestler to scout. Some talent scouts are better suited for certain fight styles.", "Select length of scouting assignment. The longer the assignment, the more likely to find good talent.", "You already have a scout looking for new talent.", "Select [Make Offer] to confirm scouting assignment.", "Discard settings and return to previous menu.", "Scout will be sent on assignment with the current conditions.", "Select wrestler to negotiate with. It's difficult to scout wrestlers who trust their current promotion, are popular or belong to a popular promotion.", "Select promotion to partner with. May not succeed if you lack goodwill or popularity.", "Select wrestler to send on a training expedition. They won't be able to perform in your events until they return.", "Select territory for training expedition. This will increase your local popularity.", "Select length of training expedition. The longer, the more effective.", "Return to previous menu.", "Confirm conditions of training expedition.", "Select wrestler to negotiate a contract change with." },
	};

	/// <summary>
	/// Hints in MainMenu_Records column order.
	/// </summary>
	public static readonly string[,] MainMenu_Guide_Records = new string[2,7]
	{
		{ "各団体の情報が確認できます。自団体の団体スタイルの変更も行うことができます。", "各団体に所属しているレスラーやフリーとして活躍しているレスラーの情報が確認できます。", "各タイトル（ベルト）の保持状態が確認できます。より多くのベルトを保持している団体は力のある団体として認められます。", "団体ランキング画面に移行します。ランキングでは前年度ランキング時の各団体の内容について確認を行うことができます。", "現在のプレイ状況に合わせたアドバイスを確認出来ます。", "運営に関するアドバイスを項目別で確認できます。運営で分からないことがあったら覗いてみましょう。", "メインコマンド画面へ戻ります。" },
		{ "Review promotion statistics. You can also change your promotion's fight style.", "Check details of signed and freelance wrestlers.", "Review status of title belts. Promotions with more belts have more influence.", "Review promotion rankings as they stood in the previous fiscal year.", "Ask for advice based on the current state of your promotion.", "Ask for general advice in a number of categories.", "Return to top menu." },
	};

	/// <summary>
	/// Columns 0 to 4 follow MainMenu_Stable. Columns 5 onward cover the fields and buttons of the
	/// stable editor, ending with disbanding.
	/// </summary>
	public static readonly string[,] MainMenu_Guide_Stable = new string[2,12]
	{
		{ "新しい軍団を作ります。無所属のレスラーが1人もいない場合は作成できません。", "すでに存在している軍団の名前や属性（ベビーフェイス／ニュートラル／ヒール）を編集します。軍団の解散もこちらで行えます。", "軍団の並び順を変えられます。", "所属レスラーを他の軍団に移籍させたり、無所属に移動できます。", "人事メニューへ戻ります。", "軍団の短縮名称です。", "軍団の正式名称です。", "軍団には属性の設定が必要となります。ベビーフェイス／ニュートラル／ヒールの３種類あります。", "軍団に所属するレスラーを選んでください。", "一つ前の画面に戻ります。", "選択したレスラーを軍団に所属させることを決定します。", "選択している軍団を解散します。所属レスラーは無所属となります。" },
		{ "Create a new stable. Need at least one wrestler not currently assigned to a stable.", "Edit stable's name and alignment (Baby Face/Neutral/Heel) or delete stable.", "Rearrange stable order.", "Move belonging wrestlers to other corps or move to independent.", "Return to Human Resources menu.", "Stable short name.", "Stable long name.", "Set stable alignment. Choose either Babyface, Neutral, or Heel.", "Select wrestler to assign to stable.", "Return to previous menu.", "Assign selected wrestler to stable.", "Disband selected stables. Wrestlers will be reassigned to \"No Affiliation.\"" }
	};

	public static readonly string[] MainMenu_Guide_Records_StyleChange = new string[]
	{
		"自団体の団体スタイルはいつでも変更が可能です。興行時に観客が求める試合スタイルなどに影響があります。",
		"You can change style of your promotion at any time. It affects the style of the match that the audience wants at the show.",
	};

	/// <summary>
	/// Columns 0 to 6 are event-result remarks from best to worst, and column 7 describes the
	/// result screen itself.
	/// </summary>
	public static readonly string[,] MatchResultMessage = new string[2,8]
	{
		{ "超満員でしたね。\n観客も大満足の様子で我が団体の人気に拍車が掛ること間違いなしです！", "完璧な興行でしたね。\nもっと大きな会場でも大丈夫だと思います！", "興行は成功しましたが、満足度が低かったですね。\n次回の興行が少し心配ですね…", "興行は何とか成功しましたが、空席が目立ちました。\n会場の規模を見直した方が良いかもしれませんね。", "観客はそれなりに入りましたが試合に対して不満が大きかったようです。\nレスラーと試合の形式などミスマッチがあったのではないでしょうか…。", "空席がかなり出てしまいましたね。\n会場規模やチケット料の見直しが急務だと思います。", "完全に失敗でしたね…。\nまずは小さな規模から堅実に興行をやり直しましょう。", "今月の興行結果です。興行の成否も合わせて発表されます。結果は「大成功」「成功」「失敗」の３つが用意されています。" },
		{ "It was a full house. \nThe audience loved the show! \nThis'll boost our popularity for sure!", "Congrats on running a flawless show. \nWe're ready to book a bigger venue!", "Tonight was a success, but the fans weren't satisfied. \nI'm worried about our next event...", "We pulled it off tonight but the empty bleachers stood out. \nWe may want to consider a smaller venue.", "Attendance was OK but the fans were unhappy.\nThe match style didn't fit the fight style of our wrestlers...", "The seats were barren tonight. \nBoss, reconsider the venue size and ticket prices!", "What a disaster...   \nLet's start over with a small venue.", "The month's event can either be a huge success, successs or failure." },
	};

	/// <summary>
	/// A single-column table, read as [language, 0].
	/// </summary>
	public static readonly string[,] OtherPromotionThinkMessage = new string[2,1]
	{
		{ "他団体が興行を行っています。他団体の興行で発生したベルト移譲なども合わせて確認できます。" },
		{ "Check on what other promotions are up to and see if any belts have changed hands." },
	};

	/// <summary>
	/// Four balance-screen hints: monthly summary, income detail, expenditure detail and yearly
	/// summary.
	/// </summary>
	public static readonly string[,] ResultMonthlyBalanceMessage = new string[2,4]
	{
		{ "今月の我が団体の収支報告です。詳細情報では細かい収支を確認することができます。", "収入の詳細です。", "支出の詳細です。", "本年度の我が団体の収支報告です。詳細情報では細かい収支を確認することができます。" },
		{ "Check your monthly balance and see where you are making money or losing money.", "Income breakdown.", "Expenditure breakdown.", "Detailed financial report for this fiscal year." },
	};
	/// <summary>
	/// Three status lines: an event report, a call for a management decision, and the progress
	/// display.
	/// </summary>
	public static readonly string[,] EventGuideMessage = new string[2,3]
	{
		{ "団体運営を通して発生する様々な出来事が報告されています。", "運営の方針の決定を行ってください。", "ファイヤープロモーターの進行演出中。" },
		{ "Report of notable things that happened to the company.", "Decide what direction to take the company.", "Fire Promoter! Keep your passion burning!" },
	};

	/// <summary>
	/// Five tournament match types from singles to mixed tag. Unlike most labels here, the English
	/// entries are lowercase.
	/// </summary>
	public static readonly string[,] TournamentTagType = new string[2, 5]
	{
		{ "シングル", "タッグ", "６人タッグ", "８人タッグ", "混合" },
		{ "singles", "tag team", "6-man tag team", "8-man tag team", "mixed tag team" },
	};
}
