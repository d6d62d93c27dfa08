/*
 * Drives a frame-by-frame animation editor list: it builds one row per frame slot, fills the rows
 * from the animation picked in Wmt_AnimBankSetting, and edits that animation's form list in place.
 * Data flows from Wmt_Data's skill data into the rows through SetAnmData, and SetupForm pushes the
 * form under the selection to the preview, the parts list and the form number display. Header
 * clicks change one field across every form of the animation, then write the data back through
 * Wmt_Data. Copy, cut, paste, insert and delete work on the selection range kept in the static
 * context, filled by dragging, Ctrl+A or scrolling.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using UnityEngine.EventSystems;

public class Wmt_AnimList : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, not Awake, so it stays null until this component's Start has run.
	/// </summary>
	public static Wmt_AnimList inst;

	/// <summary>
	/// Parent of the row objects; SetAnimListContent sizes it to hold every row. Scrolling moves
	/// mListContent instead.
	/// </summary>
	[SerializeField] private GameObject animListContent;
	[SerializeField] private GameObject animListDataPrefab;

	/// <summary>
	/// Indexed directly by frame number, so the array has ListDataMax + 1 slots and index
	/// ListDataMax is the last row.
	/// </summary>
	private GameObject[] animListData = new GameObject[Wmt_AnimListConst.ListDataMax + 1];

	/// <summary>
	/// Column header objects; Awake reads the child named "Text" from each of them.
	/// </summary>
	[SerializeField] private GameObject animBank;
	[SerializeField] private GameObject tm10;
	[SerializeField] private GameObject tm1;
	[SerializeField] private GameObject cx100;
	[SerializeField] private GameObject cx10;
	[SerializeField] private GameObject cx1;
	[SerializeField] private GameObject cy100;
	[SerializeField] private GameObject cy10;
	[SerializeField] private GameObject cy1;
	[SerializeField] private GameObject fx100;
	[SerializeField] private GameObject fx10;
	[SerializeField] private GameObject fx1;
	[SerializeField] private GameObject fz100;
	[SerializeField] private GameObject fz10;
	[SerializeField] private GameObject fz1;
	[SerializeField] private GameObject cz100;
	[SerializeField] private GameObject cz10;
	[SerializeField] private GameObject cz1;
	[SerializeField] private GameObject p;
	[SerializeField] private GameObject r;
	[SerializeField] private GameObject ring;
	[SerializeField] private GameObject x;
	[SerializeField] private GameObject y;
	[SerializeField] private GameObject t;
	[SerializeField] private GameObject u;
	[SerializeField] private GameObject l;

	private Text animBankText;
	private Text tm10Text;
	private Text tm1Text;
	private Text cx100Text;
	private Text cx10Text;
	private Text cx1Text;
	private Text cy100Text;
	private Text cy10Text;
	private Text cy1Text;
	private Text fx100Text;
	private Text fx10Text;
	private Text fx1Text;
	private Text fz100Text;
	private Text fz10Text;
	private Text fz1Text;
	private Text cz100Text;
	private Text cz10Text;
	private Text cz1Text;
	private Text pText;
	private Text rText;
	private Text ringText;
	private Text xText;
	private Text yText;
	private Text tText;
	private Text uText;
	private Text lText;

	/// <summary>
	/// Header labels in the same order as AnimListText. Start walks it up to AnimListText.MAX, so
	/// the list and the enum must keep the same length and order.
	/// </summary>
	private List<Text> mTextList;

	/// <summary>
	/// One entry per header label; MAX equals the label count (26) and bounds the loop in Start
	/// that hooks up pointer events.
	/// </summary>
	public enum AnimListText
	{
		ANIMBANKTEXT,
		TM10TEXT,
		TM1TEXT,
		CX100TEXT,
		CX10TEXT,
		CX1TEXT,
		CY100TEXT,
		CY10TEXT,
		CY1TEXT,
		FX100TEXT,
		FX10TEXT,
		FX1TEXT,
		FZ100TEXT,
		FZ10TEXT,
		FZ1TEXT,
		CZ100TEXT,
		CZ10TEXT,
		CZ1TEXT,
		PTEXT,
		RTEXT,
		RINGTEXT,
		XTEXT,
		YTEXT,
		TTEXT,
		UTEXT,
		LTEXT,
		MAX
	}

	/// <summary>
	/// Static and replaced on every Awake, so it holds the current selection and clipboard for all
	/// users of Context.
	/// </summary>
	static Wmt_AnimListContext mAnimListContext;

	public static Wmt_AnimListContext Context { get { return mAnimListContext; } }

	Wmt_AnimListContextMenu mMenu;
	GameObject mBlocker;

	[SerializeField] RectTransform mListContent;

	Wmt_Data dataAccessor;

	/// <summary>
	/// True between OnItemBeginDrag and OnItemEndDrag; other code reads it through Drag.
	/// </summary>
	bool mDrag;
	public bool Drag { get { return mDrag; } }

	/// <summary>
	/// The drag anchor row, plus the inclusive range from the latest drag step. The range only
	/// reaches the context in OnItemEndDrag.
	/// </summary>
	int mStartIdx;
	int mMinIdx;
	int mMaxIdx;

	/// <summary>
	/// Every header object must have a child named "Text", and a scene object named "Data" must
	/// carry Wmt_Data; otherwise the lookups here throw.
	/// </summary>
	void Awake()
	{
		animBankText = animBank.transform.Find("Text").GetComponent<Text>();
		tm10Text = tm10.transform.Find("Text").GetComponent<Text>();
		tm1Text = tm1.transform.Find("Text").GetComponent<Text>();
		cx100Text = cx100.transform.Find("Text").GetComponent<Text>();
		cx10Text = cx10.transform.Find("Text").GetComponent<Text>();
		cx1Text = cx1.transform.Find("Text").GetComponent<Text>();
		cy100Text = cy100.transform.Find("Text").GetComponent<Text>();
		cy10Text = cy10.transform.Find("Text").GetComponent<Text>();
		cy1Text = cy1.transform.Find("Text").GetComponent<Text>();
		fx100Text = fx100.transform.Find("Text").GetComponent<Text>();
		fx10Text = fx10.transform.Find("Text").GetComponent<Text>();
		fx1Text = fx1.transform.Find("Text").GetComponent<Text>();
		fz100Text = fz100.transform.Find("Text").GetComponent<Text>();
		fz10Text = fz10.transform.Find("Text").GetComponent<Text>();
		fz1Text = fz1.transform.Find("Text").GetComponent<Text>();
		cz100Text = cz100.transform.Find("Text").GetComponent<Text>();
		cz10Text = cz10.transform.Find("Text").GetComponent<Text>();
		cz1Text = cz1.transform.Find("Text").GetComponent<Text>();
		pText = p.transform.Find("Text").GetComponent<Text>();
		rText = r.transform.Find("Text").GetComponent<Text>();
		ringText = ring.transform.Find("Text").GetComponent<Text>();
		xText = x.transform.Find("Text").GetComponent<Text>();
		yText = y.transform.Find("Text").GetComponent<Text>();
		tText = t.transform.Find("Text").GetComponent<Text>();
		uText = u.transform.Find("Text").GetComponent<Text>();
		lText = l.transform.Find("Text").GetComponent<Text>();

        dataAccessor = GameObject.Find("Data").GetComponent<Wmt_Data>();

		mAnimListContext = new Wmt_AnimListContext();
	}

	void Start()
	{
		// Publishes the instance first, so callbacks fired while the rows are built can already
		// reach it.
		inst = this;
		SetAnimListContent();
		CreateAnimListData();

		// ƒ{ƒZ‚¢
		mTextList = new List<Text>();
		mTextList.Add(animBankText);
		mTextList.Add(tm10Text);
		mTextList.Add(tm1Text);
		mTextList.Add(cx100Text);
		mTextList.Add(cx10Text);
		mTextList.Add(cx1Text);
		mTextList.Add(cy100Text);
		mTextList.Add(cy10Text);
		mTextList.Add(cy1Text);
		mTextList.Add(fx100Text);
		mTextList.Add(fx10Text);
		mTextList.Add(fx1Text);
		mTextList.Add(fz100Text);
		mTextList.Add(fz10Text);
		mTextList.Add(fz1Text);
		mTextList.Add(cz100Text);
		mTextList.Add(cz10Text);
		mTextList.Add(cz1Text);
		mTextList.Add(pText);
		mTextList.Add(rText);
		mTextList.Add(ringText);
		mTextList.Add(xText);
		mTextList.Add(yText);
		mTextList.Add(tText);
		mTextList.Add(uText);
		mTextList.Add(lText);

		for (int i = 0; i < (int)AnimListText.MAX; i++)
		{
			// Each header label gets its own PointerDown trigger that routes into OnPointerDown.
			// That handler tells the columns apart by the name of the label's parent.
			var trigger = mTextList [i].gameObject.AddComponent<EventTrigger> ();
			var entry = new EventTrigger.Entry ();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener (OnPointerDown);
			trigger.triggers.Add (entry);
		}

		// ’†‰œregion
		mMenu = transform.Find("ContextMenu").GetComponent<Wmt_AnimListContextMenu>();
		// The callbacks are given in copy, cut, paste, insert, delete order; the keyboard
		// shortcuts in Update call the same methods.
		mMenu.Initialize(OnCopy, OnCut, OnPaste, OnInsert, OnDelete);

		mBlocker = transform.Find("Blocker").gameObject;
		// The blocker is a button shown together with the menu; clicking it closes both.
		mBlocker.GetComponent<Button>().onClick.AddListener(OnBlockerClick);
	}

	void Update()
	{
		// Ctrl combos are checked first, so Delete only runs when no Ctrl key is held.
		if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			if (Input.GetKeyDown(KeyCode.C))
			{
				OnCopy();
			}
			else if (Input.GetKeyDown(KeyCode.X))
			{
				OnCut();
			}
			else if (Input.GetKeyDown(KeyCode.V))
			{
				// Shift turns Ctrl+V from overwrite (OnPaste) into shift-down insert (OnInsert).
				if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
				{
					OnInsert();
				}
				else
				{
					OnPaste();
				}
			}
			else if (Input.GetKeyDown(KeyCode.A))
			{
				// Select-all marks every row and also writes the full range into the context, so a
				// later copy or delete covers the whole list.
				for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
				{
					Wmt_AnimListData animListData = this.animListData[i].GetComponent<Wmt_AnimListData>();
					animListData.SetSelect(true);
				}

				var context = Wmt_AnimList.Context;

				context.selectMin = Wmt_AnimListConst.ListDataMin;
				context.selectMax = Wmt_AnimListConst.ListDataMax;
			}
		}
		else if (Input.GetKeyDown(KeyCode.Delete))
		{
			OnDelete();
		}

		// The gamepad X button copies on release, while the Y button pastes on press.
		if (GamePadMan.GetButtonUp(PadPort.Any, ButtonAct.XButton))
		{
			OnCopy();
		}

		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton))
		{
			OnPaste();
		}

		// “®‰æƒŠƒXƒg•\¦’†‚Íƒ`ƒFƒbƒN‚µ‚È‚¢iƒTƒOƒXƒObƒNƒŠ‚Ğ‚Á‚©‚©‚èj
		if (!Wmt_Preview.inst.GetPartsSelecting() && !Wmt_StatusWindowSetting.Context.active)
		{
			// Runs every frame, so a held stick or d-pad moves the selection by one row per frame.
			ListScroll();
		}
	}

	public void Initialize()
	{
	}

	/// <summary>
	/// ƒŠƒXƒgƒX[ƒuÓ‚±‚ğ”»’f‚·‚é
	/// </summary>
	private void ListScroll()
	{
		// ƒŠƒXƒg‰º
		if ((Input.GetAxis("Mouse ScrollWheel") < 0f) ||	// ƒ}ƒEƒXƒzƒC[ƒ‹Œü‚«
			(Input.GetAxisRaw("R_YAxis_1") > 0f) ||			// ˆê‰æ–Êò–‚Ì‰EƒXƒeƒBƒbƒN±
			(Input.GetAxisRaw("DPad_YAxis_1") > 0f))		// ˆê‰æ–Êò–‚Ì‰Ehatupdown
		{
			// Scrolling moves a single-row selection that is keyed on selectMin. selectMax follows
			// selectMin here.
			Wmt_AnimListData animListData = this.animListData[Context.selectMin].GetComponent<Wmt_AnimListData>();
			// Scrolling only moves the selection when the row at selectMin is selected and is not
			// the last row; otherwise the input is ignored.
			if (animListData.IsSelected() && Context.selectMin < Wmt_AnimListConst.ListDataMax)
			{
				animListData.SetSelect(false);
				animListData = this.animListData[Context.selectMin + 1].GetComponent<Wmt_AnimListData>();
				Context.selectMin++;
				Context.selectMax = Context.selectMin;
				var modPos = Vector3.zero;
				// posY is the selected row's offset after the content shift. For example, with a
				// row height of 20, content y 0 and selectMin 8, posY is -160, below -140, so the
				// content moves up one row to y 20. The next check then gives 20 - 160 = -140,
				// which no longer triggers.
				float posY = mListContent.localPosition.y - (Context.selectMin * Wmt_AnimListConst.ListDataHeight);
				if (posY < -Wmt_AnimListConst.ListDataHeight * 7)
				{
					modPos = Vector3.zero;
					modPos.y = Wmt_AnimListConst.ListDataHeight;
					mListContent.localPosition += modPos;
				}
				animListData.SetSelect(true);
				// SetupForm previews the form at the new selectMin before the per-bank loop below.
				SetupForm();
				// ÆX: ƒXƒNƒ...
				SkillData wazaData = dataAccessor.GetWazaData();
				// Pushes the form at the new selectMin to the preview once for each of the four
				// entries in bank.no.
				for(int i=0; i<4; ++i)
				{
					int animBankNo = Wmt_AnimBankSetting.context.bank.no[i];
					WrestlerAnmData anmData = wazaData.anmData[animBankNo];
					Wmt_Preview.inst.SetForm(animBankNo, anmData, Wmt_AnimBankSetting.context.GetSelectAnimNo(), Context.selectMin);
				}
			}
		}
		// ƒŠƒXƒg‰ã
		else if ((Input.GetAxis("Mouse ScrollWheel") > 0f) ||	// ƒ}ƒEƒXƒzƒC[ƒ‹‹ß‚«
		(Input.GetAxisRaw("R_YAxis_1") < 0f) ||					// ˆê‰æ–Êò–‚Ì‰EƒXƒeƒBƒbƒN²
		(Input.GetAxisRaw("DPad_YAxis_1") < 0f))				// ˆê‰æ–Êò–‚Ì‰Ehatupdown
		{
			Wmt_AnimListData animListData = this.animListData[Context.selectMin].GetComponent<Wmt_AnimListData>();
			// Mirror of the downward branch: it stops at ListDataMin, and the row must be
			// selected.
			if (animListData.IsSelected() && Context.selectMin > Wmt_AnimListConst.ListDataMin)
			{
				animListData.SetSelect(false);
				animListData = this.animListData[Context.selectMin - 1].GetComponent<Wmt_AnimListData>();
				Context.selectMin--;
				Context.selectMax = Context.selectMin;
				Vector3 modPos;
				float posY = mListContent.localPosition.y - (Context.selectMin * Wmt_AnimListConst.ListDataHeight);
				// A positive posY means the selected row has moved above the top of the view. With
				// row height 20, content y 20 and selectMin 0, posY is 20, so the content moves
				// back down to y 0.
				if (posY > 0)
				{
					modPos = Vector3.zero;
					modPos.y = Wmt_AnimListConst.ListDataHeight;
					mListContent.localPosition -= modPos;
				}
				animListData.SetSelect(true);
				SetupForm();
				// ÆX: ƒXƒNƒ...
				SkillData wazaData = dataAccessor.GetWazaData();
				for(int i=0; i<4; ++i)
				{
					int animBankNo = Wmt_AnimBankSetting.context.bank.no[i];
					WrestlerAnmData anmData = wazaData.anmData[animBankNo];
					Wmt_Preview.inst.SetForm(animBankNo, anmData, Wmt_AnimBankSetting.context.GetSelectAnimNo(), Context.selectMin);
				}
			}
		}
	}

	/// <summary>
	/// “®‰æˆê——ƒŠƒXƒg’†‚ªg—p‚·‚éƒRƒ“ƒeƒ“ƒc‚Ígameobject‚â‚Ì‚Å‚¢‚½‚ñ‚¾‚¯‚½
	/// </summary>
	private void SetAnimListContent()
	{
		// The width delta of 0 keeps the width set by the anchors; the height covers rows 0
		// through ListDataMax.
		var syncRt = animListContent.GetComponent<RectTransform>();
		syncRt.sizeDelta = new Vector2(0f, (Wmt_AnimListConst.ListDataMax + 1) * Wmt_AnimListConst.ListDataHeight);
	}

	/// <summary>
	/// ¡‚Ì powerPunch ‚Á‚Ä anmÀÔagagag”z—ñ‚Ì SkillList ‚İ‚Ä‚Ş‚²j‚É‘Î‰‚µ‚Ä‚È‚¢‚âEE‚‚èEE¢œj
	/// </summary>
	private void CreateAnimListData()
	{
		// Rows are placed from ListDataPosTop downward, one row height apart. Row i ends at
		// ListDataPosTop - (i - ListDataMin) * ListDataHeight.
		var modTrans = new Vector2(0f, Wmt_AnimListConst.ListDataPosTop);
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			animListData[i] = Instantiate(animListDataPrefab);
			animListData[i].transform.SetParent(animListContent.transform);
			// Row objects are named with two-digit frame numbers, for example "07".
			animListData[i].name = i.ToString("00");

			var animData = animListData[i].GetComponent<Wmt_AnimListData>();
			// Every row starts with its frame number set and the second flag false; SetAnmData
			// later marks rows holding real forms.
			animData.SetComaNo(i, false);

			var animListRect = animListData[i].GetComponent<RectTransform>();
			animListRect.anchoredPosition = modTrans;
			// anchoredPosition can leave a nonzero z, so z is reset to 0 while the anchored x and
			// y are kept.
			var modPos = new Vector3(animListRect.localPosition.x, animListRect.localPosition.y, 0f);	// ‚È‚º‚©z²‚ÍyƒAƒ“ƒJ[‚¶‚á‚È‚­‚Æƒ_ƒ‚Û‚¢
			animListRect.localPosition = modPos;
			// Scale is reset to one after reparenting under the content.
			animListRect.localScale = Vector3.one;

			modTrans.y -= Wmt_AnimListConst.ListDataHeight;
		}
	}

	/// <summary>
	/// ¡‚Ìkit‚Ìî•ñ‚ğæ“¾
	/// </summary>
	public WrestlerAnmData GetCurrentAnmData()
	{
		// The animation is picked by GetSelectAnimNo, not by bank.number. The clipboard handlers
		// edit the object returned here in place.
		SkillData w = dataAccessor.GetWazaData();
		int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData anmData = w.anmData[animBankNo];
		return anmData;
	}

	/// <summary>
	/// ÆX: V—‹Ä‚Ë‚¿y‚çgikkagê”ï‚ÉÅ®‚Å‚à‚Ç‚p‚ñ‚·‚é‚ñ‚¾z.....ok
	/// </summary>
	public void SetAnmData()
	{
		// The label is one-based: bank 0 shows "1".
		SetAnimBank(Wmt_AnimBankSetting.context.bank.number + 1);

		SkillData wazaData = dataAccessor.GetWazaData();
		// Every row is reset first, so rows past formNum, or all rows when the animation number is
		// out of range, show as empty.
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
			animData.InitializeInfo();
		}

		int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		if (animBankNo < wazaData.anmNum)
		{
			WrestlerAnmData anmData = wazaData.anmData[animBankNo];

			// Running previous values for the relative columns. They start at 0, so the first
			// form's RX, RY and DX equal its absolute values.
			int oldCx = 0;
			int oldCy = 0;
			int oldFx = 0;

			for (int i = 0; i < anmData.formNum; i++)
			{
				FormDispInfo prtInfo = anmData.formDispList[i];
				Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
				animData.SetComaNoValid(true);							// ÓƒŠƒXƒgƒf[ƒ^—LŒø
				animData.SetTM(prtInfo.dispFrm, true);					// tmi°¼Ş²¹İÄj
				animData.SetCX((int)prtInfo.centerPos.x, true);			// cx
				animData.SetCY((int)prtInfo.centerPos.y, true);			// cy
				// RX is the change from the previous form. Centers at x 10 then 25 give RX 10 and
				// then 15.
				animData.SetRX((int)(prtInfo.centerPos.x - oldCx), true); oldCx = (int)prtInfo.centerPos.x;			// rx
				animData.SetRY((int)(prtInfo.centerPos.y - oldCy), true); oldCy = (int)prtInfo.centerPos.y;			// ry
				animData.SetFX((int)prtInfo.formOfsPos.x, true);								// fx
				animData.SetDX((int)(prtInfo.formOfsPos.x - oldFx), true); oldFx = (int)prtInfo.formOfsPos.x;			// dx
				// FZ is taken from formOfsPos.y, not a z component.
				animData.SetFZ((int)prtInfo.formOfsPos.y, true);					// fzihZj‚æ‚×z¢œ
				// CZ is always shown as 0 here, and the CZ header click makes no change.
				animData.SetCZ(0, true);												// czi‚Ó‚­‚ñz
				animData.SetFORM(prtInfo.formIdx, true);
				bool bHVH = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.Flip_H) != 0)
				{
					bHVH = true;
				}
				animData.SetHVH(bHVH, true);
				bool bHVV = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.Flip_V) != 0)
				{
					bHVV = true;
				}
				animData.SetHVV(bHVV, true);
				animData.SetP(prtInfo.formPri, true);					// p
				animData.SetR(prtInfo.ringPri, true);					// ring
				// The loop-start marker sits loopReturnTo rows before the loop point. With
				// loopReturnPoint 5 and loopReturnTo 2, LPP marks row 4 and LPL marks row 2.
				animData.SetLPL(anmData.loopReturnPoint - 1 - anmData.loopReturnTo == i, true);
				animData.SetLPP(anmData.loopReturnPoint - 1 == i, true);
				// F is the same for every row: it is set whenever fallTiming is positive, not per
				// frame.
				animData.SetF((anmData.fallTiming > 0), true);
				bool bS = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.SeverLinkAnm) != 0)
				{
					bS = true;
				}
				animData.SetS(bS, true);

				bool bD = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.AttackCheck) != 0)
				{
					bD = true;
				}
				animData.SetD(bD, true);

				bool bB = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.SuicideCheck) != 0)
				{
					bB = true;
				}
				animData.SetB(bB, true);

				// ring
				int ring = 0;
				// OutOfRing is tested first, so a form with both mode flags shows ring 1. The ring
				// header case in OnPointerDown relies on this order.
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.FormDispMode_OutOfRing) != 0)
				{
					ring = 1;
				}
				else if ((prtInfo.flags & FormDispInfo.FormDispFlags.FormDispMode_InRing) != 0)
				{
					ring = 2;
				}
				animData.SetRing(ring, true);

				// ƒŠƒ“ƒOU“®
				animData.SetQ(prtInfo.ringVibration, true);

				bool bX = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.IndependentPriGroup) != 0)
				{
					bX = true;
				}
				// ‹Æ‰îÈ—ªX
				animData.SetX(bX, true);

				bool bA = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) != 0)
				{
					bA = true;
				}
				animData.SetA(bA, true);

				bool bY = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.DamageCkeck) != 0)
				{
					bY = true;
				}
				animData.SetY(bY, true);

				bool bT = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.TackleCheck) != 0)
				{
					bT = true;
				}
				animData.SetT(bT, true);

				bool bK = false;
				if ((prtInfo.flags & FormDispInfo.FormDispFlags.Cheers) != 0)
				{
					bK = true;
				}
				animData.SetK(bK, true);

				animData.SetU(prtInfo.dir_UD, true);
				animData.SetL(prtInfo.dir_LR, true);
				animData.SetH(prtInfo.altitude, true);
				// W is always shown as false.
				animData.SetW(false, true);

                // se
                animData.SetSE(prtInfo.seID, true);
			}
		}
	}

	/// <summary>
	/// Œ»İB¦‚Ä‚É‚ò
	/// </summary>
	public void SetupForm()
	{
		// The preview receives bank.number as its first argument, while the animation itself is
		// chosen by GetSelectAnimNo.
		int animBankNo = Wmt_AnimBankSetting.context.bank.number;
		FormDispInfo prtInfo = null;

		SkillData wazaData = dataAccessor.GetWazaData();
		int formIdx = 0;
		int animNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		if (animNo < wazaData.anmNum)
		{

			WrestlerAnmData anmData = wazaData.anmData[animNo];
			// Reads the form at selectMin, so selectMin must be below that form list's length.
			prtInfo = anmData.formDispList[Context.selectMin];
			Wmt_Preview.inst.SetForm(animBankNo, anmData, animNo, Context.selectMin);

			formIdx = prtInfo.formIdx;
		}
		// ŒãÌßÀ


		Wmt_PartsList.inst.SetForm(formIdx);
		Wmt_FormNumber.Instance.SetNumber(formIdx);
	}

	#region AnmbankNoSection

	/// <summary>
	/// Œ»İB¦‚Ä‚É‚ò
	/// </summary>
	/// <param name="animBankNo"></param>
	public void SetAnimBank(int animBankNo)
	{
		// Shows the number with no padding; callers pass bank.number + 1.
		animBankText.text = animBankNo.ToString("0");
	}

	#endregion

	#region SelectedSection

	/// <summary>
	/// “®‰æƒŠƒXƒgƒf[ƒ^‚ğS‚Ä‘I‘ğ‰ğœ
	/// </summary>
	public void SelectClearAllAnimListData()
	{
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
			animData.SetSelect(false);
		}
	}

	#endregion

	#region LoopPointSection

	/// <summary>
	/// ƒƒ“ƒOƒ|ƒCƒ“ƒg·•ªXV
	/// </summary>
	public void LoopClearAllAnimListData()
	{
		// Resolves to null when the selected animation number is not below anmNum; every row is
		// then treated as invalid.
		SkillData wazaData = dataAccessor.GetWazaData();
		int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData anmData = null;
		if (animBankNo < wazaData.anmNum)
		{
			anmData = wazaData.anmData[animBankNo];
		}
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();

			bool bValid = false;
			// Only rows below formNum are marked valid, so the cleared markers show the same way
			// as filled rows do.
			if((anmData != null) && (i < anmData.formNum))
			{
				bValid = true;
			}
			// Clears both loop markers and the fall flag on every row.
			animData.SetLPL(false, bValid);
			animData.SetLPP(false, bValid);
			animData.SetF(false, bValid);
		}
	}

	/// <summary>
	/// ƒ‹[ƒv‚·‚éÀXVi“±“û“_j
	/// </summary>
	/// <param name="comaNo">“±“û’Ê—pƒR[ƒh</param>
	public void SetLoopStartPointAnimListData(int comaNo)
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData anmData = null;
		if (animBankNo < wazaData.anmNum)
		{
			anmData = wazaData.anmData[animBankNo];
		}
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();

			bool bValid = false;
			if((anmData != null) && (i < anmData.formNum))
			{
				bValid = true;
			}
			// Marks LPL on exactly one row and clears it on all others. A comaNo outside the list
			// leaves every row unmarked.
			animData.SetLPL(comaNo == i, bValid);
		}
	}

	/// <summary>
	/// ƒ‹[ƒv‚·‚éÀXVij—Ë“_j
	/// </summary>
	/// <param name="comaNo">—Ë—pƒR[ƒh</param>
	public void SetLoopPointAnimListData(int comaNo)
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData anmData = null;
		if (animBankNo < wazaData.anmNum)
		{
			anmData = wazaData.anmData[animBankNo];
		}
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();

			bool bValid = false;
			if((anmData != null) && (i < anmData.formNum))
			{
				bValid = true;
			}
			// Same pattern as SetLoopStartPointAnimListData, applied to the LPP marker.
			animData.SetLPP(comaNo == i, bValid);
		}
	}

	/// <summary>
	/// ¢œXVijh“]“¹’†‚Éƒ‹[ƒv‚·‚éó‘ÔÆ—§“IB‚·‚®“ü‚éj
	/// </summary>
	/// <param name="comaNo">—Ë—pƒR[ƒh</param>
	public void SetFallLoopAnimListData(int comaNo)
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData anmData = null;
		if (animBankNo < wazaData.anmNum)
		{
			anmData = wazaData.anmData[animBankNo];
		}

		// comaNo indexes the row array directly, so it must lie between ListDataMin and
		// ListDataMax.
		Wmt_AnimListData animData = animListData[comaNo].GetComponent<Wmt_AnimListData>();

		bool bValid = false;
		if((anmData != null) && (comaNo < anmData.formNum))
		{
			bValid = true;
		}
		// Sets both markers on this one row without clearing markers on other rows.
		animData.SetLPL(true, bValid);
		animData.SetLPP(true, bValid);
	}

	#endregion

	/// <summary>
	/// “®‰æƒŠƒXƒgƒf[ƒ^‚É1‚Â‚Å‚à‘I‘ğ‚³‚ê‚Ä‚¢‚é‚©”»’f
	/// </summary>
	/// <returns>true:‚Ä‚±scho’</returns>
	public bool IsSelectedListData()
	{
		bool isSelected = false;
		// Stops at the first selected row; this check gates every clipboard operation.
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
			if (animData.IsSelected())
			{
				isSelected = true;
				break;
			}
		}
		return isSelected;
	}

	private void CopyToolFormDispInfoList(List<FormDispInfo> src, List<FormDispInfo> dst)
	{
		// Appends a fresh FormDispInfo per source entry, filled through Set; dst is not cleared
		// first.
		for (int i = 0; i < src.Count; i++)
		{
			FormDispInfo prtInfo = NewToolFormDispInfo();
			prtInfo.Set(src[i]);
			dst.Add(prtInfo);
		}
	}

	public void CheckFormColor(int form_idx, int color)
	{
		var data = dataAccessor.GetWazaData();

		int animNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		if (animNo < data.anmNum)
		{
			var anmData = data.anmData[animNo];
			// Only rows below formNum are checked, and every row whose FORM matches gets the
			// color.
			for (int i = 0; i < anmData.formNum; i++)
			{
				Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
				int getForm = animData.GetFORM();
				if (form_idx == getForm)
				{
					animData.SetFormTextColor(color);
				}
			}
		}
	}

	private FormDispInfo NewToolFormDispInfo()
	{
		// A blank form with 20 part slots, each with texKind Unknown. Cut and delete write this
		// into the rows they clear.
		var info = new FormDispInfo();
		info.formPartsList = new FormPartsData[20];
		for (int p = 0; p < 20; p++)
		{
			info.formPartsList[p] = new FormPartsData();
			info.formPartsList[p].texKind = PartsTexEnum.Unknown;
		}
		return info;

	}

	#region TextSection

	public void OnBankClicked()
	{

	}

	public void OnTM10Clicked()
	{

	}

	public void OnTM1Clicked()
	{

	}

	public void OnCX100Clicked()
	{

	}

	public void OnCX10Clicked()
	{

	}

	public void OnCX1Clicked()
	{

	}

	public void OnCY100Clicked()
	{

	}

	public void OnCY10Clicked()
	{

	}

	public void OnCY1Clicked()
	{

	}

	public void OnFX100Clicked()
	{

	}

	public void OnFX10Clicked()
	{

	}

	public void OnFX1Clicked()
	{

	}

	public void OnDX100Clicked()
	{

	}

	public void OnDX10Clicked()
	{

	}

	public void OnDX1Clicked()
	{

	}

	public void OnFZ100Clicked()
	{

	}

	public void OnFZ10Clicked()
	{

	}

	public void OnFZ1Clicked()
	{

	}

	public void OnCZ100Clicked()
	{

	}

	public void OnCZ10Clicked()
	{

	}

	public void OnCZ1Clicked()
	{

	}

	public void OnHVHClicked()
	{

	}

	public void OnHVVClicked()
	{

	}

	public void OnPClicked()
	{

	}

	public void OnRClicked()
	{

	}

	public void OnRingClicked()
	{

	}

	public void OnXClicked()
	{

	}

	public void OnYClicked()
	{

	}

	public void OnTClicked()
	{

	}

	public void OnUClicked()
	{

	}

	public void OnLClicked()
	{

	}

	public void OnHClicked()
	{

	}

	public void OnWClicked()
	{

	}

	#endregion

	void OnPointerDown(BaseEventData eventData)
	{
		var data = dataAccessor.GetWazaData();

		var ped = eventData as PointerEventData;
		var btn = ped.button;
		var cur = ped.pointerCurrentRaycast.gameObject;

		// The column is found by the name of the clicked label's parent, so renaming header
		// objects breaks this lookup.
		var name = cur.transform.parent.name;
		int pm = 0;
		// The left button steps +1 and the right button -1. Any other button leaves pm at 0, so
		// the case still runs and rewrites the data unchanged.
		if (btn == PointerEventData.InputButton.Left)
		{
			pm = 1;
		}
		else if (btn == PointerEventData.InputButton.Right)
		{
			pm = -1;
		}

		if (name != null)
		{
			// fullscanner‚³‚¯‚½H
			Dictionary<string, int> order = new Dictionary<string, int>(27) 				// ‚Ğ‚«Œó•â30œ
			{
				{"AnimBank", 0},
				{"TM10", 1},
				{"TM1", 1},
				{"CX100", 2},
				{"CX10", 2},
				{"CX1", 2},
				{"CY100", 3},
				{"CY10", 3},
				{"CY1", 3},
				{"FX100", 4},
				{"FX10", 4},
				{"FX1", 4},
				{"FZ100", 5},
				{"FZ10", 5},
				{"FZ1", 5},
				{"CZ100", 6},
				{"CZ10", 6},
				{"CZ1", 6},
				{"P", 7},
				{"R", 8},
				{"Ring", 9},
				{"X", 10},
				{"Y", 11},
				{"T", 12},
				{"U", 13},
				{"L", 14},
				{string.Empty, 15}
			};
			int pos;
			// Names missing from the table do nothing.
			if (order.TryGetValue(name, out pos))
			{
				switch (pos)
				{
					case 0:
						// ƒAƒjƒ€ƒo[ƒN
						Wmt_AnimBankSetting.context.bank.number += pm;
						// ‚Ü‚¬”z—ñlast+++
						if (Wmt_AnimBankSetting.context.bank.number >= 4)
						{
							Wmt_AnimBankSetting.context.bank.number = 0;
						}
						// “·‚âgopzõ‚¨üö·
						if (Wmt_AnimBankSetting.context.bank.number < 0)
						{
							Wmt_AnimBankSetting.context.bank.number = 3;
						}
						SetAnimBank(Wmt_AnimBankSetting.context.bank.number + 1);
						SetAnmData();
						break;
					case 1:
						int tm = 0;
						if (name == "TM10")
						{
							tm = pm * 10;
						}
						else
						{
							tm = pm;
						}

						int animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						WrestlerAnmData anmData = data.anmData[animBankNo];
						// Header edits apply to every form of the selected animation, not just the
						// selected rows.
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							prtInfo.dispFrm += tm;
							// ƒXƒ[ƒYs
							if (prtInfo.dispFrm < Wmt_AnimListConst.TMMin)
							{
								prtInfo.dispFrm = Wmt_AnimListConst.TMMin;
							}
							if (prtInfo.dispFrm > Wmt_AnimListConst.TMMax)
							{
								prtInfo.dispFrm = Wmt_AnimListConst.TMMax;
							}
						}
						// Writes the edited data back before the rows are refreshed from it.
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 2:
						int cx = 0;
						if (name == "CX100")
						{
							cx = pm * 100;
						}
						else if (name == "CX10")
						{
							cx = pm * 10;
						}
						else
						{
							cx = pm;
						}

						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							prtInfo.centerPos.x += cx;
							// ƒXƒ[ƒYs{
							if (prtInfo.centerPos.x < Wmt_AnimListConst.CXMin)
							{
								prtInfo.centerPos.x = Wmt_AnimListConst.CXMin;
							}
							if (prtInfo.centerPos.x > Wmt_AnimListConst.CXMax)
							{
								prtInfo.centerPos.x = Wmt_AnimListConst.CXMax;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						// Position changes also call SetupForm so the preview shows the moved
						// form; the other cases only refresh the rows.
						SetupForm();
						break;
					case 3:
						int cy = 0;
						if (name == "CY100")
						{
							cy = pm * 100;
						}
						else if (name == "CY10")
						{
							cy = pm * 10;
						}
						else
						{
							cy = pm;
						}
						
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							prtInfo.centerPos.y += cy;
							// ƒXƒ[ƒYs–
							if (prtInfo.centerPos.y < Wmt_AnimListConst.CYMin)
							{
								prtInfo.centerPos.y = Wmt_AnimListConst.CYMin;
							}
							if (prtInfo.centerPos.y > Wmt_AnimListConst.CYMax)
							{
								prtInfo.centerPos.y = Wmt_AnimListConst.CYMax;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						SetupForm();
						break;
					case 4:
						int fx = 0;
						if (name == "FX100")
						{
							fx = pm * 100;
						}
						else if (name == "FX10")
						{
							fx = pm * 10;
						}
						else
						{
							fx = pm;
						}

						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							prtInfo.formOfsPos.x += fx;
							// ƒXƒ[ƒYsh
							if (prtInfo.formOfsPos.x < Wmt_AnimListConst.FXMin)
							{
								prtInfo.formOfsPos.x = Wmt_AnimListConst.FXMin;
							}
							if (prtInfo.formOfsPos.x > Wmt_AnimListConst.FXMax)
							{
								prtInfo.formOfsPos.x = Wmt_AnimListConst.FXMax;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						SetupForm();
						break;
					case 5:
						int fz = 0;
						if (name == "FZ100")
						{
							fz = pm * 100;
						}
						else if (name == "FZ10")
						{
							fz = pm * 10;
						}
						else
						{
							fz = pm;
						}
					
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							prtInfo.formOfsPos.y += fz;
							// ƒXƒ[ƒYs™
							if (prtInfo.formOfsPos.y < Wmt_AnimListConst.FZMin)
							{
								prtInfo.formOfsPos.y = Wmt_AnimListConst.FZMin;
							}
							if (prtInfo.formOfsPos.y > Wmt_AnimListConst.FZMax)
							{
								prtInfo.formOfsPos.y = Wmt_AnimListConst.FZMax;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						SetupForm();
						break;
					case 6:
						break;
					case 7:
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							prtInfo.formPri += pm;
							// ƒXƒ[ƒYs¥
							if (prtInfo.formPri < Wmt_AnimListConst.PMin)
							{
								// Wraps: going below PMin lands on PMax, and going above PMax
								// lands on PMin.
								prtInfo.formPri = Wmt_AnimListConst.PMax;
							}
							if (prtInfo.formPri > Wmt_AnimListConst.PMax)
							{
								prtInfo.formPri = Wmt_AnimListConst.PMin;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 8:
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							// ringPri is stepped as an integer and cast back to the enum, then
							// wrapped between RMin and RMax.
							prtInfo.ringPri = (SpecialPriProcessEnum)((int)prtInfo.ringPri + pm);
							// ƒXƒ[ƒYs©
							if ((int)prtInfo.ringPri < Wmt_AnimListConst.RMin)
							{
								prtInfo.ringPri = (SpecialPriProcessEnum)Wmt_AnimListConst.RMax;
							}
							if ((int)prtInfo.ringPri > Wmt_AnimListConst.RMax)
							{
								prtInfo.ringPri = (SpecialPriProcessEnum)Wmt_AnimListConst.RMin;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 9:
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];

							// Decodes the current mode in the same order as SetAnmData, steps it
							// by pm, then wraps between RingMin and RingMax.
							int ring = 0;
							if ((prtInfo.flags & FormDispInfo.FormDispFlags.FormDispMode_OutOfRing) != 0)
							{
								ring = 1;
							}
							else if ((prtInfo.flags & FormDispInfo.FormDispFlags.FormDispMode_InRing) != 0)
							{
								ring = 2;
							}

							ring += pm;

							if (ring < Wmt_AnimListConst.RingMin)
							{
								ring = Wmt_AnimListConst.RingMax;
							}
							if (ring > Wmt_AnimListConst.RingMax)
							{
								ring = Wmt_AnimListConst.RingMin;
							}

							// Ring code 0 clears both mode flags.
							// Codes 1 and 2 follow the same order as SetAnmData's
							// decode, where OutOfRing wins over InRing.
							if (ring == 0)
							{
								// “Š‰ïŠÂ’†
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
								// ƒŠƒ“ƒO“à
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.FormDispMode_InRing;
							}
							else if (ring == 1)
							{
								// “Š‰ïŠÂ’†
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
								// InRing is left as it was here; the mode still reads as 1 because
								// OutOfRing is tested first.
								prtInfo.flags |= FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
							}
							else if (ring == 2)
							{
								// ƒŠƒ“ƒO“à
								prtInfo.flags |= FormDispInfo.FormDispFlags.FormDispMode_InRing;
								// Ring step 2: OutOfRing is cleared so that InRing is the mode
								// the decode reads.
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
							}

						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 10:
						// X(”äPÓ½:‚¿‚á‚ñij‚â‚è‚Ü‚µ‚å
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];

							// Each form's flag is flipped on its own, so forms that differ before
							// the click still differ after it; pm is not used.
							var x = (prtInfo.flags & FormDispInfo.FormDispFlags.IndependentPriGroup) == 0;
							if (x)
							{
								prtInfo.flags |= FormDispInfo.FormDispFlags.IndependentPriGroup;
							}
							else
							{
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.IndependentPriGroup;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 11:
						// Y(”äPÓ½:‚¿‚á‚ñij‚â‚è‚Ü‚µ‚å
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];

							// Same per-form toggle as the X column, applied to the DamageCkeck
							// flag.
							var x = (prtInfo.flags & FormDispInfo.FormDispFlags.DamageCkeck) == 0;
							if (x)
							{
								prtInfo.flags |= FormDispInfo.FormDispFlags.DamageCkeck;
							}
							else
							{
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.DamageCkeck;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 12:
						// T(”äPÓ½:‚¿‚á‚ñij‚â‚è‚Ü‚µ‚å
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];

							// Same per-form toggle, applied to the TackleCheck flag.
							var x = (prtInfo.flags & FormDispInfo.FormDispFlags.TackleCheck) == 0;
							if (x)
							{
								prtInfo.flags |= FormDispInfo.FormDispFlags.TackleCheck;
							}
							else
							{
								prtInfo.flags &= ~FormDispInfo.FormDispFlags.TackleCheck;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 13:
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							// dir_UD wraps between UMin and UMax, in the same way as P.
							prtInfo.dir_UD += pm;
							// ƒXƒ[ƒYs«
							if (prtInfo.dir_UD < Wmt_AnimListConst.UMin)
							{
								prtInfo.dir_UD = Wmt_AnimListConst.UMax;
							}
							if (prtInfo.dir_UD > Wmt_AnimListConst.UMax)
							{
								prtInfo.dir_UD = Wmt_AnimListConst.UMin;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 14:
						animBankNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
						anmData = data.anmData[animBankNo];
						for (int i = 0; i < anmData.formNum; i++)
						{
							FormDispInfo prtInfo = anmData.formDispList[i];
							// dir_LR wraps between LMin and LMax.
							prtInfo.dir_LR += pm;
							// ƒXƒ[ƒYs¬
							if (prtInfo.dir_LR < Wmt_AnimListConst.LMin)
							{
								prtInfo.dir_LR = Wmt_AnimListConst.LMax;
							}
							if (prtInfo.dir_LR > Wmt_AnimListConst.LMax)
							{
								prtInfo.dir_LR = Wmt_AnimListConst.LMin;
							}
						}
						dataAccessor.SetWazaData(data);
						SetAnmData();
						break;
					case 15:
						break;
					default:
						break;
				}
			}
		}
	}

	#region CopyPasteSection

	public void OnItemBeginDrag(Wmt_AnimListData item)
	{
		// Starts a range at the pressed row. Other rows' selection is left alone until the first
		// OnItemDrag rewrites all rows.
		mDrag = true;

		mStartIdx = item.GetComaNo();

		mMinIdx = mStartIdx;
		mMaxIdx = mStartIdx;

		item.SetSelect(true);
	}

	public void OnItemDrag(Wmt_AnimListData item)
	{
		int startIdx = mStartIdx;
		int currentIdx = item.GetComaNo();

		// The range is put in order, so dragging upward works too: starting at 5 and dragging to 2
		// selects rows 2 to 5.
		if (startIdx > currentIdx)
		{
			int tmpIdx = startIdx;
			startIdx = currentIdx;
			currentIdx = tmpIdx;
		}

		// ‘SCƒŠƒXƒg.
		for (int i = Wmt_AnimListConst.ListDataMin; i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
			// Every row is rewritten, so rows that drop out of the range lose their selection.
			animData.SetSelect((i >= startIdx) && (i <= currentIdx));
		}

		mMinIdx = startIdx;
		mMaxIdx = currentIdx;
	}

	public void OnItemPointerExit(Wmt_AnimListData item)
	{
	}

	public void OnItemEndDrag()
	{
		var context = Wmt_AnimList.Context;
		// The drag range is committed to the context only here; during a drag, Context still holds
		// the previous range.
		context.selectMin = mMinIdx;
		context.selectMax = mMaxIdx;

		mDrag = false;
	}

	public void OnContextMenuActive(bool isActive)
	{
		if (isActive)
		{
			var menuRectTrans = (RectTransform)mMenu.transform;
			var parentRectTrans = transform.parent.GetComponent<RectTransform>();

			var localPos = Vector2.zero;
			// Converts the mouse position into the parent's local space, using the main camera.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRectTrans, Input.mousePosition, Camera.main, out localPos);
			// Moves the point by half the menu's width to the right and half its height down, so
			// the menu sits to the lower right of the cursor point.
			localPos += new Vector2(menuRectTrans.sizeDelta.x / 2f, -menuRectTrans.sizeDelta.y / 2f);

			menuRectTrans.localPosition = localPos;

			var copy = Context.copyActive;
			// The third and fourth flags follow copyActive, so those two buttons stay off until
			// something has been copied or cut.
			mMenu.SetButtonActive(true, true, copy, copy, true);
		}

		// The menu and the blocker are always shown or hidden together.
		mMenu.gameObject.SetActive(isActive);
		mBlocker.SetActive(isActive);
	}

	public bool IsContextMenuActive()
	{
		return mMenu.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// ƒƒjƒ…[‚ª‚Å‚Ä‚é‚Æ‚«‚ÌŠJ‚é‚Æ‚«‚ÌŠe‘¤ƒŠƒXƒg“®ì‚Ì‚İTI j
	/// </summary>
	private void OnBlockerClick()
	{
		OnContextMenuActive(false);
	}

	private void OnCopy()
	{
		// Every clipboard action first closes the context menu, whether it came from the menu, a
		// shortcut or the gamepad.
		OnContextMenuActive(false);

		bool selected = IsSelectedListData();
		// “K“–“K“–11
		if (!selected)
		{
			return; // ”pŠüT
		}

		var context = Wmt_AnimList.Context;

		// Š®—¹
		context.copyActive = true;
		// The copy range is taken from the context, so it needs a committed selection from a drag
		// end, Ctrl+A or a scroll.
		context.copyMin = context.selectMin;
		context.copyMax = context.selectMax;

		var anmData = GetCurrentAnmData();
		var newList = new List<FormDispInfo>();
		for (int i = context.selectMin; i <= context.selectMax; i++)
		{
			FormDispInfo info = anmData.formDispList[i];
			// Each clipboard entry is a new FormDispInfo filled through Set, not a reference to
			// the animation's own entry.
			FormDispInfo newInfo = NewToolFormDispInfo();
			newInfo.Set(info);
			newList.Add(newInfo);
		}

		context.Copy = newList;
	}

	private void OnCut()
	{
		OnContextMenuActive(false);

		bool selected = IsSelectedListData();
		// (NONEkˆ—ZkSELECTEDk
		if (!selected)
		{
			return;
		}

		var context = Wmt_AnimList.Context;

		context.copyActive = true;
		context.copyMin = context.selectMin;
		context.copyMax = context.selectMax;


		var anmData = GetCurrentAnmData();

		var newList = new List<FormDispInfo>();
		for (int i = context.selectMin; i <= context.selectMax; i++)
		{
			FormDispInfo info = anmData.formDispList[i];
			FormDispInfo newInfo = NewToolFormDispInfo();
			newInfo.Set(info);
			newList.Add(newInfo);
		}


		context.Copy = newList;

		// The cut rows become blank forms in place. formNum is unchanged, so later frames keep
		// their positions.
		for (int i = context.selectMin; i <= context.selectMax; i++)
		{
			anmData.formDispList[i] = NewToolFormDispInfo();
		}

		SetAnmData();
		SetupForm();
	}

	private void OnPaste()
	{
		OnContextMenuActive(false);

		bool selected = IsSelectedListData();
		if (!selected)
		{
			return;
		}
	
		var src = Wmt_AnimList.Context;

	
		var anmData = GetCurrentAnmData();
		for (int i = 0; i < src.Copy.Count; i++)
		{
			// The clipboard is written starting at selectMin, overwriting existing forms whatever
			// the current selection size.
			int idx = src.selectMin + i;
			// Clipboard entries that would land past the last list row are skipped, and formNum
			// below does not count them.
			if (idx > Wmt_AnimListConst.ListDataMax)
			{
				continue;
			}

			// A fresh copy per slot keeps the clipboard separate from the animation, so pasting
			// twice gives two independent sets.
			FormDispInfo animData = NewToolFormDispInfo();
			animData.Set(src.Copy[i]);

			anmData.formDispList[idx] = animData;
		}

		// Extends the animation when the paste ends past its last form. With formNum 10, selectMin
		// 8 and 4 entries, formNum becomes 12; pasting inside the existing range leaves formNum
		// unchanged.
		if (src.selectMin + src.Copy.Count >= anmData.formNum)
		{
			// SetAnmData ‚Å BankData.numëÀ‚É ”½‰f³êÄÜ‚·B
			anmData.formNum = src.selectMin + src.Copy.Count;
		}
		// Caps formNum at the row count so it never exceeds the list.
		anmData.formNum = Mathf.Min(anmData.formNum, Wmt_AnimListConst.ListDataMax + 1);

		SetAnmData();
		SetupForm();

		// Pasted rows are marked selected after the refresh, so the selection shows the pasted
		// block.
		for (int i = 0; i < src.Copy.Count; i++)
		{
			int idx = src.selectMin + i;
			if (idx > Wmt_AnimListConst.ListDataMax)
			{
				continue;
			}
			

			Wmt_AnimListData animData = animListData[idx].GetComponent<Wmt_AnimListData>();
			animData.SetSelect(true);
		}
	}

	private void OnInsert()
	{
		OnContextMenuActive(false);

		bool selected = IsSelectedListData();
		if (!selected)
		{
			return;
		}
		
		var src = Wmt_AnimList.Context;

		var anmData = GetCurrentAnmData();
		// Shifts forms down by the clipboard size, going from the bottom up so each source is read
		// before its slot is overwritten. With selectMin 2 and 3 entries, row 2 moves to 5 and row
		// 3 to 6. Targets at or past ListDataMax are skipped.
		for (int i = Wmt_AnimListConst.ListDataMax - 1; i >= src.selectMin; i--)
		{
			int to = i + src.Copy.Count;
			if (to >= Wmt_AnimListConst.ListDataMax)
			{
				continue;
			}

			// Copies field values through Set into the existing target object, so no two rows end
			// up sharing one object.
			anmData.formDispList[to].Set(anmData.formDispList[i]);
		}

		for (int i = 0; i < src.Copy.Count; i++)
		{


			// The clipboard is written at selectMin, and entries past ListDataMax are skipped as
			// in OnPaste.
			if (src.selectMin + i > Wmt_AnimListConst.ListDataMax)
			{
				continue;
			}
			// The clipboard is written through Set into the slots that were just vacated.
			anmData.formDispList[src.selectMin + i].Set(src.Copy[i]);
		}

		// When inserting at or past the end, the length is measured from selectMin; otherwise it
		// grows by the clipboard size. For example, formNum 6 with selectMin 2 and 3 entries
		// becomes 9.
		if (src.selectMin >= anmData.formNum)
		{
			// SetAnmData ‚Å BankData.numëÀ‚É ”½‰f³êÄÜ‚·B
			anmData.formNum = src.selectMin + src.Copy.Count;
		}
		else
		{
			// SetAnmData ‚Å BankData.numëÀ‚É ”½‰f³êÄÜ‚·B
			anmData.formNum += src.Copy.Count;
		}
		anmData.formNum = Mathf.Min(anmData.formNum, Wmt_AnimListConst.ListDataMax + 1);

		SetAnmData();
		SetupForm();

		// Selects only the inserted rows, bounded by the last list row.
		for (int i = src.selectMin; i <  src.selectMin + src.Copy.Count && i <= Wmt_AnimListConst.ListDataMax; i++)
		{
			Wmt_AnimListData animData = animListData[i].GetComponent<Wmt_AnimListData>();
			animData.SetSelect(true);
		}
	}

	private void OnDelete()
	{
		OnContextMenuActive(false);

		bool selected = IsSelectedListData();
		if (!selected)
		{
			return;
		}

		var context = Wmt_AnimList.Context;

		var anmData = GetCurrentAnmData();
		// Deleted rows become blank forms and formNum stays the same, so nothing moves up.
		for (int i = context.selectMin; i <= context.selectMax; i++)
		{
			anmData.formDispList[i] = NewToolFormDispInfo();
		}

		SetAnmData();
		SetupForm();
	}

	#endregion
}
