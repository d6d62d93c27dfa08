/*
 * Saves the tool's menu, work area forms, file bank, category, animation bank, config window,
 * size, status window and form bank settings to one binary file, and restores them at startup.
 * SaveToolConfig gathers the current values from the static setting contexts and components into a
 * fresh ToolConfig. WriteToolConfig then writes those values field by field, together with the
 * forms taken straight from the work areas, and runs the auto backup. When the file exists, Start
 * calls ReadToolConfig and pushes each value back into the contexts and UI components, then
 * refreshes the preview and restarts any slot that was playing. Reader and writer must keep
 * exactly the same field order and types; if the file ends early, the reader leaves every later
 * section at its default values.
 */
using System;
using System.IO;
using UnityEngine;
using Ionic.Zip;      

public class Wmt_ToolSettingInfo : MonoBehaviour
{
    /// <summary>
    /// Start takes both the file bank list and the FPR skill reader components from this one
    /// object.
    /// </summary>
    [SerializeField]GameObject mFileBankList = null;
    [SerializeField]Wmt_Data mData = null;
    [SerializeField]GameObject mRingOnLine = null;

    /// <summary>
    /// Cached in Start; SaveToolConfig and its helpers use these references, so a save only works
    /// after Start has run.
    /// </summary>
    Wmt_FileBankList mFileBank = null;
    Wmt_ReadFromFPRSkill mFprSkill = null;
    /// <summary>
    /// Holds the config last read in Start or built by SaveToolConfig; each save replaces it with a
    /// new object.
    /// </summary>
    ToolConfig mToolConfig;
    /// <summary>
    /// False from the start of a save, and after ResetSaveEnd, until WriteToolConfig has written
    /// the file and run the backup; GetSaveEnd reports it.
    /// </summary>
    bool mSaved = false;
    // Use this for initialization
    void Start()
    {
        mFileBank = mFileBankList.GetComponent<Wmt_FileBankList>();
        mFprSkill = mFileBankList.GetComponent<Wmt_ReadFromFPRSkill>();

        // Same location WriteToolConfig writes to: the data path, then three folder segments, then
        // the file name. If the file is missing, nothing here runs and every context keeps the
        // state it already had.
        string path = Application.dataPath + Wmt_ToolSettingInfoDefine.path + Wmt_ToolSettingInfoDefine.path2 + Wmt_ToolSettingInfoDefine.path3 + Wmt_ToolSettingInfoDefine.fileName;
        if (File.Exists(path))
        {
            mToolConfig = new ToolConfig();
            mToolConfig.WindowaMenu = new Wmt_WindowsMenuContext.MenuInfo();
            mToolConfig.WindowaMenu.Initialize();
            mToolConfig.Filebank = new ConfigFileBank();
            mToolConfig.AnimBank = new Wmt_AnimBankContext.BankInfo();
            mToolConfig.Config = new Wmt_ConfigWindowContext.Config();
            mToolConfig.AnimPlaying = new bool[4];
            mToolConfig.FormBank = new Wmt_FormBankContext.BankInfo();
            //設定値を読み込み、適用を行う。
            Wmt_WindowsMenuContext menuContext = Wmt_WindouwsMenuSetting.Context;
            Wmt_ConfigWindowContext configContext = Wmt_ConfigWindowSetting.context;
            Wmt_StatusWindowContext statusContext = Wmt_StatusWindowSetting.Context;
            Wmt_FormBankContext formBankContext = Wmt_FormBankSetting.Context;
            Wmt_WrestlerSizeContext sizeContext = Wmt_WrestlerSize.Context;
            Wmt_SoubiCategoryContext categoryContext = Wmt_SoubiCategorySetting.Context;
            Wmt_SoubiCategorySetting category = GameObject.Find("Canvas/SoubiCategory").GetComponent<Wmt_SoubiCategorySetting>();
            Wmt_CategoryKindContext categoryKindContext = Wmt_CategoryKindSetting.Context;
            Wmt_CategoryKindSetting categoryKind = GameObject.Find("Canvas/CategoryKind").GetComponent<Wmt_CategoryKindSetting>();

            //データ取得
            mToolConfig = ReadToolConfig();
            // Menu fields are copied one by one into the live menu context before the work area
            // number and the menu component are initialised, so both initialisers run with the
            // restored values already in place.
            menuContext.menu.workNo = mToolConfig.WindowaMenu.workNo;
            menuContext.menu.texKind = mToolConfig.WindowaMenu.texKind;
            menuContext.menu.weapon = mToolConfig.WindowaMenu.weapon;
            menuContext.menu.partsMark = mToolConfig.WindowaMenu.partsMark;
            menuContext.menu.selectWrestler = mToolConfig.WindowaMenu.selectWrestler;
            menuContext.menu.flagFram = mToolConfig.WindowaMenu.flagFram;
            menuContext.menu.AtkRang = mToolConfig.WindowaMenu.AtkRang;
            menuContext.menu.workareanum = mToolConfig.WindowaMenu.workareanum;
            menuContext.menu.checker = mToolConfig.WindowaMenu.checker;
            menuContext.menu.time = mToolConfig.WindowaMenu.time;
            menuContext.menu.se = mToolConfig.WindowaMenu.se;
            menuContext.menu.ringLine = mToolConfig.WindowaMenu.ringLine;
            Wmt_WorkAreaNo.Instance.Initialize();

            Wmt_WindouwsMenuSetting menu = GameObject.Find("Canvas/WindowsMenu").GetComponent<Wmt_WindouwsMenuSetting>();
            menu.Initialize();
            // The ring line object is shown or hidden straight from the restored flag, separately
            // from the menu's own copy of it.
            mRingOnLine.SetActive(mToolConfig.WindowaMenu.ringLine);

            // The config window's active flag and config, and the status window's active flag, are
            // set on their contexts before the status window is redrawn.
            configContext.active = mToolConfig.ConfigWindow;
            configContext.config = mToolConfig.Config;
            statusContext.active = mToolConfig.StatusWindow;
            Wmt_StatusWindowSetting.Instance.DrawStatusWindow();

            // Each of the FileBankMax slots gets back its skill data, path and file name; after
            // that come the selected marker, the switch state and the FPR skill number.
            for (int count = 0; count < Wmt_FileBankDefine.FileBankMax; count++)
            {
                mData.SetWazaData(mToolConfig.Filebank.bank[count].waza, count);
                mFileBank.SetPathBank(count, mToolConfig.Filebank.bank[count].path);
                mFileBank.SetFileNameBank(count, mToolConfig.Filebank.bank[count].name);
            }
            mFileBank.SetMarkerPos(mToolConfig.Filebank.number);
            mFileBank.SetSwitch(mToolConfig.Filebank.swirch);
            mFprSkill.SetWazaNumber(mToolConfig.Filebank.fromFpr);

            // Each category value is put on its context before that component's
            // InitializeInfoBackUp runs.
            categoryContext.value = mToolConfig.Category;
            category.InitializeInfoBackUp();
            categoryKindContext.value = mToolConfig.CategoryKind;
            categoryKind.InitializeInfoBackUp();

            // The animation bank is restored before the animation list reloads its data, and
            // before its number is read further down for the preview refresh.
            Wmt_AnimBankSetting.context.bank = mToolConfig.AnimBank;
            Wmt_AnimBankSetting.inst.InitializeInfoBackUp();
            Wmt_AnimList.inst.SetAnmData();

            // Form bank: the active flag, the selected number and all BankMax form numbers are
            // copied in; the preview for the selected number opens only if the bank was active.
            formBankContext.bank.active = mToolConfig.FormBank.active;
            formBankContext.bank.number = mToolConfig.FormBank.number;
            for(int count = 0; count < Wmt_FormBankDefine.BankMax; count++)
            {
                formBankContext.bank.formNo[count] = mToolConfig.FormBank.formNo[count];
            }

            if (mToolConfig.FormBank.active)
            {
                Wmt_FormBankSetting.inst.ShowPreview(mToolConfig.FormBank.number);
            }

            // The form number display and the parts list are both set to the saved form index.
            Wmt_FormNumber.Instance.SetNumber(mToolConfig.Form_Idx);
            Wmt_PartsList.inst.SetForm(mToolConfig.Form_Idx);

            //Wrestlerサイズの設定
            Wmt_WrestlerSize.Instance.SetWrestlerSize(mToolConfig.WrestlerSize);

            // The preview is refreshed with the animation bank number restored earlier, and only
            // after the wrestler size has been given to both the size component and the parts
            // list.
            int number = Wmt_AnimBankSetting.context.bank.number;
            Wmt_PartsList.inst.SetWrestlerSize(mToolConfig.WrestlerSize);

            Wmt_Preview.inst.RefreshForm(number);

            // The size context gets the value only after the components above have already
            // received it.
            sizeContext.Size = mToolConfig.WrestlerSize;

            //リピート設定中ならばそれを適用する
            Wmt_ConfigWindowSetting.inst.SetConfig();
            // The four playback flags are restored one slot at a time, and PlayStart is called
            // once for each slot found playing. For example, if slots 0 and 2 were playing,
            // PlayStart runs twice: the first time at slot 0, before slots 1 to 3 have their flags
            // restored.
            for(int count = 0; count < 4; count++)
            {
                Wmt_CommandList.context.playing[count] = mToolConfig.AnimPlaying[count];
                // The command list is looked up again on every playing slot.
                if (mToolConfig.AnimPlaying[count])
                {
                    Wmt_CommandList command = GameObject.Find("Canvas/CommandList").GetComponent<Wmt_CommandList>();
                    command.PlayStart();
                }
            }
        }

    }
    //-----------------------------------------
    // 設定値を退避する
    //-----------------------------------------
    public void SaveToolConfig(bool clickExit)
    {
        // Cleared first, so a caller polling GetSaveEnd keeps waiting until the file and backup
        // are both done.
        mSaved = false;

        // A new ToolConfig is built on every save, so no value from the previously loaded config
        // carries over.
        mToolConfig = new ToolConfig();
        mToolConfig.WindowaMenu = new Wmt_WindowsMenuContext.MenuInfo();
        mToolConfig.WindowaMenu.Initialize();
        mToolConfig.Filebank = new ConfigFileBank();
        mToolConfig.AnimBank = new Wmt_AnimBankContext.BankInfo();
        mToolConfig.Config = new Wmt_ConfigWindowContext.Config();
        mToolConfig.AnimPlaying = new bool[4];

        //データの格納
        GetWindowConfig(ref mToolConfig.WindowaMenu);
        // Values are gathered from each context in turn. The work area forms are not stored in
        // ToolConfig; WriteToolConfig reads them from mData while writing.
        GetFileBankConfig(mToolConfig.Filebank);
        mToolConfig.Category = Wmt_SoubiCategorySetting.Context.value;
        mToolConfig.CategoryKind = Wmt_CategoryKindSetting.Context.value;
        GetAnimBankConfig(ref mToolConfig.AnimBank);
        GetCommandConfig(ref mToolConfig.Config, ref mToolConfig.ConfigWindow);

        // The four playback flags are saved so that Start can restart those slots.
        for(int count = 0; count < 4; count++)
        {
            mToolConfig.AnimPlaying[count] = Wmt_CommandList.context.playing[count];
        }
        
        // The size, status window flag, form bank and current form index complete the set before
        // it is written.
        GetFormSizeConfig(ref mToolConfig.WrestlerSize);
        GetStatusConfig(ref mToolConfig.StatusWindow);
        GetFormBankConfig(ref mToolConfig.FormBank);
        mToolConfig.Form_Idx = Wmt_FormNumber.Context.FormIdx;

        WriteToolConfig(mToolConfig);
    }

