/*
 * Drives one row of an animation frame list: the row shows one frame's display settings as
 * separate digit and letter cells, and the user edits them by clicking. Awake resolves each cell's
 * Text, and Start attaches EventTrigger entries to every cell, to the select highlight and to the
 * row itself. The Set methods write a value into cells in a valid or invalid color, and the Get
 * methods parse the value back out of the displayed text, so the cells themselves hold the row's
 * state. A click reaches OnPointerDown, which steps the clicked cell. Most cases then copy the
 * result into the selected animation's frame through the matching DataUpdate method and the
 * Wmt_Data object, and refresh the previews through SetupForm.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Wmt_AnimListData : MonoBehaviour
{
	/// <summary>
	/// Names one text cell per entry, in the same order the cells are added to mTextList in Start.
	/// MAX equals the 56 cells that Start's loop hooks up, so adding a cell means changing the
	/// enum and the list together, as Start's loop runs up to MAX.
	/// </summary>
	public enum AnimListDataText
	{
		COMA10TEXT,
		COMA1TEXT,
		TM10TEXT,
		TM1TEXT,
		CX100TEXT,
		CX10TEXT,
		CX1TEXT,
		RX10TEXT,
		RX1TEXT,
		CY100TEXT,
		CY10TEXT,
		CY1TEXT,
		RY10TEXT,
		RY1TEXT,
		FX100TEXT,
		FX10TEXT,
		FX1TEXT,
		DX100TEXT,
		DX10TEXT,
		DX1TEXT,
		FZ100TEXT,
		FZ10TEXT,
		FZ1TEXT,
		CZ100TEXT,
		CZ10TEXT,
		CZ1TEXT,
		FORM100000TEXT,
		FORM10000TEXT,
		FORM1000TEXT,
		FORM100TEXT,
		FORM10TEXT,
		FORM1TEXT,
		FORMCHECKTEXR,
		HVHTEXT,
		HVVTEXT,
		PTEXT,
		RTEXT,
		LPLTEXT,
		LPPTEXT,
		FTEXT,
		STEXT,
		DTEXT,
		BTEXT,
		RINGTEXT,
		QTEXT,
		XTEXT,
		ATEXT,
		YTEXT,
		TTEXT,
		KTEXT,
		UTEXT,
		LTEXT,
		HTEXT,
		WTEXT,
		SE10TEXT,
		SE1TEXT,
		MAX
	}

	/// <summary>
	/// Highlight object for a selected row. SetSelect shows or hides it together with mSelected.
	/// Start gives it its own PointerDown entry, so a click that lands on the highlight still
	/// reaches OnPointerDown.
	/// </summary>
	[SerializeField]
	private GameObject select;

	/// <summary>
	/// Digit cells like this one hold their Text on a child named "Text", which Awake looks up. The
	/// two frame index cells together give the index that every DataUpdate method uses to pick the
	/// frame in formDispList.
	/// </summary>
	[SerializeField]
	private GameObject comaNo10;

	[SerializeField]
	private GameObject comaNo1;

	[SerializeField]
	private GameObject tm10;

	[SerializeField]
	private GameObject tm1;

	/// <summary>
	/// Sign objects carry their Text component directly, read with GetComponent on each Set and Get
	/// call. They show "+" or "-" in front of the digit cells, and only "-" makes a Get method
	/// negate.
	/// </summary>
	[SerializeField]
	private GameObject cxSign;

	[SerializeField]
	private GameObject cx100;

	[SerializeField]
	private GameObject cx10;

	[SerializeField]
	private GameObject cx1;

	/// <summary>
	/// Bracket objects only have their Text color changed, by SetRX here and by SetRY and SetDX for
	/// their own brackets; their text is never written.
	/// </summary>
	[SerializeField]
	private GameObject rxBrackets;

	[SerializeField]
	private GameObject rxSign;

	[SerializeField]
	private GameObject rx10;

	[SerializeField]
	private GameObject rx1;

	[SerializeField]
	private GameObject cySign;

	[SerializeField]
	private GameObject cy100;

	[SerializeField]
	private GameObject cy10;

	[SerializeField]
	private GameObject cy1;

	[SerializeField]
	private GameObject ryBrackets;

	[SerializeField]
	private GameObject rySign;

	[SerializeField]
	private GameObject ry10;

	[SerializeField]
	private GameObject ry1;

	[SerializeField]
	private GameObject fxSign;

	[SerializeField]
	private GameObject fx100;

	[SerializeField]
	private GameObject fx10;

	[SerializeField]
	private GameObject fx1;

	[SerializeField]
	private GameObject dxBrackets;

	[SerializeField]
	private GameObject dxSign;

	[SerializeField]
	private GameObject dx100;

	[SerializeField]
	private GameObject dx10;

	[SerializeField]
	private GameObject dx1;

	[SerializeField]
	private GameObject fzSign;

	[SerializeField]
	private GameObject fz100;

	[SerializeField]
	private GameObject fz10;

	[SerializeField]
	private GameObject fz1;

	[SerializeField]
	private GameObject czSign;

	[SerializeField]
	private GameObject cz100;

	[SerializeField]
	private GameObject cz10;

	[SerializeField]
	private GameObject cz1;

	/// <summary>
	/// Leading cell of the form number. It shows an entry of Wmt_AnimListConst.area rather than a
	/// digit. SetFORM, GetFORM and the FORM100000 click case convert between that entry and its
	/// index.
	/// </summary>
	[SerializeField]
	private GameObject form100000;

	[SerializeField]
	private GameObject form10000;

	[SerializeField]
	private GameObject form1000;

	[SerializeField]
	private GameObject form100;

	[SerializeField]
	private GameObject form10;

	[SerializeField]
	private GameObject form1;

	[SerializeField]
	private GameObject formCheck;

	[SerializeField]
	private GameObject hvh;

	[SerializeField]
	private GameObject hvv;

	[SerializeField]
	private GameObject p;

	[SerializeField]
	private GameObject r;

	[SerializeField]
	private GameObject lpl;

	[SerializeField]
	private GameObject lpp;

	[SerializeField]
	private GameObject f;

	[SerializeField]
	private GameObject s;

	[SerializeField]
	private GameObject d;

	[SerializeField]
	private GameObject b;

	[SerializeField]
	private GameObject ring;

	[SerializeField]
	private GameObject q;

	[SerializeField]
	private GameObject x;

	[SerializeField]
	private GameObject a;

	[SerializeField]
	private GameObject y;

	[SerializeField]
	private GameObject t;

	[SerializeField]
	private GameObject k;

	[SerializeField]
	private GameObject u;

	[SerializeField]
	private GameObject l;

	[SerializeField]
	private GameObject h;

	[SerializeField]
	private GameObject w;

	[SerializeField]
	private GameObject se10;

	[SerializeField]
	private GameObject se1;

	/// <summary>
	/// Label beside the two sound digits. SetSE fills it from Wmt_AnimListConst.SEText for the
	/// chosen sound, or empties it for NoUse. It is not in mTextList, so Start gives it no
	/// triggers.
	/// </summary>
	[SerializeField]
	private GameObject seText;

	/// <summary>
	/// Text of the tens cell of the frame index. These Text fields are filled once in Awake and are
	/// the only storage the Get methods read, so whatever a cell shows is what the next DataUpdate
	/// call writes.
	/// </summary>
	private Text coma10Text;

	private Text coma1Text;

	private Text tm10Text;

	private Text tm1Text;

	private Text cx100Text;

	private Text cx10Text;

	private Text cx1Text;

	private Text rx10Text;

	private Text rx1Text;

	private Text cy100Text;

	private Text cy10Text;

	private Text cy1Text;

	private Text ry10Text;

	private Text ry1Text;

	private Text fx100Text;

	private Text fx10Text;

	private Text fx1Text;

	private Text dx100Text;

	private Text dx10Text;

	private Text dx1Text;

	private Text fz100Text;

	private Text fz10Text;

	private Text fz1Text;

	private Text cz100Text;

	private Text cz10Text;

	private Text cz1Text;

	private Text form100000Text;

	private Text form10000Text;

	private Text form1000Text;

	private Text form100Text;

	private Text form10Text;

	private Text form1Text;

	private Text formCheckText;

	private Text hvhText;

	private Text hvvText;

	private Text pText;

	private Text rText;

	private Text lplText;

	private Text lppText;

	private Text fText;

	private Text sText;

	private Text dText;

	private Text bText;

	private Text ringText;

	private Text qText;

	private Text xText;

	private Text aText;

	private Text yText;

	private Text tText;

	private Text kText;

	private Text uText;

	private Text lText;

	private Text hText;

	private Text wText;

	private Text se10Text;

	private Text se1Text;

	/// <summary>
	/// Every cell Text in AnimListDataText order. Start builds the list and uses it only to attach
	/// event triggers, indexing it with the enum's values up to MAX.
	/// </summary>
	private List<Text> mTextList;

	/// <summary>
	/// The list background, found by path in Start. OnMouseDown tests the pointer against its rect
	/// before selecting this row.
	/// </summary>
	private GameObject bgObject;

	/// <summary>
	/// Root canvas whose size converts viewport fractions into canvas units in OnMouseDown.
	/// </summary>
	private GameObject canvas;

	/// <summary>
	/// Mirrors whether the select highlight is shown; only SetSelect writes it, and IsSelected
	/// reads it.
	/// </summary>
	private bool mSelected;

	/// <summary>
	/// Set by OnMouseDown when it picks a row that was not selected. The next OnPointerDown sees
	/// the flag, only selects the row and clears the flag, so that click never edits a field.
	/// </summary>
	private bool mReqSelected;

	/// <summary>
	/// Wmt_Data component found in Awake. Every DataUpdate method reads the SkillData from it,
	/// changes one frame and hands the SkillData back with SetWazaData.
	/// </summary>
	private Wmt_Data dataAccessor;

	/// <summary>
	/// Resolves the Text of each digit and letter cell from its child named "Text". Awake runs
	/// before Start, so these fields are filled by the time Start puts them in mTextList. A cell
	/// object with no such child makes Find return null, and the GetComponent call then throws.
	/// </summary>
	private void Awake()
	{
		coma10Text = comaNo10.transform.Find("Text").GetComponent<Text>();
		coma1Text = comaNo1.transform.Find("Text").GetComponent<Text>();
		tm10Text = tm10.transform.Find("Text").GetComponent<Text>();
		tm1Text = tm1.transform.Find("Text").GetComponent<Text>();
		cx100Text = cx100.transform.Find("Text").GetComponent<Text>();
		cx10Text = cx10.transform.Find("Text").GetComponent<Text>();
		cx1Text = cx1.transform.Find("Text").GetComponent<Text>();
		rx10Text = rx10.transform.Find("Text").GetComponent<Text>();
		rx1Text = rx1.transform.Find("Text").GetComponent<Text>();
		cy100Text = cy100.transform.Find("Text").GetComponent<Text>();
		cy10Text = cy10.transform.Find("Text").GetComponent<Text>();
		cy1Text = cy1.transform.Find("Text").GetComponent<Text>();
		ry10Text = ry10.transform.Find("Text").GetComponent<Text>();
		ry1Text = ry1.transform.Find("Text").GetComponent<Text>();
		fx100Text = fx100.transform.Find("Text").GetComponent<Text>();
		fx10Text = fx10.transform.Find("Text").GetComponent<Text>();
		fx1Text = fx1.transform.Find("Text").GetComponent<Text>();
		dx100Text = dx100.transform.Find("Text").GetComponent<Text>();
		dx10Text = dx10.transform.Find("Text").GetComponent<Text>();
		dx1Text = dx1.transform.Find("Text").GetComponent<Text>();
		fz100Text = fz100.transform.Find("Text").GetComponent<Text>();
		fz10Text = fz10.transform.Find("Text").GetComponent<Text>();
		fz1Text = fz1.transform.Find("Text").GetComponent<Text>();
		cz100Text = cz100.transform.Find("Text").GetComponent<Text>();
		cz10Text = cz10.transform.Find("Text").GetComponent<Text>();
		cz1Text = cz1.transform.Find("Text").GetComponent<Text>();
		form100000Text = form100000.transform.Find("Text").GetComponent<Text>();
		form10000Text = form10000.transform.Find("Text").GetComponent<Text>();
		form1000Text = form1000.transform.Find("Text").GetComponent<Text>();
		form100Text = form100.transform.Find("Text").GetComponent<Text>();
		form10Text = form10.transform.Find("Text").GetComponent<Text>();
		form1Text = form1.transform.Find("Text").GetComponent<Text>();
		formCheckText = formCheck.transform.Find("Text").GetComponent<Text>();
		hvhText = hvh.transform.Find("Text").GetComponent<Text>();
		hvvText = hvv.transform.Find("Text").GetComponent<Text>();
		pText = p.transform.Find("Text").GetComponent<Text>();
		rText = r.transform.Find("Text").GetComponent<Text>();
		lplText = lpl.transform.Find("Text").GetComponent<Text>();
		lppText = lpp.transform.Find("Text").GetComponent<Text>();
		fText = f.transform.Find("Text").GetComponent<Text>();
		sText = s.transform.Find("Text").GetComponent<Text>();
		dText = d.transform.Find("Text").GetComponent<Text>();
		bText = b.transform.Find("Text").GetComponent<Text>();
		ringText = ring.transform.Find("Text").GetComponent<Text>();
		qText = q.transform.Find("Text").GetComponent<Text>();
		xText = x.transform.Find("Text").GetComponent<Text>();
		aText = a.transform.Find("Text").GetComponent<Text>();
		yText = y.transform.Find("Text").GetComponent<Text>();
		tText = t.transform.Find("Text").GetComponent<Text>();
		kText = k.transform.Find("Text").GetComponent<Text>();
		uText = u.transform.Find("Text").GetComponent<Text>();
		lText = l.transform.Find("Text").GetComponent<Text>();
		hText = h.transform.Find("Text").GetComponent<Text>();
		wText = w.transform.Find("Text").GetComponent<Text>();
		se10Text = se10.transform.Find("Text").GetComponent<Text>();
		se1Text = se1.transform.Find("Text").GetComponent<Text>();
		// Scene lookup by object name: the scene needs an object named "Data" carrying Wmt_Data,
		// or later DataUpdate calls have nothing to read from.
		dataAccessor = GameObject.Find("Data").GetComponent<Wmt_Data>();
	}

	/// <summary>
	/// Builds the cell list, attaches pointer and drag handlers to the cells, the highlight and the
	/// row, and then finds the objects OnMouseDown uses for hit testing.
	/// </summary>
	private void Start()
	{
		mTextList = new List<Text>();
		mTextList.Add(coma10Text);
		mTextList.Add(coma1Text);
		mTextList.Add(tm10Text);
		mTextList.Add(tm1Text);
		mTextList.Add(cx100Text);
		mTextList.Add(cx10Text);
		mTextList.Add(cx1Text);
		mTextList.Add(rx10Text);
		mTextList.Add(rx1Text);
		mTextList.Add(cy100Text);
		mTextList.Add(cy10Text);
		mTextList.Add(cy1Text);
		mTextList.Add(ry10Text);
		mTextList.Add(ry1Text);
		mTextList.Add(fx100Text);
		mTextList.Add(fx10Text);
		mTextList.Add(fx1Text);
		mTextList.Add(dx100Text);
		mTextList.Add(dx10Text);
		mTextList.Add(dx1Text);
		mTextList.Add(fz100Text);
		mTextList.Add(fz10Text);
		mTextList.Add(fz1Text);
		mTextList.Add(cz100Text);
		mTextList.Add(cz10Text);
		mTextList.Add(cz1Text);
		mTextList.Add(form100000Text);
		mTextList.Add(form10000Text);
		mTextList.Add(form1000Text);
		mTextList.Add(form100Text);
		mTextList.Add(form10Text);
		mTextList.Add(form1Text);
		mTextList.Add(formCheckText);
		mTextList.Add(hvhText);
		mTextList.Add(hvvText);
		mTextList.Add(pText);
		mTextList.Add(rText);
		mTextList.Add(lplText);
		mTextList.Add(lppText);
		mTextList.Add(fText);
		mTextList.Add(sText);
		mTextList.Add(dText);
		mTextList.Add(bText);
		mTextList.Add(ringText);
		mTextList.Add(qText);
		mTextList.Add(xText);
		mTextList.Add(aText);
		mTextList.Add(yText);
		mTextList.Add(tText);
		mTextList.Add(kText);
		mTextList.Add(uText);
		mTextList.Add(lText);
		mTextList.Add(hText);
		mTextList.Add(wText);
		mTextList.Add(se10Text);
		mTextList.Add(se1Text);
		// MAX is the number of Text cells added just above. Each cell reports clicks, hover and
		// drag to this row, and the parent name of the hit cell later tells OnPointerDown which
		// field was clicked.
		for (int i = 0; i < (int)AnimListDataText.MAX; i++)
		{
			EventTrigger eventTrigger = mTextList[i].gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener(OnPointerDown);
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerEnter;
			entry.callback.AddListener(OnPointerEnter);
			eventTrigger.triggers.Add(entry);
			entry = new EventTrigger.Entry();
			entry.eventID = EventTriggerType.PointerExit;
			entry.callback.AddListener(OnPointerExit);
			eventTrigger.triggers.Add(entry);
            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.BeginDrag;
            entry.callback.AddListener(OnBeginDrag);
            eventTrigger.triggers.Add(entry);
            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.Drag;
            entry.callback.AddListener(OnDrag);
            eventTrigger.triggers.Add(entry);
            entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.EndDrag;
            entry.callback.AddListener(OnEndDrag);
            eventTrigger.triggers.Add(entry);
        }
		// The highlight gets a PointerDown entry only, routing clicks on it to the same
		// OnPointerDown as the cells.
		EventTrigger selectTrigger = select.AddComponent<EventTrigger>();
		EventTrigger.Entry triggerEntry = new EventTrigger.Entry();
		triggerEntry.eventID = EventTriggerType.PointerDown;
		triggerEntry.callback.AddListener(OnPointerDown);
		selectTrigger.triggers.Add(triggerEntry);
		// The row's own object gets hover and drag entries like the cells, but no PointerDown
		// entry.
		EventTrigger rowTrigger = gameObject.AddComponent<EventTrigger>();
		triggerEntry = new EventTrigger.Entry();
		triggerEntry.eventID = EventTriggerType.PointerEnter;
		triggerEntry.callback.AddListener(OnPointerEnter);
		rowTrigger.triggers.Add(triggerEntry);
		triggerEntry = new EventTrigger.Entry();
		triggerEntry.eventID = EventTriggerType.PointerExit;
		triggerEntry.callback.AddListener(OnPointerExit);
		rowTrigger.triggers.Add(triggerEntry);
        triggerEntry = new EventTrigger.Entry();
        triggerEntry.eventID = EventTriggerType.BeginDrag;
        triggerEntry.callback.AddListener(OnBeginDrag);
        rowTrigger.triggers.Add(triggerEntry);
        triggerEntry = new EventTrigger.Entry();
        triggerEntry.eventID = EventTriggerType.Drag;
        triggerEntry.callback.AddListener(OnDrag);
        rowTrigger.triggers.Add(triggerEntry);
        triggerEntry = new EventTrigger.Entry();
        triggerEntry.eventID = EventTriggerType.EndDrag;
        triggerEntry.callback.AddListener(OnEndDrag);
        rowTrigger.triggers.Add(triggerEntry);
        // Looked up by path, so the list background must sit at AnimList/BG for OnMouseDown's hit
        // test to find it.
        bgObject = GameObject.Find("AnimList/BG");
		canvas = GameObject.Find("Canvas");
	}

	private void Update()
	{
	}

	/// <summary>
	/// Shows or hides the highlight and records the state. Through the default argument,
	/// SetSelect() with no argument selects the row.
	/// </summary>
	public void SetSelect(bool sel = true)
	{
		mSelected = sel;
		select.SetActive(sel);
	}

	public bool IsSelected()
	{
		return mSelected;
	}

	/// <summary>
	/// Splits a two-digit frame index into its cells, e.g. 42 gives "4" and "2", then colors them
	/// through SetComaNoValid.
	/// </summary>
	public void SetComaNo(int comaNo, bool valid = true)
	{
		coma10Text.text = (comaNo / 10).ToString("0");
		coma1Text.text = (comaNo % 10).ToString("0");
		SetComaNoValid(valid);
	}

	/// <summary>
	/// Recolors the frame index cells without changing their digits.
	/// </summary>
	public void SetComaNoValid(bool valid = true)
	{
		if (valid)
		{
			coma10Text.color = Wmt_AnimListConst.ValidColor;
			coma1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			coma10Text.color = Wmt_AnimListConst.InvalidColor;
			coma1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Rebuilds the frame index from the two cells, e.g. "4" and "2" give 42. The result is
	/// zero-based: DataUpdateLPL and DataUpdateLPP add 1 to turn it into a frame position, and
	/// every DataUpdate method uses it to index formDispList.
	/// </summary>
	public int GetComaNo()
	{
		return int.Parse(coma10Text.text) * 10 + int.Parse(coma1Text.text);
	}

	/// <summary>
	/// Shows the display frame count as two digits, e.g. 15 gives "1" and "5". OnPointerDown clamps
	/// the value to TMMin and TMMax before calling this.
	/// </summary>
	public void SetTM(int dispFrm, bool valid = true)
	{
		tm10Text.text = (dispFrm / 10).ToString("0");
		tm1Text.text = (dispFrm % 10).ToString("0");
		if (valid)
		{
			tm10Text.color = Wmt_AnimListConst.ValidColor;
			tm1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			tm10Text.color = Wmt_AnimListConst.InvalidColor;
			tm1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Inverse of SetTM: "1" and "5" read back as 15.
	/// </summary>
	public int GetTM()
	{
		return int.Parse(tm10Text.text) * 10 + int.Parse(tm1Text.text);
	}

	/// <summary>
	/// Copies the displayed time into the selected frame. Like every DataUpdate method, it fetches
	/// the SkillData from dataAccessor and picks the animation chosen in Wmt_AnimBankSetting. It
	/// then picks the frame by this row's index, changes one member and passes the SkillData back
	/// through SetWazaData. The matching Set call must come first, because the value is read back
	/// from the cells.
	/// </summary>
	public void DataUpdateTM()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.dispFrm = GetTM();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Writes a signed value as a sign cell and three digit cells. The sign is chosen first and the
	/// value made positive, so -257 shows "-", "2", "5", "7", and 0 shows "+", "0", "0", "0".
	/// </summary>
	public void SetCX(int cx, bool valid = true)
	{
		Text signText = cxSign.GetComponent<Text>();
		if (cx < 0)
		{
			signText.text = "-";
			cx *= -1;
		}
		else
		{
			signText.text = "+";
		}
		// Hundreds, tens and ones of the magnitude: 257 / 100 = 2, 257 % 100 / 10 = 5 and 257 %
		// 100 % 10 = 7.
		cx100Text.text = (cx / 100).ToString("0");
		cx10Text.text = (cx % 100 / 10).ToString("0");
		cx1Text.text = (cx % 100 % 10).ToString("0");
		if (valid)
		{
			signText.color = Wmt_AnimListConst.ValidColor;
			cx100Text.color = Wmt_AnimListConst.ValidColor;
			cx10Text.color = Wmt_AnimListConst.ValidColor;
			cx1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			signText.color = Wmt_AnimListConst.InvalidColor;
			cx100Text.color = Wmt_AnimListConst.InvalidColor;
			cx10Text.color = Wmt_AnimListConst.InvalidColor;
			cx1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Inverse of SetCX: "-", "2", "5", "7" give 2*100 + 5*10 + 7 = 257, negated to -257 because
	/// the sign cell reads "-". Any other sign text counts as positive.
	/// </summary>
	public int GetCX()
	{
		int value = int.Parse(cx100Text.text) * 100 + int.Parse(cx10Text.text) * 10 + int.Parse(cx1Text.text);
		Text signText = cxSign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Writes both displayed centre values into the frame's centerPos as (CX, CY). A change to
	/// either axis therefore stores both, and both cells must already show the intended values.
	/// </summary>
	public void DataUpdateCXCY()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.centerPos = new Vector2(GetCX(), GetCY());
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Two-digit signed variant: -7 shows "-", "0", "7". The brackets are recolored along with the
	/// rest but keep their text.
	/// </summary>
	public void SetRX(int rx, bool valid = true)
	{
		Text bracketsText = rxBrackets.GetComponent<Text>();
		Text signText = rxSign.GetComponent<Text>();
		if (rx < 0)
		{
			signText.text = "-";
			rx *= -1;
		}
		else
		{
			signText.text = "+";
		}
		rx10Text.text = (rx / 10).ToString("0");
		rx1Text.text = (rx % 10).ToString("0");
		if (valid)
		{
			bracketsText.color = Wmt_AnimListConst.ValidColor;
			signText.color = Wmt_AnimListConst.ValidColor;
			rx10Text.color = Wmt_AnimListConst.ValidColor;
			rx1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			bracketsText.color = Wmt_AnimListConst.InvalidColor;
			signText.color = Wmt_AnimListConst.InvalidColor;
			rx10Text.color = Wmt_AnimListConst.InvalidColor;
			rx1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Reads the two digits and applies the sign, e.g. "-", "1", "2" give -12.
	/// </summary>
	public int GetRX()
	{
		int value = int.Parse(rx10Text.text) * 10 + int.Parse(rx1Text.text);
		Text signText = rxSign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Same layout and sign handling as SetCX, for the second centre value.
	/// </summary>
	public void SetCY(int cy, bool valid = true)
	{
		Text signText = cySign.GetComponent<Text>();
		if (cy < 0)
		{
			signText.text = "-";
			cy *= -1;
		}
		else
		{
			signText.text = "+";
		}
		cy100Text.text = (cy / 100).ToString("0");
		cy10Text.text = (cy % 100 / 10).ToString("0");
		cy1Text.text = (cy % 100 % 10).ToString("0");
		if (valid)
		{
			signText.color = Wmt_AnimListConst.ValidColor;
			cy100Text.color = Wmt_AnimListConst.ValidColor;
			cy10Text.color = Wmt_AnimListConst.ValidColor;
			cy1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			signText.color = Wmt_AnimListConst.InvalidColor;
			cy100Text.color = Wmt_AnimListConst.InvalidColor;
			cy10Text.color = Wmt_AnimListConst.InvalidColor;
			cy1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetCY()
	{
		int value = int.Parse(cy100Text.text) * 100 + int.Parse(cy10Text.text) * 10 + int.Parse(cy1Text.text);
		Text signText = cySign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Same as SetRX for its own cells; the brackets only change color.
	/// </summary>
	public void SetRY(int ry, bool valid = true)
	{
		Text bracketsText = ryBrackets.GetComponent<Text>();
		Text signText = rySign.GetComponent<Text>();
		if (ry < 0)
		{
			signText.text = "-";
			ry *= -1;
		}
		else
		{
			signText.text = "+";
		}
		ry10Text.text = (ry / 10).ToString("0");
		ry1Text.text = (ry % 10).ToString("0");
		if (valid)
		{
			bracketsText.color = Wmt_AnimListConst.ValidColor;
			signText.color = Wmt_AnimListConst.ValidColor;
			ry10Text.color = Wmt_AnimListConst.ValidColor;
			ry1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			bracketsText.color = Wmt_AnimListConst.InvalidColor;
			signText.color = Wmt_AnimListConst.InvalidColor;
			ry10Text.color = Wmt_AnimListConst.InvalidColor;
			ry1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetRY()
	{
		int value = int.Parse(ry10Text.text) * 10 + int.Parse(ry1Text.text);
		Text signText = rySign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Same three-digit signed layout as SetCX. The value pairs with FZ in DataUpdateFXFZ.
	/// </summary>
	public void SetFX(int fx, bool valid = true)
	{
		Text signText = fxSign.GetComponent<Text>();
		if (fx < 0)
		{
			signText.text = "-";
			fx *= -1;
		}
		else
		{
			signText.text = "+";
		}
		fx100Text.text = (fx / 100).ToString("0");
		fx10Text.text = (fx % 100 / 10).ToString("0");
		fx1Text.text = (fx % 100 % 10).ToString("0");
		if (valid)
		{
			signText.color = Wmt_AnimListConst.ValidColor;
			fx100Text.color = Wmt_AnimListConst.ValidColor;
			fx10Text.color = Wmt_AnimListConst.ValidColor;
			fx1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			signText.color = Wmt_AnimListConst.InvalidColor;
			fx100Text.color = Wmt_AnimListConst.InvalidColor;
			fx10Text.color = Wmt_AnimListConst.InvalidColor;
			fx1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetFX()
	{
		int value = int.Parse(fx100Text.text) * 100 + int.Parse(fx10Text.text) * 10 + int.Parse(fx1Text.text);
		Text signText = fxSign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Stores (FX, FZ) as the frame's formOfsPos, reading both from the cells.
	/// </summary>
	public void DataUpdateFXFZ()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.formOfsPos = new Vector2(GetFX(), GetFZ());
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Signed three-digit variant that also recolors its brackets, e.g. 40 shows "+", "0", "4",
	/// "0".
	/// </summary>
	public void SetDX(int dx, bool valid = true)
	{
		Text bracketsText = dxBrackets.GetComponent<Text>();
		Text signText = dxSign.GetComponent<Text>();
		if (dx < 0)
		{
			signText.text = "-";
			dx *= -1;
		}
		else
		{
			signText.text = "+";
		}
		dx100Text.text = (dx / 100).ToString("0");
		dx10Text.text = (dx % 100 / 10).ToString("0");
		dx1Text.text = (dx % 100 % 10).ToString("0");
		if (valid)
		{
			bracketsText.color = Wmt_AnimListConst.ValidColor;
			signText.color = Wmt_AnimListConst.ValidColor;
			dx100Text.color = Wmt_AnimListConst.ValidColor;
			dx10Text.color = Wmt_AnimListConst.ValidColor;
			dx1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			bracketsText.color = Wmt_AnimListConst.InvalidColor;
			signText.color = Wmt_AnimListConst.InvalidColor;
			dx100Text.color = Wmt_AnimListConst.InvalidColor;
			dx10Text.color = Wmt_AnimListConst.InvalidColor;
			dx1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetDX()
	{
		int value = int.Parse(dx100Text.text) * 100 + int.Parse(dx10Text.text) * 10 + int.Parse(dx1Text.text);
		Text signText = dxSign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Same layout as SetCX. The value goes to the second component of formOfsPos.
	/// </summary>
	public void SetFZ(int fz, bool valid = true)
	{
		Text signText = fzSign.GetComponent<Text>();
		if (fz < 0)
		{
			signText.text = "-";
			fz *= -1;
		}
		else
		{
			signText.text = "+";
		}
		fz100Text.text = (fz / 100).ToString("0");
		fz10Text.text = (fz % 100 / 10).ToString("0");
		fz1Text.text = (fz % 100 % 10).ToString("0");
		if (valid)
		{
			signText.color = Wmt_AnimListConst.ValidColor;
			fz100Text.color = Wmt_AnimListConst.ValidColor;
			fz10Text.color = Wmt_AnimListConst.ValidColor;
			fz1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			signText.color = Wmt_AnimListConst.InvalidColor;
			fz100Text.color = Wmt_AnimListConst.InvalidColor;
			fz10Text.color = Wmt_AnimListConst.InvalidColor;
			fz1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetFZ()
	{
		int value = int.Parse(fz100Text.text) * 100 + int.Parse(fz10Text.text) * 10 + int.Parse(fz1Text.text);
		Text signText = fzSign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Same signed three-digit layout as SetCX.
	/// </summary>
	public void SetCZ(int cz, bool valid = true)
	{
		Text signText = czSign.GetComponent<Text>();
		if (cz < 0)
		{
			signText.text = "-";
			cz *= -1;
		}
		else
		{
			signText.text = "+";
		}
		cz100Text.text = (cz / 100).ToString("0");
		cz10Text.text = (cz % 100 / 10).ToString("0");
		cz1Text.text = (cz % 100 % 10).ToString("0");
		if (valid)
		{
			signText.color = Wmt_AnimListConst.ValidColor;
			cz100Text.color = Wmt_AnimListConst.ValidColor;
			cz10Text.color = Wmt_AnimListConst.ValidColor;
			cz1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			signText.color = Wmt_AnimListConst.InvalidColor;
			cz100Text.color = Wmt_AnimListConst.InvalidColor;
			cz10Text.color = Wmt_AnimListConst.InvalidColor;
			cz1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetCZ()
	{
		int value = int.Parse(cz100Text.text) * 100 + int.Parse(cz10Text.text) * 10 + int.Parse(cz1Text.text);
		Text signText = czSign.GetComponent<Text>();
		if (signText.text == "-")
		{
			value *= -1;
		}
		return value;
	}

	/// <summary>
	/// Splits a form number into an area label and five digits. For 312345, 312345 / 100000 = 3
	/// picks area[3], and the remainder gives "1", "2", "3", "4", "5".
	/// </summary>
	public void SetFORM(int form, bool valid = true)
	{
		int areaIndex = form / 100000;
		form100000Text.text = Wmt_AnimListConst.area[areaIndex];
		form10000Text.text = (form % 100000 / 10000).ToString();
		form1000Text.text = (form % 100000 % 10000 / 1000).ToString();
		form100Text.text = (form % 100000 % 10000 % 1000 / 100).ToString();
		form10Text.text = (form % 100000 % 10000 % 1000 % 100 / 10).ToString();
		form1Text.text = (form % 100000 % 10000 % 1000 % 100 % 10).ToString();
		if (valid)
		{
			form100000Text.color = Wmt_AnimListConst.ValidColor;
			form10000Text.color = Wmt_AnimListConst.ValidColor;
			form1000Text.color = Wmt_AnimListConst.ValidColor;
			form100Text.color = Wmt_AnimListConst.ValidColor;
			form10Text.color = Wmt_AnimListConst.ValidColor;
			form1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			form100000Text.color = Wmt_AnimListConst.InvalidColor;
			form10000Text.color = Wmt_AnimListConst.InvalidColor;
			form1000Text.color = Wmt_AnimListConst.InvalidColor;
			form100Text.color = Wmt_AnimListConst.InvalidColor;
			form10Text.color = Wmt_AnimListConst.InvalidColor;
			form1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Inverse of SetFORM: it finds the index of the area label, then adds the five digits, so area
	/// index 3 with "1", "2", "3", "4", "5" gives 312345. A label not found in the searched range
	/// counts as index 0.
	/// </summary>
	public int GetFORM()
	{
		Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
		int areaIndex = 0;
		// Inclusive bound: area[0] to area[workareanum] are searched, which is workareanum + 1
		// labels.
		for (int i = 0; i <= context.menu.workareanum; i++)
		{
			if (form100000Text.text == Wmt_AnimListConst.area[i])
			{
				areaIndex = i;
				break;
			}
		}
		return areaIndex * 100000 + int.Parse(form10000Text.text) * 10000 + int.Parse(form1000Text.text) * 1000 + int.Parse(form100Text.text) * 100 + int.Parse(form10Text.text) * 10 + int.Parse(form1Text.text);
	}

	/// <summary>
	/// Stores the number rebuilt by GetFORM as the frame's formIdx. The FORM click cases change a
	/// single cell first and rely on this method to combine all six.
	/// </summary>
	public void DataUpdateFORM()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.formIdx = GetFORM();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Maps a color code to a text color for all six form cells: 0 is white, 1 red, 2 blue, 3
	/// yellow, and anything else white. The result replaces the valid or invalid color that SetFORM
	/// chose, until the next SetFORM call.
	/// </summary>
	public void SetFormTextColor(int color)
	{
		switch (color)
		{
		case 0:
			SetFormTextColor(Wmt_AnimListConst.White);
			break;
		case 1:
			SetFormTextColor(Wmt_AnimListConst.Red);
			break;
		case 2:
			SetFormTextColor(Wmt_AnimListConst.Blue);
			break;
		case 3:
			SetFormTextColor(Wmt_AnimListConst.Yellow);
			break;
		default:
			SetFormTextColor(Wmt_AnimListConst.White);
			break;
		}
	}

	/// <summary>
	/// Applies one color to the area label and the five form digits; the frame index and the other
	/// fields keep their colors.
	/// </summary>
	private void SetFormTextColor(Color color)
	{
		form100000Text.color = color;
		form10000Text.color = color;
		form1000Text.color = color;
		form100Text.color = color;
		form10Text.color = color;
		form1Text.color = color;
	}

	/// <summary>
	/// Shows "H" when flipped horizontally and "-" otherwise. GetHVH treats only "H" as set.
	/// </summary>
	public void SetHVH(bool flipH, bool valid = true)
	{
		if (flipH)
		{
			hvhText.text = "H";
		}
		else
		{
			hvhText.text = "-";
		}
		if (valid)
		{
			hvhText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			hvhText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetHVH()
	{
		return hvhText.text == "H";
	}

	/// <summary>
	/// Sets or clears only the Flip_H bit of the frame's flags and leaves the other bits as they
	/// are. The single-letter toggles below follow the same pattern with their own bits.
	/// </summary>
	public void DataUpdateHVH()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetHVH())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.Flip_H;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.Flip_H;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Vertical counterpart of SetHVH, using "V". DataUpdateHVV drives the Flip_V bit.
	/// </summary>
	public void SetHVV(bool flipV, bool valid = true)
	{
		if (flipV)
		{
			hvvText.text = "V";
		}
		else
		{
			hvvText.text = "-";
		}
		if (valid)
		{
			hvvText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			hvvText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetHVV()
	{
		return hvvText.text == "V";
	}

	public void DataUpdateHVV()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetHVV())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.Flip_V;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.Flip_V;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows priority 0 to 3 as the letters A to D. GetP maps the letters back, so 2 shows "C" and
	/// "C" reads as 2.
	/// </summary>
	public void SetP(int pri, bool valid = true)
	{
		switch (pri)
		{
		case 0:
			pText.text = "A";
			break;
		case 1:
			pText.text = "B";
			break;
		case 2:
			pText.text = "C";
			break;
		case 3:
			pText.text = "D";
			break;
		}
		if (valid)
		{
			pText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			pText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Text other than A to D reads as 0.
	/// </summary>
	public int GetP()
	{
		int result = 0;
		switch (pText.text)
		{
		case "A":
			result = 0;
			break;
		case "B":
			result = 1;
			break;
		case "C":
			result = 2;
			break;
		case "D":
			result = 3;
			break;
		}
		return result;
	}

	public void DataUpdateP()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.formPri = GetP();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows the special process as one character by indexing labels with the enum's integer value:
	/// 0 shows "-", and 1 to 7 show their digit.
	/// </summary>
	public void SetR(SpecialPriProcessEnum pri, bool valid = true)
	{
		string[] labels = new string[8]
		{
			"-",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7"
		};
		rText.text = labels[(int)pri];
		if (valid)
		{
			rText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			rText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Maps the shown character back to a named member, e.g. "5" reads as ForceInApron. Unmatched
	/// text stays None. The R click case adds the step to the integer value of this result.
	/// </summary>
	public SpecialPriProcessEnum GetRingPri()
	{
		SpecialPriProcessEnum result = SpecialPriProcessEnum.None;
		switch (rText.text)
		{
		case "-":
			result = SpecialPriProcessEnum.None;
			break;
		case "1":
			result = SpecialPriProcessEnum.ForceInRing;
			break;
		case "2":
			result = SpecialPriProcessEnum.Type2;
			break;
		case "3":
			result = SpecialPriProcessEnum.Type3;
			break;
		case "4":
			result = SpecialPriProcessEnum.Type4;
			break;
		case "5":
			result = SpecialPriProcessEnum.ForceInApron;
			break;
		case "6":
			result = SpecialPriProcessEnum.Special;
			break;
		case "7":
			result = SpecialPriProcessEnum.ForceOutOfRing;
			break;
		}
		return result;
	}

	/// <summary>
	/// Stores the special process in the frame's ringPri.
	/// </summary>
	public void DataUpdateR()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.ringPri = GetRingPri();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Marks the loop start with "S". GetLPL reads only "S" as set.
	/// </summary>
	public void SetLPL(bool start, bool valid = true)
	{
		if (start)
		{
			lplText.text = "S";
		}
		else
		{
			lplText.text = "-";
		}
		if (valid)
		{
			lplText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			lplText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetLPL()
	{
		return lplText.text == "S";
	}

	/// <summary>
	/// Stores the loop start as a distance back from the loop point, not as a frame index. The
	/// distance stays 0 when the mark is cleared or no loop point is set (loopReturnPoint 0 or
	/// less), and it never goes negative.
	/// </summary>
	public void DataUpdateLPL()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int loopReturnTo = 0;
		if (GetLPL())
		{
			int loopReturnPoint = wrestlerAnmData.loopReturnPoint;
			if (loopReturnPoint > 0)
			{
				int comaNo = GetComaNo();
				// Frame positions are 1-based, hence comaNo + 1. With the loop point at 10 and the
				// start on row 3, the distance is 10 - 4 = 6. A start at or after the loop point
				// gives a negative result, which is raised to 0.
				loopReturnTo = loopReturnPoint - (comaNo + 1);
				if (loopReturnTo < 0)
				{
					loopReturnTo = 0;
				}
			}
		}
		wrestlerAnmData.loopReturnTo = loopReturnTo;
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Marks the loop point with "L". DataUpdateLPP stores it as a 1-based frame position.
	/// </summary>
	public void SetLPP(bool loop, bool valid = true)
	{
		if (loop)
		{
			lppText.text = "L";
		}
		else
		{
			lppText.text = "-";
		}
		if (valid)
		{
			lppText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			lppText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetLPP()
	{
		return lppText.text == "L";
	}

	/// <summary>
	/// Moving the loop point keeps the start frame fixed by shrinking loopReturnTo by the distance
	/// moved. For example, with returnTo 6, old point 10 and new point at frame 5, the new point is
	/// 6 and returnTo becomes 6 - (10 - 6) = 2. loopReturnTo is adjusted only when it is already
	/// above 0. Whenever the mark is cleared, the point becomes 0.
	/// </summary>
	public void DataUpdateLPP()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int loopReturnTo = wrestlerAnmData.loopReturnTo;
		int newLoopReturnPoint = 0;
		if (GetLPP())
		{
			loopReturnTo = wrestlerAnmData.loopReturnTo;
			int loopReturnPoint = wrestlerAnmData.loopReturnPoint;
			int comaNo = GetComaNo();
			// Row index to 1-based frame position, matching DataUpdateLPL's comaNo + 1, so the
			// loop point at row 9 is stored as 10.
			newLoopReturnPoint = comaNo + 1;
			if (loopReturnTo > 0)
			{
				loopReturnTo -= loopReturnPoint - newLoopReturnPoint;
			}
			if (loopReturnTo < 0)
			{
				loopReturnTo = 0;
			}
		}
		wrestlerAnmData.loopReturnTo = loopReturnTo;
		wrestlerAnmData.loopReturnPoint = newLoopReturnPoint;
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "F" for the fall mark. The F click case pairs it with the list's loop clearing and
	/// fall-loop calls.
	/// </summary>
	public void SetF(bool fall, bool valid = true)
	{
		if (fall)
		{
			fText.text = "F";
		}
		else
		{
			fText.text = "-";
		}
		if (valid)
		{
			fText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			fText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetF()
	{
		return fText.text == "F";
	}

	/// <summary>
	/// Shows "S" when SeverLinkAnm is to be set. DataUpdateS copies the mark into the flags.
	/// </summary>
	public void SetS(bool severLinkAnm, bool valid = true)
	{
		if (severLinkAnm)
		{
			sText.text = "S";
		}
		else
		{
			sText.text = "-";
		}
		if (valid)
		{
			sText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			sText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetS()
	{
		return sText.text == "S";
	}

	/// <summary>
	/// Sets or clears the SeverLinkAnm bit from the displayed "S".
	/// </summary>
	public void DataUpdateS()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetS())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.SeverLinkAnm;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.SeverLinkAnm;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "D". DataUpdateD maps the displayed "D" to the AttackCheck bit.
	/// </summary>
	public void SetD(bool damage, bool valid = true)
	{
		if (damage)
		{
			dText.text = "D";
		}
		else
		{
			dText.text = "-";
		}
		if (valid)
		{
			dText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			dText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetD()
	{
		return dText.text == "D";
	}

	public void DataUpdateD()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetD())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.AttackCheck;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.AttackCheck;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "B". DataUpdateB maps it to the SuicideCheck bit.
	/// </summary>
	public void SetB(bool damage, bool valid = true)
	{
		if (damage)
		{
			bText.text = "B";
		}
		else
		{
			bText.text = "-";
		}
		if (valid)
		{
			bText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			bText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetB()
	{
		return bText.text == "B";
	}

	public void DataUpdateB()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetB())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.SuicideCheck;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.SuicideCheck;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Three-way mode: 1 shows "O", 2 shows "I", and 0 or any other value shows "-". GetRing maps
	/// these back to 1, 2 and 0.
	/// </summary>
	public void SetRing(int sw, bool valid = true)
	{
		if (sw == 1)
		{
			ringText.text = "O";
		}
		else if (sw == 2)
		{
			ringText.text = "I";
		}
		else
		{
			ringText.text = "-";
		}
		if (valid)
		{
			ringText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			ringText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetRing()
	{
		int result = 0;
		switch (ringText.text)
		{
		case "-":
			result = 0;
			break;
		case "O":
			result = 1;
			break;
		case "I":
			result = 2;
			break;
		}
		return result;
	}

	/// <summary>
	/// Clears both ring-mode bits before setting at most one, so a frame never carries
	/// FormDispMode_OutOfRing and FormDispMode_InRing together. Mode 0 leaves both clear.
	/// </summary>
	public void DataUpdateRing()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.flags &= ~FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
		formDispInfo.flags &= ~FormDispInfo.FormDispFlags.FormDispMode_InRing;
		switch (GetRing())
		{
		case 1:
			formDispInfo.flags |= FormDispInfo.FormDispFlags.FormDispMode_OutOfRing;
			break;
		case 2:
			formDispInfo.flags |= FormDispInfo.FormDispFlags.FormDispMode_InRing;
			break;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows ring vibration 0 as "-" and 1 to 3 as digits. GetQ reads the same characters back.
	/// </summary>
	public void SetQ(int quake, bool valid = true)
	{
		switch (quake)
		{
		case 0:
			qText.text = "-";
			break;
		case 1:
			qText.text = "1";
			break;
		case 2:
			qText.text = "2";
			break;
		case 3:
			qText.text = "3";
			break;
		}
		if (valid)
		{
			qText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			qText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetQ()
	{
		int result = 0;
		switch (qText.text)
		{
		case "-":
			result = 0;
			break;
		case "1":
			result = 1;
			break;
		case "2":
			result = 2;
			break;
		case "3":
			result = 3;
			break;
		}
		return result;
	}

	/// <summary>
	/// Stores the displayed level in the frame's ringVibration.
	/// </summary>
	public void DataUpdateQ()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.ringVibration = GetQ();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "X". DataUpdateX maps it to the IndependentPriGroup bit.
	/// </summary>
	public void SetX(bool ex, bool valid = true)
	{
		if (ex)
		{
			xText.text = "X";
		}
		else
		{
			xText.text = "-";
		}
		if (valid)
		{
			xText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			xText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetX()
	{
		return xText.text == "X";
	}

	public void DataUpdateX()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetX())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.IndependentPriGroup;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.IndependentPriGroup;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "A". DataUpdateA maps it to the StrikingAtkCheck bit.
	/// </summary>
	public void SetA(bool attack, bool valid = true)
	{
		if (attack)
		{
			aText.text = "A";
		}
		else
		{
			aText.text = "-";
		}
		if (valid)
		{
			aText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			aText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetA()
	{
		return aText.text == "A";
	}

	public void DataUpdateA()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetA())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.StrikingAtkCheck;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.StrikingAtkCheck;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "Y". DataUpdateY maps it to the DamageCkeck bit.
	/// </summary>
	public void SetY(bool damage, bool valid = true)
	{
		if (damage)
		{
			yText.text = "Y";
		}
		else
		{
			yText.text = "-";
		}
		if (valid)
		{
			yText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			yText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetY()
	{
		return yText.text == "Y";
	}

	public void DataUpdateY()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetY())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.DamageCkeck;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.DamageCkeck;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "T". DataUpdateT maps it to the TackleCheck bit.
	/// </summary>
	public void SetT(bool tackle, bool valid = true)
	{
		if (tackle)
		{
			tText.text = "T";
		}
		else
		{
			tText.text = "-";
		}
		if (valid)
		{
			tText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			tText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetT()
	{
		return tText.text == "T";
	}

	public void DataUpdateT()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetT())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.TackleCheck;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.TackleCheck;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "K". DataUpdateK maps it to the Cheers bit.
	/// </summary>
	public void SetK(bool cheers, bool valid = true)
	{
		if (cheers)
		{
			kText.text = "K";
		}
		else
		{
			kText.text = "-";
		}
		if (valid)
		{
			kText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			kText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public bool GetK()
	{
		return kText.text == "K";
	}

	public void DataUpdateK()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		if (GetK())
		{
			formDispInfo.flags |= FormDispInfo.FormDispFlags.Cheers;
		}
		else
		{
			formDispInfo.flags &= ~FormDispInfo.FormDispFlags.Cheers;
		}
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Two-way direction: 0 shows "U" and every other value shows "D". GetU reads "U" as 0 and "D"
	/// as 1, so 1 survives the round trip, while 2 would come back as 1.
	/// </summary>
	public void SetU(int dirUD, bool valid = true)
	{
		if (dirUD == 0)
		{
			uText.text = "U";
		}
		else
		{
			uText.text = "D";
		}
		if (valid)
		{
			uText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			uText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetU()
	{
		int result = 0;
		switch (uText.text)
		{
		case "U":
			result = 0;
			break;
		case "D":
			result = 1;
			break;
		}
		return result;
	}

	/// <summary>
	/// Stores the displayed direction in the frame's dir_UD.
	/// </summary>
	public void DataUpdateU()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.dir_UD = GetU();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Same scheme as SetU, with "L" for 0 and "R" for anything else. DataUpdateL stores it in
	/// dir_LR.
	/// </summary>
	public void SetL(int dirLR, bool valid = true)
	{
		if (dirLR == 0)
		{
			lText.text = "L";
		}
		else
		{
			lText.text = "R";
		}
		if (valid)
		{
			lText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			lText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	public int GetL()
	{
		int result = 0;
		switch (lText.text)
		{
		case "L":
			result = 0;
			break;
		case "R":
			result = 1;
			break;
		}
		return result;
	}

	public void DataUpdateL()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.dir_LR = GetL();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows altitude 0 as "-" and 1 to 7 as the digit. GetH reverses the mapping, and DataUpdateH
	/// stores the value in altitude.
	/// </summary>
	public void SetH(int height, bool valid = true)
	{
		switch (height)
		{
		case 0:
			hText.text = "-";
			break;
		case 1:
			hText.text = "1";
			break;
		case 2:
			hText.text = "2";
			break;
		case 3:
			hText.text = "3";
			break;
		case 4:
			hText.text = "4";
			break;
		case 5:
			hText.text = "5";
			break;
		case 6:
			hText.text = "6";
			break;
		case 7:
			hText.text = "7";
			break;
		}
		if (valid)
		{
			hText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			hText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Unmatched text reads as 0.
	/// </summary>
	public int GetH()
	{
		int result = 0;
		switch (hText.text)
		{
		case "-":
			result = 0;
			break;
		case "1":
			result = 1;
			break;
		case "2":
			result = 2;
			break;
		case "3":
			result = 3;
			break;
		case "4":
			result = 4;
			break;
		case "5":
			result = 5;
			break;
		case "6":
			result = 6;
			break;
		case "7":
			result = 7;
			break;
		}
		return result;
	}

	public void DataUpdateH()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.altitude = GetH();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Shows "W" when set and "-" otherwise.
	/// </summary>
	public void SetW(bool whats, bool valid = true)
	{
		if (whats)
		{
			wText.text = "W";
		}
		else
		{
			wText.text = "-";
		}
		if (valid)
		{
			wText.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			wText.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// Shows a sound number as two digits plus its name, e.g. 23 gives "2", "3" and SEText[23].
	/// NoUse shows "-" in both cells and an empty label instead. In that case the digits computed
	/// first are not used.
	/// </summary>
	public void SetSE(MatchSEEnum se, bool valid = true)
	{
		string tensDigit = ((int)se / 10).ToString("0");
		string onesDigit = ((int)se % 10).ToString("0");
		Text seLabel = seText.GetComponent<Text>();
		if (se == MatchSEEnum.NoUse)
		{
			se10Text.text = "-";
			se1Text.text = "-";
			seLabel.text = string.Empty;
		}
		else
		{
			se10Text.text = tensDigit;
			se1Text.text = onesDigit;
			seLabel.text = Wmt_AnimListConst.SEText[(int)se];
		}
		if (valid)
		{
			se10Text.color = Wmt_AnimListConst.ValidColor;
			se1Text.color = Wmt_AnimListConst.ValidColor;
		}
		else
		{
			se10Text.color = Wmt_AnimListConst.InvalidColor;
			se1Text.color = Wmt_AnimListConst.InvalidColor;
		}
	}

	/// <summary>
	/// A dash in either cell reads as 0; otherwise the two digits combine, so "2" and "3" give 23.
	/// </summary>
	public MatchSEEnum GetSE()
	{
		int se = 0;
		if (se10Text.text != "-" && se1Text.text != "-")
		{
			se = int.Parse(se10Text.text) * 10 + int.Parse(se1Text.text);
		}
		return (MatchSEEnum)se;
	}

	/// <summary>
	/// Stores the displayed sound in the frame's seID.
	/// </summary>
	public void DataUpdateSE()
	{
		SkillData wazaData = dataAccessor.GetWazaData();
		int selectAnimNo = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		WrestlerAnmData wrestlerAnmData = wazaData.anmData[selectAnimNo];
		int comaNo = GetComaNo();
		FormDispInfo formDispInfo = wrestlerAnmData.formDispList[comaNo];
		formDispInfo.seID = GetSE();
		dataAccessor.SetWazaData(wazaData);
	}

	/// <summary>
	/// Resets every field to its neutral value in the invalid color and deselects the row. That
	/// means zeros with "+" signs, "-" marks, "U", "L", area[0] and no sound. The frame index cells
	/// are left as they are, and no DataUpdate method runs, so the stored animation data does not
	/// change.
	/// </summary>
	public void InitializeInfo()
	{
		SetSelect(false);
		SetTM(0, false);
		SetCX(0, false);
		SetCY(0, false);
		SetRX(0, false);
		SetRY(0, false);
		SetFX(0, false);
		SetDX(0, false);
		SetFZ(0, false);
		SetCZ(0, false);
		SetFORM(0, false);
		SetHVH(false, false);
		SetHVV(false, false);
		SetP(0, false);
		SetR(SpecialPriProcessEnum.None, false);
		SetLPL(false, false);
		SetLPP(false, false);
		SetF(false, false);
		SetS(false, false);
		SetD(false, false);
		SetB(false, false);
		SetRing(0, false);
		SetQ(0, false);
		SetX(false, false);
		SetA(false, false);
		SetY(false, false);
		SetT(false, false);
		SetK(false, false);
		SetU(0, false);
		SetL(0, false);
		SetH(0, false);
		SetW(false, false);
		SetSE(MatchSEEnum.NoUse, false);
	}

	/// <summary>
	/// Unity mouse callback for the row. When the press lands inside the list background, it makes
	/// this row the only selection, refreshes the previews and starts a list drag from the row.
	/// Nothing happens while the list's context menu is open.
	/// </summary>
	private void OnMouseDown()
	{
		if (Wmt_AnimList.inst.IsContextMenuActive())
		{
			return;
		}

		// Screen to world to viewport gives the pointer as 0 to 1 fractions of the main camera's
		// view.
		Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 viewportPos = Camera.main.WorldToViewportPoint(position);
		RectTransform bgRect = bgObject.GetComponent<RectTransform>();
		RectTransform canvasRect = canvas.GetComponent<RectTransform>();
		// Viewport to canvas units, with the origin at the canvas centre: on a 1920 by 1080
		// canvas, viewport (0.75, 0.5) becomes (480, 0).
		Vector2 pointerPos = new Vector2(viewportPos.x * canvasRect.sizeDelta.x - canvasRect.sizeDelta.x * 0.5f, viewportPos.y * canvasRect.sizeDelta.y - canvasRect.sizeDelta.y * 0.5f);
		// Background bounds from its anchored position plus and minus half its size, treating that
		// position as the centre. Position (400, 0) with size (600, 800) gives (100, -400) to
		// (700, 400), so the pointer above lies inside.
		Vector2 bgMin = new Vector2(bgRect.anchoredPosition.x - bgRect.sizeDelta.x * 0.5f, bgRect.anchoredPosition.y - bgRect.sizeDelta.y * 0.5f);
		Vector2 bgMax = new Vector2(bgRect.anchoredPosition.x + bgRect.sizeDelta.x * 0.5f, bgRect.anchoredPosition.y + bgRect.sizeDelta.y * 0.5f);
		if (pointerPos.x >= bgMin.x && pointerPos.x <= bgMax.x && pointerPos.y >= bgMin.y && pointerPos.y <= bgMax.y)
		{
			Wmt_AnimListContext context = Wmt_AnimList.Context;
			int comaNo = GetComaNo();
			// The list's selection range collapses to this single row.
			context.selectMin = comaNo;
			context.selectMax = comaNo;
			// Only a row that was not already selected asks for the next pointer-down to be
			// handled as a select click.
			if (!IsSelected())
			{
				mReqSelected = true;
			}
			// Clears every row's selection before the previews are refreshed from this row and the
			// drag starts.
			Wmt_AnimList.inst.SelectClearAllAnimListData();
			SetupForm();
			Wmt_AnimList.inst.OnItemBeginDrag(this);
		}
	}

	/// <summary>
	/// Ends a list drag started by OnMouseDown or OnBeginDrag. Without a drag in progress, the
	/// release does nothing.
	/// </summary>
	private void OnMouseUp()
	{
		if (Wmt_AnimList.inst.Drag)
		{
			Wmt_AnimList.inst.OnItemEndDrag();
		}
	}

	/// <summary>
	/// Refreshes the four preview slots, the parts list and the form number display from this row.
	/// Each slot i shows this frame of the animation set in bank slot i. Afterwards the parts list
	/// and form number get GetFORM's value, and the attack range preview is cleared.
	/// </summary>
	public void SetupForm()
	{
		// The SkillData is fetched again for each slot, so each slot sees whatever dataAccessor
		// returns at that moment.
		for (int i = 0; i < 4; i++)
		{
			SkillData wazaData = dataAccessor.GetWazaData();
			bool formSet = false;
			int animNo = Wmt_AnimBankSetting.context.bank.no[i];
			// Both bounds checks guard the array lookups. With anmNum 5, bank number 7 clears the
			// slot, and an animation with formNum 3 clears it for rows 3 and above.
			if (animNo < wazaData.anmNum)
			{
				WrestlerAnmData wrestlerAnmData = wazaData.anmData[animNo];
				int comaNo = GetComaNo();
				if (comaNo < wrestlerAnmData.formNum)
				{
					Wmt_Preview.inst.SetForm(i, wrestlerAnmData, animNo, comaNo);
					formSet = true;
				}
			}
			// A slot with no matching frame is cleared with null instead of keeping its previous
			// form.
			if (!formSet)
			{
				Wmt_Preview.inst.SetForm(i, null, 0, 0);
			}
		}
		// The form number comes from the cells, not from the stored frame, so it reflects a change
		// just made even where no DataUpdate call followed.
		int form = GetFORM();
		Wmt_PartsList.inst.SetForm(form);
		Wmt_Preview.inst.SetAtkRng(null);
		Wmt_FormNumber.Instance.SetNumber(form);
	}

	/// <summary>
	/// Handles a click on a cell or on the highlight. Left steps the clicked field by +1, right by
	/// -1 and other buttons by 0, which re-applies the current value for numeric fields. Yes/no
	/// toggles flip whatever the button. Numeric fields clamp at their limits, while choice fields
	/// and form digits wrap around.
	/// </summary>
	private void OnPointerDown(BaseEventData eventData)
	{
		PointerEventData pointerEventData = eventData as PointerEventData;
		PointerEventData.InputButton button = pointerEventData.button;
		// A pending select request, or a right-click on an unselected row, only selects the row
		// and stops, so neither changes a field.
		if (mReqSelected || (!IsSelected() && button == PointerEventData.InputButton.Right))
		{
			SetSelect();
			mReqSelected = false;
			return;
		}
		// The hit object is a cell's Text. Its parent's name, such as "CX10", identifies the field
		// for the switch below.
		GameObject gameObject = pointerEventData.pointerCurrentRaycast.gameObject;
		string name = gameObject.transform.parent.name;
		// A right-click on this row's index cells opens the context menu when the list has a
		// selection. Those cells' parent is named after the index as two digits, so row 7 is "07".
		// Any other click closes the menu.
		if (name == GetComaNo().ToString("00") && Wmt_AnimList.inst.IsSelectedListData() && button == PointerEventData.InputButton.Right)
		{
			Wmt_AnimList.inst.OnContextMenuActive(true);
			return;
		}
		Wmt_AnimList.inst.OnContextMenuActive(false);
		int step = 0;
		if (button == PointerEventData.InputButton.Left)
		{
			step = 1;
		}
		else if (button == PointerEventData.InputButton.Right)
		{
			step = -1;
		}
		switch (name)
		{
		case "TM10":
		case "TM1":
		{
			// Steps one digit and rebuilds the value: with "2" and "5", a left click on TM10 gives
			// 35 and a right click on TM1 gives 24. A ones step from 9 carries, since 2*10 + 10 =
			// 30.
			int tm = GetTM();
			if (name == "TM10")
			{
				int tens = int.Parse(tm10Text.text) + step;
				tm = tens * 10 + int.Parse(tm1Text.text);
			}
			else
			{
				int ones = int.Parse(tm1Text.text) + step;
				tm = int.Parse(tm10Text.text) * 10 + ones;
			}
			// Clamp rather than wrap, so a right click at TMMin stays at TMMin.
			if (tm < Wmt_AnimListConst.TMMin)
			{
				tm = Wmt_AnimListConst.TMMin;
			}
			if (tm > Wmt_AnimListConst.TMMax)
			{
				tm = Wmt_AnimListConst.TMMax;
			}
			SetTM(tm);
			DataUpdateTM();
			break;
		}
		case "CX100":
		case "CX10":
		case "CX1":
		{
			// Each digit cell adds its own place value to the signed total. At 50, a right click
			// on CX100 gives -50, shown with a "-" sign, before clamping to CXMin and CXMax.
			int cx = GetCX();
			if (name == "CX100")
			{
				cx += step * 100;
			}
			else if (name == "CX10")
			{
				cx += step * 10;
			}
			else
			{
				cx += step;
			}
			if (cx < Wmt_AnimListConst.CXMin)
			{
				cx = Wmt_AnimListConst.CXMin;
			}
			if (cx > Wmt_AnimListConst.CXMax)
			{
				cx = Wmt_AnimListConst.CXMax;
			}
			// Display first, then the stored centre, then the previews: DataUpdateCXCY reads the
			// cells, and SetupForm reads the stored data.
			SetCX(cx);
			DataUpdateCXCY();
			SetupForm();
			break;
		}
		case "RX10":
		case "RX1":
		{
			// Steps the two-digit value by 10 or 1 and clamps it to RXMin and RXMax. The new value
			// is shown through SetRX.
			int rx = GetRX();
			if (name == "RX10")
			{
				rx += step * 10;
			}
			else
			{
				rx += step;
			}
			if (rx < Wmt_AnimListConst.RXMin)
			{
				rx = Wmt_AnimListConst.RXMin;
			}
			if (rx > Wmt_AnimListConst.RXMax)
			{
				rx = Wmt_AnimListConst.RXMax;
			}
			SetRX(rx);
			break;
		}
		case "CY100":
		case "CY10":
		case "CY1":
		{
			// Same stepping and clamping as CX. The value is stored together with CX through
			// DataUpdateCXCY.
			int cy = GetCY();
			if (name == "CY100")
			{
				cy += step * 100;
			}
			else if (name == "CY10")
			{
				cy += step * 10;
			}
			else
			{
				cy += step;
			}
			if (cy < Wmt_AnimListConst.CYMin)
			{
				cy = Wmt_AnimListConst.CYMin;
			}
			if (cy > Wmt_AnimListConst.CYMax)
			{
				cy = Wmt_AnimListConst.CYMax;
			}
			SetCY(cy);
			DataUpdateCXCY();
			SetupForm();
			break;
		}
		case "RY10":
		case "RY1":
		{
			// Same as RX for its own cells, clamped to RYMin and RYMax.
			int ry = GetRY();
			if (name == "RY10")
			{
				ry += step * 10;
			}
			else
			{
				ry += step;
			}
			if (ry < Wmt_AnimListConst.RYMin)
			{
				ry = Wmt_AnimListConst.RYMin;
			}
			if (ry > Wmt_AnimListConst.RYMax)
			{
				ry = Wmt_AnimListConst.RYMax;
			}
			SetRY(ry);
			break;
		}
		case "FX100":
		case "FX10":
		case "FX1":
		{
			// Same as CX, stored with FZ as formOfsPos before the previews refresh.
			int fx = GetFX();
			if (name == "FX100")
			{
				fx += step * 100;
			}
			else if (name == "FX10")
			{
				fx += step * 10;
			}
			else
			{
				fx += step;
			}
			if (fx < Wmt_AnimListConst.FXMin)
			{
				fx = Wmt_AnimListConst.FXMin;
			}
			if (fx > Wmt_AnimListConst.FXMax)
			{
				fx = Wmt_AnimListConst.FXMax;
			}
			SetFX(fx);
			DataUpdateFXFZ();
			SetupForm();
			break;
		}
		case "DX100":
		case "DX10":
		case "DX1":
		{
			// Same three-place stepping, clamped to DXMin and DXMax and shown through SetDX.
			int dx = GetDX();
			if (name == "DX100")
			{
				dx += step * 100;
			}
			else if (name == "DX10")
			{
				dx += step * 10;
			}
			else
			{
				dx += step;
			}
			if (dx < Wmt_AnimListConst.DXMin)
			{
				dx = Wmt_AnimListConst.DXMin;
			}
			if (dx > Wmt_AnimListConst.DXMax)
			{
				dx = Wmt_AnimListConst.DXMax;
			}
			SetDX(dx);
			break;
		}
		case "FZ100":
		case "FZ10":
		case "FZ1":
		{
			// Same as FX, for the second component of formOfsPos.
			int fz = GetFZ();
			if (name == "FZ100")
			{
				fz += step * 100;
			}
			else if (name == "FZ10")
			{
				fz += step * 10;
			}
			else
			{
				fz += step;
			}
			if (fz < Wmt_AnimListConst.FZMin)
			{
				fz = Wmt_AnimListConst.FZMin;
			}
			if (fz > Wmt_AnimListConst.FZMax)
			{
				fz = Wmt_AnimListConst.FZMax;
			}
			SetFZ(fz);
			DataUpdateFXFZ();
			SetupForm();
			break;
		}
		case "CZ100":
		case "CZ10":
		case "CZ1":
		{
			// Same stepping, clamped to CZMin and CZMax and shown through SetCZ.
			int cz = GetCZ();
			if (name == "CZ100")
			{
				cz += step * 100;
			}
			else if (name == "CZ10")
			{
				cz += step * 10;
			}
			else
			{
				cz += step;
			}
			if (cz < Wmt_AnimListConst.CZMin)
			{
				cz = Wmt_AnimListConst.CZMin;
			}
			if (cz > Wmt_AnimListConst.CZMax)
			{
				cz = Wmt_AnimListConst.CZMax;
			}
			SetCZ(cz);
			break;
		}
		case "FORM100000":
		{
			// Cycles the area label. The current label is found among area[0] to area[workareanum]
			// (index 0 if absent), stepped and wrapped. With workareanum 3, a left click at 3
			// gives 0 and a right click at 0 gives 3.
			Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
			int workareanum = context.menu.workareanum;
			int areaIndex = 0;
			for (int n = 0; n <= workareanum; n++)
			{
				if (form100000Text.text == Wmt_AnimListConst.area[n])
				{
					areaIndex = n;
					break;
				}
			}
			areaIndex += step;
			if (areaIndex > workareanum)
			{
				areaIndex = 0;
			}
			if (areaIndex < 0)
			{
				areaIndex = workareanum;
			}
			// Only the label changes here. DataUpdateFORM rebuilds the full number from all six
			// cells.
			form100000Text.text = Wmt_AnimListConst.area[areaIndex];
			DataUpdateFORM();
			SetupForm();
			break;
		}
		case "FORM10000":
		{
			// Each form digit wraps between 0 and that digit's limit, taken from FORMMax. For a
			// limit of 5, left at 5 gives 0 and right at 0 gives 5. Digits wrap independently,
			// without carrying into the next place.
			int digit = int.Parse(form10000Text.text) + step;
			int digitMax = Wmt_AnimListConst.FORMMax / 10000;
			if (digit < 0)
			{
				digit = digitMax;
			}
			if (digit > digitMax)
			{
				digit = 0;
			}
			form10000Text.text = digit.ToString();
			DataUpdateFORM();
			SetupForm();
			break;
		}
		case "FORM1000":
		{
			int digit = int.Parse(form1000Text.text) + step;
			int digitMax = Wmt_AnimListConst.FORMMax % 10000 / 1000;
			if (digit < 0)
			{
				digit = digitMax;
			}
			if (digit > digitMax)
			{
				digit = 0;
			}
			form1000Text.text = digit.ToString();
			DataUpdateFORM();
			SetupForm();
			break;
		}
		case "FORM100":
		{
			int digit = int.Parse(form100Text.text) + step;
			int digitMax = Wmt_AnimListConst.FORMMax % 10000 % 1000 / 100;
			if (digit < 0)
			{
				digit = digitMax;
			}
			if (digit > digitMax)
			{
				digit = 0;
			}
			form100Text.text = digit.ToString();
			DataUpdateFORM();
			SetupForm();
			break;
		}
		case "FORM10":
		{
			int digit = int.Parse(form10Text.text) + step;
			int digitMax = Wmt_AnimListConst.FORMMax % 10000 % 1000 % 100 / 10;
			if (digit < 0)
			{
				digit = digitMax;
			}
			if (digit > digitMax)
			{
				digit = 0;
			}
			form10Text.text = digit.ToString();
			DataUpdateFORM();
			SetupForm();
			break;
		}
		case "FORM1":
		{
			int digit = int.Parse(form1Text.text) + step;
			int digitMax = Wmt_AnimListConst.FORMMax % 10000 % 1000 % 100 % 10;
			if (digit < 0)
			{
				digit = digitMax;
			}
			if (digit > digitMax)
			{
				digit = 0;
			}
			form1Text.text = digit.ToString();
			DataUpdateFORM();
			SetupForm();
			break;
		}
		case "FORMCheck":
			break;
		case "HVH":
		{
			// Toggles whatever the button, since step is not used by yes/no fields; then stores
			// the flag and refreshes the previews.
			bool flipH = !GetHVH();
			SetHVH(flipH);
			DataUpdateHVH();
			SetupForm();
			break;
		}
		case "HVV":
		{
			bool flipV = !GetHVV();
			SetHVV(flipV);
			DataUpdateHVV();
			SetupForm();
			break;
		}
		case "P":
		{
			// Steps the priority and wraps between PMin and PMax, so stepping past either end
			// lands on the other.
			int pri = GetP() + step;
			if (pri < Wmt_AnimListConst.PMin)
			{
				pri = Wmt_AnimListConst.PMax;
			}
			if (pri > Wmt_AnimListConst.PMax)
			{
				pri = Wmt_AnimListConst.PMin;
			}
			SetP(pri);
			DataUpdateP();
			SetupForm();
			break;
		}
		case "R":
		{
			// Steps the enum's integer value and wraps it between RMin and RMax before casting it
			// back for SetR.
			int ringPri = (int)GetRingPri() + step;
			if (ringPri < Wmt_AnimListConst.RMin)
			{
				ringPri = Wmt_AnimListConst.RMax;
			}
			if (ringPri > Wmt_AnimListConst.RMax)
			{
				ringPri = Wmt_AnimListConst.RMin;
			}
			SetR((SpecialPriProcessEnum)ringPri);
			DataUpdateR();
			SetupForm();
			break;
		}
		case "LPL":
		{
			// Turning the start mark on first passes this row's index to the list through
			// SetLoopStartPointAnimListData. This row then shows "S", and DataUpdateLPL stores the
			// distance to the loop point.
			bool start = !GetLPL();
			if (start)
			{
				int comaNo = GetComaNo();
				Wmt_AnimList.inst.SetLoopStartPointAnimListData(comaNo);
			}
			SetLPL(start);
			DataUpdateLPL();
			SetupForm();
			break;
		}
		case "LPP":
		{
			// Turning the loop point on passes this row's index to the list before this row shows
			// "L". DataUpdateLPP then moves the stored point and adjusts the distance.
			bool loop = !GetLPP();
			if (loop)
			{
				int comaNo = GetComaNo();
				Wmt_AnimList.inst.SetLoopPointAnimListData(comaNo);
			}
			SetLPP(loop);
			DataUpdateLPP();
			SetupForm();
			break;
		}
		case "F":
		{
			// Clears the loop marks on all rows through the list, then shows the new fall state.
			// When the mark turns on, the row before this one gets the fall loop, so row 0 gets
			// none.
			bool fall = !GetF();
			Wmt_AnimList.inst.LoopClearAllAnimListData();
			SetF(fall);
			if (fall)
			{
				int comaNo = GetComaNo();
				if (comaNo > 0)
				{
					Wmt_AnimList.inst.SetFallLoopAnimListData(comaNo - 1);
				}
			}
			SetupForm();
			break;
		}
		case "S":
		{
			// Toggles, stores SeverLinkAnm and refreshes the previews. D, B, X, A, Y, T and K
			// below follow the same toggle, store and refresh steps with their own bits.
			bool sev = !GetS();
			SetS(sev);
			DataUpdateS();
			SetupForm();
			break;
		}
		case "D":
		{
			bool dam = !GetD();
			SetD(dam);
			DataUpdateD();
			SetupForm();
			break;
		}
		case "B":
		{
			bool dmg = !GetB();
			SetB(dmg);
			DataUpdateB();
			SetupForm();
			break;
		}
		case "Ring":
		{
			// Steps and wraps between RingMin and RingMax. DataUpdateRing then sets the matching
			// mode bit.
			int ringMode = GetRing() + step;
			if (ringMode < Wmt_AnimListConst.RingMin)
			{
				ringMode = Wmt_AnimListConst.RingMax;
			}
			if (ringMode > Wmt_AnimListConst.RingMax)
			{
				ringMode = Wmt_AnimListConst.RingMin;
			}
			SetRing(ringMode);
			DataUpdateRing();
			SetupForm();
			break;
		}
		case "Q":
		{
			// Steps and wraps between QMin and QMax, then stores the level.
			int quake = GetQ() + step;
			if (quake < Wmt_AnimListConst.QMin)
			{
				quake = Wmt_AnimListConst.QMax;
			}
			if (quake > Wmt_AnimListConst.QMax)
			{
				quake = Wmt_AnimListConst.QMin;
			}
			SetQ(quake);
			DataUpdateQ();
			SetupForm();
			break;
		}
		case "X":
		{
			bool ex = !GetX();
			SetX(ex);
			DataUpdateX();
			SetupForm();
			break;
		}
		case "A":
		{
			bool atk = !GetA();
			SetA(atk);
			DataUpdateA();
			SetupForm();
			break;
		}
		case "Y":
		{
			bool damage = !GetY();
			SetY(damage);
			DataUpdateY();
			SetupForm();
			break;
		}
		case "T":
		{
			bool tac = !GetT();
			SetT(tac);
			DataUpdateT();
			SetupForm();
			break;
		}
		case "K":
		{
			bool che = !GetK();
			SetK(che);
			DataUpdateK();
			SetupForm();
			break;
		}
		case "U":
		{
			// Steps and wraps between UMin and UMax. L below does the same with LMin and LMax.
			int dirUD = GetU() + step;
			if (dirUD < Wmt_AnimListConst.UMin)
			{
				dirUD = Wmt_AnimListConst.UMax;
			}
			if (dirUD > Wmt_AnimListConst.UMax)
			{
				dirUD = Wmt_AnimListConst.UMin;
			}
			SetU(dirUD);
			DataUpdateU();
			SetupForm();
			break;
		}
		case "L":
		{
			int dirLR = GetL() + step;
			if (dirLR < Wmt_AnimListConst.LMin)
			{
				dirLR = Wmt_AnimListConst.LMax;
			}
			if (dirLR > Wmt_AnimListConst.LMax)
			{
				dirLR = Wmt_AnimListConst.LMin;
			}
			SetL(dirLR);
			DataUpdateL();
			SetupForm();
			break;
		}
		case "H":
		{
			// Steps and wraps between HMin and HMax, then stores the altitude.
			int height = GetH() + step;
			if (height < Wmt_AnimListConst.HMin)
			{
				height = Wmt_AnimListConst.HMax;
			}
			if (height > Wmt_AnimListConst.HMax)
			{
				height = Wmt_AnimListConst.HMin;
			}
			SetH(height);
			DataUpdateH();
			SetupForm();
			break;
		}
		case "W":
			break;
		case "SE10":
		case "SE1":
		{
			// Steps by 10 on the tens cell and by 1 on the ones cell, reading a dash as 0, and
			// clamps to SEMin and SEMax. With 23 shown, a left click on SE10 gives 33. The value
			// is stored without a preview refresh.
			int se = (int)GetSE();
			if (name == "SE10")
			{
				se += step * 10;
			}
			else
			{
				se += step;
			}
			if (se < Wmt_AnimListConst.SEMin)
			{
				se = Wmt_AnimListConst.SEMin;
			}
			if (se > Wmt_AnimListConst.SEMax)
			{
				se = Wmt_AnimListConst.SEMax;
			}
			SetSE((MatchSEEnum)se);
			DataUpdateSE();
			break;
		}
		}
	}

	/// <summary>
	/// While a list drag is running, passes this row to the list as the one the pointer entered.
	/// Otherwise hovering does nothing.
	/// </summary>
	private void OnPointerEnter(BaseEventData eventData)
	{
		if (Wmt_AnimList.inst.Drag)
		{
			Wmt_AnimList.inst.OnItemDrag(this);
		}
	}

	/// <summary>
	/// While a list drag is running, tells the list the pointer left this row.
	/// </summary>
	private void OnPointerExit(BaseEventData eventData)
	{
		if (Wmt_AnimList.inst.Drag)
		{
			Wmt_AnimList.inst.OnItemPointerExit(this);
		}
	}

	/// <summary>
	/// Only the left button starts a list drag from this row.
	/// </summary>
	private void OnBeginDrag(BaseEventData eventData)
	{
		PointerEventData pointerEventData = eventData as PointerEventData;
		if (pointerEventData.button == PointerEventData.InputButton.Left)
		{
			Wmt_AnimList.inst.OnItemBeginDrag(this);
		}
	}

	private void OnDrag(BaseEventData eventData)
	{
	}

	/// <summary>
	/// Ends the list drag only for the left button, matching OnBeginDrag.
	/// </summary>
	private void OnEndDrag(BaseEventData eventData)
	{
		PointerEventData pointerEventData = eventData as PointerEventData;
		if (pointerEventData.button == PointerEventData.InputButton.Left)
		{
			Wmt_AnimList.inst.OnItemEndDrag();
		}
	}

	private void OnMouseExit()
	{
	}
}
