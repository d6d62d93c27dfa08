/// <summary>
/// Holds the game's user-facing text as public static tables. Most tables take the language as
/// their first index, with the Japanese text at position 0 and the English text at position 1; a
/// few lead with another index or have no language dimension at all. Three lookup methods read
/// SaveData.inst.optionSettings.language on every call and cast it to int, so a language change
/// shows on the next lookup with nothing cached. GetButtonLabel and GetButtonDescription map a
/// match-setting kind through parallel switches to a MatchSettingButton_ or MatchSettingDesc_
/// array. GetInfohDescription maps an IFH_VAL to a row and column of one InfohText_ table by
/// subtracting its range start, and any kind that matches nothing yields string.Empty.
/// </summary>
public class StringData
{
	/// <summary>
	/// Empty constructor. Every member in the class is static, so the lookups and tables work
	/// without ever creating an instance.
	/// </summary>
	public StringData ()
	{
	}

	//--------------------
	//Utilityメソッド
	//--------------------
	//メニューのBUTTON　LABELとDESCRIPTONデータを返す
	public static string GetButtonLabel( GlobalParam.CFG_VAL kind )
	{
		//言語コードを取得
		int languageCode = (int)SaveData.inst.optionSettings.language;

		// Each case returns the element at languageCode of a two-element array, so only 0
		// (Japanese) and 1 (English) are valid. Any other integer makes the array access throw
		// IndexOutOfRangeException rather than falling to default. The language is read before the
		// switch, so even the default branch depends on SaveData.inst being ready.
		switch( kind )
		{
			// The TagType kind reads MatchSettingButton_MatchRules, so its label speaks of match
			// rules rather than tag type: language 0 gives "試合形式" and language 1 gives "Match
			// Rules". The enum name and the table name differ, and only this switch ties the two
			// together.
			case GlobalParam.CFG_VAL.TagType:			//試合形式
				return MatchSettingButton_MatchRules[ languageCode ];

			// SETTLE1 falls through to SETTLE2's return, so both win-condition rows get the
			// identical label, "決着方法" or "Win Condition". A caller cannot tell the two rows apart
			// by their text.
			case GlobalParam.CFG_VAL.SETTLE1:			//決着方法１
			case GlobalParam.CFG_VAL.SETTLE2:			//決着方法２
				return MatchSettingButton_WinCondition[ languageCode ];

			// TIME reads MatchSettingButton_MatchTime. With language 1 this returns "Time", and
			// with language 0 it returns "試合時間".
			case GlobalParam.CFG_VAL.TIME:				//試合時間
				return MatchSettingButton_MatchTime[ languageCode ];

			// MATCH_COUNT reads MatchSettingButton_MatchNum, which is "試合本数" or "Matches". The
			// matching description offers a single fall or best of three.
			case GlobalParam.CFG_VAL.MATCH_COUNT:		//試合本数
				return MatchSettingButton_MatchNum[ languageCode ];

			// OVER_THE_TOPROPE returns "オーバー・ザ・トップロープ" or "Over-Top Rope". This is the same
			// wording OtherFinishMoveName uses for the top-rope result entries.
			case GlobalParam.CFG_VAL.OVER_THE_TOPROPE:	//オーバーザトップロープ
				return MatchSettingButton_OverTopRope[ languageCode ];

			// CHK_ROPE reads MatchSettingButton_RopeCheck. The English label is shortened to
			// "Rope", while the Japanese keeps the full "ロープチェック".
			case GlobalParam.CFG_VAL.CHK_ROPE:			//ロープチェック
				return MatchSettingButton_RopeCheck[ languageCode ];

			// CHK_ELIMINAION is spelled as the enum declares it. It maps to
			// MatchSettingButton_Elimination, which is "イリミネーション" or "Elimination".
			case GlobalParam.CFG_VAL.CHK_ELIMINAION:	//イリミネーション
				return MatchSettingButton_Elimination[ languageCode ];

			// CHK_LUMBER_JACK reads MatchSettingButton_Lumberjack. The English entry is cut to
			// "Lumber", while the Japanese keeps "ランバージャック".
			case GlobalParam.CFG_VAL.CHK_LUMBER_JACK:	//ランバージャック
				return MatchSettingButton_Lumberjack[ languageCode ];

			// CHK_TORNADO maps to MatchSettingButton_Tornado, which is "トルネードバトル" or "Tornado".
			case GlobalParam.CFG_VAL.CHK_TORNADO:		//トルネードバトル
				return MatchSettingButton_Tornado[ languageCode ];

			// CHK_CUT_PLAY maps to MatchSettingButton_CutPlay, which is "カットプレイ" or "Cut Play".
			case GlobalParam.CFG_VAL.CHK_CUT_PLAY:		//カットプレイ
				return MatchSettingButton_CutPlay[ languageCode ];

			// The enum member is named for foul play, but the table read is
			// MatchSettingButton_FoulCount, giving "反則カウント" or "DQ Count". Renaming either side
			// needs this case updated by hand.
			case GlobalParam.CFG_VAL.CHK_FOUL_PLAY:		//反則カウント
				return MatchSettingButton_FoulCount[ languageCode ];

			// CHK_RINGOUT_COUNT reads MatchSettingButton_OutOfRingCount. The English label is just
			// "Outside", while the Japanese is "場外カウント".
			case GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT:	//場外カウント
				return MatchSettingButton_OutOfRingCount[ languageCode ];

			// COM_LEVEL returns the full-width "ＣＯＭレベル" in Japanese but "CPU Level" in English.
			// The two rows are picked only by languageCode.
			case GlobalParam.CFG_VAL.COM_LEVEL:	//ComLevel
				return MatchSettingButton_COMLevel[ languageCode ];

			// GAME_SPEED maps to MatchSettingButton_GameSpeed, which is "ゲームスピード" or the shorter
			// "Speed".
			case GlobalParam.CFG_VAL.GAME_SPEED:	//ゲームスピード
				return MatchSettingButton_GameSpeed[ languageCode ];

			// CRITICAL_LEVEL reads MatchSettingButton_CriticalRate, which is "クリティカル確率" or
			// "Critical". The level-versus-rate naming difference is bridged only here.
			case GlobalParam.CFG_VAL.CRITICAL_LEVEL:	//クリティカル確率
				return MatchSettingButton_CriticalRate[ languageCode ];
				
			// DEADLY_WEAPON reads MatchSettingButton_WeaponNum, which is "設置凶器数" or "Weapons". The
			// matching description allows 0 to 8 weapons.
			case GlobalParam.CFG_VAL.DEADLY_WEAPON:		//設置凶器数
				return MatchSettingButton_WeaponNum[ languageCode ];

			// EXPLOSION_TIME maps to MatchSettingButton_ExplosionTime, which is "爆破時間" or
			// "Explosion Countdown".
			case GlobalParam.CFG_VAL.EXPLOSION_TIME:	//爆破時間
				return MatchSettingButton_ExplosionTime[ languageCode ];

			// ROUND_COUNT maps to MatchSettingButton_Rounds, which is "ラウンド数" or "Rounds".
			case GlobalParam.CFG_VAL.ROUND_COUNT:		//ラウンド数
				return MatchSettingButton_Rounds[ languageCode ];

			// TKO_COUNT returns "TKO" for both languages. The Japanese row holds plain ASCII text
			// even though the case comment uses full-width letters.
			case GlobalParam.CFG_VAL.TKO_COUNT:			//ＴＫＯ
				return MatchSettingButton_TKO[ languageCode ];

			// CORNER_OPTION reads MatchSettingButton_CornerWeapon, which is "コーナーオプション" or "Corner
			// Options".
			case GlobalParam.CFG_VAL.CORNER_OPTION:		//コーナーオプション
				return MatchSettingButton_CornerWeapon[ languageCode ];

			// CHK_COM_SKIP returns "ＣＯＭスキップ" or "COM Skip". The English here keeps "COM" while the
			// COM_LEVEL label above says "CPU".
			case GlobalParam.CFG_VAL.CHK_COM_SKIP:		//コムスキップ
				return MatchSettingButton_COMSkip[ languageCode ];

			// POINT_TYPE maps to MatchSettingButton_PointType, which is "ポイントタイプ" or "Point Type".
			case GlobalParam.CFG_VAL.POINT_TYPE:		//ポイントタイプ
				return MatchSettingButton_PointType[ languageCode ];

			// BLOCK_COUNT reads MatchSettingButton_LeagueBlockNum. The Japanese says "ブロック数" while
			// the English says "Brackets".
			case GlobalParam.CFG_VAL.BLOCK_COUNT:		//ブロック数
				return MatchSettingButton_LeagueBlockNum[ languageCode ];

			// TOURNAMENT_FINAL_MATCH_NUM reads MatchSettingButton_LeagueFinalists, which is
			// "決勝トーナメント進出者数" or "Finalists". The Japanese label is much longer than the English
			// one.
			case GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM:		//決勝トーナメント進出人数
				return MatchSettingButton_LeagueFinalists[ languageCode ];
			
			// BGM_BATTLE maps to MatchSettingButton_MatchBGM, which is "試合中ＢＧＭ" or "Match BGM".
			case GlobalParam.CFG_VAL.BGM_BATTLE:		//試合中ＢＧＭ
				return MatchSettingButton_MatchBGM[ languageCode ];

			// ENTRANCE_MODE reads MatchSettingButton_EntranceScene, which is "入場パターン" or "Entrance
			// Style".
			case GlobalParam.CFG_VAL.ENTRANCE_MODE:		//入場パターン
				return MatchSettingButton_EntranceScene[ languageCode ];

			// STYLE maps to MatchSettingButton_MatchStyle, which is "試合スタイル" or "Match Style".
			case GlobalParam.CFG_VAL.STYLE:		//試合スタイル
				return MatchSettingButton_MatchStyle[ languageCode ];
				
			// NotVal is the kind used for the menu's return entry. It reads
			// MatchSettingButton_Exit, whose text ("戻る" or "Return") matches ReturnButton.
			case GlobalParam.CFG_VAL.NotVal:			//戻る
				return MatchSettingButton_Exit[ languageCode ];
				
			// IntrutionRate sits after NotVal, but case order has no effect because each label is
			// a distinct constant. It returns "乱入発生率" or "Run-ins".
			case GlobalParam.CFG_VAL.IntrutionRate:		//乱入率
				return MatchSettingButton_IntrutionRate[ languageCode ];

			// Any CFG_VAL without a case here, including an integer cast to CFG_VAL that names no
			// member, gets string.Empty instead of an exception. A new setting kind therefore
			// shows a blank label until it gets a case and a MatchSettingButton_ array.
			default:
				return string.Empty;
		}
	}

	//試合設定ボタンの説明文を返す
	public static string GetButtonDescription( GlobalParam.CFG_VAL kind )
	{
		//言語コードを取得
		int languageCode = (int)SaveData.inst.optionSettings.language;

		//決定したデータから説明文の文章を取得
		switch ( kind )
		{
			// This switch mirrors GetButtonLabel case for case, reading the MatchSettingDesc_
			// array that pairs with each button. Adding a kind to one method without the other
			// leaves a label with no help text, or help text with no label. This entry lists the
			// match formats and notes that Battle Royal is always Single.
			case GlobalParam.CFG_VAL.TagType:			//試合形式
				return MatchSettingDesc_MatchRules[ languageCode ];

			// SETTLE1 and SETTLE2 share one description, just as they share one label. The text
			// lists 3 count, 2 count, fall only and give up, plus escape in the cage deathmatch.
			case GlobalParam.CFG_VAL.SETTLE1:			//決着方法１
			case GlobalParam.CFG_VAL.SETTLE2:			//決着方法２
				return MatchSettingDesc_WinCondition[ languageCode ];

			// The description lists 3, 5, 10, 15, 20, 30, 45 and 60 minutes or unlimited. Only the
			// Japanese row adds the advice that a match not finished in time is a draw.
			case GlobalParam.CFG_VAL.TIME:				//試合時間
				return MatchSettingDesc_MatchTime[ languageCode ];

			// MatchSettingDesc_MatchNum describes a choice between a single fall and best of
			// three.
			case GlobalParam.CFG_VAL.MATCH_COUNT:		//試合本数
				return MatchSettingDesc_MatchNum[ languageCode ];

			// MatchSettingDesc_OverTopRope explains that throwing an opponent over the top rope
			// wins. The Japanese text frames it as an ON/OFF switch.
			case GlobalParam.CFG_VAL.OVER_THE_TOPROPE:	//オーバーザトップロープ
				return MatchSettingDesc_OverTopRope[ languageCode ];

			// The rope-check description says pins and holds are broken at the ropes when ON. The
			// Japanese row adds that play simply continues when OFF.
			case GlobalParam.CFG_VAL.CHK_ROPE:			//ロープチェック
				return MatchSettingDesc_RopeCheck[ languageCode ];

			// The Japanese description states that elimination cannot be turned ON in a singles
			// match. The text only states this rule; it is not checked here.
			case GlobalParam.CFG_VAL.CHK_ELIMINAION:	//イリミネーション
				return MatchSettingDesc_Elimination[ languageCode ];

			// The Lumberjack description says out-of-ring counting turns OFF automatically when it
			// is ON. That coupling is described in the text, not enforced by this method.
			case GlobalParam.CFG_VAL.CHK_LUMBER_JACK:	//ランバージャック
				return MatchSettingDesc_Lumberjack[ languageCode ];

			// The Tornado description says cut play is switched OFF automatically because everyone
			// fights in the ring at once.
			case GlobalParam.CFG_VAL.CHK_TORNADO:		//トルネードバトル
				return MatchSettingDesc_Tornado[ languageCode ];

			// The cut-play description says it cannot be ON in singles or Tornado battles. This is
			// the counterpart of the Tornado text above.
			case GlobalParam.CFG_VAL.CHK_CUT_PLAY:		//カットプレイ
				return MatchSettingDesc_CutPlay[ languageCode ];

			// The English description spells out a five-count for illegal acts. The Japanese text
			// instead says the referee ignores fouls when the count is OFF.
			case GlobalParam.CFG_VAL.CHK_FOUL_PLAY:		//反則カウント
				return MatchSettingDesc_FoulCount[ languageCode ];

			// The English text says the referee counts to 20. The Japanese text adds that the
			// option cannot be chosen while Lumberjack is ON, which matches the Lumberjack entry.
			case GlobalParam.CFG_VAL.CHK_RINGOUT_COUNT:	//場外カウント
				return MatchSettingDesc_OutOfRingCount[ languageCode ];

			// MatchSettingDesc_COMLevel describes levels 1 to 10, where higher numbers make the
			// computer stronger.
			case GlobalParam.CFG_VAL.COM_LEVEL:	//ComLevel
				return MatchSettingDesc_COMLevel[ languageCode ];

			// The speed description gives a 100% to 800% range. The Japanese row adds that this
			// range is split into seven steps.
			case GlobalParam.CFG_VAL.GAME_SPEED:	//ゲームスピード
				return MatchSettingDesc_GameSpeed[ languageCode ];

			// MatchSettingDesc_CriticalRate lists four choices: none, low, normal and high.
			case GlobalParam.CFG_VAL.CRITICAL_LEVEL:	//クリティカル確率
				return MatchSettingDesc_CriticalRate[ languageCode ];
				
			// The weapon-count description allows 0 to 8 weapons placed in the ring before a
			// deathmatch.
			case GlobalParam.CFG_VAL.DEADLY_WEAPON:		//設置凶器数
				return MatchSettingDesc_WeaponNum[ languageCode ];

			// The explosion description lists 1, 5, 10, 15, 30, 45 or 60 minutes, or no explosion.
			case GlobalParam.CFG_VAL.EXPLOSION_TIME:	//爆破時間
				return MatchSettingDesc_ExplosionTime[ languageCode ];

			// The rounds description limits this option to Gruesome Fighting and S-1 Rules
			// matches. It offers 1, 2, 3, 5, 10, 12 or 15 rounds, and says the match time setting
			// becomes the length of each round.
			case GlobalParam.CFG_VAL.ROUND_COUNT:		//ラウンド数
				return MatchSettingDesc_Rounds[ languageCode ];

			// The TKO description allows 1 to 5 knockdowns per round, or none.
			case GlobalParam.CFG_VAL.TKO_COUNT:			//ＴＫＯ
				return MatchSettingDesc_TKO[ languageCode ];

			// CORNER_OPTION reads MatchSettingDesc_CornerWeapon. It offers barbed wire or
			// fluorescent tubes on the corner posts.
			case GlobalParam.CFG_VAL.CORNER_OPTION:		//コーナーオプション
				return MatchSettingDesc_CornerWeapon[ languageCode ];

			// The COM-skip description says turning it ON skips matches where both sides are
			// CPU-controlled, for example in a league.
			case GlobalParam.CFG_VAL.CHK_COM_SKIP:		//コムスキップ
				return MatchSettingDesc_COMSkip[ languageCode ];

			// The point-type description gives 5 points for a win and 2 for a draw, or 2 for a win
			// and 1 for a draw.
			case GlobalParam.CFG_VAL.POINT_TYPE:		//ポイントタイプ
				return MatchSettingDesc_PointType[ languageCode ];

			// The block-count description allows 1, 2 or 4 league blocks, with each block's winner
			// moving on to the finals.
			case GlobalParam.CFG_VAL.BLOCK_COUNT:		//ブロック数
				return MatchSettingDesc_LeagueBlockNum[ languageCode ];

			// The finalists description allows 1 to 3 entrants per block, chosen by highest
			// points.
			case GlobalParam.CFG_VAL.TOURNAMENT_FINAL_MATCH_NUM:		//決勝トーナメント進出人数
				return MatchSettingDesc_LeagueFinalists[ languageCode ];
			
			// MatchSettingDesc_MatchBGM is a one-line description for picking the match music.
			case GlobalParam.CFG_VAL.BGM_BATTLE:		//試合中ＢＧＭ
				return MatchSettingDesc_MatchBGM[ languageCode ];

			// The entrance description offers an individual or a team entrance.
			case GlobalParam.CFG_VAL.ENTRANCE_MODE:		//入場パターン
				return MatchSettingDesc_EntranceScene[ languageCode ];
			
			// The style description says the match is judged against the chosen style. Only the
			// English row ends without a full stop.
			case GlobalParam.CFG_VAL.STYLE:				//試合スタイル
				return MatchSettingDesc_MatchStyle[ languageCode ];
				
			// The Exit description is "戻ります。" or "Return to previous menu.", the help shown for
			// the NotVal entry.
			case GlobalParam.CFG_VAL.NotVal:			//戻る
				return MatchSettingDesc_Exit[ languageCode ];
				
			// The run-in description covers the chance of a wrestler interfering mid-match.
			case GlobalParam.CFG_VAL.IntrutionRate:		//乱入率
				return MatchSettingDesc_IntrutionRate[ languageCode ];
				
			// As in GetButtonLabel, any kind without a case falls through to string.Empty.
			default:
				return string.Empty;
		}
	}