    /// <summary>
    /// The caller's menu ends up as the context's current menu, taken as a whole rather than field
    /// by field.
    /// </summary>
    void GetWindowConfig(ref Wmt_WindowsMenuContext.MenuInfo _window)
    {
        Wmt_WindowsMenuContext windowMenu = Wmt_WindouwsMenuSetting.Context;
        _window.Initialize();
        _window = windowMenu.menu;
    }
    /// <summary>
    /// Fills the passed file bank in place: the selected slot, the switch flag, then the path, name
    /// and skill data for each of the FileBankMax slots, and finally the FPR file number.
    /// </summary>
    void GetFileBankConfig(ConfigFileBank _FileBank)
    {
        _FileBank.number = mFileBank.GetSelecting();
        _FileBank.swirch = mFileBank.GetSwitchFrag();
        for (int count = 0; count < Wmt_FileBankDefine.FileBankMax; count++)
        {
            _FileBank.bank[count].path = mFileBank.GetPathBank(count);
            _FileBank.bank[count].name = mFileBank.GetNameBank(count);
            _FileBank.bank[count].waza = mData.GetWazaData(count);
        }
        _FileBank.fromFpr = mFprSkill.GetSelectFileNum();
    }
    /// <summary>
    /// Fills one header per work area, indices 0 through workareanum, from mData, so the array
    /// needs at least workareanum + 1 entries. For example, with workareanum 2 it fills indices 0,
    /// 1 and 2.
    /// </summary>
    void GetFormDataConfig(Wmt_ToolFormFileHeader[] _forms)
    {
        Wmt_WindowsMenuContext windowsMenu = Wmt_WindouwsMenuSetting.Context;
        for (int count = 0; count < windowsMenu.menu.workareanum + 1; count++)
        {
            _forms[count] = mData.GetFormData((Wmt_Data.WORKAREA)count);
        }
    }
    /// <summary>
    /// Takes the context's animation bank as it stands.
    /// </summary>
    void GetAnimBankConfig(ref Wmt_AnimBankContext.BankInfo _AnimBank)
    {
        _AnimBank = Wmt_AnimBankSetting.context.bank;
    }
    /// <summary>
    /// Copies the config window's active flag and each config field from the context into the
    /// caller's variables.
    /// </summary>
    void GetCommandConfig(ref Wmt_ConfigWindowContext.Config config , ref bool active)
    {
        Wmt_ConfigWindowContext configContext = Wmt_ConfigWindowSetting.context;
        active = configContext.active;
        config.numLoop = configContext.config.numLoop;
        config.fallTime = configContext.config.fallTime;
        config.repeatWait = configContext.config.repeatWait;
        config.viewPosH = configContext.config.viewPosH;
        config.viewPosV = configContext.config.viewPosV;
        config.ringPosX = configContext.config.ringPosX;
        config.ringPosY = configContext.config.ringPosY;
        config.gridOn = configContext.config.gridOn;
        config.gridSize = configContext.config.gridSize;
        config.shadowOn = configContext.config.shadowOn;
        config.ringDraw = configContext.config.ringDraw;
        config.zoom = configContext.config.zoom;
    }
    /// <summary>
    /// Passes the current wrestler size out through the ref parameter.
    /// </summary>
    void GetFormSizeConfig(ref FormSizeEnum _size)
    {
        Wmt_WrestlerSizeContext sizeContext = Wmt_WrestlerSize.Context;
        _size = sizeContext.Size;
    }
    /// <summary>
    /// Passes out whether the status window is active.
    /// </summary>
    void GetStatusConfig(ref bool _flag)
    {
        Wmt_StatusWindowContext statusContext = Wmt_StatusWindowSetting.Context;
        _flag = statusContext.active;
    }
    /// <summary>
    /// Initialises the caller's form bank, then copies in the active flag, the selected number and
    /// all BankMax form numbers from the context.
    /// </summary>
    void GetFormBankConfig(ref Wmt_FormBankContext.BankInfo formbank)
    {
        Wmt_FormBankContext formBankContext = Wmt_FormBankSetting.Context;
        formbank.Initialize();
        formbank.active = formBankContext.bank.active;
        formbank.number = formBankContext.bank.number;
        for (int count = 0; count < Wmt_FormBankDefine.BankMax; count++)
        {
            formbank.formNo[count] = formBankContext.bank.formNo[count];
        }
    }

