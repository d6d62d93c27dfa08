/*
 * Copies a booked match into GlobalWork's MatchSetting. Set_MatchSetting_Wrestler fills the eight
 * wrestler slots from the match's two four-slot corners. Set_MatchSetting_Rule applies the
 * defaults and then copies the rules of one card from the current progress data, adjusting a few
 * of them by match type. It also sets GlobalParam.is3GamesMatch and clears or sets the MyMusic
 * match file.
 */
using UnityEngine;

public class OM_ConstMatchSetting {

    //-------------------------------------------------
    // 各レスラーの体力パラメーターをクリアする
    //-------------------------------------------------
    static void Clear_WrestlerParam()
    {
        // Slots 0 to 7 cover both corners, four per corner.
        for (int w = 0; w < 8; w++)
        {
            MatchWrestlerInfo matchWrestlerInfo = GlobalWork.inst.MatchSetting.matchWrestlerInfo[w];

            matchWrestlerInfo.HP = 0.0f;
            matchWrestlerInfo.SP = 0.0f;
            matchWrestlerInfo.HP_Neck = 0.0f;
            matchWrestlerInfo.HP_Arm = 0.0f;
            matchWrestlerInfo.HP_Waist = 0.0f;
            matchWrestlerInfo.HP_Leg = 0.0f;
        }
    }

    //-------------------------------------------------
    // 試合データ用に特別に生成した引数の値をセットする
    //-------------------------------------------------
    public static void Set_MatchSetting_Wrestler(FP_MatchData org_md)
    {
        // All later edits go to md, the result of org_md.Clone().
        FP_MatchData md = org_md.Clone();

        bool isBlueCornerSomeoneControl = md.IsSomeonePadControl(CornerSide.Blue);
        bool isRedCornerSomeoneControl = md.IsSomeonePadControl(CornerSide.Red);
        // When both corners have a pad-controlled entrant, every valid wrestler in corner index 1
        // is switched to COM, so pad control remains only in corner 0.
        if (isBlueCornerSomeoneControl && isRedCornerSomeoneControl)
        {
            for (int w = 0; w < 4; w++)
            {
                FP_WrestlerEntryData edata = md.corner[1, w];
                if (edata.wrestlerID != WrestlerID.Invalid)
                {
                    edata.control = MenuPadKind.COM;
                }
            }
        }

        Clear_WrestlerParam();

        MatchSetting cnfm = GlobalWork.GetInst().MatchSetting;

        // The COM level falls back to the default when the dialog's check rejects it for this
        // match data.
        if(!Dialog_BattleConfig.IsEnableComLevelAtMatchData(md))
        {
            cnfm.ComLevel = FP_CmnConst.DefaultComLevel;
        }

        for ( int w = 0; w < 8; w++ )
        {
            MatchWrestlerInfo matchWrestlerInfo = cnfm.matchWrestlerInfo[w];
            // Each slot is cleared before use, and empty or invalid entries stop here with entry
            // set to false.
            matchWrestlerInfo.Clear();

            // Slot w maps to corner w / 4 and position w % 4, so w = 5 reads corner[1, 1].
            FP_WrestlerEntryData edata = md.corner[w / 4, w % 4];
            if ( edata.wrestlerID == WrestlerID.Invalid || edata.control == MenuPadKind.Invalid )
            {
                matchWrestlerInfo.entry = false;
                continue;
            }

            matchWrestlerInfo.wrestlerID = edata.wrestlerID;
            matchWrestlerInfo.costume_no = edata.costumeIdx;
            WrestlerParam param = DataBase.GetWrestlerParam( matchWrestlerInfo.wrestlerID );
            // Alignment comes from the wrestler's group in the save data, found through the
            // wrestler's groupID.
            matchWrestlerInfo.alignment = SaveData.GetInst().groupList[param.groupID].alignment;

            // Life starts at full rate and every HP value is set to 0xffff (65535). isCarryOverHP
            // is cleared for each valid slot, and Set_MatchSetting_Rule can set it again for
            // three-game matches.
            cnfm.isCarryOverHP = false;
            matchWrestlerInfo.InitialLifeRate = 1.0f;
            matchWrestlerInfo.HP = 0xffff;
            matchWrestlerInfo.SP = 0xffff;
            matchWrestlerInfo.HP_Neck = 0xffff;
            matchWrestlerInfo.HP_Arm = 0xffff;
            matchWrestlerInfo.HP_Waist = 0xffff;
            matchWrestlerInfo.HP_Leg = 0xffff;

            matchWrestlerInfo.isSecond = false;

            // Pad1 maps to PadPort.Pad1 and COM maps to PadPort.Num. Entry is true unless the
            // resulting port is negative.
            switch ( edata.control )
            {
                case MenuPadKind.Pad1: matchWrestlerInfo.assignedPad = PadPort.Pad1; break;
                case MenuPadKind.COM: matchWrestlerInfo.assignedPad = PadPort.Num; break;
                case MenuPadKind.Invalid: matchWrestlerInfo.assignedPad = PadPort.Num; break;
            }
            if ( matchWrestlerInfo.assignedPad < 0 )
            {
                matchWrestlerInfo.entry = false;
            }
            else
            {
                matchWrestlerInfo.entry = true;
            }
        }
    }

