/*
 * Runs a match with no player input, no pausing and hidden timers, driven by a per-frame state
 * machine. Awake resets the match flags and seeds the random generator. The Start coroutine builds
 * up to eight wrestlers, the referee and the arena in order, then sets up the match, mission and
 * evaluation type. Only after that does it re-enable the component so Update can run. Update moves
 * through preparation, play, round changes, exit fade and scene loading, and LateUpdate hides the
 * match UI and every player object each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MatchMainCp : MatchMain
{
    /// <summary>
    /// Set only by ExitMatch when AutoBattleView is on. While true, the FadeOut state waits for
    /// User_Input before fading, and the flag is cleared once that fade starts.
    /// </summary>
    private bool isExitMatchWait;
    /// <summary>
    /// When true, InitArena switches to the match BGM, the pre-match step starts the crowd loop and
    /// a fade-in, and exiting waits for a confirm press or a click.
    /// </summary>
    public bool AutoBattleView;
    public MatchMainCp() : base()
    {
    }

    protected override void Awake()
    {
        // Registers this subclass as the shared MatchMain instance, so code reaching the match
        // through the static field gets this object.
        MatchMain.inst = this;

        RenderSettings.ambientIntensity = 0.0f;

        EntranceSceneProgress = 0;
        EntranceScenePlayerCnt = 0;

        isTimeCounting = false;
        isFastForwardMatch = true;

        isMatchEnd = false;
        isExitMatch = false;
        isTimeUp = false;
        isRoundEnd = false;
        isInterruptedMatch = false;

        isDispTime = false;

        isBackgroundMatch = true;

        Pausable = false;

        MatchSetting ms = GlobalWork.inst.MatchSetting;

        // Writes into the shared MatchSetting held by GlobalWork, so the change outlives this
        // scene.
        ms.missionDebugOperation = MatchSetting.MissionDebugOperation.DoNothing;

        Fade.inst.SetFadeColor(Color.black);

        MatchDebug.MatchInitForDebug();

        // A seed of zero means no fixed seed, so TickCount (milliseconds since system start) makes
        // each run differ. For example, RandomSeed 1234 reproduces the same sequence every time.
        if (ms.RandomSeed == 0) {
            MatchRandom.Randomize(System.Environment.TickCount);
        } else {
            MatchRandom.Randomize(ms.RandomSeed);
        }

        IntrusionManager.DecideIntruder();

        DispRoundNum.inst.SetDisp(false);
        DispMatchCount.inst.SetDisp(false);
        DispMatchTime.inst.SetDisp(false);
    }

    protected override IEnumerator Start()
    {
        // Keeps Update from running while the setup coroutines below are still yielding. Otherwise
        // State would be processed before players, referee or arena exist.
        this.enabled = false;
        MatchSetting ms = GlobalWork.inst.MatchSetting;

        // Each yield runs the nested coroutine to completion before the next one starts.
        yield return CreatePlayers();

        yield return InitReferee();

        yield return InitArena();

        InitMatch();

        InitMission();

        // A mission's own evaluation type wins, then S1 rule gives Free_Main, then 10-count KO
        // gives Stoic_Main, else the venue's type. Every branch overwrites Showman_Main. For
        // example, missionNo -1, isS1Rule false and is10CountKO true gives Stoic_Main.
        MatchEvaluationType eval_type = MatchEvaluationType.Showman_Main;
        if (ms.missionNo >= 0) {
            MissionData mission_data = MissionManager.inst.GetMissionData(ms.missionNo);
            eval_type = mission_data.matchEvaluationType;
        } else if (ms.isS1Rule) {
            eval_type = MatchEvaluationType.Free_Main;
        } else if (ms.is10CountKO) {
            eval_type = MatchEvaluationType.Stoic_Main;
        } else {
            // venueSetting is available here because InitArena has already finished above.
            eval_type = Ring.inst.venueSetting.matchEvaluationType;
        }
        MatchEvaluation.inst.Init(eval_type);

        State = StateEnum.PrepareMatch;

        GamePadMan.ApplyRemappingData_GamePad();
        GamePadMan.ApplyRemappingData_Keyboard(SaveData.inst.remapData_Keyboard);

        // From here Update runs, starting at PrepareMatch.
        this.enabled = true;
        Menu_CtrlBG.GetObject().SetActive(true);
        DispContentAuthor.inst.Activate(false);
    }

    protected override IEnumerator CreatePlayers()
    {
        SaveData sd = SaveData.inst;

        MatchSetting ms = GlobalWork.inst.MatchSetting;

        // Walks all eight slots. A slot is skipped when it has no entry or, online, when its
        // costume slot is negative, which leaves that PlayerMan index empty. Later loops check for
        // that with null tests.
        for (int i = 0; i < 8; i++) {
            MatchWrestlerInfo wi = ms.matchWrestlerInfo[i];
            if (!wi.entry)
                continue;

            // Every entered wrestler gets PadPort.Num as its pad, and that value is passed to
            // Player.Init below.
            wi.assignedPad = PadPort.Num;

            WrestlerAppearanceData ad = null;

            wi.editCtiticalMoveName = string.Empty;

            // Offline, parameters come from facility-adjusted data when isPlayOrg is set, else
            // from the database. Appearance and critical move name come from the story save for
            // StoryPlayer, from edited wrestlers for IDs of 10000 or more, else from presets. For
            // presets, the move name is picked by the UI language index.
            if (GlobalParam.flg_IsOnline == false) {
                if (Org_GlobalParam.isPlayOrg) {
                    wi.param = FacilityData.GetWrestlerParam_AppliedFacilityEffects(wi.wrestlerID);
                } else {
                    wi.param = DataBase.GetWrestlerParam(wi.wrestlerID);
                }

                if (wi.wrestlerID == WrestlerID.StoryPlayer) {
                    EditWrestlerData wd = SaveData.story_data.m_pc;
                    ad = wd.appearanceData;
                    wi.editCtiticalMoveName = wd.criticalMoveName;
                } else if ((int)wi.wrestlerID >= 10000) {
                    EditWrestlerData wd = SaveData.inst.GetEditWrestlerData(wi.wrestlerID);
                    ad = wd.appearanceData;
                    wi.editCtiticalMoveName = wd.criticalMoveName;
                } else {
                    ad = PresetWrestlerDataMan.inst.GetPresetAppearanceData(wi.wrestlerID);
                    PresetWrestlerData wd = PresetWrestlerDataMan.inst.GetPresetWrestlerData(wi.wrestlerID);
                    wi.editCtiticalMoveName = wd.criticalMoveName[(int)sd.optionSettings.language];
                }
            } else {
                // Network fills one costume slot per player index, and that slot indexes
                // Online_EditWrestler for parameters, appearance and move name.
                int[] cos_slot = new int[8];
                MonoSingleton<Network>.instance.Online_Wrestler_CostumeSlot(cos_slot);
                int costume_slot = cos_slot[i];
                if (costume_slot < 0) {
                    continue;
                }
                EditWrestlerData wd = Online_WrestlerData.Online_EditWrestler[costume_slot];
                wi.param = wd.wrestlerParam;
                ad = wd.appearanceData;
                wi.editCtiticalMoveName = wd.criticalMoveName;
            }

            wi.group = 0;
            // In a match that is no battle royal, slots 0 to 3 form group 0 and slots 4 to 7 form
            // group 1. In every battle-royal kind, each slot is its own group.
            if (ms.BattleRoyalKind == BattleRoyalKindEnum.Normal) {
                if (i <= 3) {
                    wi.group = 0;
                } else {
                    wi.group = 1;
                }
            } else {
                // For example, slot 5 gets group 5 in a battle royal but group 1 otherwise.
                wi.group = i;
            }

            // A cached Player is looked up by wrestler, costume and stance. On a miss, a new one
            // is created, initialized and has its textures loaded, with the coroutine waiting for
            // that, before its sprite is built. On a hit, the cached one is placed at index i,
            // initialized with init_for_cache and has its works reset.
            Player pl_cache = PlayerCache.GetCache(wi.wrestlerID, ad.costumeData[wi.costume_no], ad.stance, false);
            Player pl = null;

            if (pl_cache == null) {
                pl = PlayerMan.inst.CreatePlayer(i, null);
                pl.isIntruder = wi.isIntruder;
                pl.Init(wi.param, ad.costumeData[wi.costume_no], wi.assignedPad, wi.group, ad.formSize, ad.stance, init_for_cache: false);
                yield return pl.FormRen.InitTexture_Async(ad.costumeData[wi.costume_no], null);
                pl.FormRen.InitSprite(false);
            } else {
                pl = pl_cache;
                PlayerMan.GetInst().SetPlayer(i, pl);
                pl.Init(wi.param, ad.costumeData[wi.costume_no], wi.assignedPad, wi.group, ad.formSize, ad.stance, init_for_cache: true);
                pl.InitAllWorks(round_init: false, immortal: false);
                pl.isIntruder = wi.isIntruder;
            }

            // Each player starts targeting its own index and facing left.
            pl.TargetPlIdx = pl.PlIdx;
            pl.PlDir = PlDirEnum.Left;
            if (ms.isShowGrappleInputTiming && wi.assignedPad != PadPort.Num) {
                pl.isShowGrappleInputTiming = true;
            }

            // The alignment is copied from the group list only when group info exists for the
            // wrestler's group ID; otherwise it is Neutral.
            var groupInfo = SaveData.inst.GetGroupInfo(wi.param.groupID);
            if (groupInfo != null)
                wi.alignment = SaveData.inst.groupList[wi.param.groupID].alignment;
            else
                wi.alignment = WrestlerAlignmentEnum.Neutral;

            // Unless HP carries over, each gauge is set to 65535 scaled by InitialLifeRate. For
            // example, a rate of 0.5 gives 32767.5 for HP, SP and each body-part gauge.
            if (ms.isCarryOverHP == false) {
                wi.HP = 65535f * wi.InitialLifeRate;
                wi.SP = 65535f * wi.InitialLifeRate;
                wi.HP_Neck = 65535f * wi.InitialLifeRate;
                wi.HP_Arm = 65535f * wi.InitialLifeRate;
                wi.HP_Waist = 65535f * wi.InitialLifeRate;
                wi.HP_Leg = 65535f * wi.InitialLifeRate;
            }
        }

        // A second pass, run only once every slot has been created or reused.
        for (int pl_idx = 0; pl_idx < 8; pl_idx++) {
            Player pl = PlayerMan.inst.GetPlObj(pl_idx);
            if (!pl)
                continue;
            // Enforce an update of a player's posture parameters before initializing the display.
            pl.animator.ReqBasicAnm(BasicSkillEnum.Stand_Power_S, false, -1);
            pl.animator.UpdateAnimation();
            if (pl.userNameObj != null)
                pl.userNameObj.transform.localPosition = new Vector3(0, 2, 0);
        }
    }

    protected override IEnumerator InitArena()
    {
        MatchSetting ms = GlobalWork.inst.MatchSetting;
        // An edited ring ID (10000 or more) whose save data is gone falls back to RingID.SWA, so
        // arena setup always gets an ID it can load.
        if ((int)ms.ringID >= 10000) {
            RingData ring_data = SaveData.inst.GetEditRingData(ms.ringID);
            if (ring_data == null) {
                ms.ringID = RingID.SWA;
            }
        }
        // Waits for the arena to finish, since venueSetting and UpdateRing depend on it.
        yield return Ring.inst.SetupArena_ForCP(ms.arena, ms.ringID);
        VenueSetting vs = Ring.inst.venueSetting;

        if(AutoBattleView)
            Menu_SoundManager.Change_BGM_Battle(ms.matchBGM, true, false);
        Ring.inst.UpdateRing();
        MatchCameraManager.inst.GetLiveScreenMaterials();
    }

    protected override IEnumerator InitReferee()
    {
        MatchSetting ms = GlobalWork.inst.MatchSetting;

        // A negative ID means no referee is created. Update checks the referee before each use.
        if ((int)ms.RefereeID < 0)
            yield break;

        Referee referee = RefereeMan.inst.CreateReferee();
        WrestlerAppearanceData wrestler_data;
        // An edited referee with missing save data falls back to MrJudgement, which then takes the
        // preset branch below.
        if ((int)ms.RefereeID >= 10000) {
            RefereeData ref_data = SaveData.inst.GetEditRefereeData(ms.RefereeID);
            if (ref_data == null) {
                ms.RefereeID = RefereeID.MrJudgement;
            }
        }

        // After the fallback, the edit branch only runs when the edited data exists.
        if ((int)ms.RefereeID < 10000) {
            referee.RefePrm = RefereeDataManager.inst.GetPresetRefereeParam(ms.RefereeID);
            string cos_fname = RefereeDataManager.inst.GetCostumeFileName(ms.RefereeID);
            wrestler_data = PresetCostumeDataMan.inst.GetPresetRefereeData(cos_fname);
        } else {
            RefereeData ref_data = SaveData.inst.GetEditRefereeData(ms.RefereeID);
            referee.RefePrm = ref_data.Prm;
            wrestler_data = ref_data.appearanceData;
        }

        // The referee always uses the first costume.
        CostumeData costume_data = wrestler_data.costumeData[0];
        referee.Init(costume_data, wrestler_data.formSize);
        referee.TargetPlIdx = -1;
        referee.PlDir = PlDirEnum.Left;
        referee.hasRight = true;
        referee.ReqRefereeAnm(BasicSkillEnum.STAND);
        // The referee's shadow is turned off when one exists.
        if (referee.Shadow != null)
            referee.Shadow.SetActive(false);
    }

    /// <summary>
    /// Moves to FadeOut. With AutoBattleView, that state first waits for input; otherwise it tears
    /// down as soon as Fade reports finished.
    /// </summary>
    public override void ExitMatch()
    {
        State = StateEnum.FadeOut;
        if (AutoBattleView) {
            isExitMatchWait = true;
        } else {
            isExitMatchWait = false;
        }
    }
    /// <summary>
    /// Overrides the base so no BGM plays after the match.
    /// </summary>
    public override void PlayAfterMatchBGM()
    {
        // Nothing to do.
    }

    /// <summary>
    /// Returns true on a confirm press from any pad or a left mouse press this frame. It checks the
    /// pad first, so the select sound plays at most once per call.
    /// </summary>
    private bool User_Input()
    {
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            return true;
        }

        if (UnityEngine.Input.GetMouseButtonDown(0)) {

            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1f);

            return true;
        }
        return false;
    }
    private void Update()
    {
        MatchSetting ms = GlobalWork.inst.MatchSetting;

        Referee referee = RefereeMan.inst.GetRefereeObj();

        // Each frame runs the step for the current State; most steps set the next State once their
        // condition holds.
        switch (State) {

            case StateEnum.PrepareMatch:
                // Wakes each existing player before the first round is prepared.
                for (int pl_idx = 0; pl_idx < 8; pl_idx++) {
                    Player pl = PlayerMan.inst.GetPlObj(pl_idx);
                    if (!pl)
                        continue;
                    pl.SetSleep(false);
                }

                Menu_SoundManager.StopSE();

                PrepareInterface();
                DispRoundNum.inst.SetDisp(false);
                SwitchDispTime(false);

                ProceedNextRound();

                MatchCamera.inst.InitCameraPos();

                // In story mode with a mission, the localized description is stored raw with
                // SetOrgText, then shown with button keywords replaced.
                if (GlobalParam.IsStoryMode()) {
                    StoryMatchSetting storysetting = StoryMatchSettingManager.inst.GetStoryMatchSetting(ms.storyMatchID);
                    if (storysetting.missionNo >= 0) {
                        string text = storysetting.missionDescription[(int)SaveData.inst.optionSettings.language];
                        DispMissionBrief.inst.SetOrgText(text);
                        text = ChangeCommand.ReplaceKeyWordsOfButtons(text);
                        DispMissionBrief.inst.Show(text);
                    }
                }

                // GCを強制実行する。
                System.GC.Collect();

                // The next state waits for IsReadyToStartMatch before play begins.
                State = StateEnum.WaitNetworkMatchPreparation;
                break;

            case StateEnum.WaitNetworkMatchPreparation:
                // With AutoBattleView, the crowd loop and a 30-frame fade-in start here, and the
                // battle BGM plays directly only when there is no referee. Without it, only the
                // referee call starts.
                if (IsReadyToStartMatch()) {

                    if (AutoBattleView) {
                        // Start cheering
                        Audience.inst.SetBaseCheerLevel(0);
                        Audience.inst.PlayLoopCheerVoice(2, true);

                        Fade.inst.FadeIn(30, 0);

                        if (referee) {
                            referee.State = RefeStateEnum.CallBeforeMatch_1;
                            referee.ReqRefereeAnm(BasicSkillEnum.ROUNDF);
                        } else {
                            Menu_SoundManager.Play_BGM(Menu_SoundManager.SYSTEM_SOUND.BGM_BATTLE, Menu_SoundManager.PLAY_TYPE.LOOP);
                        }
                    }
                    else if (referee) {
                        referee.State = RefeStateEnum.CallBeforeMatch_1;
                        referee.ReqRefereeAnm(BasicSkillEnum.ROUNDF);
                    }
                    State = StateEnum.Exec;
                }
                break;

            case StateEnum.Exec:
                Update_Exec();
                if (isMatchEnd) {
                    // 256 * 16 = 4096, and this is set again on every frame that isMatchEnd holds.
                    MatchEndTimer = 256 * 16;
                }
                if (isRoundEnd) {
                    // Counts down one per frame once the round ends. For example, starting at 60,
                    // the fade-out begins on the 60th frame.
                    RoundChangeWaitCnt--;
                    if (RoundChangeWaitCnt <= 0) {
                        Fade.inst.FadeOut(30, -1);
                        State = StateEnum.WaitFadeOut_ChangeRound;
                    }
                }

                break;

            case StateEnum.WaitFadeOut_ChangeRound:
                // Once the screen is black, the next round is set up and play resumes with a
                // fade-in and a new referee call.
                if (Fade.inst.IsFadeFinish()) {
                    GamePadMan.StopVibration();
                    ProceedNextRound();
                    Fade.inst.FadeIn(30, 0);
                    if (referee) {
                        referee.State = RefeStateEnum.CallBeforeMatch_1;
                        referee.ReqRefereeAnm(BasicSkillEnum.ROUNDF);
                    }
                    State = StateEnum.Exec;
                }
                break;

            case StateEnum.FadeOut:
                // FadeOut has two phases: waiting for input (AutoBattleView only), then teardown
                // once the fade has finished.
                if (isExitMatchWait) {
                    if (User_Input()) {
                        Menu_SoundManager.FadeOutBGM(30);
                        Menu_SoundManager.FadeOutCheerVoice_Loop(30);
                        Fade.inst.FadeOut(30, -1);
                        isExitMatchWait = false;
                    }
                } else
                    if (Fade.inst.IsFadeFinish()) {

                    Menu_SoundManager.StopBGM();
                    Menu_SoundManager.StopSE();
                    Menu_SoundManager.Destroy_Match_SeData(true);
                    GamePadMan.StopVibration();

                    // Status is preserved before the three-game recovery and EndMatch run.
                    PreserveWrestlerStatus();
                    if (ms.is3GameMatch) {
                        RecoverHPSPFor3GamesMatch();
                    }
                    EndMatch();

                    // Each player has bleeding, poison and weapon cleared, then goes back to
                    // PlayerCache before its slot is emptied. The next match's CreatePlayers can
                    // then reuse it through GetCache.
                    for (int pl_idx = 0; pl_idx < 8; pl_idx++) {
                        Player pl = PlayerMan.inst.GetPlObj(pl_idx);
                        if (pl != null) {
                            pl.FormRen.isBleeding = false;
                            pl.FormRen.PoisonedCnt = 0;
                            pl.DropWeapon();
                            PlayerCache.RegistCache(pl, needReset: false);
                            PlayerMan.inst.SetPlayer(pl_idx, null);
                        }
                    }

                    WeaponMan.inst.DeleteAllWeapons();

                    // A fatal error goes to the main menu. Story mode goes to the story menu if
                    // interrupted, else to a result scene, with a separate one for battle royal. A
                    // mission goes to DebugMissionResult, and anything else goes to DebugMenu.
                    if (isFatalError) {
                        DispContentAuthor.inst.Activate(false);
                        StartCoroutine(LoadNext("Scene_MainMenu"));
                    } else
                    if (GlobalParam.IsStoryMode()) {
                        if (isInterruptedMatch)
                            SceneManager.LoadScene("Scene_StoryMainMenu");
                        else {
                            MakeStoryMatchResult();
                            if(GlobalParam.m_BattleMode == GlobalParam.BattleMode.BattleRoyal)
                                SceneManager.LoadScene("Scene_Result_BattleRoyal");
                            else
                                SceneManager.LoadScene("Scene_Result");
                        }
                    } else if (ms.missionNo >= 0) {
                        StartCoroutine("LoadNext", GlobalParam.LoadSceneAsync("DebugMissionResult", isInterruptedMatch));
                    } else {
                        StartCoroutine("LoadNext", GlobalParam.LoadSceneAsync("DebugMenu", isInterruptedMatch));
                    }
                    // Finished does nothing, so teardown and scene loading happen only once.
                    State = StateEnum.Finished;
                }
                break;

            case StateEnum.Finished:
                break;
        }
    }

    /// <summary>
    /// Runs after Update every frame, so the match keeps running while its counters, gauges and
    /// players stay hidden.
    /// </summary>
    private void LateUpdate()
    {
        DispMatchCount.inst.SetDisp(false);
        DispOkiteYaburi.inst.gameObject.SetActive(false);
        MatchUI.inst.Show_Gauge(false);
        MatchUI.inst.Show_Critical(false);
        MatchUI.inst.Show_Fight(false);
        FallCount.inst.gameObject.SetActive(false);
        GenericCount.inst.gameObject.SetActive(false);

        for (int i = 0; i < 8; i++) {
            Player pl = PlayerMan.inst.GetPlObj(i);
            if (!pl)
                continue;
            // Each existing player and its shadow are deactivated again every frame.
            pl.gameObject.SetActive(false);
            pl.Shadow.SetActive(false);
        }
    }
}