    /// <summary>
    /// Writes everything as one BinaryWriter stream, where bools take one byte, strings carry a
    /// length prefix and enums are cast to int or uint. ReadToolConfig reads the same fields in the
    /// same order, so any field added, removed or moved here must be matched there.
    /// </summary>
    void WriteToolConfig(ToolConfig _config)
    {
        string path = Application.dataPath + Wmt_ToolSettingInfoDefine.path + Wmt_ToolSettingInfoDefine.path2 + Wmt_ToolSettingInfoDefine.path3;
        // Creates the folder chain if it is missing; FileMode.Create replaces any earlier file.
        Directory.CreateDirectory(path);
        using (BinaryWriter bw = new BinaryWriter(new FileStream(path + Wmt_ToolSettingInfoDefine.fileName, FileMode.Create, FileAccess.Write)))
        {
            // Menu section: the work number, the four texture kinds as ints, then the flags and
            // the work area count.
            Wmt_WindowsMenuContext.MenuInfo menu = _config.WindowaMenu;
            bw.Write(menu.workNo);
            for (int count = 0; count < 4; count++)
            {
                bw.Write((int)menu.texKind[count]);
            }
            bw.Write(menu.weapon);
            bw.Write(menu.partsMark);
            bw.Write(menu.selectWrestler);
            bw.Write(menu.flagFram);
            bw.Write(menu.AtkRang);
            bw.Write(menu.workareanum);
            bw.Write(menu.checker);
            bw.Write(menu.time);
            bw.Write(menu.se);
            bw.Write(menu.ringLine);
            // Forms section: one header per work area, workareanum + 1 in all, read from mData at
            // this moment. The reader uses the workareanum written just above to know how many
            // headers to read.
            Wmt_ToolFormFileHeader[] forms = new Wmt_ToolFormFileHeader[menu.workareanum + 1];
            GetFormDataConfig(forms);
            foreach (Wmt_ToolFormFileHeader form in forms)
            {
                WriteFormHeader(bw, form);
            }
            // File bank section: the selected slot and switch, then the path, name and skill data
            // of each slot, then the FPR number as an int.
            bw.Write(_config.Filebank.number);
            bw.Write(_config.Filebank.swirch);
            for (int count = 0; count < Wmt_FileBankDefine.FileBankMax; count++)
            {
                bw.Write(_config.Filebank.bank[count].path);
                bw.Write(_config.Filebank.bank[count].name);
                WriteWazaData(bw, _config.Filebank.bank[count].waza);
            }
            bw.Write((int)_config.Filebank.fromFpr);
            // Category and animation bank section. Exactly four number/valid pairs are written,
            // matching the four-entry arrays the reader allocates.
            bw.Write(_config.Category);
            bw.Write(_config.CategoryKind);
            bw.Write(_config.AnimBank.number);
            for (int count = 0; count < 4; count++)
            {
                bw.Write(_config.AnimBank.no[count]);
                bw.Write(_config.AnimBank.valid[count]);
            }
            // Config window section, followed by the four playback flags.
            bw.Write(_config.ConfigWindow);
            bw.Write(_config.Config.numLoop);
            bw.Write(_config.Config.fallTime);
            bw.Write(_config.Config.repeatWait);
            bw.Write(_config.Config.viewPosH);
            bw.Write(_config.Config.viewPosV);
            bw.Write(_config.Config.ringPosX);
            bw.Write(_config.Config.ringPosY);
            bw.Write(_config.Config.gridOn);
            bw.Write(_config.Config.gridSize);
            bw.Write(_config.Config.shadowOn);
            bw.Write((int)_config.Config.ringDraw);
            bw.Write(_config.Config.zoom);
            for (int count = 0; count < 4; count++)
            {
                bw.Write(_config.AnimPlaying[count]);
            }
            // Last section: the size as an int, the status window flag, the form bank and the form
            // index.
            bw.Write((int)_config.WrestlerSize);
            bw.Write(_config.StatusWindow);
            bw.Write(_config.FormBank.active);
            bw.Write(_config.FormBank.number);
            for (int count = 0; count < Wmt_FormBankDefine.BankMax; count++)
            {
                bw.Write(_config.FormBank.formNo[count]);
            }
            bw.Write(_config.Form_Idx);
        }
        // Runs after the using block has closed the file; mSaved turns true only once the backup
        // call has returned.
        FindObjectOfType<Wmt_AutoBackUp>().BackUp();
        mSaved = true;
    }