    //-------------------------------------------------
    // 進行データの試合設定からルールをセットする
    //-------------------------------------------------
    public static void Set_MatchSetting_Rule( int card_idx)
    {
        // Reads the card at card_idx from the current progress data's booking list, so card_idx
        // must be a valid index there.
        FP_ProgressData prog_dat = FP_ProgressData.GetCurrent();
        MatchSetting matchSetting = GlobalWork.inst.MatchSetting;

        FP_MatchData current_match_data = prog_dat.myMatchBookingData.matchList[card_idx];
        FP_CustomMatchSetting matchCnfm = current_match_data.matchSetting;

        // Defaults are applied first and the card's values then overwrite them field by field.
        // Fields not copied here keep their defaults.
        GlobalParam.Set_MatchSetting_DefaultParam();

        matchSetting.ringID = matchCnfm.ringID;
        matchSetting.arena = FP_VenueDataMan.GetMatchVenue( prog_dat.myMatchBookingData.venue, prog_dat.myMatchBookingData.venueScale, prog_dat.myMatchBookingData.matchType, matchCnfm.cornerWeapon );
        matchSetting.entranceSceneMode = matchCnfm.entranceSceneMode;
        matchSetting.RefereeID = matchCnfm.RefereeID;
        matchSetting.VictoryCondition = matchCnfm.VictoryCondition;
        matchSetting.ComLevel = matchCnfm.ComLevel;
        matchSetting.GameSpeed = matchCnfm.GameSpeed;
        matchSetting.MatchTime = matchCnfm.MatchTime;
        matchSetting.RoundNum = matchCnfm.RoundNum;
        matchSetting.is3GameMatch = matchCnfm.is3GameMatch;
        // A three-game match sets the global flag, carries HP over and starts the match counter at
        // 1.
        if ( matchSetting.is3GameMatch )
        {
            //3試合連結撮影であることを識別するグローバルパラメーター
            GlobalParam.is3GamesMatch = true;
            //ダイレクトにMatchSettingに設定している原因で呼んでる
            matchSetting.isCarryOverHP = true;

            matchSetting.MatchCnt = 1;
        }
        else
        {
            GlobalParam.is3GamesMatch = false;
        }
        matchSetting.isRopeCheck = matchCnfm.isRopeCheck;
        matchSetting.isOutOfRingCount = matchCnfm.isOutOfRingCount;
        matchSetting.isFoulCount = matchCnfm.isFoulCount;
        matchSetting.isCutPlay = matchCnfm.isCutPlay;
        matchSetting.isOverTheTopRopeOn = matchCnfm.isOverTheTopRopeOn;
        matchSetting.isTornadoBattle = matchCnfm.isTornadoBattle;
        matchSetting.isLumberjack = matchCnfm.isLumberjack;
        matchSetting.isElimination = matchCnfm.isElimination;
        matchSetting.TKOCount = matchCnfm.TKOCount;
        matchSetting.ExplosionTime = matchCnfm.ExplosionTime;
        matchSetting.InitialWeaponNum = matchCnfm.InitialWeaponNum;
        matchSetting.CriticalRate = matchCnfm.CriticalRate;
        // Cage matches force the critical rate off, whatever the card says.
        if ( prog_dat.myMatchBookingData.matchType == MatchType.Cage )
        {
            matchSetting.CriticalRate = CriticalRateEnum.Off;
        }
        matchSetting.isFastForwardMatch = matchCnfm.isFastForwardMatch;
        // Fast-forward is turned off whenever any entrant is under pad control.
        if ( current_match_data.IsSomeonePadControl() )
        {
            matchSetting.isFastForwardMatch = false;
        }
        matchSetting.BattleRoyalKind = BattleRoyalKindEnum.Off;
        // SWA and S1 matches use the 10-count KO, and only S1 also sets isS1Rule.
        if ( prog_dat.myMatchBookingData.matchType == MatchType.SWA ||
             prog_dat.myMatchBookingData.matchType == MatchType.S1 )
        {
            matchSetting.is10CountKO = true;
        }
        else
        {
            matchSetting.is10CountKO = false;
        }
        if ( prog_dat.myMatchBookingData.matchType == MatchType.S1 )
        {
            matchSetting.isS1Rule = true;
        }
        else
        {
            matchSetting.isS1Rule = false;
        }
        matchSetting.matchBGM = ( MatchBGM )matchCnfm.matchBGM;

        // MyMusicの場合は特殊な処理を行う必要がある
        Menu_SoundManager.MyMusic_SelectFile_Match = string.Empty;
        // Values from SaveData_1 upward pick a MyMusic file. For example, SaveData_1 + 2 gives
        // bgmIndex 2, which is applied only if FileList_Match has at least three entries. Either
        // way, matchBGM is then reset to FireProWrestling.
        if ( (int)matchSetting.matchBGM >= ( int )MatchBGM.SaveData_1 )
        {
            int bgmIndex = ( int )matchSetting.matchBGM - ( int )MatchBGM.SaveData_1;

            if ( bgmIndex < MyMusic.FileList_Match.Count )
            {
                MyMusic.Set( Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE, MyMusic.FileList_Match[bgmIndex].name );
            }
            matchSetting.matchBGM = MatchBGM.FireProWrestling;  // NULL選択時はデフォルトの曲
        }

        // Entrance skipping follows the option settings rather than the card.
        matchSetting.isSkipEntranceScene = SaveData.GetInst().optionSettings.isSkipEntranceScene;
    }
}