	//メニューのDESCRIPTONデータを返す
	public static string GetInfohDescription( GlobalParam.IFH_VAL kind )
	{
		//言語コードを取得
		int languageCode = (int)SaveData.inst.optionSettings.language;
		// index is declared once and assigned in every branch just before its single use. The
		// final fallback return never reads it.
		int index;

		// The else-if chain is tested top to bottom and the first range containing kind wins, so
		// overlapping ranges would resolve in favour of the earlier branch. Both bounds are
		// inclusive, so the member named _LEN is itself treated as part of its range.
		if( GlobalParam.IFH_VAL.MSELC_START <= kind && kind <= GlobalParam.IFH_VAL.MSELC_LEN  )
		{
			// Subtracting two values of the same enum yields their underlying integer difference.
			// That difference becomes the column: kind equal to MSELC_START gives index 0, and
			// MSELC_START + 2 gives index 2.
			index = kind - GlobalParam.IFH_VAL.MSELC_START;
			// The first dimension is the language row and the second is the offset. For example,
			// language 1 with kind three past MSELC_START reads InfohText_002[1, 3], "Select a
			// ring to fight in…". Each row of InfohText_002 holds 11 entries, running from "Begin
			// match" to the entrance-order setting. An offset past the row length throws
			// IndexOutOfRangeException.
			return InfohText_002[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.ENTRY_START <= kind && kind <= GlobalParam.IFH_VAL.ENTRY_LEN  )
		{
			// The ENTRY range reads InfohText_003, which holds a single entry per language about
			// choosing a title belt. Only offset 0 lies inside that table.
			index = kind - GlobalParam.IFH_VAL.ENTRY_START;
			// When kind equals ENTRY_START, this returns the title-selection help, either the
			// Japanese entry or "To put a belt on the line, select a title from this menu."
			return InfohText_003[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.ENTRYL_START <= kind && kind <= GlobalParam.IFH_VAL.ENTRYL_LEN  )
		{
			// The ENTRYL range indexes InfohText_008, which holds 12 entries per language for the
			// entry-list menu. For example, ENTRYL_START + 2 gives index 2, the help for swapping
			// two entry slots.
			index = kind - GlobalParam.IFH_VAL.ENTRYL_START;
			// The compiler requires every language row of a rectangular string[,] initializer to
			// have the same length. A help line added to one row must therefore get a counterpart
			// in the other row.
			return InfohText_008[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.TMENU_START <= kind && kind <= GlobalParam.IFH_VAL.TMENU_LEN  ) 
		{
			// The TMENU range maps onto InfohText_012, which holds 5 tournament-menu entries: auto
			// mode, save, quit, next match and tournament finished.
			index = kind - GlobalParam.IFH_VAL.TMENU_START;
			// For example, TMENU_START + 4 returns "トーナメント戦は全試合終了しています。" or "The tournament has
			// ended."
			return InfohText_012[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.LMENU_START <= kind && kind <= GlobalParam.IFH_VAL.LMENU_LEN  )
		{
			// The LMENU range reads InfohText_019, which has 10 league-menu entries per language.
			// Offset 5 is an empty string in both rows, so it returns the same "" as an unmatched
			// kind.
			index = kind - GlobalParam.IFH_VAL.LMENU_START;
			// For example, LMENU_START + 2 gives index 2, the block-by-block ranking help.
			// LMENU_START + 9 gives the last entry, "The league has ended."
			return InfohText_019[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.ERDT_START <= kind && kind <= GlobalParam.IFH_VAL.ERDT_LEN  )
		{
			// The ERDT range reads InfohText_034, which has 10 room-creation entries per language.
			// These cover the room name (up to 20 characters), 2 to 4 players, a password, control
			// and style choices, match type, rules, edit-point cap, connection quality and create.
			index = kind - GlobalParam.IFH_VAL.ERDT_START;
			// For example, ERDT_START + 1 gives index 1, the player-count help: "Number of
			// players: 2-4…".
			return InfohText_034[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.RMDET_START <= kind && kind <= GlobalParam.IFH_VAL.RMDET_LEN  ) 
		{
			// The RMDET range maps onto InfohText_035, which has 20 room-detail entries per
			// language. Offsets 9 through 16 alternate between player information and wrestler
			// information, four times over.
			index = kind - GlobalParam.IFH_VAL.RMDET_START;
			// For example, RMDET_START + 17 gives index 17, the leave-room help. That text notes
			// the room is disbanded when its creator leaves.
			return InfohText_035[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.DT_START <= kind && kind <= GlobalParam.IFH_VAL.DT_LEN  ) 
		{
			// The DT range reads InfohText_044, which has 22 costume-detail entries per language.
			// For example, DT_START + 4 gives index 4, the face-size help with its 0% to 200%
			// range.
			index = kind - GlobalParam.IFH_VAL.DT_START;
			// The final offset, 21, gives the help for confirming appearance changes. It notes
			// that the data still has to be saved from the previous screen.
			return InfohText_044[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.MTAL_START <= kind && kind <= GlobalParam.IFH_VAL.MTAL_LEN  ) 
		{
			// The MTAL range reads InfohText_045, which has only two entries per language: picking
			// a part from the list, and filtering that list.
			index = kind - GlobalParam.IFH_VAL.MTAL_START;
			// For example, MTAL_START + 1 returns the part-filter help.
			return InfohText_045[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.OPL_START <= kind && kind <= GlobalParam.IFH_VAL.OPL_LEN  ) 
		{
			// The OPL range maps onto InfohText_046, which holds a single colour-picker hint per
			// language. Only offset 0 lies inside that table.
			index = kind - GlobalParam.IFH_VAL.OPL_START;
			// This returns the stick-control text for the colour field and slider. The same
			// sentence also appears in InfohText_074 and InfohText_999.
			return InfohText_046[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.SS_START <= kind && kind <= GlobalParam.IFH_VAL.SS_LEN  ) 
		{
			// The SS range reads InfohText_047, which has 27 skill-menu headings per language.
			// They run from wrestler rank at offset 0 to the return entry at offset 26.
			index = kind - GlobalParam.IFH_VAL.SS_START;
			// For example, SS_START + 3 gives index 3, the reversal help, whose text says there
			// are 14 types. That count matches the row length of InfohText_047L2.
			return InfohText_047[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.RToptL_START <= kind && kind <= GlobalParam.IFH_VAL.RToptL_LEN  ) 
		{
			// The RToptL range reads InfohText_047L1, which has 16 fight-style descriptions. The
			// trailing comments on the Japanese row name T_BASIC through T_V3S in order, so the
			// offset is the position in that listing.
			index = kind - GlobalParam.IFH_VAL.RToptL_START;
			// For example, RToptL_START + 7 gives index 7, the aerial style described in English
			// as "Traditional Lucha Libre."
			return InfohText_047L1[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.SSBV_START <= kind && kind <= GlobalParam.IFH_VAL.SSBV_LEN  ) 
		{
			// The SSBV range reads InfohText_047L2, which has 14 reversal-style descriptions per
			// language.
			index = kind - GlobalParam.IFH_VAL.SSBV_START;
			// For example, SSBV_START + 1 gives index 1, the pin-reversal style described as
			// "Counter-pinfall moves."
			return InfohText_047L2[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.CRTcL_START <= kind && kind <= GlobalParam.IFH_VAL.CRTcL_LEN  ) 
		{
			// The CRTcL range reads InfohText_047L3, which has 6 critical categories, matching the
			// six types named in the InfohText_047 critical help.
			index = kind - GlobalParam.IFH_VAL.CRTcL_START;
			// For example, CRTcL_START + 5 gives index 5, the last category, which takes a
			// three-count regardless of the opponent's remaining stamina.
			return InfohText_047L3[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.RSLcL_START <= kind && kind <= GlobalParam.IFH_VAL.RSLcL_LEN  ) 
		{
			// The RSLcL range reads InfohText_047L4, which has 22 special-skill descriptions. This
			// matches the 22 types stated in InfohText_047, with RSL_NONE at offset 0.
			index = kind - GlobalParam.IFH_VAL.RSLcL_START;
			// For example, RSLcL_START + 8 gives index 8, RSL_BLOOD, "Becomes stronger when
			// starting to bleed."
			return InfohText_047L4[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.PR_START <= kind && kind <= GlobalParam.IFH_VAL.PR_LEN  ) 
		{
			// The PR range reads InfohText_048, which has 25 entries per language. The first 12
			// are attack parameters, the next 12 are defence parameters, and the last is the
			// return entry.
			index = kind - GlobalParam.IFH_VAL.PR_START;
			// For example, PR_START + 12 gives index 12, PR_STRIKING_DEFENCE, the first defence
			// entry. PR_START + 24 gives "Return to previous menu."
			return InfohText_048[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.RSV_START <= kind && kind <= GlobalParam.IFH_VAL.RSV_LEN  ) 
		{
			// The RSV range reads InfohText_049, which has 3 move-set entries: the voice slot, the
			// finisher and signature slots, and the equipped-move preview.
			index = kind - GlobalParam.IFH_VAL.RSV_START;
			// For example, RSV_START + 1 returns the help saying a wrestler holds one finishing
			// move and four signature moves.
			return InfohText_049[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.AIP_START <= kind && kind <= GlobalParam.IFH_VAL.AIP_LEN  ) 
		{
			// The AIP range reads InfohText_051, which has 29 entries per language. There are 28
			// AI situations, from FAR to INTERRUPTION, followed by a return entry; the trailing
			// comments give the AIParameterMenu member for each position.
			index = kind - GlobalParam.IFH_VAL.AIP_START;
			// For example, AIP_START + 17 gives index 17, RING_OUT, the help for the opponent
			// being outside the ring.
			return InfohText_051[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.RDT_START <= kind && kind <= GlobalParam.IFH_VAL.RDT_LEN  ) 
		{
			// The RDT range reads InfohText_058, which has 10 referee-detail entries. At offset 9
			// the Japanese row holds "" while the English row holds "Return to previous menu.", so
			// the result there depends on language.
			index = kind - GlobalParam.IFH_VAL.RDT_START;
			// For example, RDT_START + 2 gives index 2, the fall-count speed with five steps from
			// slow to fast.
			return InfohText_058[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.TDT_START <= kind && kind <= GlobalParam.IFH_VAL.TDT_LEN  ) 
		{
			// The TDT range reads InfohText_063, which has 5 team-creation entries: team kind,
			// short name, full name, alignment and create.
			index = kind - GlobalParam.IFH_VAL.TDT_START;
			// For example, TDT_START + 3 returns the alignment help, which offers Baby Face,
			// Neutral or Heel for a stable.
			return InfohText_063[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.TDTL_START <= kind && kind <= GlobalParam.IFH_VAL.TDTL_LEN  ) 
		{
			// The TDTL range reads InfohText_066, which has 4 entries per language. Offset 3 is
			// the delete-team help.
			index = kind - GlobalParam.IFH_VAL.TDTL_START;
			// For example, TDTL_START + 3 returns text saying the deleted promotion's stables go
			// with it and its wrestlers move to the retired roster.
			return InfohText_066[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.DEL_START <= kind && kind <= GlobalParam.IFH_VAL.DEL_LEN  ) 
		{
			// The DEL range reads InfohText_074, which has 15 ring-edit entries. They run from the
			// ring name (up to 12 characters) through colours and custom images to finishing the
			// edit and the colour-picker hint.
			index = kind - GlobalParam.IFH_VAL.DEL_START;
			// For example, DEL_START + 8 gives index 8, the help for loading a custom image onto
			// the ring mat.
			return InfohText_074[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.BLT_START <= kind && kind <= GlobalParam.IFH_VAL.BLT_LEN  ) 
		{
			// The BLT range reads InfohText_080, which has 9 belt-edit entries: name, weight
			// class, participant count, rules, band and plate shapes, their colours, and finish.
			index = kind - GlobalParam.IFH_VAL.BLT_START;
			// For example, BLT_START + 2 gives index 2, the participant-count help listing Single,
			// Tag, 6-man Tag and 8-man Tag.
			return InfohText_080[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.MSL_START <= kind && kind <= GlobalParam.IFH_VAL.MSL_LEN  ) 
		{
			// The MSL range reads InfohText_093, which has 6 move-name-list entries: two filters,
			// the move list, reset all names, return, and the name input.
			index = kind - GlobalParam.IFH_VAL.MSL_START;
			// For example, MSL_START + 3 returns the reset help, which warns that resetting move
			// names cannot be undone.
			return InfohText_093[ languageCode, index ];
		}
		else if( GlobalParam.IFH_VAL.AIA_START < kind && kind < GlobalParam.IFH_VAL.AIA_LEN  ) 
		{
			// This is the only range tested with strict bounds, so kind must lie strictly between
			// AIA_START and AIA_LEN. The extra minus one shifts the first valid value to column 0:
			// AIA_START + 1 gives index 0 and AIA_START + 30 gives index 29.
			index = kind - GlobalParam.IFH_VAL.AIA_START - 1;
			// InfohText_999 has 30 entries per language. For example, index 0 is "Set up entrants
			// and select costumes." and index 29 is the referee finalize-changes help.
			return InfohText_999[ languageCode, index ];
		}

		// This is reached when no branch matches, for example kind equal to AIA_START or AIA_LEN
		// under the strict bounds, unless an earlier range claims that value. The caller gets
		// string.Empty.
		return string.Empty;
	}




	//汎用文字列:戻るボタン用テキスト
	public static string[] ReturnButton	= {
		"戻る"   ,
		"Return"
	};

	//汎用文字列:全選択ボタン用テキスト
	public static string[] SelectAll	= {
		"全選択"   ,
		"All"
	};

	//汎用文字列:キャンセル用テキスト
	public static string[] Cancel	= {
		"キャンセル"   ,
		"Cancel"
	};

	//汎用文字列:了解ボタン用テキスト
	public static string[] Decide	= {
		"決定"   ,
		"OK"
	};

	//汎用文字列:データ削除ボタン
	public static string[] Delete	= {
		"削除する"   ,
		"Delete"
	};
	
	/// <summary>
	/// Generic "再開する" or "Continue" text in the same two-element layout as the buttons above. It is
	/// separate from PauseMenuItem's "試合を続ける", so changing one does not change the other.
	/// </summary>
	public static string[] Continue	= {
		"再開する"   ,
		"Continue"
	};

	//[Menu] PauseMenu[Num][LanguageCode][Kind]
	public static string[,,] PauseMenuItem =	{
		{
			//通常、シングルのストーリー、トレーニング以外
			{
				"試合を続ける"			,//BTL_PAUSE_VAL.MENU_CONTINUE
				"技装備リストの表示", //BTL_PAUSE_VAL.MENU_MOVELIST
				"コントローラー設定"	,//BTL_PAUSE_VAL.MENU_CONFIG
				"試合を終了する"		, //BTL_PAUSE_VAL.MENU_QUIT
			},
			{
				"Continue",		//BTL_PAUSE_VAL.MENU_CONTINUE
				"Move List",	//BTL_PAUSE_VAL.MENU_MOVELIST
				"Controller Settings",	//BTL_PAUSE_VAL.MENU_CONFIG
				"Quit Match"	,		//BTL_PAUSE_VAL.MENU_QUIT
			}
		},
		{
			//トレーニングのシングルストーリー
			{
				"試合を続ける"			,//BTL_PAUSE_VAL.MENU_CONTINUE
				"技装備リストの表示", //BTL_PAUSE_VAL.MENU_MOVELIST
				"コントローラー設定"	,//BTL_PAUSE_VAL.MENU_CONFIG
				"試合を終了する"		, //BTL_PAUSE_VAL.MENU_QUIT
			},
			{
				"Continue",		//BTL_PAUSE_VAL.MENU_CONTINUE
				"Move List",	//BTL_PAUSE_VAL.MENU_MOVELIST
				"Controller Settings",	//BTL_PAUSE_VAL.MENU_CONFIG
				"Quit Match"	,		//BTL_PAUSE_VAL.MENU_QUIT
			}
		},
		{
			//一度デモが終わめた後のアトラクションモード
			{
				"試合を続ける"			,//BTL_PAUSE_VAL.MENU_CONTINUE
				"技装備リストの表示", //BTL_PAUSE_VAL.MENU_MOVELIST
				"コントローラー設定"	,//BTL_PAUSE_VAL.MENU_CONFIG
				"試合を終了する"		, //BTL_PAUSE_VAL.MENU_QUIT
			},
			{
				"Continue",		//BTL_PAUSE_VAL.MENU_CONTINUE
				"Move List",	//BTL_PAUSE_VAL.MENU_MOVELIST
				"Controller Settings",	//BTL_PAUSE_VAL.MENU_CONFIG
				"Quit Match"	,		//BTL_PAUSE_VAL.MENU_QUIT
			}
		},
		{
			//デモのアトラクションのみのモード
			{
				"試合を続ける"			,//BTL_PAUSE_VAL.MENU_CONTINUE
				"技装備リストの表示", //BTL_PAUSE_VAL.MENU_MOVELIST
				"コントローラー設定"	,//BTL_PAUSE_VAL.MENU_CONFIG
				"試合をスキップする"		, //BTL_PAUSE_VAL.MENU_QUIT
			},
			{
				"Continue",		//BTL_PAUSE_VAL.MENU_CONTINUE
				"Move List",	//BTL_PAUSE_VAL.MENU_MOVELIST
				"Controller Settings",	//BTL_PAUSE_VAL.MENU_CONFIG
				"Skip Match"	,		//BTL_PAUSE_VAL.MENU_QUIT
			}
		}
		
	};

	//[Menu] KeyConfig[LanguageCode][Num]
	public static string[,] KeyConfigMenuItem =	{
		{
			"小技 / (小技)"        ,//KEYCONFIG_VAL.FLAG_SML
			"中技 / (中技)"        ,//KEYCONFIG_VAL.FLAG_MED
			"大技 / (大技)"        ,//KEYCONFIG_VAL.FLAG_BIG
			"走り / (走り)"        ,//KEYCONFIG_VAL.FLAG_RUN
			"呼吸 / (呼吸)"        ,//KEYCONFIG_VAL.FLAG_BRH
			"特殊移動 / (特移)"        ,//KEYCONFIG_VAL.FLAG_3DWALK
			"フォール / (押込)"    ,//KEYCONFIG_VAL.FLAG_PIN
			"初期化"        ,//KEYCONFIG_VAL.CLEAR
			"戻る"          ,//KEYCONFIG_VAL.PREV_MENU
			"ポーズ画面に戻る"  ,//KEYCONFIG_VAL.PAUSE_TOP
		},
		{
			"Small Move / (SML)"        ,//KEYCONFIG_VAL.FLAG_SML
			"Medium Move / (MED)"        ,//KEYCONFIG_VAL.FLAG_MED
			"Big Move / (BIG)"        ,//KEYCONFIG_VAL.FLAG_BIG
			"Run / (RUN)"        ,//KEYCONFIG_VAL.FLAG_RUN
			"Breathe  / (BRH)"        ,//KEYCONFIG_VAL.FLAG_BRH
			"3D walk / (3D)"        ,//KEYCONFIG_VAL.FLAG_3DWALK
			"Pinfall / (PIN)"    ,//KEYCONFIG_VAL.FLAG_PIN
			"Default"        ,//KEYCONFIG_VAL.CLEAR
			"Return"          ,//KEYCONFIG_VAL.PREV_MENU
			"Return To Pause Menu"  ,//KEYCONFIG_VAL.PAUSE_TOP
		}
	};

	//[Name] フィニッシュムーブ
	public static string[,] FinishMove	= 
	{
		{
			"反則勝ち"		,
			"体固め"		,
			"片エビ固め"	,
			"エビ固め"		,
			"ジャックナイフ固め"	
		},
		{
			"DQ"		,
			"Pinfall"		,
			"Hooked-leg Pinfall"	,
			"Double-Leg Hook Fall"		,
			"Jackknife Hold"	
		}
	};

	//[Name] フィニッシュムーブ他
	public static string[,] OtherFinishMoveName	= 
	{
		{
			"K.O.勝ち",			//OtherFinishMove.VKO
			"K.O.負け",			//OtherFinishMove.DKO
			"リングアウト勝ち",	//OtherFinishMove.VRO
			"リングアウト負け",	//OtherFinishMove.DRO
			"反則勝ち"	,		//OtherFinishMove.VDQ
			"反則負け"	,		//OtherFinishMove.DDQ
			"オーバー・ザ・トップロープ",//OtherFinishMove.VTR
			"オーバー・ザ・トップロープ",//OtherFinishMove.DTR
		},
		{
			"K.O.",			//OtherFinishMove.VKO
			"K.O.",			//OtherFinishMove.DKO
			"Ringout",		//OtherFinishMove.VRO
			"Ringout",		//OtherFinishMove.DRO
			"DQ"	,		//OtherFinishMove.VDQ
			"DQ"	,		//OtherFinishMove.DDQ
			"Over-Top Rope",//OtherFinishMove.VTR
			"Over-Top Rope",//OtherFinishMove.DTR
		}
	};
	
	//[文字列] 必殺技名
	public static string[] OriginalFinisherName	=
	{
		"オリジナル必殺技名",
		"Original Finisher Name"
	};

	//[配列] SkillMove属性
	public static string[,] SkillAttribute =
	{
		{
			"",
			"得",
			"必"
		},
		{
			"",
			"S",
			"F"
		}
	};
	
	//[配列] TitleセレモニーのTitle名
	public static string[] EntranceSceneTitleName =
	{
		"チャンピオン",
		" Champion"
	};
	
	//[配列] 使用しているデータにインストールしていないDLCデータが含まれている場合
	public static string[] MainMenu_ProcessNotInstalledDLC	=
	{
		"以下のデータに、現在所持していない\n追加コンテンツのデータが使用されています。\nこれらの途中セーブデータは削除され、\nベルトは空位になります。",
		"Following data include invalid DLC.Ttitle belts will be vacated and associated data will also be deleted."
	};
	
	//[配列] ユーザー作成メディアのご利用が許可されていない場合
	public static string[] MainMenu_UGCRestricted	=
	{
		"あなたのアカウントでは、ユーザー作成メディアの\nご利用が許可されていません。\nFPW NETからダウンロードしたデータと\nそれに関連するデータを削除します。",
		"Your account does not have permission to use user created content.\nContent downloaded from FPW NET and related data will be deleted."
	};
	
	//[配列] ユーザー作成メディアのご利用が許可されていない場合：途中セーブデータも削除
	public static string[] MainMenu_UGCRestricted_DeleteProgressData	=
	{
		"トーナメント、リーグ戦の途中セーブデータも削除します。",
		"In-progress Tournament and League data will also be deleted."
	};
	
	
	//[Message]お知らせ :本当に終わりますか？
	public static string[] MainMenu_QuitGame	= {
		"ゲームを終了しますか？",
		"Do you want to exit the application?",
	};

	//[Message]お知らせ :エディットレスラー数が上限に達しているので、セーブできませんよ。
	public static string[] MainMenu_EditWrestlerLimit	= {
		"エディットレスラー数が\n上限に達しているため\nこのまま作成しても新規保存はできません。\n続けますか？",
		"You have reached max capacity\nfor edit wrestlers.\nNew wrestlers can not be saved.\n\nProceed?"
	};
	
	/// <summary>
	/// A confirmation for creating a referee when the edit-referee limit is reached. Unlike
	/// RefereeEdit_Full_NewSave, it asks whether to proceed without being able to save. The
	/// embedded \n breaks set the line layout of the dialog in each language.
	/// </summary>
	public static string[] MainMenu_EditRefereeLimit	= {
		"エディットレフェリー数が\n上限に達しているため\nこのまま作成しても新規保存はできません。\n続けますか？",
		"You have reached max capacity\nfor edit referees.\nNew referees can not be saved.\n\nProceed?"
	};
	
	/// <summary>
	/// The ring counterpart of the referee limit prompt above, with the same wording pattern and
	/// the English row ending in a blank line before "Proceed?".
	/// </summary>
	public static string[] MainMenu_EditRingLimit	= {
		"エディットリング数が\n上限に達しているため\nこのまま作成しても新規保存はできません。\n続けますか？",
		"You have reached max capacity\nfor ring edits.\nNew rings can not be saved.\n\nProceed?"
	};
	
	/// <summary>
	/// The belt counterpart of the referee and ring limit prompts, indexed by language like the
	/// others.
	/// </summary>
	public static string[] MainMenu_EditBeltLimit	= {
		"エディットベルト数が\n上限に達しているため\nこのまま作成しても新規保存はできません。\n続けますか？",
		"You have reached max capacity\nfor belt edits.\nNew belts can not be saved.\n\nProceed?"
	};
	


	//[Message]ヘルプウィンドウ :レスラーセレクトの説明文
	public static string[,] WrestlerSelect_Description	= 
	{
		{
			"レスラー枠を選択してください。", string.Empty,
			"コントローラーを選択してください。",
			"出場するレスラーを選択してください。コスチュームが複数ある場合はコスチュームも選択します。"
		},
		{
			"Please select a wrestler frame.", string.Empty,
			"Please select controller.",
			"Set up entrants and select costumes."
		}
	};

	//[文字列] 選択人数表示
	public static string[] WrestlerSelect_SelectedNum	= 
	{
		"人選択中",
		" selected"
	};
	
	//[文字列] WrestlerSelectControlゲームモードタイトル
	public static readonly string[] WrestlerSelect_Title_Wrestler = 
	{
		"レスラーセレクト",
		"Select Wrestler"
	};
	
	/// <summary>
	/// The title for selecting a second, paired with WrestlerSelect_Title_Wrestler. readonly stops
	/// the field from being pointed at another array, but its elements can still be assigned.
	/// </summary>
	public static readonly string[] WrestlerSelect_Title_Second =
	{
		"セコンドセレクト",
		"Select Second"
	};

	//[文字列] BeltSelectControlのテキストアイテム
	public static string[,] BeltSelect_ItemName	= 
	{
		{
			"ノンタイトルマッチ",	//0
			"タイトル名",			//1
			"ベルト",				//2
			"階級",					//3
			"試合形式",				//4
			"現在のタイトルホルダー"//5
		},
		{
			"Non Title Match",		//0
			"Title Name"	,		//1
			"Belt"			,		//2
			"Class"			,		//3
			"Format"		,		//4
			"Champion"		//5
		},
	};
	
	//[文字列] 預かり
	public static string[] BeltSelect_Deposit	= {
		"預かり",
		"Deposit"
	};
	
	//[文字列] 空位
	public static string[] BeltSelect_NonTitleHolder	= {
		"空位",
		"No Title Holder"
	};
	
	//[文字列] 試合設定ウインドウが開いている時のMatchMenuネーム
	public static string[] MatchEntry_ChangeSettings	= {
		"各種設定を変更します。",
		"Change settings."
	};

    //[文字列] WrestlerEditControlIfoアイテム
    public static string[,] WrestlerEdit_InfoItems =
	{
		{
			"ニックネーム:",
			"エディットポイント:",
			"出身国",
			"生年月日",
			"身長 / 体重",
			"必 殺 技",
			"得 意 技"
		},
		{
			"NICKNAME:",
			"EDIT POINTS:",
			"COUNTRY/REGION",
			"DOB",
			"HEIGHT / WEIGHT",
			"FINISHING MOVE",
			"SIGNATURE MOVE"
		}
	};

    //[文字列] WrestlerEditControlスキルメニュー
    public static string[,] WrestlerEdit_SkillMenuItems =
	{
		{
			"レスラーランク"      ,		//SkillMenu.RANK
			"カリスマ"            ,		//SkillMenu.CHARM
			"ファイトスタイル"    ,		//SkillMenu.FITE
			"返し技"              ,		//SkillMenu.RETRN
			"クリティカル"        ,		//SkillMenu.CRITC			
			"特殊スキル"          ,		//SkillMenu.ESP
			"回復力"              ,		//SkillMenu.REC
			"回復力(流血)"        ,		//SkillMenu.RECBLD
			"呼吸法"              ,		//SkillMenu.BRTH
			"呼吸法(流血)"        ,		//SkillMenu.BRTHBLD
			"精神力"              ,		//SkillMenu.MENTL		
			"精神力(流血)"        ,		//SkillMenu.MENTLBLD
			"打撃応酬"            ,		//SkillMenu.DRIP
			"首耐久度"            ,		//SkillMenu.NECK
			"腕耐久度"            ,		//SkillMenu.ARM
			"腰耐久度"            ,		//SkillMenu.BACK
			"脚耐久度"            ,		//SkillMenu.LEG
			"移動速度"            ,		//SkillMenu.WALK
			"コーナーへの上り方"  ,		//SkillMenu.CPOST
			"コーナー上昇速度"    ,		//SkillMenu.CWALK
			"好みの凶器"          ,		//SkillMenu.WEAPON
			"テーマ曲"            ,		//SkillMenu.THEME
			"かけ声1"             ,		//SkillMenu.BV_1
			"かけ声2"             ,		//SkillMenu.BV_2
			"かけ声3"             ,		//SkillMenu.BV_3
			"かけ声4"             ,		//SkillMenu.BV_4
			"かけ声5"             ,		//SkillMenu.BV_5
		},
		{
			"Wrestler Rank"            ,		//SkillMenu.RANK
			"Charisma"            ,		//SkillMenu.CHARM
			"Fight Style"     ,		//SkillMenu.FITE
			"Return Skill"              ,		//SkillMenu.RETRN
			"CRITICAL! Ability"       ,		//SkillMenu.CRITC			
			"Special Skill"           ,		//SkillMenu.ESP
			"Recovery"               ,		//SkillMenu.REC
			"Recovery (When Bleeding)"    ,		//SkillMenu.RECBLD
			"Breathing"               ,		//SkillMenu.BRTH
			"Breathing (When Bleeding)"    ,		//SkillMenu.BRTHBLD
			"Spirit"              ,		//SkillMenu.MENTL		
			"Spirit (When Bleeding)"      ,		//SkillMenu.MENTLBLD
			"Exchange Blows"             ,		//SkillMenu.DRIP
			"Neck Endurance"            ,		//SkillMenu.NECK
			"Arm Endurance"              ,		//SkillMenu.ARM
			"Back Endurance"             ,		//SkillMenu.BACK
			"Leg Endurance"              ,		//SkillMenu.LEG
			"Movement Speed"            ,		//SkillMenu.WALK
			"Ascent Style"        ,		//SkillMenu.CPOST
			"Up and Down Speed"      ,		//SkillMenu.CWALK
			"Favorite Weapon"             ,		//SkillMenu.WEAPON
			"Theme Music"             ,		//SkillMenu.THEME
			"Voice 1"             ,		//SkillMenu.BV_1
			"Voice 2"             ,		//SkillMenu.BV_2
			"Voice 3"             ,		//SkillMenu.BV_3
			"Voice 4"             ,		//SkillMenu.BV_4
			"Voice 5"             ,		//SkillMenu.BV_5
		}
	};

    //[文字列] WrestlerEditControlVoiceのスロット名
    public static string[] WrestlerEdit_VoiceSlotName	= {
		"声",
		"Voice"
	};
	
	//[文字列] 各ファイルのオーバーしているとき出てくる文字のサンプル
	public static string[] WrestlerEdit_Full_NewSave = {
		"エディットレスラー数が\n上限に達しているため\n新規保存できません。",
		"You have reached max capacity\nfor edit wrestlers.\nNew wrestlers can not be created."
	};
	
	//[文字列] 各ファイルのオーバーしているとき出てくる文字のサンプル
	public static string[] RefereeEdit_Full_NewSave = {
		"エディットレフェリー数が\n上限に達しているため\n新規保存できません。",
		"You have reached max capacity\nfor edit referees.\nNew referees can not be created."
	};
	
	//[文字列] 各ファイルのオーバーしているとき出てくる文字のサンプル
	public static string[] BeltEdit_Full_NewSave = {
		"エディットベルト数が\n上限に達しているため\n新規保存できません。",
		"You have reached max capacity\nfor belt edits.\nNew belts can not be created."
	};
	
    //[文字列] プロフィールアイテムエラー :階級制限
    public static string[] EditProfile_CannotChangeWetghtClass	= {
		"各階級にレスラーが最低１人は\n存在している必要があるため、\n現在階級は変更出来ません。",
		"Cannot change weight class.\nEach class must have at least 1 wrestler."
	};

    //[文字列] プロフィールアイテムエラー :名前に含められる数字の制限
    public static string[] EditProfile_Include6Numbers	= {
		"名前に数字を7文字以上\n含めることはできません。",
		"Please the strings have\nless than 7 numbers."
	};

    //[文字列] レスラー削除時の警告
    public static string[] WrestlerCreate_DeleteWarning	= {
		"このレスラーは以下のデータに登録されています。\nこのレスラーを削除すると、\nこのレスラーが参加しているファイヤープロモーターの\nセーブデータから再開できなくなり、\nトーナメント、リーグ戦の途中セーブデータは削除され、\nベルトは空位になります。\n\nこのレスラーを削除しますか？",
		"If you delete this wrestler, the following title belts will be vacated and associated data will also be deleted.\n\nProceed?",
	};
	
    //[文字列] レスラー上書き時の警告
 	public static string[] WrestlerCreate_OverwriteWarning	= {
		 "このレスラーは以下のデータに登録されています。\nデータを上書きするとこれらのデータが削除され、\nベルトは空位になります。\n\n上書き保存しますか？",
		 "If you overwrite this wrestler, the following title belts will be vacated and associated data will also be deleted.\nProceed?",
	};

	//[文字列] 削除警告の対象データ名
	public static string[] WrestlerCreate_DeleteWarning_FirePromoter	= {
		"ファイヤープロモーターのセーブデータ\n",
		" Fire Promoter Save Data\n"
	};

	//[文字列] 削除警告の対象データ名
	public static string[] WrestlerCreate_DeleteWarning_TournamentSaveData	= {
		"トーナメント/途中セーブデータ\n",
		" Tournament/In-progress Save Data\n"
	};

	//[文字列] 削除警告の対象データ名
	public static string[] WrestlerCreate_DeleteWarning_LeagueSaveData	= {
		"リーグ/途中セーブデータ\n",
		" League/In-progress Save Data\n"
	};

	//[文字列] レフェリー削除の確認
	public static string[] RefereeCreate_ConfirmDelete	= {
		"このエディットレフェリーを削除します。\nよろしいですか？",
		"Delete this referee edit?"
	};

	//[文字列] 参加登録済みレフェリーの時に削除すると代わりのレフェリー警告
	public static string[] RefereeCreate_ConfirmDeleteWarning	= {
		"このレフェリーはファイヤープロモーターに\n参加しています。\nこのレフェリーを削除すると、\nかわりにミスター・ジャッジメントに変更されます。\n\nこのレフェリーを削除しますか？",
		"This referee is participating in Fire Promoter.\nDeleting this referee will be changed\nto Mr. Judgment instead.\n\nDo you want to delete this referee?"
	};

	//[文字列] 終了の確認
	public static string[] RefereeCreate_ConfirmExit	= {
		"前のメニューに戻りますか？\n（セーブしていない変更は失われます。）",
		"Return to previous menu?\n(All unsaved changes will be lost.)"
	};
	
	//[文字列] 団体数上限
	public static readonly string[] TeamEdit_OrgLimit = {
		"団体数が上限に達しているため\nこれ以上団体を作成できません。",
		"You have reached max capacity\nfor promotions.\nNew promotions can not be created."
	};
	
	//[文字列] 軍団数上限
	public static readonly string[] TeamEdit_GroupLimit = {
		"軍団数が上限に達しているため\nこれ以上軍団を作成できません。",
		"You have reached max capacity\nfor stables.\nNew stables can not be created."
	};

	//[文字列] 移籍：レスラー選択
	public static readonly string[] TransferWrestler_SelectWrestler	= {
		"レスラーを選んでください。まとめて同じ移籍先に移籍させたい場合は、複数のチェックボックスにチェックを入れてから決定ボタンを押してください。",
		"Select wrestler. If transferring multiple wrestlers to the same team, tick the check box for each wrestler to transfer, then press confirm."
	};
	
	//[文字列] 移籍：チーム選択
	public static readonly string[] TransferWrestler_SelectTeam	= {
		"移籍させたいレスラーが所属している団体／軍団を選んでください。",
		"Select Promotion/Stable of wrestler to transfer."
	};
	
	//[文字列] 移籍：移籍先選択
	public static readonly string[] TransferWrestler_SelectDestTeam	= {
		"レスラーの移籍先を選んでください。レスラーは軍団に所属する必要があるので、軍団が存在しない団体には移籍をさせることができません。",
		"Select destination team. Wrestlers must belong to a Stable and cannot be transferred to a team that does not have a Stable."
	};

	//[Name] CosEditControl 姿勢作成設定項目
	public static string[,] CosEdit_Pose	= 
	{
		{
			"直立"		,
			"構え（スタンス）"
		},
		{
			"Standing"		,
			"Stance"
		}
	};

	//[Name] CosEditControl スケール作成設定項目
	public static string[,] CosEdit_ScaleButton	= 
	{
		{
			"顔倍率"		,
			"胸倍率"		,
			"腹倍率"	,
			"上腕倍率"		,
			"前腕倍率"		,
			"すね倍率"	,
			"太腿倍率"		,
			"手倍率"	,
			"足倍率"	
		},
		{
			"Face Size"		,
			"Chest Size"		,
			"Waist Size"	,
			"U-Arm Size"		,
			"F-Arm Size"		,
			"Calf Size"	,
			"Thigh Size"		,
			"Hand Size"	,
			"Feet Size"	
		}
	};

	//[文字列] 各ファイルのオーバーしているとき出てくる文字のサンプル
	public static string[] RingEdit_Full_NewSave = {
		"エディットリング数が\n上限に達しているため\n新規保存できません。",
		"You have reached max capacity\nfor ring edits.\nNew rings can not be created."
	};
	
    //[文字列] リング削除時の警告
    public static string[] RingEdit_DeleteWarning	= {
		"このリングはファイヤープロモーターで使用されています。\nこのリングを削除すると、\nかわりにSWAリングに変更されます。\n\nこのリングを削除しますか？",
		"このリングはファイヤープロモーターで使用されています。\nこのリングを削除すると、\nかわりにSWAリングに変更されます。\n\nこのリングを削除しますか？"
	};
	
	//[文字列] セーブデータのバージョンが不正
	public static string[] SaveDataCheck_IllegalVersion	= {
		"アプリケーションのバージョンが\n古い可能性があります。\nオフラインの場合はネットワークに接続して自動アップデートを行うか、現在アップデート中の場合はアップデートの終了を待ってから、もう一度起動してください。",
		"You may be using an outdated version of the application.\nPlease connect to the Internet to download an update and restart after it finishes."
	};
	
	//[文字列] セーブデータの変換
	public static string[] SaveDataCheck_Convert	= {
		"セーブデータをアップデートします。\n\nアップデート後のセーブデータは、\n古いバージョンのアプリケーションで\nロードできなくなります。",
		"Save data will be updated.\nPlease note that updated save data is incompatible with outdated versions of the application."
	};

	//[文字列] キャッシュ作成失敗
	public static string[] TextureCache_FailedToCreate =
	{
		"キャッシュの作成に失敗しました。\nストレージ容量の不足などが考えられます。\n今回作成されなかった分のキャッシュは、次回起動時に作成されます。",
		"Partial cache generated.\nNot enough memory available to generate complete cache.Uncached wrestlers will be cached next time application is launched."
	};
	
	//[文字列] キャッシュ作成中断
	public static string[] TextureCache_AbortedToCreate =
	{
		"キャッシュの作成を中断しました。\n今回作成されなかった分のキャッシュは、\n次回起動時に作成されます。",
		"Caching aborted.\nUncached wrestlers will be cached next time application is launched."
	};
	
	//[文字列] キャッシュ作成中止の操作説明
	public static string[] TextureCache_AbortOperation =
	{
		"Escキーかコントローラーのキャンセル（Bまたは○）ボタン長押しで\nキャッシュの作成を中止します。",
		"Hold the Cancel button to abort caching."
	};

	//[]MatchType[Num][LanguageCode]
	public static string[,] MatchType	= 
	{
		{
			"ノーマルマッチ"			,
			"金網デスマッチ"			,
			"バラ線発破デスマッチ"		,
			"断崖爆弾デスマッチ"		,
			"ＳＷＡ公式ルールマッチ"	,
			"グルーサムファイティング"	,
			"Ｓ－１ルールマッチ"
		},
		{
			"Normal Match"		  ,         
			"Cage Deathmatch"		  ,     
			"Barbed Wire Deathmatch"  ,		   
			"Landmine Deathmatch"	  ,      
			"SWA Rules Match"		  ,      
			"Gruesome Fighting"		  ,         
			"S-1 Rules Match"		  
		}
	};


	//[]TAG TYPE[Num][LanguageCode] Single,Double,6Multi,8Multi,Mixed
	public static string[,] TagType	= 
	{
		{
			"シングル"			,
			"タッグ"			,
			"６人タッグ"		,
			"８人タッグ"		,
			"混合"		,
		},
		{
			"Single"	,
			"Tag"		,
			"6-Man Tag"	,
			"8-Man Tag"	,
			"Mixed"	,
		},
	};

	//[string]Weight class[Num][LanguageCode]
	public static string[,] WeightClass	= 
	{
		{
			"ヘビー級",		//WEIGHT_CLASS.HEAVY
			"ジュニアヘビー級",		//WEIGHT_CLASS.JUNIOR
		},
		{
			"Heavy",		//WEIGHT_CLASS.HEAVY
			"Junior",		//WEIGHT_CLASS.JUNIOR
		},
	};

	//[string]Rank
	public static string[] Rank	= 
	{
		"D",		//RANK.CLASS_D
		"C",		//RANK.CLASS_C
		"B",		//RANK.CLASS_B
		"A",		//RANK.CLASS_A
		"S",		//RANK.CLASS_S
	};

	//[string]PAD names
	public static string[] PadName	= 
	{
		//プレイヤー不在(CP)
		//プレイヤー１
		//プレイヤー２
		//プレイヤー３
		//プレイヤー４
		//プレイヤー５
		//プレイヤー６
		//プレイヤー７
		//プレイヤー８
		"CP",
		"1P",
		"2P",
		"3P",
		"4P",
		"5P",
		"6P",
		"7P",
		"8P",
	};

	//LeagueTournament_AutoMatchEnabled プラットフォーム別の文言切替え
	public static string[] LeagueTournament_AutoMatchEnabled_PS4 = {
		"試合の自動進行を開始しました。\n\n×ボタンで自動進行をキャンセルできます。",
		"Auto-mode initiated.\nAll wrestlers will be CPU controlled.\n(Cancel \"Auto\" with ○ button)",
	};
	/// <summary>
	/// Same two-language auto-mode notice as the field above, but both rows here name the B button
	/// as the cancel key. A caller chooses between the two fields by platform, not by languageCode.
	/// </summary>
	public static string[] LeagueTournament_AutoMatchEnabled_Steam = {
		"試合の自動進行を開始しました。\n\nBボタンで自動進行をキャンセルできます。",
		"Auto-mode initiated.\nAll wrestlers will be CPU controlled.\n(Cancel \"Auto\" with B button)",
	};

	//Tournament_Saving トーナメントセーブ中メッセージ
	public static string[] Tournament_Saving	= {
		"トーナメントの進行状況をセーブ中",
		"Saving tournament progress.",
	};
	//League_Saving リーグセーブ中メッセージ
	public static string[] League_Saving	= {
		"リーグ戦の進行状況をセーブ中",
		"Saving league progress.",
	};

	//Tournament_Saved トーナメントセーブ完了メッセージ
	public static string[] Tournament_Saved	= {
		"トーナメントの進行状況をセーブしました。",
		"Saved tournament progress.",
	};
	//League_Saved リーグセーブ完了メッセージ
	public static string[] League_Saved	= {
		"リーグ戦の進行状況をセーブしました。",
		"Saved league progress.",
	};

	//LeagueTournament_AutoMatchButtonLabel 自動進行ボタン文言
	public static string[,] LeagueTournament_AutoMatchButtonLabel	= {
		{
			"自動進行 : OFF",
			"Auto : OFF",
		},
		{
			"自動進行 : ON",
			"Auto : ON",
		}
	};

	//LeagueTournament_AutoMatchButtonIcon 自動進行アイコン文言
	public static string[] LeagueTournament_AutoMatchButtonIcon	= {
		"自動進行キャンセル",
		"Cancel \"Auto\"",
	};

	//DispContentAuthor_Title_UserName DispContentAuthor ユーザー名表示要素見出し
	public static string[] DispContentAuthor_Title_UserName	= {
		"プレイヤー",
		"Player",
	};
	//DispContentAuthor_Title_AuthorName DispContentAuthor 作者名表示要素見出し
	public static string[] DispContentAuthor_Title_AuthorName	= {
		"作成者",
		"Creator",
	};

	//Yes 表示文字列(はい)
	public static string[] Yes	= {
		"はい",
		"Yes",
	};
	//No 表示文字列(いいえ)
	public static string[] No	= {
		"いいえ",
		"No",
	};



	//MatchSettingButton_MatchRules 試合設定ボタン
	public static string[] MatchSettingButton_MatchRules	= {
		"試合形式",
		"Match Rules",
	};
	//MatchSettingDesc_MatchRules 試合設定解説文
	public static string[] MatchSettingDesc_MatchRules	= {
		"対戦形式です。シングル／タッグ／４人タッグ／６人タッグ／ミックス、のいずれかが表示されます。トーナメント戦／リーグ戦では事前に決定した対戦形式が表示されます。バトルロイヤルでは必ずシングルになります。",
		"Match types include Single, Tag, 4-man Tag, 6-man Tag, and Mixed. Tournament and League matches are selected beforehand. Battle Royal will always be a Single match.",
	};

	//MatchSettingButton_WinCondition 試合設定ボタン
	public static string[] MatchSettingButton_WinCondition	= {
		"決着方法",
		"Win Condition",
	};
	//MatchSettingDesc_WinCondition 試合設定解説文
	public static string[] MatchSettingDesc_WinCondition	= {
		"試合の勝利条件を設定します。プロレスの基本である３カウント制の他に、２カウント制、オンリーフォール制、オンリーギブアップ制が選択できます。金網デスマッチではエスケイプ制も選択可能です。",
		"Decide the victory condition: 3 count, 2 count, Fall Only, Give Up, and Escape in Cage Deathmatch.",
	};

	//MatchSettingButton_OverTopRope 試合設定ボタン
	public static string[] MatchSettingButton_OverTopRope	= {
		"オーバー・ザ・トップロープ",
		"Over-Top Rope",
	};
	//MatchSettingDesc_OverTopRope 試合設定解説文
	public static string[] MatchSettingDesc_OverTopRope	= {
		"相手をトップロープ越しに場外に落としたら勝利する、オーバー・ザ・トップロープルールのＯＮ／ＯＦＦを設定します。",
		"Wrestlers can be eliminated by being thrown over the top rope.",
	};

	//MatchSettingButton_MatchTime 試合設定ボタン
	public static string[] MatchSettingButton_MatchTime	= {
		"試合時間",
		"Time",
	};
	//MatchSettingDesc_MatchTime 試合設定解説文
	public static string[] MatchSettingDesc_MatchTime	= {
		"試合時間を設定します。時間は３分、５分、１０分、１５分、２０分、３０分、４５分、６０分、無制限の中から選択することができます。時間内に試合が終了しないと引き分けになってしまうので、時間は長く設定することをお薦めします。",
		"Decide match duration: 3, 5, 10, 15, 20, 30, 45, 60 minutes, or unlimited.",
	};

	//MatchSettingButton_MatchNum 試合設定ボタン
	public static string[] MatchSettingButton_MatchNum	= {
		"試合本数",
		"Matches",
	};
	//MatchSettingDesc_MatchNum 試合設定解説文
	public static string[] MatchSettingDesc_MatchNum	= {
		"試合が何本制かを設定します。１本勝負と三本勝負から選択できるので好きな方を選択してください。",
		"Set number of matches: 1 or best of 3.",
	};

	//MatchSettingButton_COMLevel 試合設定ボタン
	public static string[] MatchSettingButton_COMLevel	= {
		"ＣＯＭレベル",
		"CPU Level",
	};
	//MatchSettingDesc_COMLevel 試合設定解説文
	public static string[] MatchSettingDesc_COMLevel	= {
		"コンピューターの強さを設定します。レベルは１～１０までを選択でき、数字が大きくなるほどコンピューターは強くなっていきます。",
		"Set CPU skill level. (1 lowest ~ 10 highest.)"
	};

	//MatchSettingButton_GameSpeed 試合設定ボタン
	public static string[] MatchSettingButton_GameSpeed	= {
		"ゲームスピード",
		"Speed",
	};
	//MatchSettingDesc_GameSpeed 試合設定解説文
	public static string[] MatchSettingDesc_GameSpeed	= {
		"試合中のゲームスピードを設定します。１００～８００％の中の７段階から選択でき、数字が大きくなるほどスピードが速くなっていきます。",
		"Set match speed from 100% ~ 800%.",
	};

	//MatchSettingButton_COMSkip 試合設定ボタン
	public static string[] MatchSettingButton_COMSkip	= {
		"ＣＯＭスキップ",
		"COM Skip",
	};
	//MatchSettingDesc_COMSkip 試合設定解説文
	public static string[] MatchSettingDesc_COMSkip	= {
		"リーグ戦などでＣＰＵ同士の試合を見たくないときは、ＯＮに設定しておけばＣＰＵ同士の戦いをとばすことができます。",
		"Set ON/OFF to skip a match between CPU wrestlers.",
	};

	//MatchSettingButton_RopeCheck 試合設定ボタン
	public static string[] MatchSettingButton_RopeCheck	= {
		"ロープチェック",
		"Rope",
	};
	//MatchSettingDesc_RopeCheck 試合設定解説文
	public static string[] MatchSettingDesc_RopeCheck	= {
		"ロープブレイクの有無を設定します。ＯＮに設定すると、ロープに触れた時レフェリーがロープチェックをとってくれますが、ＯＦＦにするとそのまま試合は続行します。",
		"Pins and submission holds are broken if a wrestler is touching the rope.",
	};

	//MatchSettingButton_Elimination 試合設定ボタン
	public static string[] MatchSettingButton_Elimination	= {
		"イリミネーション",
		"Elimination",
	};
	//MatchSettingDesc_Elimination 試合設定解説文
	public static string[] MatchSettingDesc_Elimination	= {
		"イリミネーションルールの有無を設定します。ＯＮにすると負けた選手から失格になり、最後の１人を負かして初めて勝利となります。シングルマッチでＯＮにする事は出来ません。",
		"Match continues until all the wrestlers from one team are eliminated in a multi-wrestler match.",
	};

	//MatchSettingButton_Lumberjack 試合設定ボタン
	public static string[] MatchSettingButton_Lumberjack	= {
		"ランバージャック",
		"Lumber",
	};
	//MatchSettingDesc_Lumberjack 試合設定解説文
	public static string[] MatchSettingDesc_Lumberjack	= {
		"ランバージャックの有無を設定します。ＯＮに設定すると強制的にリングに戻されるので場外カウントは自動的にＯＦＦになります。",
		"Wrestlers automatically return to the ring after being thrown out or exiting the ring.",
	};


	//MatchSettingButton_Tornado 試合設定ボタン
	public static string[] MatchSettingButton_Tornado	= {
		"トルネードバトル",
		"Tornado",
	};
	//MatchSettingDesc_Tornado 試合設定解説文
	public static string[] MatchSettingDesc_Tornado	= {
		"トルネードバトルを行うかどうかの設定です。つねにリング上で全員が戦っているのでカットプレイは自動的にＯＦＦになります。",
		"All participating wrestlers in a tag match are allowed in the ring at the same time.",
	};

	//MatchSettingButton_CutPlay 試合設定ボタン
	public static string[] MatchSettingButton_CutPlay	= {
		"カットプレイ",
		"Cut Play",
	};
	//MatchSettingDesc_CutPlay 試合設定解説文
	public static string[] MatchSettingDesc_CutPlay	= {
		"タッグ戦でのカットプレイの有無を設定します。シングルバトルやトルネードバトル時にはＯＮにすることはできません。",
		"During a tag match, teammates are allowed to interfere if a wrestler is in danger of being pinned or under a submission hold.",
	};

	//MatchSettingButton_FoulCount 試合設定ボタン
	public static string[] MatchSettingButton_FoulCount	= {
		"反則カウント",
		"DQ Count",
	};
	//MatchSettingDesc_FoulCount 試合設定解説文
	public static string[] MatchSettingDesc_FoulCount	= {
		"反則カウントの有無を設定します。ＯＦＦにするとレフェリーは反則技に対して反応しなくなります。",
		"The referee counts to 5 for an illegal act, and the wrestler is disqualified if the act is still present at count 5.",
	};

	//MatchSettingButton_OutOfRingCount 試合設定ボタン
	public static string[] MatchSettingButton_OutOfRingCount	= {
		"場外カウント",
		"Outside",
	};
	//MatchSettingDesc_OutOfRingCount 試合設定解説文
	public static string[] MatchSettingDesc_OutOfRingCount	= {
		"場外カウントの有無を設定します。ランバージャックがONの時は選択できません。",
		"The referee counts to 20 when a wrestler is outside the ring.",
	};

	//MatchSettingButton_CriticalRate 試合設定ボタン
	public static string[] MatchSettingButton_CriticalRate	= {
		"クリティカル確率",
		"Critical",
	};
	//MatchSettingDesc_CriticalRate 試合設定解説文
	public static string[] MatchSettingDesc_CriticalRate	= {
		"クリティカルの発生確率です。なし／低い／普通／高いの４つから選択できます。",
		"Set the rate of a CRITICAL! occurring. (None/Low/Normal/High)",
	};

	//MatchSettingButton_WeaponNum 試合設定ボタン
	public static string[] MatchSettingButton_WeaponNum	= {
		"設置凶器数",
		"Weapons",
	};
	//MatchSettingDesc_WeaponNum 試合設定解説文
	public static string[] MatchSettingDesc_WeaponNum	= {
		"３つのデスマッチではリング内にあらかじめ凶器を設置しておけますが、その数を０～８個の中から選べます。",
		"All Deathmatches allow you to start with weapons in the ring. Select the number of weapons between 0-8."
	};

	//MatchSettingButton_ExplosionTime 試合設定ボタン
	public static string[] MatchSettingButton_ExplosionTime	= {
		"爆破時間",
		"Explosion Countdown",
	};
	//MatchSettingDesc_ExplosionTime 試合設定解説文
	public static string[] MatchSettingDesc_ExplosionTime	= {
		"バラ線発破デスマッチでは時限爆破装置が設置されていますが、その爆破時間が設定できます。１／５／１０／１５／３０／４５／６０分の中から、もしくは「爆破なし」を選べます。",
		"Set time before time bomb explodes. Select between 1, 5, 10, 15, 30, 45 or 60 minutes, or 'None' for no explosion.",
	};

	//MatchSettingButton_Rounds 試合設定ボタン
	public static string[] MatchSettingButton_Rounds	= {
		"ラウンド数",
		"Rounds",
	};
	//MatchSettingDesc_Rounds 試合設定解説文
	public static string[] MatchSettingDesc_Rounds	= {
		"グルーサムファイティング／Ｓ－１ルールマッチでのみ設定できます。インターバルのあるラウンド制の試合を行います。ラウンド数を１／２／３／５／１０／１２／１５の中から設定できます。試合時間は１ラウンドの時間です。",
		"Available only for Gruesome Fighting or S-1 Rules Match. Set the number of rounds to 1, 2, 3, 5, 10, 12 or 15. 'Time' sets the length of each round.",
	};

	//MatchSettingButton_TKO 試合設定ボタン
	public static string[] MatchSettingButton_TKO	= {
		"TKO",
		"TKO"
	};
	//MatchSettingDesc_TKO 試合設定解説文
	public static string[] MatchSettingDesc_TKO	= {
		"ＳＷＡ公式ルールマッチ／Ｓ－１ルールマッチでは１ラウンド内で相手をダウンさせた回数が一定数になると勝利になりますが、そのダウン数を設定できます。１～５回、もしくは「なし」が選べます。",
		"SWA/S-1 rules state a fighter will lose if they are knocked down a certain number of times in a round. Set the number of knockdowns from 1-5 or none."
	};

	//MatchSettingButton_CornerWeapon 試合設定ボタン
	public static string[] MatchSettingButton_CornerWeapon	= {
		"コーナーオプション",
		"Corner Options",
	};
	//MatchSettingDesc_CornerWeapon 試合設定解説文
	public static string[] MatchSettingDesc_CornerWeapon	= {
		"断崖爆弾デスマッチではコーナーポストに危険きわまりない凶器が設置してあります。有刺鉄線／蛍光灯、のどちらを設置するか選べます。",
		"The corner pads are replaced by dangerous hazards. Select between Barbed Wire or Fluorescent Tubes.",
	};

	//MatchSettingButton_PointType 試合設定ボタン
	public static string[] MatchSettingButton_PointType	= {
		"ポイントタイプ",
		"Point Type",
	};
	//MatchSettingDesc_PointType 試合設定解説文
	public static string[] MatchSettingDesc_PointType	= {
		"リーグ戦試合結果で獲得できるポイントを選べます。５ポイント制と２ポイント制があります(引き分けた時にはそれぞれ２ポイント、１ポイントになります）",
		"Select the number of points per league match: 5 points per win (2 for a draw) or 2 points for a win (1 for a draw).",
	};

	//MatchSettingButton_LeagueBlockNum 試合設定ボタン
	public static string[] MatchSettingButton_LeagueBlockNum	= {
		"ブロック数",
		"Brackets",
	};
	//MatchSettingDesc_LeagueBlockNum 試合設定解説文
	public static string[] MatchSettingDesc_LeagueBlockNum	= {
		"リーグ戦のブロック数です。ブロック内で総当たり戦を行い、その勝者が決勝トーナメントに進出します。ブロック数は１、２、４の３種類の中から選べます。",
		"Number of blocks per league. The winner of the round robin tournament for each block proceeds to the finals. Number of blocks can be either 1, 2 or 4."
	};

	//MatchSettingButton_LeagueFinalists 試合設定ボタン
	public static string[] MatchSettingButton_LeagueFinalists	= {
		"決勝トーナメント進出者数",
		"Finalists",
	};
	//MatchSettingDesc_LeagueFinalists 試合設定解説文
	public static string[] MatchSettingDesc_LeagueFinalists	= {
		"各ブロックから決勝トーナメントに進出できる組の数です。範囲は１～３。ポイント上位順に選出されます。",
		"Determine the number of entrants that can be finalists. Select between 1 to 3. The entrants who earned the most points will be finalists.",
	};

	//MatchSettingButton_MatchBGM 試合設定ボタン
	public static string[] MatchSettingButton_MatchBGM	= {
		"試合中ＢＧＭ",
		"Match BGM",
	};
	//MatchSettingDesc_MatchBGM 試合設定解説文
	public static string[] MatchSettingDesc_MatchBGM	= {
		"試合中のＢＧＭを選択します。",
		"Select the background music for the match.",
	};

	//MatchSettingButton_EntranceScene 試合設定ボタン
	public static string[] MatchSettingButton_EntranceScene	= {
		"入場パターン",
		"Entrance Style",
	};
	//MatchSettingDesc_EntranceScene 試合設定解説文
	public static string[] MatchSettingDesc_EntranceScene	= {
		"入場シーンを個人別かチーム別に選択できます。",
		"Set wrestler entrance style. (Individual/Team)",
	};

	//MatchSettingButton_MatchStyle 試合設定ボタン
	public static string[] MatchSettingButton_MatchStyle	= {
		"試合スタイル",
		"Match Style",
	};
	//MatchSettingDesc_MatchStyle 試合設定解説文
	public static string[] MatchSettingDesc_MatchStyle	= {
		"試合のスタイルを設定します。ここで設定したスタイルに合わせて試合内容を評価されますので、マッチメイクしたレスラーに合わせたスタイルを試合毎に設定しましょう。",
		"Set match style. The match will be evaluated based on the match style, so choose a style that fits the wrestlers",
	};

	//MatchSettingButton_IntrutionRate 試合設定ボタン
	public static string[] MatchSettingButton_IntrutionRate	= {
		"乱入発生率",
		"Run-ins",
	};
	//MatchSettingDesc_IntrutionRate 試合設定解説文
	public static string[] MatchSettingDesc_IntrutionRate	= {
		"試合中に乱入が起こる確率を設定できます。",
		"Set the probability of a surprise wrestler running in to interfere with the match.",
	};

	//MatchSettingButton_Exit 試合設定ボタン
	public static string[] MatchSettingButton_Exit	= {
		"戻る",
		"Return",
	};
	//MatchSettingDesc_Exit 試合設定解説文
	public static string[] MatchSettingDesc_Exit	= {
		"戻ります。",
		"Return to previous menu.",
	};


	//[文字列] レスラーセレクトのタイトル
	public static readonly string[] WrestlerSel_Title = 
	{
		"レスラーセレクト",
		"Select Wrestler"
	};

	//解説文
	//[文字列] InfohText_002 SELC [Num][LanguageCode]
	public static string[,] InfohText_002	= {
		{
			"試合を開始します。両コーナーにレスラーがセットされていない場合は開始できません。",
			"エントリー可能な枠全てにレスラーをランダムでエントリーします。",
			"ベルトを選ぶとタイトルマッチになります。エントリー済のレスラーは、エントリーから除外されることがあります。",
			"使用するリングを選べます。ゲーム購入時からあるリングの他に、クリエイトモードで作ったリングも選べます。",
			"舞台となる会場を選べます。「GRAND DOME」や「ビックガーデンアリーナ」などがあります。",
			"この試合を裁くレフェリーを選べます。クリエイトモードで作成したレフェリーも使えます。",
			"試合の勝敗条件やルールの設定など、細かな試合のルールなどを変更できます。試合中のＢＧＭもこちらで変更できます。",
			"メインメニューに戻ります。",
			"レスラーをどのコントローラーで操作するか設定します。「CP」はＣＰＵロジックに従い自動で動作します。",
			"出場するレスラーを選びます。エントリー済のレスラーであればエントリー解除もできます。",
			"エントリー済レスラーの登場順と、登場の間隔（１～１０分）が設定可能です。",
		},
		{
			"Begin match. Match cannot begin without setting wrestlers in both corners.",
			"Fill all open slots with random wrestlers.",
			"Select belt to put on the line for a title match. Depending on match rules, currently selected wrestlers may be removed.",
			"Select a ring to fight in. Custom rings can be selected along with the default rings.",
			"Select venue to fight in.",
			"Select a referee to oversee match. Custom referees can also be used.",
			"Adjust match rules, such as victory conditions.",
			"Return to Main Menu",
			"Assign control of wrestler to a human player. Set 'CP' for a CPU-controlled wrestler.",
			"Add/remove wrestler from match card.",
			"Set the entrance order and interval (1-10 min) between new wrestlers joining.",
		}
	};

	//[文字列] InfohText_003 ENTRY [Num][LanguageCode]
	public static string[,] InfohText_003	= {
		{
			"タイトルマッチを行うには、タイトル（ベルト）を選んでください。タイトルマッチを行いたくない場合は最上部のノンタイトルマッチを選んでください。",
		},
		{
			"To put a belt on the line, select a title from this menu.",
		}
	};
	//[文字列] InfohText_008 ENTRYL [Num][LanguageCode]
	public static string[,] InfohText_008	= {
		{
			"エントリーを完了します。",
			"エントリー可能な枠全てにレスラーをランダムでエントリーします。",
			"２つのエントリー枠を入れ替えます。エントリー枠を選択すると緑色の枠が表示されるので、それを２つ選択してください。",
			"現在のエントリーを全て消去します。確認ウィンドウでokを選択すると消去完了です。",
			"選択すると、そのエントリー枠に設定したレスラーを全てエントリー解除します。",
			"ベルトを選ぶとタイトルマッチになります。エントリー済のレスラーは、エントリーから除外されることがあります。",
			"使用するリングを選べます。ゲーム購入時からあるリングの他に、クリエイトモードで作ったリングも選べます。",
			"舞台となる会場を選べます。「GRAND DOME」や「ビックガーデンアリーナ」などがあります。",
			"この試合を裁くレフェリーを選べます。クリエイトモードで作成したレフェリーも使えます。",
			"試合の勝敗条件やルールの設定など、細かな試合のルールなどを変更できます。試合中のＢＧＭもこちらで変更できます。",
			"メインメニューに戻ります。",
			"出場するレスラーを選びます。エントリー済のレスラーであればエントリー解除もできます。",
		},
		{
			"Confirm entrants.",
			"Fill all open slots with random wrestlers.",
			"Swap the ring position of two entrants. ",
			"Remove all entrants. ",
			"Remove selected entrant.",
			"Select belt to put on the line for a title match. Depending on match rules, currently selected wrestlers may be removed.",
			"Select a ring to fight in. Custom rings can be selected along with the default rings.",
			"Select venue to fight in.",
			"Select a referee to oversee match. Custom referees can also be used.",
			"Adjust match rules, such as victory conditions.",
			"Return to Main Menu",
			"Select a wrestler to enter. Entry of a wrestler can be cancelled.",
		}
	};

	//[文字列] InfohText_012 TMENU [Num][LanguageCode]
	public static string[,] InfohText_012	= {
		{
			"トーナメント戦の試合を、操作を行わずに自動で進めます。また自動進行のキャンセルは試合画面では行えません。",
			"トーナメント戦の現在の進行状況をセーブします。トーナメント戦のセーブはゲームを通して1つのみです。それ以前にセーブしていた場合は上書きされますのでご注意ください。",
			"トーナメント戦を終了してメインメニューに戻ります。後で続きを行いたい場合はセーブしてください。",
			"次の試合を開始します。",
			"トーナメント戦は全試合終了しています。",
		},
		{
			"Automatically play through tournament matches. Cannot be cancelled during a match.",
			"Save current tournament progress. Only one tournament may be saved at a time. Existing tournament save data will be overwritten.",
			"Return to main menu. Be sure to save your progress if you plan to resume the tournament.",
			"Begin the next match.",
			"The tournament has ended.",
		}
	};

	//[文字列] InfohText_019 LMENU [Num][LanguageCode]
	public static string[,] InfohText_019	= {
		{
			"リーグ戦の試合を、操作を行わずに自動で進めます。また自動進行のキャンセルは試合画面では行えません。",
			"リーグ戦の現在の進行状況をセーブします。リーグ戦のセーブはゲームを通して1つのみです。それ以前にセーブしていた場合は上書きされますのでご注意ください。",
			"リーグ戦の現時点でのランキングです。ブロックごとに表示されます。",
			"リーグ戦を終了してメインメニューに戻ります。後で続きを行いたい場合はセーブしてください。",
			"NEXT MATCHと指された試合を開始します。",
			"",
			"決勝トーナメントは全試合終了しています。",
			"すでに終了したリーグ表を表示します。",
			"決勝トーナメント表に戻ります。",
			"リーグ戦は全試合終了しています。",
		},
		{
			"Automatically proceed through the league without playing in matches. This cannot be cancelled during a match.",
			"Save current league progress. Only one league may be saved at a time. Existing league save data will be overwritten.",
			"Display current results for each block.",
			"Return to main menu. Be sure to save your progress if you plan to resume the league.",
			"Start the next match.",
			"",
			"The finals have ended.",
			"Display league results.",
			"Return to finals.",
			"The league has ended.",
		}
	};

	//[文字列] InfohText_044 DT (Detail) [Num][LanguageCode]
	public static string[,] InfohText_044	= {
		{
			"構えの設定です。試合中、何も入力しない時にはこちらが表示されます。ストロング／テクニック／アマレス／パワー／ルチャ／シューティング／ミステリアス／骨法／古武道／ボクシング／総合系、の１１種類あります。",
			"レスラーの体の大きさを決定します。サイズはＦ／Ｓ／Ｍ／Ｌ／Ｇの５種類です。",
			"コスチュームのスロットです。レスラー１体に４つまで設定できます。",
			"いくつかのサンプルコスチュームを呼び出すことができます。",
			"顔のサイズを％で調整できます。０～２００％の範囲です。",
			"腕のサイズを％で調整できます。０～２００％の範囲です。",
			"胸のサイズを％で調整できます。０～２００％の範囲です。",
			"上腕のサイズを％で調整できます。０～２００％の範囲です。",
			"前腕のサイズを％で調整できます。０～２００％の範囲です。",
			"手のサイズを％で調整できます。０～２００％の範囲です。",
			"大腿のサイズを％で調整できます。０～２００％の範囲です。",
			"すねのサイズを％で調整できます。０～２００％の範囲です。",
			"足のサイズを％で調整できます。０～２００％の範囲です。",
			"全身プレビューのポーズです。直立／構え（スタンス）、の２通りあります。",
			"肌のレイヤーに設定した色変化を他の部位に同期させるかどうかを選択します。ただしベースの肌の色が違う場合、同じ色にはなりません。",
			"エディットする部位を選べます。顔／胸／腹／上腕／前腕／手／太腿／すね／顔。の計９箇所あります。",
			"選択している部位のベース（下地）になるパーツの選択、色変化の選択、ハイライトの選択を行います。",
			"各レイヤーに配置するパーツの選択、色変化の選択、ハイライトの選択を行います。",
			"カラーピッカーを使って色を選択します。",
			"ベースパーツのコントラスト表示を選択します。選択するたびに０％→２５％→５０％→７５％→１００％と切り替わります。",
			"選択中の部位のパーツプレビュー表示です。３６０度回転させて見ることができます。",
			"レスラーの見た目を変更して、一つ前の画面に戻ります。データはセーブされません。セーブするには前の画面のコマンド「セーブ」もしくは「上書きセーブ」を選んでください。",
		},
		{
			"Select stance for the wrestler's idle animation. Choose from 11 different types.",
			"Select size of wrestler. (F/S/M/L/G)",
			"Select costume. Each referee can have up to four costumes.",
			"Load sample costumes.",
			"Adjust size of face from 0% - 200%.",
			"Adjust size of arms from 0% - 200%.",
			"Adjust size of chest from 0% - 200%.",
			"Adjust size of upper arms from 0% - 200%.",
			"Adjust size of forearms from 0% to 200%.",
			"Adjust size of hands from 0% to 200%.",
			"Adjust size of thighs from 0% to 200%.",
			"Adjust size of calves from 0% to 200%.",
			"Adjust size of feet from 0% to 200%.",
			"Full-body preview of wrestler. Toggle between standing or fighting stance.",
			"Set all parts to match color of current part or allow each part a separate color. NOTE: Parts with different base colors will not match exactly.",
			"Choose a body part to edit. There are nine different parts in total: Face, chest, waist, upper arm, forearm, hand, thigh, calf, and feet.",
			"Select base layer for current body part and adjust the color and highlights.",
			"Select layer to add to base and adjust the color and highlights.",
			"Select a color using the color picker.",
			"Select strength of highlights. Toggle from 0% to 25% to 50% to 75% to 100%.",
			"Preview of current part. Preview can be rotated.",
			"Finalize changes and return to previous menu. NOTE: You still need to save the data! To save, select 'Save'  or 'Overwrite' in the previous menu.",
		}
	};

	//[文字列] InfohText_045 MTAL (MaterialList) [Num][LanguageCode]
	public static string[,] InfohText_045	= {
		{
			"パーツを選べます。ＢＡＳＥパーツの選択時はＬＡＹＥＲパーツも同時にセットされることがあります。",
			"パーツの絞り込みができます。ここでチェックしたパーツだけがパーツリストに表示されます。同じ色の絞り込み項目は同時に１種類しかチェックできません。また全選択は他の項目にチェックをした場合、自動で解除されます。",
		},
		{
			"Select an edit part to add from the list. Certain Base parts include additional Layers by default.",
			"Filter parts to display. Tick the boxes of the types of parts you are looking for.",
		}
	};

	//[文字列] InfohText_046 OPL (ColorPalette) [Num][LanguageCode]
	public static string[,] InfohText_046	= {
		{
			"コントローラーでは、左スティックでカラーフィールドを、右スティックでカラースライダーを操作します。"
		},
		{
			"Use the left analog stick to adjust the shade and the right analog stick to adjust the color slider."
		}
	};
	
	//[문장 설명] InfohText_047 SS (SkillMenuSkillStatus見出し) [Num][LanguageCode]
	public static string[,] InfohText_047	= {
		{
			"レスラーの格付けです。歓声に影響があります。Ｓ／Ａ／Ｂ／Ｃ／Ｄ／Ｅの６段階あります。",
			"レスラーが持つ魅力です。歓声に影響があります。Ｓ／Ａ／Ｂ／Ｃ／Ｄ／Ｅの６段階あります。",
			"試合中に行うアクションや技の系統などを大別したものです。ファイトスタイルによって能力が多少補正されます。",
			"偶発的に発生する返し技です。大別すると１４種類あります。",
			"クリティカルをどのカテゴリで発生させるか。合計で６種類あります。レスラーの中には一撃必殺のクリティカル技を持つ人がいます。試合中に一定の確率で発生し、一瞬にして相手に致命傷を負わせることが可能です。",
			"レスラーの個性を表現する特殊能力を設定します。全２２種類あります。",
			"レスラーの体力の回復スピードです。回復力が速いほど打たれ強いレスラーになります。",
			"流血したレスラーの体力の回復スピードです。"	,
			"呼吸のうまさです。レスラーには呼吸値が存在します。技を仕掛けることによって消費していき、０になると一定時間行動不能になってしまいます。この行動不能を割けるために呼吸を整える必要があります。",
			"流血時の呼吸のうまさです。"	,
			"レスラーのダメージを補う重要な、気力回復のスピードです。精神力が強いほど気力の回復具合が多く、やられにくいレスラーになります。",
			"流血時の気力回復のスピードです。",
			"試合中、相手の技を受けることによって蓄積されるダメージに対する首の耐久度を設定します。試合中に回復しないため、注意が必要です。"	,
			"試合中、相手の技を受けることによって蓄積されるダメージに対する腕の耐久度を設定します。試合中に回復しないため、注意が必要です。"	,
			"試合中、相手の技を受けることによって蓄積されるダメージに対する腰の耐久度を設定します。試合中に回復しないため、注意が必要です。"	,
			"試合中、相手の技を受けることによって蓄積されるダメージに対する脚の耐久度を設定します。試合中に回復しないため、注意が必要です。"		,
			"試合中の歩くスピードです。走るときのスピードにも影響します。遅い／やや遅い／普通／やや速い／速い。の５段階あります。"	,
			"コーナーポストの上がり方の設定です。上れる／駆け上がり、の場合、特別操作でコーナーポストへ駆け上がることができます。上れない／上れる／駆け上がり、の３段階あります。"	,
			"コーナーポストの昇降速度です。遅い／やや遅い／普通／やや速い／速い。の５段階あります。"	,
			"試合中に発生する打撃応酬の設定です。する／しない、の２通りあります。"	,
			"そのレスラーが得意とする凶器です。凶器を取り出す際に設定された凶器が出て来る可能性が高くなります。無し／イス／机の破片／竹刀／ハンマー／バット／有刺鉄線バット／蛍光灯、の８種類です。"	,
			"エディットレスラーの入場テーマ曲です。"	,
			"レスラーのかけ声です。技装備画面で選択した技にかけ声をセットできます。"	,
			"レスラーのかけ声です。技装備画面で選択した技にかけ声をセットできます。"	,
			"レスラーのかけ声です。技装備画面で選択した技にかけ声をセットできます。"	,
			"レスラーのかけ声です。技装備画面で選択した技にかけ声をセットできます。"	,
			"一つ前の画面に戻ります。",
		},
		{
			"The wrestler's rank. Affects how loud the crowd cheers. (S/A/B/C/D/E)",
			"The wrestler's popularity. Affects how loud the crowd cheers. (S/A/B/C/D/E)",
			"Determines compatibility with move set and how a wrestler fights in the ring.",
			"Reversals trigger randomly. 14 types total.",
			"Set which category of move can trigger a CRITICAL! A CRITICAL! occurs randomly and can incapacitate an opponent with a single blow.",
			"Set unique skills to express a wrestler's character. 22 types total.",
			"The wrestler's recovery speed. The faster the recovery, the more punishment they are able to take.",
			"The recovery speed for a bleeding wrestler.",
			"The wrestler's breathing skill. Wrestlers have a breathing value that decreases each time a move is executed. When this value reaches 0, the wrestler won't be able to perform moves for a certain amount of time. The wrestler must control their breathing in order to avoid this.",
			"The wrestler's ability to control their breathing while bleeding.",
			"The recovery speed for spirit. The more fighting spirit a wrestler has, the less likely they are to be pinned or tap out.",
			"Recovery speed of spirit while bleeding.",
			"Determines how much damage the wrestler's neck can take during a match. NOTE: Body part damage does not recover during a match.",
			"Determines how much damage the wrestler's arms can take during a match. NOTE: Body part damage does not recover during a match.",
			"Determines how much damage the wrestler's back can take during a match. NOTE: Body part damage does not recover during a match.",
			"Determines how much damage the wrestler's legs can take during a match. NOTE: Body part damage does not recover during a match.",
			"Walk/run speed during a match. (Slow/Medium Slow/Medium/Medium Fast/Fast)",
			"Set how the wrestler climbs the corner post. If set to Enable/Run, the wrestler can climb the post to perform post moves. (Enable/Disable/Run)",
			"Set how fast the wrestler climbs the corner post. (Slow/Medium Slow/Medium/Medium Fast/Fast)",
			"Set mid-match strike exchange to ON/OFF.",
			"The wrestler will be more likely to pull their favorite weapon from under the mat. (None/Chair/Table/Kendo Stick/Hammer/Bat/Barbed Wire Bat/Light Tube)",
			"Set the wrestler's entrance theme.",
			"Wrestler voice clip. Voice clip can be assigned in the Moveset menu.",
			"Wrestler voice clip. Voice clip can be assigned in the Moveset menu.",
			"Wrestler voice clip. Voice clip can be assigned in the Moveset menu.",
			"Wrestler voice clip. Voice clip can be assigned in the Moveset menu.",
			"Return to previous menu."
		}
	};
	
	//[문장 설명] InfohText_047L1 SSToptL (SkillMenuSkillStatus用Topから始まるリストの説明文) [Num][LanguageCode]
	public static string[,] InfohText_047L1	= {
		{
			"いわゆるごく普通の正統派レスラーです。平均的な能力です。",//SkillMenuSkillStatus_TypeOf.T_BASIC
			"観客が驚くようなテクニカルな戦いをする通好みのレスラーです。",//SkillMenuSkillStatus_TypeOf.T_ATTACK
			"アマレスの技（スープレックス、タックルなど）を主体とした攻めをするレスラーです。",//SkillMenuSkillStatus_TypeOf.T_SUPLEX
			"タックルからのサブミッションを主体に戦うレスラーです。",//SkillMenuSkillStatus_TypeOf.T_GOT
			"パワーを生かした技を主体に戦いを押し進めるレスラーです。",//SkillMenuSkillStatus_TypeOf.T_POWER
			"抜群のテクニックとラフ攻撃を得意とするレスラーです。",//SkillMenuSkillStatus_TypeOf.T_TECNIC
			"あらゆる格闘技を盛り込んだ過激なファイトするレスラーです。",//SkillMenuSkillStatus_TypeOf.T_UFC
			"メキシカンのように空中殺法を得意とするレスラーです。",//SkillMenuSkillStatus_TypeOf.T_AIR
			"あらゆる反則技を駆使して戦う悪役レスラーです。",//SkillMenuSkillStatus_TypeOf.T_DIRTY
			"抜群のテクニックをもったオリエンタルなファイトをする悪役レスラー。",//SkillMenuSkillStatus_TypeOf.T_ORIENT
			"ショー的要素を排除した妥協のないファイトをするレスラーです。",//SkillMenuSkillStatus_TypeOf.T_SHOOT
			"キックボクサーや空手家などの立ち技主体の格闘家です。",//SkillMenuSkillStatus_TypeOf.T_STRIKE
			"他流試合や喧嘩マッチなどに強い柔術家です。",//SkillMenuSkillStatus_TypeOf.T_JYUTU
			"ジュニアスタイルをベースに、蹴り技が得意になったレスラーです。",//SkillMenuSkillStatus_TypeOf.T_V3
			"体格を活かして、相手に簡単には投げられないレスラーです。",//SkillMenuSkillStatus_TypeOf.T_V3G
			"絞め技、ラフ技を得意とするレスラーです。",//SkillMenuSkillStatus_TypeOf.T_V3S
		},
		{
			"Traditional Orthodox style.",
			"Great at technical moves.",
			"Amateur wrestling style using tackles and Suplexes.",
			"Good at ground attacks and submissions.",
			"Main style is to maximize strength.",
			"Mixed style of technical moves and rough attacks.",
			"Mixed style of various styles.",
			"Traditional Lucha Libre.",
			"Main style is rough.",
			"Technical style heel with oriental elements.",
			"No entertainment element for this style.",
			"Main style is kick boxing and karate.",
			"Main style is Jujutsu.",
			"Main style is Junior with an emphasis on kicks.",
			"Large size prevents them from being thrown by opponent.",
			"Favors rough moves and holds/submissions."
		}
	};
	//[문장 설명] InfohText_047L2 SSBv2 (SkillMenuSkillStatus用返し技リストの説明文) [Num][LanguageCode]
	public static string[,] InfohText_047L2	= {
		{
			"ごく一般的なレスラーが使用するような返し技です。",
			"丸め込み系の切り返しが得意なタイプです。",
			"力技を主体とした切り返しを行うタイプです。",
			"ラフ＆テクニックを駆使した切り返しが得意なタイプです。",
			"ルチャをベースに日本流のアレンジを加えた切り返しが得意なタイプです。",
			"ルチャ特有の華麗な切り返しが得意なタイプです。",
			"あらゆる反則技を駆使して切り返すタイプです。",
			"悪役ながらも華麗な切り返しを得意とするタイプです。",
			"あらゆるスタイルを取り入れたさまざまな切り返しをするタイプ。",
			"蹴りや関節技をミックスした切り返しが得意なタイプ。",
			"キックボクサーや空手家などの立ち技主体の切り返しをするタイプ。",
			"絞め技中心の切り返しを得意とするタイプです。",
			"体格を活かした切り返しを行うタイプです。",
			"追い詰められた状態だとい切り返しやすくなるタイプです。",
		},
		{
			"Orthodox counter style.",
			"Counter-pinfall moves.",
			"Power-based counter moves.",
			"Tough and technical counter moves.",
			"Lucha Libre based counter moves with Japanese arrangement.",
			"Orthodox Lucha Libre based counter moves.",
			"Rough attack based counter moves.",
			"Heel-based elegant counter moves.",
			"Mixed styles of counter moves.",
			"Kick and submission based counter moves.",
			"Standing-based counter moves.",
			"Submission hold based counter moves.",
			"Uses large size to execute counter moves.",
			"More likely to counter when in a tight spot.",
		}
	};
	
	//[문장 설명] InfohText_047L3 SSCtL (SkillMenuSkillStatus用クリティカルリストの説明文) [Num][LanguageCode]
	public static string[,] InfohText_047L3	= {
		{
			"必殺技に指定してある技でクリティカルするもの。",
			"パンチやキックなどの打撃系の技でクリティカルが発生するもの。",
			"投げ技でＫＯが発生するもの。ホールドするものは含まれていません。",
			"関節技や絞め技などで相手の残り体力に関係なくギブアップを奪うもの。",
			"力まかせに相手をマットに叩きつけてＫＯを奪うもの。",
			"瞬時に相手を丸め込み、残り体力に関係なく３カウントを奪うもの。",
		},
		{
			"Critical can occur when Signature Move is executed.",
			"Critical can occur when a punch or kick (striking attack) lands.",
			"Critical can occur when a throwing move is used (holding moves not included).",
			"Critical can occur when a submission hold or locking move is executed.",
			"Critical can occur when throwing an opponent to the ring mat.",
			"Can take 3 counts on pinfall no matter how fatigued the opponent is.",
		}
	};
	
	//[문장 설명] InfohText_047L4 SSRsL (SkillMenuSkillStatus用特殊スキルリストの説明文) [Num][LanguageCode]
	public static string[,] InfohText_047L4	= {
		{
			"特殊スキルを持たない場合。",//SkillMenuSkillStatus_RslList.RSL_NONE
			"極限状態でのパフォーマンスで、観客と一体となって攻撃を繰り出すタイプ。",//SkillMenuSkillStatus_RslList.RSL_CRISIS
			"特定の条件下であれば、大技を受けてもすぐさま起き上がってくるタフさを発揮するタイプ。",//SkillMenuSkillStatus_RslList.RSL_TOUGH
			"逆境になればなるほど研ぎ澄まされた技を放つタイプ。",//SkillMenuSkillStatus_RslList.RSL_TRICKY
			"試合序盤に勝負をかける、秒殺すらしかねないタイプ。",//SkillMenuSkillStatus_RslList.RSL_STARTER
			"どんなに締め上げられても簡単にはギブアップしないタイプ。",//SkillMenuSkillStatus_RslList.RSL_NOGIVEUP
			"やられてもやられても耐えに耐えて相手が疲れたら一気にスパートするタイプ。",//SkillMenuSkillStatus_RslList.RSL_MARATH
			"正に「一撃で必ず倒す」つもりで放つ、魂を込めた必殺技を繰り出すタイプ。",//SkillMenuSkillStatus_RslList.RSL_FINISHER
			"流血すると魂に火がついて強くなるタイプ。",//SkillMenuSkillStatus_RslList.RSL_BLOOD
			"凶器での闘いを得意とするタイプ。",//SkillMenuSkillStatus_RslList.RSL_DEATHMATCH
			"闘いに集中し「打撃技」「関節技」「丸め込み技」の致命的な一撃を食らいにくいタイプ。",//SkillMenuSkillStatus_RslList.RSL_FIGHTER
			"体が柔軟で、「投げ技」「パワー技」の致命的な一撃を食らいにくいタイプ。",//SkillMenuSkillStatus_RslList.RSL_FLEXIBLE
			"頑丈な肉体を持ち、少々の技では仕留められないタイプ。",//SkillMenuSkillStatus_RslList.RSL_TANK
			"類稀なるスター性と代名詞とも言える強力な必殺技を持つタイプ。",//SkillMenuSkillStatus_RslList.RSL_STAR
			"相手を秒殺するような勢いと、技を受けてもすぐに立ち上がる頑強さを兼ね備えたタイプ。",//SkillMenuSkillStatus_RslList.RSL_CRISIS_TOUGH
			"技を受けてもすぐに立ち上がる意地を持ち、追い詰められた時研ぎ澄まされた技を繰り出すタイプ。",//SkillMenuSkillStatus_RslList.RSL_TOUGH_TRICKY
			"技を受けてもすぐに立ち上がる意地と、追い詰められた時に発揮する底力を併せ持つタイプ。",//SkillMenuSkillStatus_RslList.RSL_TOUGH_MARATHON
			"闘いに対する集中力を持ち、追い詰められた時に研ぎ澄まされた技を放つタイプ。",//SkillMenuSkillStatus_RslList.RSL_TRICKY_FIGHTER
			"相手の力を１００％引き出し、自分を追い詰めさせてから１２０％の力を発揮するトップスタータイプ。",//SkillMenuSkillStatus_RslList.RSL_TOP_STARTER
			"強力な必殺技で相手を圧倒しつつも柔軟な体で相手の力を受け流すトップスタータイプ。",//SkillMenuSkillStatus_RslList.RSL_STAR_FLEXIBLE
			"追い詰められた時にも諦めず、尋常ならざる力を発揮するタイプ。",//SkillMenuSkillStatus_RslList.RSL_SENTIMENTALIST
			"決して折れない屈強な心と闘いに対する集中力、頑強な肉体を併せ持ったタイプ。",//SkillMenuSkillStatus_RslList.RSL_SUPPER_TANK
		},
		{
			"No special skill.",					//SkillMenuSkillStatus_RslList.RSL_NONE
			"Gets involved with the audience and repeats popular moves.",			//SkillMenuSkillStatus_RslList.RSL_CRISIS
			"Recover immediately after taking a big move.",			//SkillMenuSkillStatus_RslList.RSL_TOUGH
			"Becomes more concentrated under disadvantage circumstances.",			//SkillMenuSkillStatus_RslList.RSL_TRICKY
			"Shows great strength at the beginning of the match.",			//SkillMenuSkillStatus_RslList.RSL_STARTER
			"Doesn't give up easily.",			//SkillMenuSkillStatus_RslList.RSL_NOGIVEUP
			"Rejuvenates and strikes back when the opponent show signs of fatigue.",			//SkillMenuSkillStatus_RslList.RSL_MARATH
			"Extremely effective finisher.",			//SkillMenuSkillStatus_RslList.RSL_FINISHER
			"Becomes stronger when starting to bleed.",			//SkillMenuSkillStatus_RslList.RSL_BLOOD
			"Weapon specialist.",			//SkillMenuSkillStatus_RslList.RSL_DEATHMATCH
			"Focused during the match and has a higher rate of evading a striking attack, submissions, and technical moves.",			//SkillMenuSkillStatus_RslList.RSL_FIGHTER
			"Flexible body and has a higher rate to avoid suplexes and power moves.",			//SkillMenuSkillStatus_RslList.RSL_FLEXIBLE
			"Strong and healthy body.",			//SkillMenuSkillStatus_RslList.RSL_TANK
			"Stardom and a strong finisher (signature move).",			//SkillMenuSkillStatus_RslList.RSL_STAR
			"Quick kill and immediate recovery.",			//SkillMenuSkillStatus_RslList.RSL_CRISIS_TOUGH
			"Strong will to stand up and the ability to over turn the match under disadvantage circumstances.",			//SkillMenuSkillStatus_RslList.RSL_TOUGH_TRICKY
			"Strong will to stand up and be rejuvenated when the opponent is fatigued.",			//SkillMenuSkillStatus_RslList.RSL_TOUGH_MARATHON
			"Very focused and can over turn the match under disadvantage circumstances.",			//SkillMenuSkillStatus_RslList.RSL_TRICKY_FIGHTER
			"Bring out the best from your opponent and gain power when the chips are down.",			//SkillMenuSkillStatus_RslList.RSL_TOP_STARTER
			"Star power, a strong critical finisher, and a flexible body.",			//SkillMenuSkillStatus_RslList.RSL_STAR_FLEXIBLE
			"Strong guts and can strike back and over turn the match.",			//SkillMenuSkillStatus_RslList.RSL_SENTIMENTALIST
			"Strong guts, concentration, and a strong iron body.",			//SkillMenuSkillStatus_RslList.RSL_SUPPER_TANK
		}
	};
	
	//[문장 설명] InfohText_034 ERDT (EntryRuleDetail) [Num][LanguageCode]
	public static string[,] InfohText_034	= {
		{
			"ルームの名称です。20文字まで入力できます。",
			"ルームのプレイ人数です。範囲は２～４名です。プレイ人数により選択できるプレイモード（シングル／タッグ／バトルロイヤル）が変化します。",
			"ルームをロックします。正しくパスワードを入力したプレイヤーだけ入室できます。パスワードはルーム作成を行った直後に設定します。パスワードは半角１２文字までです。",
			"手動／プレイヤーがレスラーを操作、ロジック対戦／レスラーエディットのＣＰＵロジック設定通りに自動で動作",
			"プロレススタイル／試合展開重視、セメントスタイル／勝敗重視",
			"シングル／タッグ／バトルロイヤルの３種類あります。ただしプレイ人数により選択できないモードもあります。",
			"試合形式が設定可能です。試合形式はプレイ人数、プレイモードの設定により項目が変化します。またプレイ人数、プレイモードを変更すると、この項目はリセットされます。",
			"レスラーエディットで使用したエディットポイントの合計値を元に、そのレスラーが参加できるかどうかを判別します。条件は以下の３段階です。　無制限／２８０以下／１８０以下",
			"通信回戦の品質です。数値が大きいほど高い回線品質が要求されます。選択できるのは以下の4種類です。無制限／２以上／３以上／４以上。",
			"設定した条件でルームを作成します。他プレイヤーの参加まで、そのままでお待ち下さい。"
		},
		{
			"Room names can be up to 20 letters.",
			"Number of players: 2-4. Match type (Single/Tag/Battle Royal) can be changed depending on the number of players.",
			"Lock the room with a password of up to 12 letters.",
			"Player: Human player manually controls the wrestler; CPU: Computer controls the wrestler.",
			"Pro Wrestling: Focus on putting on an entertaining match; Cement: Focus on winning.",
			"There are three match types: single, tag or battle royal. Some types cannot be selected if there are not enough players.",
			"Set match type and adjust match rules. Match settings will reset if number of players or play mode is changed.",
			"Cap the limit for edit points used in custom wrestlers.",
			"Specify quality of internet connection. Choose from: Anything goes (no preference); 2 or above; 3 or above; 4 or above.",
			"Create a room with selected settings. Please wait until other players arrive."
		}
	};

	//[문장 설명] InfohText_035 RMDET (ルーム詳細) [Num][LanguageCode]
	public static string[,] InfohText_035	= {
		{
			"ルームの現在のロック状況です。ロックの有無を切り替えたい場合は１度部屋を消去し、再度ルームを作り直してください。",
			"手動／プレイヤーがレスラーを操作、ロジック対戦／レスラーエディットのＣＰＵロジック設定通りに自動で動作",
			"プロレススタイル／試合展開重視、セメントスタイル／勝敗重視　※ルームを作成したまま変更が可能です",
			"シングル／タッグ／バトルロイヤルの３種類あります。ただしプレイ人数により選択できないモードもあります。",
			"レスラーエディットで使用したエディットポイントの合計値を元に、そのレスラーが参加できるかどうかを判別します。条件は以下の３段階です。　無制限／２８０以下／１８０以下",
			"通信回戦の品質です。数値が大きいほど高い回線品質が要求されます。選択できるのは以下の4種類です。無制限／２以上／３以上／４以上。　※ルームを作成したまま変更が可能です",
			"試合の勝敗条件やルールの設定など、細かな試合のルールなどを変更できます。",
			"試合を開始します。両コーナーにレスラーがセットされていない場合は開始できません。",
			"ルームの名称です。20文字まで入力できます。",
			"プレイヤー情報を表示します。",
			"レスラー情報を表示します。",
			"プレイヤー情報を表示します。",
			"レスラー情報を表示します。",
			"プレイヤー情報を表示します。",
			"レスラー情報を表示します。",
			"プレイヤー情報を表示します。",
			"レスラー情報を表示します。",
			"ルームから退室します。ルームオーナーの場合はルームが解散になります。",
			"プレイヤーの配置を変更できます。",
			"ルームチャットが行えます。書き込み用ウィンドウに入力すると、チャット枠を通じてルーム内で会話が可能です。"
		},
		{
			"To unlock or lock a room, first disband the current room and create a new one.",
			"Player: Human player manually controls the wrestler; CPU: Computer controls the wrestler.",
			"Pro Wrestling: Focus on putting on an entertaining match; Cement: Focus on winning.",
			"There are three match types: single, tag or battle royal. Some types cannot be selected if there are not enough players.",
			"Cap the limit for edit points used in custom wrestlers.",
			"Quality of internet connection. Choose from: Unlimited (no preference), above 2, above 3 or above 4. *Can be adjusted after room is created.",
			"Adjust match rules, such as victory conditions.",
			"Begin match. Match cannot begin without setting wrestlers in both corners.",
			"Room names can be up to 20 letters.",
			"Displays player information.",
			"Displays wrestler information.",
			"Displays player information.",
			"Displays wrestler information.",
			"Displays player information.",
			"Displays wrestler information.",
			"Displays player information.",
			"Displays wrestler information.",
			"Exit room. If the room creator exits the room, the room will be disbanded.",
			"Player position can be changed.",
			"Type in the chat window to communicate with other players."
		}
	};

	//[문장 설명] InfohText_048 PR (WrestlerEditControlパラメータレート説明文) [Num][LanguageCode]
	public static string[,] InfohText_048	= {
		 {
			"パンチなど腕を使った打撃技の威力", //ParamMenu.PR_STRIKING 打撃力（パンチ）
			"キックなど脚を使った打撃技の威力", //ParamMenu.PR_KICK 打撃力（キック）
			"投げ技の巧さ、ブリッジの力", //ParamMenu.PR_THROW 投げ技成功度
			"アキレス腱固めなどの関節技の巧さ、正確さ", //ParamMenu.PR_SUBMISSION 関節技成功度
			"コブラツイストなどのストレッチ技の巧さ", //ParamMenu.PR_STRETCH ストレッチ技技成功度
			 "技のインパクト時の威力、単純な力", //ParamMenu.PR_MUSCLE 純粋な力
			 "飛び技や投げ技に使われる体のバネの強さ", //ParamMenu.PR_SPRING 跳躍力
			 "相手を持ち上げたり絞めたりする時の腕の力", //ParamMenu.PR_GRIP 握力
			 "丸め込み技などの巧さ、技術力の高さ", //ParamMenu.PR_PINNING 丸め込み技成功度
			 "頭突き、凶器攻撃などのラフ攻撃の巧さ", //ParamMenu.PR_DIRTY ラフ攻撃成功度
			 "総合系独特の技を効果的に使う技術力", //ParamMenu.PR_GROUND_FIGHT 総合系独特技成功度
			 "エンターテイメントを重視した技の巧さ", //ParamMenu.PR_PERFORMANCE エンタメ技成功度
			 "腕を使った打撃に対する防御の巧さ", //ParamMenu.PR_STRIKING_DEFENCE 打撃防御度
			 "脚を使った打撃に対する防御の巧さ", //ParamMenu.PR_KICK_DEFENCE キック防御度
			 "投げ技に対する総合的な受け身の巧さ", //ParamMenu.PR_THROW_DEFENCE 投げ技防御度
			 "関節技に対して防御する巧さ", //ParamMenu.PR_SUBMISSION_DEFENCE 関節技防御度
			 "絞め技に対して防御する巧さ", //ParamMenu.PR_STRETCH_DEFENCE ストレッチ技防御度
			 "飛び技に対する防御の巧さ、慣れ具合", //ParamMenu.PR_SPRING_DEFENCE 跳躍技防御度
			 "叩き付け技に対する受け身の巧さ", //ParamMenu.PR_SMASH_DEFENCE 叩き技防御度
			 "ラリアット系攻撃に対する防御の巧さ", //ParamMenu.PR_LARIAT_DEFENCE ラリアット防御度
			 "切り返す時のプロレス的な技術力", //ParamMenu.PR_COUNTER 切り返し技成功度
			 "ラフ攻撃に対する防御の巧さ、慣れ具合", //ParamMenu.PR_DIRTY_DEFENCE ラフ攻撃防御度
			 "総合系独特の技を効果的に防ぐ技術力", //ParamMenu.PR_GROUND_FIGHT_DEFENCE 総合系独特技防御度
			 "エンターテイメントを重視した技に対する精神的な耐性", //ParamMenu.PR_PERFORMANCE_DEFENCE エンタメ防御度
			 "一つ前の画面に戻ります。",
		},
		{
			"Offense parameter for attacks using hands.", //ParamMenu.PR_STRIKING 打撃力（パンチ）
			"Offense parameter for attacks using legs.", //ParamMenu.PR_KICK 打撃力（キック）
			"Offense parameter for suplexes and throws.", //ParamMenu.PR_THROW 投げ技成功度
			"Offense parameter for join attacks.", //ParamMenu.PR_SUBMISSION 関節技成功度
			"Offense parameter for moves involving stretch.", //ParamMenu.PR_STRETCH ストレッチ技技成功度
			 "Offense parameter for power based attacks.", //ParamMenu.PR_MUSCLE 純粋な力
			 "Offense parameter for aerial moves and suplexes.", //ParamMenu.PR_SPRING 跳躍力
			 "Offense parameter for attack using arm power.", //ParamMenu.PR_GRIP 握力
			 "Offense parameter for technical moves.", //ParamMenu.PR_PINNING 丸め込み技成功度
			 "Offense parameter for attacks using weapons, head butts, and chokes.", //ParamMenu.PR_DIRTY ラフ攻撃成功度
			 "Offense parameter for unique multi-style moves.", //ParamMenu.PR_GROUND_FIGHT 総合系独特技成功度
			 "Offense parameter for entertainment based moves.", //ParamMenu.PR_PERFORMANCE エンタメ技成功度
			 "Defense parameter against attacks using hands.", //ParamMenu.PR_STRIKING_DEFENCE 打撃防御度
			 "Defense parameter against attacks using legs.", //ParamMenu.PR_KICK_DEFENCE キック防御度
			 "Defense parameter against suplexes.", //ParamMenu.PR_THROW_DEFENCE 投げ技防御度
			 "Defense parameter against joint attacks.", //ParamMenu.PR_SUBMISSION_DEFENCE 関節技防御度
			 "Defense parameter against moves involving stretch.", //ParamMenu.PR_STRETCH_DEFENCE ストレッチ技防御度
			 "Defense parameter against aerial attack moves.", //ParamMenu.PR_SPRING_DEFENCE 跳躍技防御度
			 "Defense parameter against attacks using opponent's body weight.", //ParamMenu.PR_SMASH_DEFENCE 叩き技防御度
			 "Defense parameter against lariat attacks.", //ParamMenu.PR_LARIAT_DEFENCE ラリアット防御度
			 "Defense parameter against technical moves.", //ParamMenu.PR_COUNTER 切り返し技成功度
			 "Defense parameter against weapons, head butts, and chokes.", //ParamMenu.PR_DIRTY_DEFENCE ラフ攻撃防御度
			 "Defense parameter against unique multi-style moves.", //ParamMenu.PR_GROUND_FIGHT_DEFENCE 総合系独特技防御度
			 "Defense parameter against entertainment based moves.", //ParamMenu.PR_PERFORMANCE_DEFENCE エンタメ防御度
	 		"Return to previous menu.",
		},
	};

	//[문장 설명] InfohText_049 RSV (RSelectVoice枠選択時に使用) [Num][LanguageCode]
	public static string[,] InfohText_049	= {
		{
			"スキル設定でセットしたボイスを、技使用時に再生できます。ボイスは５種類あり、トグル式に選べます。",
			"必殺技１つと得意技４つを設定できます。攻撃力が増したり、気力が回復したりします。必殺技／得意技を別の技にセットする場合は、現在の設定を１度解除してください。",
			"現在装備されている技は画面右側でプレビューされています。技名を選ぶと装備する技を変更できます。",
		},
		{
			"Set a voice clip to play when wrestler executes the select move. Voices can be set from the Skill menu.",
			"Each wrestler can have one Finishing Move (F) and four Signature Moves (S). These moves receive a damage bonus and recover spirit when used.",
			"A preview of the currently equipped move is shown on right side of the screen. To change the equipped move, select a new move from the list.  ",
		}
	};

	//[문장 설명] InfohText_051 AIP (AIparamater説明文) [Num][LanguageCode]
	public static string[,] InfohText_051	= {
		{
			"両者が離れているときにとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.FAR
			"両者が正面から組んだときにとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.F_LC
			"自分バック組みになったときにとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.B_LC
			"相手をロープに振った後にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.ROPE
			"相手が串刺し状態の時にとる行動の割合です。",  //WrestlerEditControl.AIParameterMenu.FRONT_HL
			"相手がポスト付近でダウンした時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.POST_DOWN
			"相手がリング中央でダウンした時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.RING_DOWN
			"相手が仰向きに倒れている時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.UP
			"相手がうつ伏せに倒れている時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.DOWN
			"相手がコーナー付近でフラフラになった時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.POST_DIZZY
			"相手がリング中央でフラフラになった時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.RING_DIZZY
			"相手がフラフラになった時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.DIZZY
			"自分がガードポジションをとった時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.SELF_POS_GUARD 
			"自分ががぶった時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.SELF_POS_MOUNT
			"自分がバックマウントをとった後にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.SELF_POS_BACK_MOUNT
			"自分が受身をとった時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.SELF_POS_UKEMI
			"自分がバックを取られた時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.FROM_BACK
			"相手が場外にいる時にとる行動の割合です。", //WrestlerEditControl.AIParameterMenu.RING_OUT
			"パフォーマンスをする割合です。",	 //WrestlerEditControl.AIParameterMenu.PERFORMANCE 				
			"自分が出した特定の技の後に、特定の行動を優先させて行う割合です。",//WrestlerEditControl.AIParameterMenu.COMBO
			"対角投げや場外投げ等に影響します。",//WrestlerEditControl.AIParameterMenu.CORNER_NECK_KNOCK
			"呼吸回復のし易さやフロントヘッドロック時の動き等に影響します。",//WrestlerEditControl.AIParameterMenu.FIGHT_STYLE
			"相手が格闘系の場合等に影響します。",//WrestlerEditControl.AIParameterMenu.TAG_TEAM
			"タッグでの行動等に影響します。",//WrestlerEditControl.AIParameterMenu.GET_BUDDY_TT
			"場外からの復帰に影響します。",//WrestlerEditControl.AIParameterMenu.RECOVER
			"タッグ戦でのタッチに影響します。",//WrestlerEditControl.AIParameterMenu.TAG_IN
			"凶器を拾いに行く確率に影響します。",//WrestlerEditControl.AIParameterMenu.GET_WEAPON
			"セコンドの介入に影響します。",//WrestlerEditControl.AIParameterMenu.INTERRUPTION
			"一つ前の画面に戻ります。"
		},
		{
			"Likelihood of taking a particular action when both wrestlers are apart.", //WrestlerEditControl.AIParameterMenu.FAR
			"Likelihood of taking a particular action when wrestler initiates a front grapple.", //WrestlerEditControl.AIParameterMenu.F_LC
			"Likelihood of taking a particular action when wrestler initiates a back grapple.", //WrestlerEditControl.AIParameterMenu.B_LC
			"Likelihood of taking a particular action when wrestler throws opponent into ropes.", //WrestlerEditControl.AIParameterMenu.ROPE
			"Likelihood of taking a particular action when opponent is slumped against corner post.", //WrestlerEditControl.AIParameterMenu.FRONT_HL
			"Likelihood of taking a particular action when opponent is down near one of the posts.", //WrestlerEditControl.AIParameterMenu.POST_DOWN
			"Likelihood of taking a particular action when opponent is down near the center of the ring.", //WrestlerEditControl.AIParameterMenu.RING_DOWN
			"Likelihood of taking a particular action when opponent is knocked down and facing up.", //WrestlerEditControl.AIParameterMenu.UP
			"Likelihood of taking a particular action when opponent is lying face down.", //WrestlerEditControl.AIParameterMenu.DOWN
			"Likelihood of taking a particular action when opponent is dazed near one of the corners.", //WrestlerEditControl.AIParameterMenu.POST_DIZZY
			"Likelihood of taking a particular action when opponent is dazed near the center of the ring.", //WrestlerEditControl.AIParameterMenu.RING_DIZZY
			"Likelihood of taking a particular action when opponent is dazed.", //WrestlerEditControl.AIParameterMenu.DIZZY
			"Likelihood of taking a particular action when in the guard position.", //WrestlerEditControl.AIParameterMenu.SELF_POS_GUARD 
			"Likelihood of taking a particular action when in the mount position.", //WrestlerEditControl.AIParameterMenu.SELF_POS_MOUNT
			"Likelihood of taking a particular action when in the back mount position.", //WrestlerEditControl.AIParameterMenu.SELF_POS_BACK_MOUNT
			"Likelihood of wrestler purposely taking a hit. (Ukemi.)", //WrestlerEditControl.AIParameterMenu.SELF_POS_UKEMI
			"Likelihood of taking a particular action when grappled from behind.", //WrestlerEditControl.AIParameterMenu.FROM_BACK
			"Likelihood of taking a particular action when opponent is out of the ring.", //WrestlerEditControl.AIParameterMenu.RING_OUT
			"Likelihood of putting on a performance for the crowd.",	 //WrestlerEditControl.AIParameterMenu.PERFORMANCE 				
			"Likelihood of taking a particular action after the designated move. Use this to link moves in a sequence.",//WrestlerEditControl.AIParameterMenu.COMBO
			"Affects likelihood of throwing opponent into corner or out of the ring.",//WrestlerEditControl.AIParameterMenu.CORNER_NECK_KNOCK
			"Affects breathing recovery rate and action during front headlocks.",//WrestlerEditControl.AIParameterMenu.FIGHT_STYLE
			"Affects likelihood that wrestler will take opponent's fight style into consideration.",//WrestlerEditControl.AIParameterMenu.TAG_TEAM
			"Affects tag team cooperation.",//WrestlerEditControl.AIParameterMenu.GET_BUDDY_TT
			"Affects recovery after being thrown out of the ring.",//WrestlerEditControl.AIParameterMenu.RECOVER
			"Affects likelihood to tag in/tag out.",//WrestlerEditControl.AIParameterMenu.TAG_IN
			"Affects likelihood to pick up a weapon.",//WrestlerEditControl.AIParameterMenu.GET_WEAPON
			"Affects likelihood to interfere during a match while a second.",//WrestlerEditControl.AIParameterMenu.INTERRUPTION
			"Return to previous menu."
		}
	};

	//[문장 설명] InfohText_058 RDT (RefereeCreateRefereeDetail) [Num][LanguageCode]
	public static string[,] InfohText_058	= {
		{
			"レフェリーの名前を入力します。最大文字数は２０文字です。",
			"レフェリーがレスラーと激突した後のダウン時間です。長い／やや長い／普通／やや短い／短い、の５段階あります。",
			"レフェリーのフォールカウントの速度です。遅い／やや遅い／普通／やや速い／速いの５段階あります。",
			"レフェリーの反則カウントの速度です。遅い／やや遅い／普通／やや速い／速いの５段階あります。",
			"レフェリーの場外カウントの速度です。遅い／やや遅い／普通／やや速い／速いの５段階あります。",
			"レフェリーの移動する速度です。遅い／やや遅い／普通／やや速い／速いの５段階あります。",
			"権利の無いレスラーがリングに入った時の乱入チェックに行くまでの時間を選択します。長い／やや長い／普通／やや短い／短い、の５段階あります。",
			"レフェリーがセコンドに気を取られる時間の長さを選択します。長い／やや長い／普通／やや短い／短い、の５段階あります。",
			"レフェリーのボイスです。全部で２０種類あります。",
			""
		},
		{
			"Enter referee name. Maximum 20 characters.",
			"Recovery time after referee collides with a wrestler. (Long/Slightly Long/Normal/Slightly Short/Short)",
			"Speed which referee takes the count. (Slow/Medium Slow/Normal/Medium Fast/Fast)",
			"Speed of referee's DQ count. (Slow/Medium Slow/Normal/Medium Fast/Fast)",
			"Speed of referee's ringout count. (Slow/Medium Slow/Normal/Medium Fast/Fast)",
			"Referee's movement speed. (Slow/Medium Slow/Normal/Medium Fast/Fast)",
			"How fast the referee checks cut play when an unauthorized wrestler enters the ring. (Slow/Medium Slow/Normal/Medium Fast/Fast)",
			"Amount of time referee is distracted by the second. (Slow/Medium Slow/Normal/Medium Fast/Fast)",
			"Referee's voice. 20 different voices in total.",
			"Return to previous menu."
		}
	};

	//[문장 설명] InfohText_063 TDT (TeamCreateTeamDetail) [Num][LanguageCode]
	public static string[,] InfohText_063	= {
		{
			"団体か軍団のどちらかを選択します。軍団は団体の中に配置されるチームです。軍団は団体の中に複数存在可能です。",
			"チームの短縮名称です。",
			"チームの正式名称です。",
			"チームが軍団の場合、属性を選択します。その場合属性は必ず設定する必要があります。ベビーフェイス／ニュートラル／ヒールの３種類あります。",
			"入力済の設定を反映して、チームを作成します。",
		},
		{
			"Choose either Promotion or Stable. Stables are teams within Promotions. A Promotion can have multiple Stables.",
			"Abbreviated team name.",
			"Full team name.",
			"Stables must be given an alignment. (Baby Face/Neutral/Heel.)",
			"Apply settings and create team.",
		}
	};

	//[문장 설명] InfohText_066 TDTL (TeamCreateTeamDetail2) [Num][LanguageCode]
	public static string[,] InfohText_066	= {
		{
			"チームの短縮名称です。",
			"チームの正式名称です。",
			"チームが軍団の場合、属性を選択します。その場合属性は必ず設定する必要があります。ベビーフェイス／ニュートラル／ヒールの３種類あります。",
			"チームを削除します。所属の軍団は削除されます。所属レスラーは「引退（未登録）」枠へ移動します。",
		},
		{
			"Full team name.",
			"Stables must be given an alignment. (Baby Face/Neutral/Heel.)",
			"Apply settings and create team.",
			"Delete selected Promotion and all associated Stables. Members will be moved to the 'Retired' roster.",
		}
	};

	//[문장 설명] InfohText_074 DEL (リングエディット用) [Num][LanguageCode]
	public static string[,] InfohText_074	= {
		{
			"リング名です。最大文字数は１２文字です。",
			"コーナマットを3種類から選びます。円柱／三角柱１／三角柱２、があります。",
			"リングマットのデザインです。Ａ／Ｂ／Ｃ、の３タイプから選択します。",
			"４箇所あるコーナーマットの色です。設定はそれぞれ個別に行えます。カラーピッカーを使って色を設定します。",
			"４箇所ある鉄柱の色です。設定はそれぞれ個別に行えます。カラーピッカーを使って色を設定します。",
			"トップ／セカンド／サードのロープの色です。設定はそれぞれ個別に行えます。カラーピッカーを使って色を設定します。",
			"マットの色です。カラーピッカーを使って色を設定します。",
			"リング側面の垂れ幕の色です。カラーピッカーを使って色を設定します。",
			"リングマットのデザインを読み込んだ画像に変更することができます。",
			"垂れ幕左のデザインを読み込んだ画像に変更することができます。",
			"垂れ幕右のデザインを読み込んだ画像に変更することができます。",
			"コーナーマットのデザインを読み込んだ画像に変更することができます。",
			"ポストのデザインを読み込んだ画像に変更することができます。",
			"デザインの編集を終了決定し、一つ前の画面に戻ります。",
			"コントローラーでは、左スティックでカラーフィールドを、右スティックでカラースライダーを操作します。"
		},
		{
			"Name of the ring. Maximum of 12 characters.",
			"Select the type of turnbuckle. (Cylinder/Triangle 1/Triangle 2)",
			"Select the ring mat design. (A/B/C)",
			"Color of the four corner mats. Each can be changed individually with the color picker.",
			"Color of the four corner posts. Each can be changed individually with the color picker.",
			"Colors for the top, second, and third ropes. Each can be changed individually with the color picker.",
			"Select the mat color with the color picker.",
			"Select the ring apron color with the color picker.",
			"You can load custom images for the ring mat.",
			"You can load custom images for the left-side ring apron.",
			"You can load custom images for the right-side ring apron.",
			"You can load custom images for the corner mats.",
			"You can load custom images for the corner posts.",
			"End editing session and return to previous menu.",
			"Use the left analog stick to adjust the shade and the right analog stick to adjust the color slider.",
		}
	};

	//[문장 설명] InfohText_080 BLT (BELT:BELT名他) [Num][LanguageCode]
	public static string[,] InfohText_080	= {
		{
			"ベルト名です。最大文字数は１２文字です。",
			"レスラーの体重別階級です。ヘビー級／ジュニアヘビー級の２種類あります。",
			"ベルトの試合人数です。シングル／タッグ／６人タッグ／８人タッグの４種類があります。",
			"試合形式です。ノーマルマッチ／金網デスマッチ／バラ線発破デスマッチ／断崖爆弾デスマッチ／ＳＷＡ公式マッチ／グルーサムファイティング／Ｓ－１ルールマッチ、の７種類あります。",
			"ベルトのバンド部分の形状です。１０種類あります。",
			"ベルトのプレート部分の形状です。１０種類あります。",
			"ベルトのバンド部分の色です。カラーピッカーを使って色を設定します。",
			"ベルトのプレート色です。カラーピッカーを使って色を設定します。",
			"設定を終了して、メニューに戻ります。"
		},
		{
			"Name of the belt. Maximum of 12 characters.",
			"Wrestler's weight class. (Heavyweight/Junior Heavyweight)",
			"Number of participants. (Single/Tag/6-man Tag/8-man Tag)",
			"Rules of the match. (Normal/Cage Deathmatch/Barbed Wire Deathmatch/Landmine Deathmatch/SWA Rules Match/Gruesome Fighting/S-1 Rules Match)",
			"Select the belt design from ten types.",
			"Select the faceplate design from ten types.",
			"Select the color of the belt design with the color picker.",
			"Select the color of the faceplate with the color picker.",
			"End editing session and return to previous menu.",
		}
	};

	//[문장 설명] InfohText_093 MSL (MoveSetList用) [Num][LanguageCode]
	public static string[,] InfohText_093	= {
		{
			"装備カテゴリです。状況別のレスラーの行動でフィルダリングします。フィルタリングがＯＮの状態の技だけが表示されます。フィルタリングのＯＮ／ＯＦＦは項目上で決定ボタンを押すと切り替えられます。",
			"技の分類です。分類別にフィルタリングします。フィルタリングがＯＮの状態の技だけが表示されます。フィルタリングのＯＮ／ＯＦＦは項目上で決定ボタンを押すと切り替えられます。",
			"技のリストです。装備カテゴリ／技の分類でフィルタリングされた技のみ表示されています。この中から名称を変更したい技を選べます。",
			"これまで変更した技名をリセットします。リセットした技名は元に戻せないのでご注意ください。",
			"メインメニューに戻ります。",
			"技名を入力してください。その技は再編集、または技名のリセットを行うまで、変更後の技名で表示されます。"
		},
		{
			"Filter moves by selected conditions. Press the confirm button to toggle filtering ON/OFF",
			"Filter moves by selected catagories. Press the confirm button to toggle filtering ON/OFF",
			"List of moves. Only displays moves from selected conditions/catagories. Select a move to change the name.",
			"Reset all move names that have been changed. NOTE: This can not be undone.",
			"Return to the Main Menu.",
			"Overwrite move name with new name."
		}
	};

	//[문장 설명] InfohText_999 AIA [Num][LanguageCode]
	public static string[,] InfohText_999	= {
		{"出場するレスラーを選択してください。コスチュームが複数ある場合はコスチュームも選択します。","勝敗、試合時間、決まり手、試合評価を表示します。タッグの場合は直接の勝敗対象者を○×で明示します。"
		,"トーナメント戦の名称や試合形式（シングル／タッグ／６人タッグ／８人タッグ／混合）、エントリー枠(４／８／１６／３２）の設定をします。"
		,"リーグ戦の名称や試合形式（シングル／タッグ／６人タッグ／８人タッグ／混合）、ブロック数(１／２／４）の設定をします。ブロック数が２以上の場合は、各ブロックから決勝トーナメントに進出する人数（１～３）も設定できます。"
		,"リーグ戦のブロック毎の獲得したポイントランキングを表示します。"
		,"タイトル（ベルト）の一覧です。選ぶとそのタイトルの履歴が見られます。"
		,"そのタイトル（ベルト）の履歴です。それぞれの王者のレスラー名、ユーザー名、防衛回数を閲覧できます。"
		,"そのタイトル（ベルト）の履歴です。それぞれの王者のレスラー名、防衛回数を閲覧できます。"
		,"ミッションは条件を満たすことでクリアとなります。冒頭の６つはチュートリアルです。クリアするとエディットレスラー作成時に使用するエディットポイントや、新しい技などの報酬がもらえることがあります。"
		,"ミッション挑戦前の課題の確認です。試合ルールの確認もできます。"
		,"当ミッションで使用する試合のルールです。"
		,"技の分類です。ここで区分けされたものが、技リストに表示されます。区分けせずに全ての技をリストに表示させたい場合は、全選択を選んでください。"
		,"技のリスト表示です。選択するとその技を装備します。画面右側のプレビューでは、レスラーと技の相性／主攻撃／副攻撃、を確認できます。主攻撃／副攻撃は技使用時の１番需要なパラメータを表示しています。"
		,"ロジックの項目は必ず合計が１００％になるように設定してください。","ロジックの項目は必ず合計が１００％になるように設定してください。"
		,"作成したチームの配置場所を決定してください。"
		,"チーム設定を行うチームを選んでください。"
		,"移動させる団体／軍団を選んでください。"
		,"どこにチームを移動させるか、カーソルを上下させて決定してください。"
		,"移籍させたいレスラーが所属している団体／軍団を選んでください。"
		,"並び順を変更するレスラーを選んでください。"
		,"カーソルを移動させて、選んだレスラーの並び順を決定してください。"
		,"コントローラーでは、左スティックでカラーフィールドを、右スティックでカラースライダーを操作します。"
		,"この中から１つを選んでセットしてください。","この中から１つを選んでセットしてください。"
		,"コントローラーでは、左スティックでカラーフィールドを、右スティックでカラースライダーを操作します。"
		,"決勝トーナメントを開始します。","優勝者を表示します。"
		,"レフェリーの体の大きさを決定します。サイズはＦ／Ｓ／Ｍ／Ｌ／Ｇの５種類です。","レフェリーの見た目を変更して、一つ前の画面に戻ります。データはセーブされません。セーブするには前の画面のコマンド「セーブ」もしくは「上書きセーブ」を選んでください。"},
		{"Set up entrants and select costumes."
		,"Displays win/loss, match time, finishing move, and match rating. O/X displayed during a tag team match to specify winner and loser."
		,"Set tournament name, match format (Single, Double, 6-man tag, 8-man tag or mixed) and number of entrants. (4, 8, 16 or 32)."
		,"Set league name, match format (Single, Double, 6-man tag, 8-man tag or mixed) and number of entrants (4, 8, 16 or 32). If there are two or more blocks, set the number of wrestlers (1-3) who can proceed to the  finals."
		,"Point rankings by block for each wrestler in the league."
		,"View history of titles (belts)."
		,"Title history (belt). Displays wrestler name, user name and title defense record."
		,"Title history (belt). Displays wrestler name and title defense record."
		,"Complete the given objective to clear the mission. The first six missions are a tutorial. Clear missions to unlock new moves and raise your edit point limit."
		,"Check the mission objective and match rules."
		,"Check match rules for mission."
		,"Filter moves by category to quickly search for a certain type of move."
		,"Select a move from the list to equip it. The Compatibility grade measures how well the move fits your Fight Style. Main Attribute/Sub Attribute list the parameters that determine damage. Adjust parameters from the Parameter " 
		,"Logic percentages must add up to 100%."
		,"Logic percentages must add up to 100%." 
		,"Set placement of team on roster."
		,"Select team setting to edit." 
		,"Select Promotion/Stable to transfer."
		,"Move the cursor up and down to choose where to move the team."
		,"Select Promotion/Stable of wrestler to transfer."
		,"Select wrestler to re-order."
		,"Move the wrestler to their new spot on the roster."
		,"Select color with color picker."
		,"Select one of the following design elements." 
		,"Select one of the following design elements." 
		,"Use the left analog stick to adjust the shade and the right analog stick to adjust the color slider."
		,"Start tournament finals." 
		,"Display winner."  
		,"Select referee's body size. (F/S/M/L/G)"
		,"Finalize changes and return to previous menu. NOTE: You still need to save the data! To save, select 'Save'  or 'Overwrite' in the previous menu."
		}
	};
}