    /// <summary>
    /// Writes one form header: version, form count and start index, then the parts of each form.
    /// Within each part the five positions are written as pos[1] to pos[4] and then pos[0];
    /// ReadFormData reads them back in that same order.
    /// </summary>
    void WriteFormHeader(BinaryWriter bw, Wmt_ToolFormFileHeader header)
    {
        bw.Write(header.ver);
        bw.Write(header.formNum);
        bw.Write(header.startFormIdx);
        for (int formCount = 0; formCount < header.formNum; formCount++)
        {
            FormData formData = new FormData();
            formData = header.formList[formCount];
            bw.Write(formData.partsNum);
            for (int partsCount = 0; partsCount < formData.partsNum; partsCount++)
            {
                FormPartsData parts = new FormPartsData();
                parts = formData.formPartsList[partsCount];
                bw.Write((int)parts.texKind);
                bw.Write(parts.cellIdx);
                bw.Write((uint)parts.flags);
                bw.Write(parts.brightness);
                bw.Write(parts.pri);
                bw.Write(parts.ang);
                bw.Write(parts.pos[1].x);
                bw.Write(parts.pos[1].y);
                bw.Write(parts.pos[2].x);
                bw.Write(parts.pos[2].y);
                bw.Write(parts.pos[3].x);
                bw.Write(parts.pos[3].y);
                bw.Write(parts.pos[4].x);
                bw.Write(parts.pos[4].y);
                bw.Write(parts.pos[0].x);
                bw.Write(parts.pos[0].y);
                // Five scale values per part, one for each position.
                for (int count = 0; count < 5; count++)
                {
                    bw.Write(parts.scale[count]);
                }
            }
        }
    }
    /// <summary>
    /// Writes one skill's fixed fields, then for each of its anmNum animations the animation
    /// settings and every frame entry. After each frame entry come the parts of the form it points
    /// to, taken from the current forms in mData rather than from the frame; a form index with no
    /// form data gets no part records.
    /// </summary>
    void WriteWazaData(BinaryWriter bw, SkillData tsd)
    {
        bw.Write(tsd.ver);
        bw.Write((int)tsd.skillType);
        bw.Write((int)tsd.anmType);
        bw.Write(tsd.anmNum);
        bw.Write((uint)tsd.flags);
        bw.Write((int)tsd.comboAnmPosMdf);
        bw.Write(tsd.atkStartDist);
        bw.Write(tsd.hitDmgType_Single);
        bw.Write(tsd.hitDmgType_Combo);
        bw.Write(tsd.atkPow_HP);
        bw.Write(tsd.atkPow_SP);
        bw.Write(tsd.atkPow_Neck);
        bw.Write(tsd.atkPow_Arm);
        bw.Write(tsd.atkPow_Waist);
        bw.Write(tsd.atkPow_Leg);
        bw.Write(tsd.atkPow_BP);
        bw.Write((int)tsd.atkPrmType_Main);
        bw.Write((int)tsd.atkPrmType_Sub);
        bw.Write((int)tsd.defPrmType_Main);
        bw.Write((int)tsd.defPrmType_Sub);
        bw.Write(tsd.suicideDamage_HP);
        bw.Write(tsd.suicideDamage_SP);
        bw.Write(tsd.suicideDamage_Neck);
        bw.Write(tsd.suicideDamage_Arm);
        bw.Write(tsd.suicideDamage_Waist);
        bw.Write(tsd.suicideDamage_Leg);
        bw.Write(tsd.bleedingRate);
        bw.Write(tsd.anmLoopTimes);
        bw.Write(tsd.flyRangeDist);
        bw.Write(tsd.flyFrm);
        bw.Write(tsd.flyV0);
        bw.Write(tsd.flyStartY);
        bw.Write(tsd.flyEndY);
        bw.Write((int)tsd.winningTechDispType);
        bw.Write((int)tsd.artPoint);
        bw.Write((int)tsd.cheerLevel);
        bw.Write((int)tsd.cheerType);
        bw.Write((int)tsd.ropeEscapeDir);
        bw.Write(tsd.reversalSkillType);
        bw.Write(tsd.reversalRateType);

        // anmData needs at least anmNum entries, and each formDispList at least formNum entries.
        for (int anm = 0; anm < tsd.anmNum; anm++)
        {
            WrestlerAnmData anmData = new WrestlerAnmData();
            anmData = tsd.anmData[anm];
            bw.Write(anmData.formNum);
            bw.Write(anmData.loopReturnPoint);
            bw.Write(anmData.loopReturnTo);
            bw.Write(anmData.fallTiming);
            bw.Write((int)anmData.terrainColType);
            bw.Write(anmData.atkColPos.x);
            bw.Write(anmData.atkColPos.y);
            bw.Write(anmData.atkColSize.x);
            bw.Write(anmData.atkColSize.y);
            bw.Write(anmData.atkColAng);
            bw.Write(anmData.hitSE);
            bw.Write(anmData.cheerLevel);
            bw.Write((int)anmData.anmStartState);
            bw.Write((int)anmData.anmEndState);

            for (int form = 0; form < anmData.formNum; form++)
            {
                FormDispInfo formDisp = new FormDispInfo();
                formDisp = anmData.formDispList[form];
                bw.Write(formDisp.centerPos.x);
                bw.Write(formDisp.centerPos.y);
                bw.Write(formDisp.formIdx);
                bw.Write(formDisp.formOfsPos.x);
                bw.Write(formDisp.formOfsPos.y);
                bw.Write(formDisp.dispFrm);
                bw.Write(formDisp.formPri);
                bw.Write((int)formDisp.ringPri);
                bw.Write(formDisp.dir_LR);
                bw.Write(formDisp.dir_UD);
                bw.Write(formDisp.altitude);
                bw.Write((int)formDisp.seID);
                bw.Write(formDisp.effectID);
                bw.Write(formDisp.ringVibration);
                bw.Write((uint)formDisp.flags);
                bw.Write(formDisp.seLevel);

                // ReadToolConfig looks up the same form index in the forms it has just restored to
                // decide how many part records to consume.
                FormData formData = mData.GetFormData(formDisp.formIdx);
                for (int i = (formData != null) ? formData.partsNum : 0, count = 0; count < i; count++)
                {
                    FormPartsData parts = ToolPartsToParts(formData.formPartsList[count]);
                    bw.Write((int)parts.texKind);
                    bw.Write(parts.cellIdx);
                    bw.Write((uint)parts.flags);
                    bw.Write(parts.brightness);
                    bw.Write(parts.pri);
                    bw.Write(parts.ang);
                    // Here the positions go out as pos[1], pos[0] and then pos[2] to pos[4]; the
                    // reader reads past these values without using them, so their order only has
                    // to keep the count right.
                    bw.Write(parts.pos[1].x);
                    bw.Write(parts.pos[1].y);
                    bw.Write(parts.pos[0].x);
                    bw.Write(parts.pos[0].y);
                    bw.Write(parts.pos[2].x);
                    bw.Write(parts.pos[2].y);
                    bw.Write(parts.pos[3].x);
                    bw.Write(parts.pos[3].y);
                    bw.Write(parts.pos[4].x);
                    bw.Write(parts.pos[4].y);
                    for (int count2 = 0; count2 < 5; count2++)
                    {
                        bw.Write(parts.scale[count2]);
                    }
                }
            }
        }
    }
    //読み込み
    ToolConfig ReadToolConfig()
    {
        // Reads the file section by section into a new ToolConfig, returning null if the file does
        // not exist. PeekChar is checked before each section: a negative value means the stream
        // has ended, and isSkip is then set. Besides filling the config, it restores the work area
        // count and forms directly into the menu context and mData.
        Wmt_WindowsMenuContext windowsMenu = Wmt_WindouwsMenuSetting.Context;
        ToolConfig config = new ToolConfig();
        config.WindowaMenu = new Wmt_WindowsMenuContext.MenuInfo();
        config.WindowaMenu.Initialize();
        config.Filebank = new ConfigFileBank();
        config.AnimPlaying = new bool[4];

        // Once set it is never cleared, so a file that ends after the menu section leaves the
        // forms, file bank, category, config and form bank sections all unread and at their
        // defaults.
        bool isSkip = false;
        float t0 = Time.realtimeSinceStartup;
        string path = Application.dataPath + Wmt_ToolSettingInfoDefine.path + Wmt_ToolSettingInfoDefine.path2 + Wmt_ToolSettingInfoDefine.path3 + Wmt_ToolSettingInfoDefine.fileName;
        if (!File.Exists(path))
            return null;

        // Opened for reading only; the reader and the stream are closed after the last section.
        FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read);
        BinaryReader br = new BinaryReader(f);

