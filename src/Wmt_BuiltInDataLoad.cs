/*
 * Builds a skill picker panel and previews the selected skill's animation. Category labels and
 * filter rows are generated at start, and the skill list is filled from the SkillInfo CSV rows
 * whose category column matches the selected label. Hovering a row restarts a looping preview in
 * two preview banks, which Update steps one frame at a time. Clicking a row converts the skill
 * into the shared Data object and names the selected file bank after the row. It then rebuilds the
 * editor previews and closes the file menu. mSelcSkillObjNo and mSelectSkillNo carry the current
 * row between the pointer handlers, the preview code and LoadSkillData.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;

public class Wmt_BuiltInDataLoad : MonoBehaviour {


    /// <summary>
    /// Number of preview banks. The loop-back step in Update addresses previewBank[0] and
    /// previewBank[1] by index, so that code relies on there being exactly two.
    /// </summary>
    const int PreviewBankNum = 2;

    /// <summary>
    /// Set in Start, so it holds the most recently started instance.
    /// </summary>
    public static Wmt_BuiltInDataLoad inst;

    Wmt_WazaData mWaza;
    Wmt_Data mData;
    Wmt_FileBankList mFileBank;


    [SerializeField]
    GameObject mBlocker;

    [SerializeField]
    GameObject mDataLoad;

    [SerializeField]
    GameObject mReturn;

    [SerializeField]
    GameObject mCateListParent;
    [SerializeField]
    GameObject mCategoryPre;

    [SerializeField]
    GameObject mFilterParent;
    [SerializeField]
    GameObject mFilterPre;

    [SerializeField]
    GameObject mSkillListParent;
    [SerializeField]
    GameObject mSkillNamePre;
    [SerializeField]
    RectTransform mSkillListContent;


    /// <summary>
    /// Both arrays are indexed by category number. Their label texts are what CreateSkillNameList
    /// compares against column 3 of each CSV row.
    /// </summary>
    GameObject[] mCateItem;
    Text[] mCateText;

    /// <summary>
    /// Index 0 is the select-all row and index i+1 is filter type i.
    /// </summary>
    GameObject[] mFilterItem;

    /// <summary>
    /// Counts the lines read from SkillInfo, so it equals mskillInfo.Count; it is a row count, not
    /// a pixel height.
    /// </summary>
    int mCellHeight = 0;

    SkillCategory mSelectCategory = SkillCategory.Stand_X;
    /// <summary>
    /// Category index whose marker was last lit by hovering, so it can be switched off when the
    /// pointer moves on.
    /// </summary>
    int mOnCursolCategory = 0;

    /// <summary>
    /// Row index into mSkillList and mSkillNumber, which are parallel lists filled together in
    /// CreateSkillNameList.
    /// </summary>
    int mSelcSkillObjNo = 0;
    /// <summary>
    /// SkillID of the current row; it is read by StopAnimation, SetAnimation and LoadSkillData.
    /// </summary>
    SkillID mSelectSkillNo;
    List<GameObject> mSkillList = new List<GameObject>();
    List<SkillID> mSkillNumber = new List<SkillID>();
    /// <summary>
    /// One entry per SkillInfo line, split on commas; short lines are kept too and skipped only
    /// when the list is built.
    /// </summary>
    List<string[]> mskillInfo = new List<string[]>();

    /// <summary>
    /// Frames to wait after every bank has stopped before replaying. StopAnimation sets it to -1,
    /// which turns auto replay off until SetAnimation sets it again.
    /// </summary>
    int mRepeatWait = 10;
    int mRepeatWaitCnt = 0;

    /// <summary>
    /// anmNum of the skill being previewed; a bank whose anmIdx is not below this is not played.
    /// </summary>
    int currentAnmBankNum = 0;

    PreviewBank[] previewBank = new PreviewBank[PreviewBankNum];
    // Use this for initialization
    void Start () {
        inst = this;

        // Both components sit on the scene object named "Data", and the bank list sits on
        // "FileBankList". GameObject.Find returns null if a name is missing, and GetComponent
        // would then throw.
        mData = GameObject.Find("Data").GetComponent<Wmt_Data>();
        mWaza = GameObject.Find("Data").GetComponent<Wmt_WazaData>();
        mFileBank = GameObject.Find("FileBankList").GetComponent<Wmt_FileBankList>();

        // The order matters. The skill list filters rows by the category label texts built here,
        // and InitPreviewWindow must run before it because an empty list writes into previewBank.
        InitSoubiCategory();
        InitFilter();
        InitPreviewWindow();
        InitSkillNameList();

    }

    void InitSoubiCategory()
    {

        mCateItem = new GameObject[(int)SkillCategory.Num];
        mCateText = new Text[(int)SkillCategory.Num];

        for (int i = 0; i < (int)SkillCategory.Num; i++)
        {
            mCateItem[i] = Instantiate(mCategoryPre);
            mCateItem[i].transform.SetParent(mCateListParent.transform);
            // The index is stored as the object name. The pointer handlers parse the parent name
            // of the raycast hit, so the hit graphic must be a direct child of this item.
            mCateItem[i].name = i.ToString();

            // Viewサイズ調整
            RectTransform cRect;
            cRect = mCateItem[i].GetComponent<RectTransform>();
            // SetParent keeps the world transform by default, so position and scale are reset to
            // give every item a unit scale at the parent's origin.
            cRect.localPosition = Vector3.zero;
            cRect.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            // 技カテゴリ名
            mCateText[i] = mCateItem[i].transform.Find("Text").GetComponent<Text>();
            // These labels are matched exactly against CSV column 3, so a label that differs from
            // the CSV text leaves that category's list empty.
            mCateText[i].text = SkillCategoryData.GetSkillCategoryName((SkillCategory)i);

        }
        {
            EventTrigger mInputListenerCloseFile;
            EventTrigger.Entry entry;

            // Each item gets three separate EventTrigger components, one each for pointer down,
            // enter and exit. All items share the same handlers, which tell the items apart by
            // their parsed names.
            for (int i = 0; i < (int)SkillCategory.Num; i++)
            {
                //初期化
                mInputListenerCloseFile = mCateItem[i].gameObject.AddComponent<EventTrigger>();
                //ポインターダウン
                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerDown;
                entry.callback.AddListener(OnPointerDownCategory);
                mInputListenerCloseFile.triggers.Add(entry);

                //カーソルが乗った
                mInputListenerCloseFile = mCateItem[i].gameObject.AddComponent<EventTrigger>();
                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerEnter;
                entry.callback.AddListener(OnPointerEnterCategory);
                mInputListenerCloseFile.triggers.Add(entry);

                //カーソルが外れた
                mInputListenerCloseFile = mCateItem[i].gameObject.AddComponent<EventTrigger>();
                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerExit;
                entry.callback.AddListener(OnPointerExitCategory);
                mInputListenerCloseFile.triggers.Add(entry);
            }
        }

        mSelectCategory = SkillCategory.Stand_X;
        // "Mraker" is the highlight child of each item; the first item starts lit, to match the
        // initial selection.
        mCateItem[0].transform.Find("Mraker").gameObject.SetActive(true);
    }

    void InitFilter()
    {

        // One more than the filter types, for the select-all row at index 0.
        int itemCount = (int)SkillFilteringType.Num + 1;

        mFilterItem = new GameObject[itemCount];

        // The select-all caption is picked from StringData.SelectAll by the current language
        // setting.
        string name = StringData.SelectAll[(int)SaveData.inst.optionSettings.language];
        mFilterItem[0] = CreateFilterObj(0,name);

        for (int i = 0; i < (int)SkillFilteringType.Num; ++i)
        {
            name = SkillInfoManager.GetSkillFilterName((SkillFilteringType)i);
            mFilterItem[i+1] = CreateFilterObj(i+1, name);
        }
        // The height uses the same 40-unit step as CreateFilterObj. For example, 5 filter types
        // give 6 rows and a height of 240.
        mFilterParent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 40 * itemCount);
    }

    GameObject CreateFilterObj(int idx, string name)
    {
        GameObject obj = Instantiate(mFilterPre, mFilterParent.transform);

        obj.name = idx.ToString();
        RectTransform rect = obj.GetComponent<RectTransform>();
        // Rows are stacked downward, 40 units apart; for example, idx 2 is placed at y = -80.
        rect.localPosition = new Vector3(0, -40 * idx, 0);
        rect.localScale = Vector3.one;

        Text text = obj.transform.Find("Toggle/Label").gameObject.GetComponent<Text>();
        text.text = name;
        return obj;
    }

    void InitSkillNameList()
    {
        // Loads the SkillInfo text asset from Resources. Each of its lines becomes one string
        // array in mskillInfo.
        TextAsset infoText = Resources.Load("Tools\\waza_make\\Skill\\SkillInfo") as TextAsset;
        StringReader reader = new StringReader(infoText.text);
        // Peek returns -1 only at the end of the text, so every line is read, blank or short ones
        // included.
        while (reader.Peek() > -1)
        {
            string text = reader.ReadLine();
            mskillInfo.Add(text.Split(','));
            mCellHeight++;
        }
        reader.Close();
        reader.Dispose();
        // The text is already copied into mskillInfo, so the loaded asset is no longer needed.
        Resources.UnloadUnusedAssets();

        CreateSkillNameList();
    }

    void InitPreviewWindow()
    {

        // Bank i binds to the scene object "SkillDataPreview/" + (i+1) and, by default, plays
        // animation i of the skill.
        for (int i = 0; i < PreviewBankNum; i++)
        {
            PreviewBank prev = previewBank[i] = new PreviewBank();
            prev.mPreviewObjParent = GameObject.Find("SkillDataPreview/" + (i+1).ToString());
            prev.ren = new FormRenderer(null, prev.mPreviewObjParent);
            prev.info = new FormDispInfo();
            CostumeData cd = PresetWrestlerDataMan.inst.GetPresetCostumeData(WrestlerID.JohnSmith, 0); //ここではどのレスラーでも構わない
            prev.ren.InitTexture(cd, null);
            prev.ren.InitSprite(false);
            prev.mPlaying = false;
            prev.Initialize();
            prev.currentFormIdx = 0;
            // Fixes which animation this bank plays; for most categories SetAnimation may swap in
            // animation 1 instead.
            prev.anmIdx = i;
            // Stays false until SetAnimation, so SetPlayFlag cannot start a bank before a skill
            // has been chosen.
            prev.mPreviewValid = false;
        }

    }

    /// <summary>
    /// Restarts playback when the replay wait runs out. It starts only banks that SetAnimation
    /// marked valid and that have an animation, and redraws each from currentFormIdx, which is 0
    /// after a bank finishes.
    /// </summary>
    void SetPlayFlag()
    {
        for (int i = 0; i < PreviewBankNum; ++i)
        {
            PreviewBank prev = previewBank[i];
            if (prev.mPreviewValid == false) continue;
            if (prev.anmIdx >= currentAnmBankNum) continue;
            prev.mPlaying = true;

            int fi = prev.currentFormIdx;
            FormDispInfo info = prev.anmData.formDispList[fi];
            Vector2 pos = prev.anmData.CalcAbsoluteCenterPos(fi);
            SetForm(i, info, prev.anmIdx, pos);
        }

    }

    /// <summary>
    /// Returns true while either bank is playing, so the replay wait counts down only after both
    /// banks have finished.
    /// </summary>
    bool IsPlaying()
    {
        for (int i = 0; i < PreviewBankNum; ++i)
        {
            PreviewBank prev = previewBank[i];
            if (prev.mPlaying) return true;
        }
        return false;
    }

    void SetAnimation(SkillID skill_id)
    {
        // Only the first SkillData of the skill is used for the preview; LoadSkillData converts
        // all of them.
        SkillData[] skilldatas = SkillDataMan.inst.GetSkillData(skill_id);

        SkillData anm_data = mWaza.WazaConverter(skilldatas[0]);
        // On a failed conversion it returns before touching any bank. The still frame left by
        // StopAnimation stays, and replay stays off because mRepeatWait is -1.
        if (anm_data == null || anm_data.anmData == null)
        {
            return;
        }

        // With 10, the counter in Update goes 9, 8, …, 0, -1 over the frames in which nothing
        // plays, so a replay starts on the 11th idle frame.
        mRepeatWait = mRepeatWaitCnt = 10;
        currentAnmBankNum = anm_data.anmNum;

        for (int i = 0; i < PreviewBankNum; ++i)
        {
            PreviewBank prev = previewBank[i];

            // Every bank is made visible and valid, even one with no animation in this skill; such
            // a bank is not playing and is drawn below with null info.
            prev.mPreviewValid = true;
            prev.mPreviewObjParent.SetActive(true);
            if (prev.anmIdx < currentAnmBankNum)
            {
                WrestlerAnmData anmdata = new WrestlerAnmData(anm_data.anmData[prev.anmIdx]);

                // The four running and diving categories keep each bank on its own animation
                // index.
                if (mSelectCategory == SkillCategory.RunFlyStand || mSelectCategory == SkillCategory.RunFlyDown || mSelectCategory == SkillCategory.CornerDive || mSelectCategory == SkillCategory.DiveFromTopOfCage)
                {
                    prev.anmData = anmdata;
                }
                else
                {
                    // The CSV row is taken at SkillID + 2, which assumes each skill's row sits two
                    // lines after its id (skill 10 reads row 12). If column 4 is at least 5
                    // characters long and starts with "ヒット", every playing bank shows animation 1.
                    if (mskillInfo[(int)mSelectSkillNo + 2].Length > 4
                        && mskillInfo[(int)mSelectSkillNo + 2][4].Length >= 5
                        && mskillInfo[(int)mSelectSkillNo + 2][4].Substring(0, 3) == "ヒット")
                    {
                        anmdata = new WrestlerAnmData(anm_data.anmData[1]);
                    }
                    prev.anmData = anmdata;
                }
                // Loop data is copied from whichever animation was finally chosen, so it matches
                // the forms that will play.
                prev.loopReturnPoint = anmdata.loopReturnPoint;
                prev.loopReturnTo    = anmdata.loopReturnTo;
                prev.fallTiming      = anmdata.fallTiming;
                // 新３DS規格 相手ダウン状態で自分が棒立ちの時は１回、
                // そこから相手が起き上がるきっかけを与えて2回のみ動作をループする（最大回数を２に制限）
                prev.loopNum = (int)prev.fallTiming == 0 ? 2 : 10;
                prev.mPlaying = true;	// さあ　アニメの開始だ
                prev.mPreviewValid = true;  // preview valid(アニメが有効なとき)
            }

            // Draws the starting form at currentFormIdx, which is 0 after StopAnimation. Banks
            // that are not playing get null info, which SetForm records without drawing.
            if (prev.mPlaying)
            {
                FormDispInfo info = prev.anmData.formDispList[prev.currentFormIdx];
                Vector2 pos = prev.anmData.CalcAbsoluteCenterPos(prev.currentFormIdx);
                SetForm(i, info, prev.anmIdx, pos);
            }
            else
            {
                SetForm(i, null, prev.anmIdx, Vector2.zero);
            }
        }
    }

    /// <summary>
    /// Stops the sound effects and rewinds every bank to form 0. It disables auto replay and shows
    /// the first form of animation 0 as a still image in both banks.
    /// </summary>
    void StopAnimation()
    {
        Wmt_SoundManager.Instance.StopSE(null);
        SkillData[] skilldatas = SkillDataMan.inst.GetSkillData(mSelectSkillNo);

        SkillData _data = mWaza.WazaConverter(skilldatas[0]);

        for (int i = 0; i < PreviewBankNum; ++i)
        {
            PreviewBank prev = previewBank[i];
            prev.mPlaying = false;
            prev.Initialize();
            prev.currentFormIdx = 0;

            // The same values are written on each pass; -1 is what stops Update from counting down
            // toward a replay.
            mRepeatWait = -1;
            mRepeatWaitCnt = 0;
            currentAnmBankNum = 0;

            FormDispInfo info = null;
            Vector2 pos = Vector2.zero;
            int anm_idx = 0;
            // anm_idx is always 0, so both banks show the same first form of animation 0. With no
            // converted data or no forms, info stays null and nothing is drawn.
            if (_data != null && anm_idx < _data.anmNum)
            {
                WrestlerAnmData anmdata = new WrestlerAnmData(_data.anmData[anm_idx]);

                if (anmdata.formNum > 0)
                {
                    info = anmdata.formDispList[0];
                    pos = anmdata.CalcAbsoluteCenterPos(0);
                }
            }

            SetForm(i, info, anm_idx, pos);
        }
    }

    void ChangeAnimData()
    {       
        // Stop must come first: it resets the form index that SetAnimation starts from and clears
        // loop state through Initialize.
        StopAnimation();
        SetAnimation(mSelectSkillNo);
    }

    /// <summary>
    /// Records info on the bank even when it is null, then draws the form's parts through the
    /// bank's FormRenderer. If info is null, the form data is missing, or the form has no parts, it
    /// returns early and the previously drawn image stays on screen.
    /// </summary>
    public void SetForm(int bank, FormDispInfo info, int anim_idx, Vector2 pos)
    {

        PreviewBank prev = previewBank[bank];
        prev.info = info;

        if (info == null) return;

        FormData fdata = mData.GetFormData(info.formIdx);
        if ((fdata == null) || (fdata.partsNum == 0)) return;
        FormPartsData[] pdatas = fdata.formPartsList;

        float top_rotate = 1.0f;

        prev.ren.SetForm( pdatas, info.formOfsPos, 0, top_rotate, info.formPri, anim_idx, info.flags);
        // The parts are assigned to the "SkillDataPreview" layer after every draw.
        prev.ren.SetPartsLayer(null, "SkillDataPreview");
    }

    /// <summary>
    /// Called every frame while the panel is open, so a held stick or D-pad scrolls one 38-unit row
    /// per frame.
    /// </summary>
    void SkillNameScroll()
    {
        Vector3 cOfsPos = Vector3.zero;
        cOfsPos.y = 38.0f;

        if (Input.GetAxis("Mouse ScrollWheel") < 0
            || Input.GetAxisRaw("R_YAxis_1") > 0
            || Input.GetAxisRaw("DPad_YAxis_1") > 0)
        {

            // Scrolling down stops once y + 38 would pass content height − 494. For example, 20
            // rows give a height of 760; y climbs 0, 38, …, 266 and then stops, because 304 > 266.
            if ((mSkillListContent.localPosition.y + cOfsPos.y) <= mSkillListContent.sizeDelta.y - 494)
            {
                mSkillListContent.localPosition += cOfsPos;
            }
        }
        else if (Input.GetAxis("Mouse ScrollWheel") > 0
            || Input.GetAxisRaw("R_YAxis_1") < 0
            || Input.GetAxisRaw("DPad_YAxis_1") < 0)
        {

            // Scrolling up continues while y is above 0; with 38-unit steps from 0 it returns to
            // exactly 0.
            if (mSkillListContent.localPosition.y > 0)
            {
                mSkillListContent.localPosition -= cOfsPos;
            }
        }
    }

	void LoadSkillData(SkillID skill_id)
	{
		// The list is cleared first, so the loaded skill's converted entries replace any earlier
		// ones rather than being appended.
		mWaza.RemoveSkillList ();

        SkillData[] skilldatas = SkillDataMan.inst.GetSkillData(skill_id);
        foreach (SkillData skilldata in skilldatas)
        {
            SkillData _data = mWaza.WazaConverter(skilldata);
            mWaza.AddSkillList(_data);
        }

        // The collected data becomes the editor's current waza data; loadCraft for the selected
        // bank is then cleared.
        mData.SetWazaData(mWaza.DirectionCollect());
        Wmt_FileBankList.Context.loadCraft[Wmt_FileBankList.Context.selectBank] = false;

        // The bank's file name is the row's displayed skill name, read through mSelcSkillObjNo, so
        // that index must point at the row of mSelectSkillNo.
        GameObject textObj = mSkillList[mSelcSkillObjNo].transform.Find("Text").gameObject;
        string path = textObj.GetComponent<Text>().text;

        mFileBank.SetFileNameBank(mFileBank.GetSelecting(), path);

        UpdateUIInfo();
    }

    /// <summary>
    /// Does nothing to the previews while the selected bank is playing, and only sets ChangeSelect.
    /// Otherwise it destroys and rebuilds every editor preview, then refreshes the parts, animation
    /// and status lists.
    /// </summary>
    void UpdateUIInfo()
    {
		int BankNo = Wmt_AnimBankSetting.context.bank.number;

		if (!Wmt_CommandList.context.playing [BankNo])
		{
			SkillData wdata = mData.GetWazaData ();
			int No = Wmt_AnimBankSetting.context.GetSelectAnimNo ();

			for (int b = 0; b < Wmt_Preview.Max; b++)
			{
				Wmt_Preview.inst.DestroyPraview (b);
			}

			for (int b = 0; b < Wmt_Preview.Max; b++)
			{
				bool previewSet = false;
				int a = Wmt_AnimBankSetting.context.bank.no [b];
				// Preview b shows animation a at form selectMin only if that animation exists and
				// has more than selectMin forms; otherwise it is cleared with null.
				if (a < wdata.anmNum)
				{
					WrestlerAnmData w = wdata.anmData [a];
					if (w.formNum > Wmt_AnimList.Context.selectMin)
					{
						Wmt_Preview.inst.SetForm (b, w, a, Wmt_AnimList.Context.selectMin);
						previewSet = true;
					}
				}
				if (!previewSet)
				{
					Wmt_Preview.inst.SetForm (b, null, 0, 0);
				}
			}

            // Uses the first form of the selected animation, so No must be below wdata.anmNum.
            WrestlerAnmData nowAnm = wdata.anmData[No];
            FormDispInfo now = nowAnm.formDispList[0];
			Wmt_PartsList.inst.SetForm (now.formIdx);
			Wmt_AnimList.inst.SetAnmData ();
			Wmt_StatusList.inst.StatusUpdate ();

			//attack range
			Wmt_Preview.inst.SetAtkRng (null);
		}
		else
		{
			Wmt_FileBankList.Context.ChangeSelect = true;
		}
    }

	public void OnClickReturn()
	{
		CloseDataLoad ();
	}

	public void OpenDataLoad()
	{
		mBlocker.SetActive (true);
		mDataLoad.SetActive (true);

		// Selects the first row and starts its preview; an empty list leaves the preview as it
		// was.
		if (mSkillNumber.Count > 0)
		{
			mSelcSkillObjNo = 0;
			mSelectSkillNo = mSkillNumber [0];

			ChangeAnimData ();
		}
	}

	public void CloseDataLoad()
	{
		mBlocker.SetActive (false);
		mDataLoad.SetActive (false);
	}

	/// <summary>
	/// Builds one row per CSV line of the selected category. mSkillList must be empty on entry,
	/// because each new row is addressed as mSkillList[counter] starting from 0.
	/// </summary>
	void CreateSkillNameList()
	{
		int counter = 0;

		////技名リストの生成
		for (int i = 0; i < mCellHeight; i++)
		{
			// Lines with five fields or fewer are skipped, so short or blank lines never become
			// rows.
			if (mskillInfo[i].Length <= 4)
			{
				continue;
			}
			if (mskillInfo[i][3] != mCateText[(int)mSelectCategory].text)
			{
				continue;
			}

			mSkillList.Add(Instantiate(mSkillNamePre));
			mSkillList[counter].transform.SetParent(mSkillListParent.transform);

			////Viewサイズ調整
			mSkillList[counter].name = counter.ToString();
			// Column 0 is parsed as the SkillID, and int.Parse throws if it is not a number.
			// Column 1 is the displayed name.
			mSkillNumber.Add( (SkillID)int.Parse(mskillInfo[i][0]));
			RectTransform cRect;
			cRect = mSkillList[counter].GetComponent<RectTransform>();
			// Viewポジション調整
			cRect.localPosition = new Vector3(432.0f, (-counter * 38.0f) - 19.0f, 0.0f);
			cRect.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			Text wazaText;
			wazaText = mSkillList[counter].transform.Find("Text").GetComponent<Text>();
			wazaText.text = mskillInfo[i][1];

			EventTrigger cEvTri;
			// Rows get pointer-down and pointer-enter triggers only; no exit handler is attached.
			cEvTri = mSkillList[counter].gameObject.AddComponent<EventTrigger>();

			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(OnPointerDownSkillName);
			cEvTri.triggers.Add(entry);

			cEvTri = mSkillList[counter].gameObject.AddComponent<EventTrigger>();

			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(OnPointerEnterSkillName);
			cEvTri.triggers.Add(entry);

			counter++;
		}

		//ScrollViewの高さ調整
		mSkillListContent.sizeDelta = new Vector2(0.0f, 38.0f * counter);

		//ポジション調整
		Vector3 cPos = mSkillListContent.localPosition;
		// The content is scrolled back to the top for each new list.
		cPos.y = 0;
		mSkillListContent.localPosition = cPos;

		// The first row becomes the selection and its marker is lit. With no rows, both banks are
		// stopped and invalidated so that SetPlayFlag and Update leave them alone.
		if (counter > 0)
		{
			mSelectSkillNo = mSkillNumber[0];
			mSelcSkillObjNo = 0;
			mSkillList[0].transform.Find("Mraker").gameObject.SetActive(true);
		}
		else
		{
            // 該当技がないとき
            for (int i = 0; i < PreviewBankNum; ++i)
            {
                PreviewBank a = previewBank[i];
                a.mPlaying = false;
                a.mPreviewValid = false;
            }
		}
	}

	/// <summary>
	/// Performs the same rebuild of the editor previews and lists as UpdateUIInfo; it is called
	/// after a skill row is clicked.
	/// </summary>
	void InitPreview()
	{
		int BankNo = Wmt_AnimBankSetting.context.bank.number;

		if (Wmt_CommandList.context.playing [BankNo] == false)
		{

            SkillData wdata = mData.GetWazaData();
			int No = Wmt_AnimBankSetting.context.GetSelectAnimNo();

			//破棄
			for (int b = 0; b < Wmt_Preview.Max; b++)
			{
				Wmt_Preview.inst.DestroyPraview(b);
			}

			//生成
			for (int b = 0; b < Wmt_Preview.Max; b++)
			{
				bool previewSet = false;
				int a = Wmt_AnimBankSetting.context.bank.no[b];
				if (a < wdata.anmNum)
				{
					WrestlerAnmData w = wdata.anmData[a];
					if (w.formNum > Wmt_AnimList.Context.selectMin)
					{
						Wmt_Preview.inst.SetForm(b, w, a, Wmt_AnimList.Context.selectMin);
						previewSet = true;
					}
				}
				if (!previewSet)
				{
					Wmt_Preview.inst.SetForm(b, null, 0, 0);
				}
			}
            WrestlerAnmData nowAnm = wdata.anmData[No];
            FormDispInfo now = nowAnm.formDispList[0];
			Wmt_PartsList.inst.SetForm(now.formIdx);
			Wmt_AnimList.inst.SetAnmData();
			Wmt_StatusList.inst.StatusUpdate();

			//attack range	
			Wmt_Preview.inst.SetAtkRng(null);
		}
		else
		{
			Wmt_FileBankList.Context.ChangeSelect = true;
		}
	}

	/// <summary>
	/// Destroys the old row objects and clears both parallel lists before rebuilding;
	/// CreateSkillNameList needs them empty to index new rows from 0.
	/// </summary>
	void OnClickCateGory()
	{
		////技リスト削除
		for (int i = 0; i < mSkillList.Count; i++)
		{
			GameObject.Destroy(mSkillList[i]);
		}

		mSkillList.Clear();
		mSkillNumber.Clear();

		CreateSkillNameList();
	}
	
	/// <summary>
	/// The category index comes from the parent name of the object under the pointer. The marker
	/// moves from the old category to the new one, the list is rebuilt, and the first row's preview
	/// is started if the list is not empty.
	/// </summary>
	void OnPointerDownCategory(BaseEventData eventData)
	{
		PointerEventData pointerData = (PointerEventData)eventData;
		GameObject hitObj = pointerData.pointerCurrentRaycast.gameObject;
		string name = hitObj.transform.parent.name;
		int categoryIdx = int.Parse(name);

		if (0 <= categoryIdx && categoryIdx < (int)SkillCategory.Num)
		{
			GameObject mark = mCateItem[(int)mSelectCategory].transform.Find("Mraker").gameObject;
			mark.SetActive(false);

			mark = mCateItem[categoryIdx].transform.Find("Mraker").gameObject;
			mark.SetActive(true);

			mSelectCategory = (SkillCategory)categoryIdx;

			OnClickCateGory();

			if (mSkillList.Count > 0)
			{
				mSelcSkillObjNo = 0;
				mSelectSkillNo = mSkillNumber[0];
				ChangeAnimData();
			}
		}
	}

	/// <summary>
	/// Lights the hovered item. It first turns off the previous hover marker and then re-lights the
	/// selected one, so the selected marker stays on even when the previous hover was the selected
	/// item.
	/// </summary>
	void OnPointerEnterCategory(BaseEventData eventData)
	{
		PointerEventData pointerData = (PointerEventData)eventData;
		GameObject hitObj = pointerData.pointerCurrentRaycast.gameObject;
		string name = hitObj.transform.parent.name;
		int categoryIdx = int.Parse(name);

		if (0 <= categoryIdx && categoryIdx < mCateItem.Length)
		{
			GameObject hit = mCateItem[mOnCursolCategory].transform.Find("Mraker").gameObject;
			hit.SetActive(false);

			hit = mCateItem[(int)mSelectCategory].transform.Find("Mraker").gameObject;
			hit.SetActive(true);

			hit = mCateItem[categoryIdx].transform.Find("Mraker").gameObject;
			hit.SetActive(true);

			mOnCursolCategory = categoryIdx;
		}
	}

	/// <summary>
	/// Clears the hover marker and restores the selected category's marker.
	/// </summary>
	void OnPointerExitCategory(BaseEventData eventData)
	{
		GameObject marker = mCateItem[mOnCursolCategory].transform.Find("Mraker").gameObject;
		marker.SetActive(false);

		marker = mCateItem[(int)mSelectCategory].transform.Find("Mraker").gameObject;
		marker.SetActive(true);
	}

	/// <summary>
	/// Loads mSelectSkillNo as set by the last hover (OnPointerEnterSkillName), not by parsing
	/// rowIdx, then clears the row's marker, rebuilds the editor previews and closes the file menu.
	/// </summary>
	void OnPointerDownSkillName(BaseEventData eventData)
	{
		PointerEventData pointerData = (PointerEventData)eventData;
		GameObject hitObj = pointerData.pointerCurrentRaycast.gameObject;
		string name = hitObj.transform.parent.name;
		int rowIdx = int.Parse(name);

		if (0 <= rowIdx && rowIdx < 2000)
		{
			LoadSkillData(mSelectSkillNo);
			GameObject mark = mSkillList[mSelcSkillObjNo].transform.Find("Mraker").gameObject;
			mark.SetActive(false);

			//プレビュー
			InitPreview();

			//閉じる
			Wmt_FileBankMenu.inst.CloseFileMenu();
		}
	}

	/// <summary>
	/// Moves the marker to the hovered row and makes that row the selection, then restarts its
	/// preview.
	/// </summary>
	void OnPointerEnterSkillName(BaseEventData eventData)
	{
		PointerEventData pointerData = (PointerEventData)eventData;
		GameObject hitObj = pointerData.pointerCurrentRaycast.gameObject;
		string name = hitObj.transform.parent.name;
		int rowIdx = int.Parse(name);

		if (0 <= rowIdx && rowIdx < 2000)
		{
			GameObject hit = mSkillList[mSelcSkillObjNo].transform.Find("Mraker").gameObject;
			hit.SetActive(false);

			hit = mSkillList[rowIdx].transform.Find("Mraker").gameObject;
			hit.SetActive(true);
			mSelcSkillObjNo = rowIdx;
			mSelectSkillNo = mSkillNumber[rowIdx];

			ChangeAnimData();
		}
	}

	void OnPointerExitSkillName(BaseEventData eventData)
	{

	}

    // Update is called once per frame
    void Update ()
    {
        // Nothing runs while the panel is hidden, so previews pause in place.
        if (mDataLoad.activeInHierarchy == false)
        {
            return;
        }


        for (int i = 0; i < PreviewBankNum; ++i)
        {
            PreviewBank prev = previewBank[i];
            if (!prev.mPlaying) continue;               // 再生中でなければ何もしない
            if (prev.anmData.formNum == 0) continue;    // フォームなければ何もしない

            // The form's sound effect plays on its first frame (dispCnt 0), if sound effects are
            // on in the menu and the clip is loaded.
            if (Wmt_WindouwsMenuSetting.Context.menu.se)
            {
                if (prev.dispCnt == 0)
                {
                    MatchSEEnum se_id = prev.anmData.formDispList[prev.currentFormIdx].seID;
                    if (Wmt_SoundManager.Instance.SE[(int)se_id] != null)
                    {
                        Wmt_SoundManager.Instance.PlaySE(se_id, 0, false);
                    }
                }
            }
            prev.dispCnt++;
            // A form stays on screen for dispFrm frames. With dispFrm 3, dispCnt goes 1 and 2
            // (hold), then 3 (advance); dispFrm 0 or 1 shows the form for one frame.
            if (prev.dispCnt < prev.anmData.formDispList[prev.currentFormIdx].dispFrm)
            {
                // まだ表示が終わらない
                continue;
            }

            // 表示終了

            prev.currentFormIdx++;	// 次のフォーム
            // Past the last form nothing is drawn; the second loop detects the end.
            if (prev.currentFormIdx < prev.anmData.formNum)
            {
                // まだフォームが残っている。
                FormDispInfo info = prev.anmData.formDispList[prev.currentFormIdx];
                Vector2 pos = prev.anmData.CalcAbsoluteCenterPos(prev.currentFormIdx);
                SetForm(i, info, prev.anmIdx, pos);

            }
            prev.dispCnt = 0;	// 表示期間カウンタを初期化
        }

        // フォーム尽きたか？
        for (int i = 0; i < PreviewBankNum; ++i)
        {
            // At the loop point, while loopCnt < loopNum, both banks step back loopReturnTo + 1
            // forms and both loop counts rise, clamped at 0. For example, point 6 with
            // loopReturnTo 2 sends index 6 to 3. When loops are used up, or outside the loop
            // point, a bank that has run past its last form stops and rewinds to 0.
            PreviewBank prev = previewBank[i];
            if (!prev.mPlaying) continue;

            // ループポイントの時は特殊な処理
            if (prev.currentFormIdx == prev.loopReturnPoint)
            {
                // ループカウント！
                if (prev.loopCnt < prev.loopNum)
                {
                    // ループポイントが０の場合は常時表示ということなのでループしない
                    if (prev.loopReturnPoint == 0) continue;    // 次のフォーム系はのネストがない

                    // ループ前のところまで戻る
                    previewBank[0].currentFormIdx -= (prev.loopReturnTo + 1);
                    previewBank[1].currentFormIdx -= (prev.loopReturnTo + 1);
                    previewBank[0].loopCnt++;
                    previewBank[1].loopCnt++;
                    // 0未満にならないように。
                    for (int j = 0; j < PreviewBankNum; ++j)
                    {
                        if (previewBank[j].currentFormIdx < 0)
                        {
                            previewBank[j].currentFormIdx = 0;
                        }
                    }
                }
                else if (prev.currentFormIdx >= prev.anmData.formNum)
                {
                    // 終わりましたー
                    prev.mPlaying = false;
                    prev.dispCnt = 0;
                    prev.loopCnt = 0;
                    prev.currentFormIdx = 0;	// 再生用フォーム番号も初期化のこと。
                }
            }
            else if (prev.currentFormIdx >= prev.anmData.formNum)
            {
                // 終わりましたー
                prev.mPlaying = false;
                prev.dispCnt = 0;
                prev.loopCnt = 0;
                prev.currentFormIdx = 0;	// 再生用フォーム番号も初期化のこと。
            }
        }

        // Skipped while mRepeatWait is -1; otherwise, once both banks are idle, the counter
        // reloads from mRepeatWait and playback restarts.
        if (mRepeatWait >= 0)
        {
            if (!IsPlaying())
            {
                mRepeatWaitCnt--;

                if (mRepeatWaitCnt < 0)
                {
                    mRepeatWaitCnt = mRepeatWait;
                    SetPlayFlag();
                }
            }
        }

		SkillNameScroll ();
    }


}