        {
            //読み込むファイルが無い場合には処理を抜ける
            if (br.PeekChar() < 0)
                isSkip = true;

            if (!isSkip)
            {
                // Menu section, read in the order WriteToolConfig wrote it.
                config.WindowaMenu.workNo = br.ReadInt32();
                for (int count = 0; count < 4; count++)
                {
                    config.WindowaMenu.texKind[count] = (Wmt_PreviewSex)br.ReadInt32();
                }
                config.WindowaMenu.weapon = br.ReadInt32();
                config.WindowaMenu.partsMark = br.ReadBoolean();
                config.WindowaMenu.selectWrestler = br.ReadBoolean();
                config.WindowaMenu.flagFram = br.ReadBoolean();
                config.WindowaMenu.AtkRang = br.ReadBoolean();
                config.WindowaMenu.workareanum = br.ReadInt32();
                config.WindowaMenu.checker = br.ReadBoolean();
                config.WindowaMenu.time = br.ReadBoolean();
                config.WindowaMenu.se = br.ReadBoolean();
                config.WindowaMenu.ringLine = br.ReadBoolean();
            }
            //Form
            if (br.PeekChar() < 0)
                isSkip = true;
            // Runs whether or not the forms section is present: the work area count and mData's
            // work areas are set from the menu value just read, or from the initialised default
            // menu if that section was skipped.
            windowsMenu.menu.workareanum = config.WindowaMenu.workareanum;
            mData.InitializeWorkArea(windowsMenu.menu.workareanum);
            if (!isSkip == true)
            {
                // One header per work area, 0 through workareanum, each restored into mData. These
                // forms must be in place before the file bank section, because that section looks
                // up its part counts from them.
                for (int count = 0; count < config.WindowaMenu.workareanum + 1; count++)
                {
                    Wmt_ToolFormFileHeader form = new Wmt_ToolFormFileHeader();
                    ReadFormData(br, form);
                    mData.RestoreFormData(form, (Wmt_Data.WORKAREA)count);
                }
            }
            //<----------以下同じウィンドウバンクのものを読み込んでいく----------->

            //FileBank
            if (br.PeekChar() < 0)
                isSkip = true;
            if(!isSkip == true)
            { 
                // File bank: each slot's path, name and skill fields, in the order WriteWazaData
                // wrote them.
                config.Filebank.number = br.ReadInt32();
                config.Filebank.swirch = br.ReadBoolean();

                for (int count = 0; count < Wmt_FileBankDefine.FileBankMax; count++)
                {
                    config.Filebank.bank[count].path = br.ReadString();
                    config.Filebank.bank[count].name = br.ReadString();
                    config.Filebank.bank[count].waza.ver = br.ReadInt32();
                    config.Filebank.bank[count].waza.skillType = (SkillTypeEnum)br.ReadInt32();
                    config.Filebank.bank[count].waza.anmType = (SkillAnmTypeEnum)br.ReadInt32();
                    config.Filebank.bank[count].waza.anmNum = br.ReadInt32();
                    config.Filebank.bank[count].waza.flags = (SkillData.SkillFlags)br.ReadUInt32();
                    config.Filebank.bank[count].waza.comboAnmPosMdf = (SkillData.ComboAnmPosMdfType)br.ReadInt32();
                    config.Filebank.bank[count].waza.atkStartDist = br.ReadInt32();
                    config.Filebank.bank[count].waza.hitDmgType_Single = br.ReadInt32();
                    config.Filebank.bank[count].waza.hitDmgType_Combo = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_HP = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_SP = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_Neck = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_Arm = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_Waist = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_Leg = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPow_BP = br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPrmType_Main = (AtkPrmType)br.ReadInt32();
                    config.Filebank.bank[count].waza.atkPrmType_Sub = (AtkPrmType)br.ReadInt32();
                    config.Filebank.bank[count].waza.defPrmType_Main = (DefPrmType)br.ReadInt32();
                    config.Filebank.bank[count].waza.defPrmType_Sub = (DefPrmType)br.ReadInt32();
                    config.Filebank.bank[count].waza.suicideDamage_HP = br.ReadInt32();
                    config.Filebank.bank[count].waza.suicideDamage_SP = br.ReadInt32();
                    config.Filebank.bank[count].waza.suicideDamage_Neck = br.ReadInt32();
                    config.Filebank.bank[count].waza.suicideDamage_Arm = br.ReadInt32();
                    config.Filebank.bank[count].waza.suicideDamage_Waist = br.ReadInt32();
                    config.Filebank.bank[count].waza.suicideDamage_Leg = br.ReadInt32();
                    config.Filebank.bank[count].waza.bleedingRate = br.ReadInt32();
                    config.Filebank.bank[count].waza.anmLoopTimes = br.ReadInt32();
                    config.Filebank.bank[count].waza.flyRangeDist = br.ReadInt32();
                    config.Filebank.bank[count].waza.flyFrm = br.ReadInt32();
                    config.Filebank.bank[count].waza.flyV0 = br.ReadInt32();
                    config.Filebank.bank[count].waza.flyStartY = br.ReadSingle();
                    config.Filebank.bank[count].waza.flyEndY = br.ReadSingle();
                    config.Filebank.bank[count].waza.winningTechDispType = (WinningTechDispType)br.ReadInt32();
                    config.Filebank.bank[count].waza.artPoint = (SkillArtPoint)br.ReadInt32();
                    config.Filebank.bank[count].waza.cheerLevel = (SkillCheerLevel)br.ReadInt32();
                    config.Filebank.bank[count].waza.cheerType = (CheerType)br.ReadInt32();
                    config.Filebank.bank[count].waza.ropeEscapeDir = (SkillData.RopeEscapeDirFlags)br.ReadUInt32();
                    config.Filebank.bank[count].waza.reversalSkillType = br.ReadInt32();
                    config.Filebank.bank[count].waza.reversalRateType = br.ReadInt32();

                    // Values are read into the anmData entries already in the slot's skill data;
                    // anmData needs at least anmNum entries, and each formDispList at least
                    // formNum entries.
                    for (int anm = 0; anm < config.Filebank.bank[count].waza.anmNum; anm++)
                    {
                        WrestlerAnmData anmData = config.Filebank.bank[count].waza.anmData[anm];
                        anmData.formNum = br.ReadInt32();
                        anmData.loopReturnPoint = br.ReadInt32();
                        anmData.loopReturnTo = br.ReadInt32();
                        anmData.fallTiming = br.ReadInt32();
                        anmData.terrainColType = (WrestlerAnmData.TerrainColTypeEnum)br.ReadInt32();
                        anmData.atkColPos.x = br.ReadSingle();
                        anmData.atkColPos.y = br.ReadSingle();
                        anmData.atkColSize.x = br.ReadSingle();
                        anmData.atkColSize.y = br.ReadSingle();
                        anmData.atkColAng = br.ReadSingle();
                        anmData.hitSE = br.ReadInt32();
                        anmData.cheerLevel = br.ReadInt32();
                        anmData.anmStartState = (WrestlerAnmData.AnmStartStateEnum)br.ReadInt32();
                        anmData.anmEndState = (WrestlerAnmData.AnmEndStateEnum)br.ReadInt32();

                        for (int form = 0; form < anmData.formNum; form++)
                        {
                            FormDispInfo formDisp = anmData.formDispList[form];
                            formDisp.centerPos.x = br.ReadSingle();
                            formDisp.centerPos.y = br.ReadSingle();
                            formDisp.formIdx = br.ReadInt32();
                            formDisp.formOfsPos.x = br.ReadSingle();
                            formDisp.formOfsPos.y = br.ReadSingle();
                            formDisp.dispFrm = br.ReadInt32();
                            formDisp.formPri = br.ReadInt32();
                            formDisp.ringPri = (SpecialPriProcessEnum)br.ReadInt32();
                            formDisp.dir_LR = br.ReadInt32();
                            formDisp.dir_UD = br.ReadInt32();
                            formDisp.altitude = br.ReadInt32();
                            formDisp.seID = (MatchSEEnum)br.ReadInt32();
                            formDisp.effectID = br.ReadInt32();
                            formDisp.ringVibration = br.ReadInt32();
                            formDisp.flags = (FormDispInfo.FormDispFlags)br.ReadUInt32();
                            formDisp.seLevel = br.ReadInt32();

                            // How many part records to consume comes from the form in mData
                            // restored above; a missing form means none. For each record, the
                            // file's six header values, five x/y position pairs and five scales
                            // are read and thrown away. The frame's parts are instead filled from
                            // the current form data.
                            FormData formData = mData.GetFormData(formDisp.formIdx);
                            int idx_end = (formData != null) ? formData.partsNum : 0;
                            int count_parts = 0;
                            for (count_parts = 0; count_parts < idx_end; count_parts++)
                            {
                                FormPartsData tool = formDisp.formPartsList[count_parts];
                                FormPartsData parts = formData.formPartsList[count_parts];

                                br.ReadInt32();
                                br.ReadInt32();
                                br.ReadUInt32();
                                br.ReadInt32();
                                br.ReadInt32();
                                br.ReadSingle();
                                for (int count2 = 0; count2 < 5; count2++)
                                {
                                    br.ReadSingle();
                                    br.ReadSingle();
                                }
                                for (int count2 = 0; count2 < 5; count2++)
                                {
                                    br.ReadSingle();
                                }
                                tool.texKind = parts.texKind;
                                tool.cellIdx = parts.cellIdx;
                                tool.flags = parts.flags;
                                tool.brightness = parts.brightness;
                                tool.pri = parts.pri;
                                tool.ang = parts.ang;
                                // CopyTo writes into the frame's existing pos and scale arrays,
                                // which must be at least as long as the form's own arrays.
                                parts.pos.CopyTo(tool.pos, 0);
                                parts.scale.CopyTo(tool.scale, 0);
                            }
                        }
                    }
                }
                // The FPR number closes the file bank section, just as it was written after the
                // last slot.
                config.Filebank.fromFpr = (SkillAnmEnum)br.ReadInt32();
            }
            //Category
            if (br.PeekChar() < 0)
                isSkip = true;
            if (!isSkip == true)
            { 
                // Category, category kind and the animation bank; the bank's no and valid arrays
                // are created here with four entries each before being filled.
                config.Category = br.ReadInt32();
                config.CategoryKind = br.ReadInt32();
                //AnimBankData
                config.AnimBank.number = br.ReadInt32();
                config.AnimBank.no = new int[4];
                config.AnimBank.valid = new bool[4];
                for (int count = 0; count < 4; count++)
                {
                    config.AnimBank.no[count] = br.ReadInt32();
                    config.AnimBank.valid[count] = br.ReadBoolean();
                }
            }
            // 以下Configのところ
            if (br.PeekChar() < 0)
                isSkip = true;
            if(!isSkip == true)
            { 
                // Config window section, followed by the four playback flags.
                config.ConfigWindow = br.ReadBoolean();
                config.Config.numLoop = br.ReadInt32();
                config.Config.fallTime = br.ReadInt32();
                config.Config.repeatWait = br.ReadInt32();
                config.Config.viewPosH = br.ReadInt32();
                config.Config.viewPosV = br.ReadInt32();
                config.Config.ringPosX = br.ReadInt32();
                config.Config.ringPosY = br.ReadInt32();
                config.Config.gridOn = br.ReadBoolean();
                config.Config.gridSize = br.ReadInt32();
                config.Config.shadowOn = br.ReadBoolean();
                config.Config.ringDraw = (Wmt_ConfigWindowDefine.RingDraw)br.ReadInt32();
                config.Config.zoom = br.ReadInt32();

                for (int count = 0; count < 4; count++)
                {
                    config.AnimPlaying[count] = br.ReadBoolean();
                }
            }
            if (br.PeekChar() < 0)
                isSkip = true;
            if(!isSkip == true)
            { 
                // Final section: the size, the status window flag, the form bank (initialised
                // before its fields are read) and the form index.
                config.WrestlerSize = (FormSizeEnum)br.ReadInt32();
                config.StatusWindow = br.ReadBoolean();
                config.FormBank.Initialize();
                config.FormBank.active = br.ReadBoolean();
                config.FormBank.number = br.ReadInt32();
                for (int count = 0; count < Wmt_FormBankDefine.BankMax; count++)
                {
                    config.FormBank.formNo[count] = br.ReadInt32();
                }
                config.Form_Idx = br.ReadInt32();
            }
        }

        // The reader and the stream are closed before the config is returned.
        br.Close();
        f.Dispose();
        f.Close();

        float t1 = Time.realtimeSinceStartup - t0;

        return config;
    }
    /// <summary>
    /// Counterpart of WriteFormHeader. It reads the version, form count and start index, creates
    /// one FormData per form and one FormPartsData per part, and reads positions back as pos[1] to
    /// pos[4] and then pos[0]. Each new FormPartsData must already hold five-entry pos and scale
    /// arrays, since they are indexed here without being created.
    /// </summary>
    void ReadFormData(BinaryReader br, Wmt_ToolFormFileHeader header)
    {
        header.ver = br.ReadInt32();
        header.formNum = br.ReadInt32();
        header.startFormIdx = br.ReadInt32();
        header.formList = new FormData[header.formNum];
        for (int formCount = 0; formCount < header.formNum; formCount++)
        {
            header.formList[formCount] = new FormData();
            FormData formData = header.formList[formCount];
            formData.partsNum = br.ReadInt32();
            formData.formPartsList = new FormPartsData[formData.partsNum];
            for (int partsCount = 0; partsCount < formData.partsNum; partsCount++)
            {
                formData.formPartsList[partsCount] = new FormPartsData();
                FormPartsData parts = formData.formPartsList[partsCount];
                parts.texKind = (PartsTexEnum)br.ReadInt32();
                parts.cellIdx = br.ReadInt32();
                parts.flags = (FormPartsData.FormPartsFlags)br.ReadUInt32();
                parts.brightness = br.ReadInt32();
                parts.pri = br.ReadInt32();
                parts.ang = br.ReadSingle();
                parts.pos[1].x = br.ReadSingle();
                parts.pos[1].y = br.ReadSingle();
                parts.pos[2].x = br.ReadSingle();
                parts.pos[2].y = br.ReadSingle();
                parts.pos[3].x = br.ReadSingle();
                parts.pos[3].y = br.ReadSingle();
                parts.pos[4].x = br.ReadSingle();
                parts.pos[4].y = br.ReadSingle();
                parts.pos[0].x = br.ReadSingle();
                parts.pos[0].y = br.ReadSingle();
                for (int count = 0; count < 5; count++)
                {
                    parts.scale[count] = br.ReadSingle();
                }
            }
        }
    }

    /// <summary>
    /// Copies one part's fields into a new FormPartsData for writing; the pos and scale arrays are
    /// assigned as they are, not copied element by element.
    /// </summary>
    FormPartsData ToolPartsToParts(FormPartsData tool)
    {
        FormPartsData parts = new FormPartsData();
        parts.texKind = PartsTexEnum.Unknown;

        parts.texKind = tool.texKind;
        parts.cellIdx = tool.cellIdx;
        parts.flags = tool.flags;
        parts.brightness = tool.brightness;
        parts.pri = tool.pri;
        parts.ang = tool.ang;
        parts.pos = tool.pos;
        parts.scale = tool.scale;
        return parts;
    }

    /// <summary>
    /// Lets a caller poll whether the last SaveToolConfig has finished writing and backing up;
    /// ResetSaveEnd clears the flag again.
    /// </summary>
    public bool GetSaveEnd()
    {
        return mSaved;
    }
    public void ResetSaveEnd()
    {
        mSaved = false;
    }
}
