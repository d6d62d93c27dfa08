/*
 * Drives one row of a parts list with eighteen cells, each a Text and a BG Image found by child
 * path, that show one FormPartsData entry. Pointer events on the cells become calls on the parent
 * Wmt_PartsList. Start must run before SetParam or any event, since it fills the cell arrays and
 * hooks the events. SetParam rewrites every cell, and the parent's mode chooses which position and
 * scale fill the Pos cells. Selected and the handlers share the row colours, but cell 0's hover
 * colour follows OnMouseEnter and OnMouseExit instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Wmt_PartsListItem : MonoBehaviour {
	/// <summary>
	/// Setting true paints the row and cells 1–17 selectedColor and leaves cell 0 alone if it is
	/// highlighted, so a row selected under the mouse keeps its hover mark; setting false resets
	/// all eighteen cells.
	/// </summary>
	public bool Selected {
		set {
			mSelected = value;

			if(mSelected) {
				mItemBGImage.color	= selectedColor;
				for(int i=1;i<18;i++) {
					mBGImage[i].color	= selectedColor;
				}
				if(mBGImage[0].color != highlightedColor) {
					mBGImage[0].color	= selectedColor;
				}
			}
			else {
				mItemBGImage.color	= normalColor;
				for(int i=0;i<18;i++) {
					mBGImage[i].color	= normalColor;
				}
			}
		}

		get {
			return mSelected;
		}

	}

	// Use this for initialization
	void Start () {
		mPartsList = GetComponentInParent<Wmt_PartsList>();
		mItemBGImage = GetComponent<Image>();
		mItemBGImage.color = normalColor;

		for(int i=0;i<18;i++) {
			// Each ItemInfo path names a container holding a Text and a BG child. If one is
			// missing, Find returns null and this line throws, so the prefab layout must match
			// ItemInfo.
			mText[i] = this.transform.Find(ItemInfo[i].objName + "/Text").GetComponent<Text>();
			mBGImage[i] = this.transform.Find(ItemInfo[i].objName + "/BG").GetComponent<Image>();

			// The hooks sit on the BG image, so the handlers' raycast hit is the BG object, and
			// its parent's and grandparent's names identify the cell.
			EventTrigger trigger = (mBGImage[i]).gameObject.AddComponent<EventTrigger>();

			EventTrigger.Entry en = new EventTrigger.Entry();
			en.eventID = EventTriggerType.PointerEnter;
			en.callback.AddListener(OnPointerEnter);
			trigger.triggers.Add(en);

			en = new EventTrigger.Entry();
			en.eventID = EventTriggerType.PointerExit;
			en.callback.AddListener(OnPointerExit);
			trigger.triggers.Add(en);

			en = new EventTrigger.Entry();
			en.eventID = EventTriggerType.PointerDown;
			en.callback.AddListener(OnPointerDown);
			trigger.triggers.Add(en);

			en = new EventTrigger.Entry();
			en.eventID	=  EventTriggerType.BeginDrag;
			en.callback.AddListener(OnBeginDrag);
			trigger.triggers.Add(en);

			en = new EventTrigger.Entry();
			en.eventID	= EventTriggerType.Drag ;
			en.callback.AddListener(OnDrag);
			trigger.triggers.Add(en);
			
			en = new EventTrigger.Entry();
			en.eventID	=  EventTriggerType.EndDrag;
			en.callback.AddListener(OnEndDrag);
			trigger.triggers.Add(en);

			mBGImage[i].color = normalColor;
		}
	}

	/// <summary>
	/// idx must be 0–19 for the row label table. A null data shows default values.
	/// </summary>
	public void SetParam( Wmt_PartsListModeEnum mode, int idx, FormPartsData data ) {
		SetSizeText( idx, data );
		SetPosText( mode, data );
		SetCharText( data );
		SetHVText( data );
		SetROLText( data );
		SetPText( data );
		SetBText( data );

		for(int i=0;i<18;i++) {
			// Text is greyed both for an empty slot and for data whose texture kind is Unknown.
			mText[i].color = data == null || data.texKind == PartsTexEnum.Unknown ? disableColor : enableColor;
		}
	}

	void SetSizeText( int idx, FormPartsData data ) {
		// Indices 0–8 show 1–9 and later ones show letters, so idx 9 shows A and idx 19 shows K.
		string[] strList = { "1","2","3","4","5","6","7","8","9","A","B","C","D","E","F","G","H","I","J","K" };

		mText[0].text = strList[idx];
	}

	void SetPosText( Wmt_PartsListModeEnum mode, FormPartsData data ) {
		switch(mode) {
			// Only the last two Pos cells are used, fixed at +0 whatever the data; cells 1–6 are
			// blanked.
			case Wmt_PartsListModeEnum.ML :
				mText[1].text = "";
				mText[2].text = "";
				mText[3].text = "";
				mText[4].text = "";
				mText[5].text = "";
				mText[6].text = "";
				if(data == null) {
					mText[7].text = "+";
					mText[8].text = "0";
				}
				else {
					mText[7].text = "+";
					mText[8].text = "0";
				}
				break;
			case Wmt_PartsListModeEnum.MPOS :
				{
					// Each axis of pos[1] is truncated to int and shown as a sign plus three
					// digits. For example, -123.7 becomes -123 and shows "-","1","2","3".
					// Magnitudes of 1000 or more put several digits in the first cell.
					Vector2 pos = data == null ? Vector2.zero : data.pos[1];
					mText[1].text = pos.x >= 0 ? "+" : "-";
					mText[2].text = (Mathf.Abs((int)(pos.x) / 100)).ToString();
					mText[3].text = (Mathf.Abs((int)(pos.x) % 100 / 10)).ToString();
					mText[4].text = (Mathf.Abs((int)(pos.x) % 100 % 10)).ToString();
					mText[5].text = pos.y >= 0 ? "+" : "-";
					mText[6].text = (Mathf.Abs((int)(pos.y) / 100)).ToString();
					mText[7].text = (Mathf.Abs((int)(pos.y) % 100 / 10)).ToString();
					mText[8].text = (Mathf.Abs((int)(pos.y) % 100 % 10)).ToString();
				}
				break;
			// L, G, F and S read pos and scale from slots 2, 3, 4 and 0. A null entry shows
			// position 0,0 and scale 1.0, which prints as +0.
			case Wmt_PartsListModeEnum.L :
				if( data == null ) {
					SetPosLGFSText( mode, Vector2.zero );
					SetLText( 1.0f );
				}
				else {
					SetPosLGFSText( mode, data.pos[2] );
					SetLText( data.scale[2] );
				}
				break;
			case Wmt_PartsListModeEnum.G :
				if( data == null ) {
					SetPosLGFSText( mode, Vector2.zero );
					SetLText( 1.0f );
				}
				else {
					SetPosLGFSText( mode, data.pos[3] );
					SetLText( data.scale[3] );
				}
				break;
			case Wmt_PartsListModeEnum.F :
				if( data == null ) {
					SetPosLGFSText( mode, Vector2.zero );
					SetLText( 1.0f );
				}
				else {
					SetPosLGFSText( mode, data.pos[4] );
					SetLText( data.scale[4] );
				}
				break;
			case Wmt_PartsListModeEnum.S :
				if( data == null ) {
					SetPosLGFSText( mode, Vector2.zero );
					SetLText( 1.0f );
				}
				else {
					SetPosLGFSText( mode, data.pos[0] );
					SetLText( data.scale[0] );
				}
				break;
			default :
				break;
		}
	}

	/// <summary>
	/// Shows two digits per axis after truncation, so 37.9 shows +,3,7 and -5 shows -,0,5.
	/// </summary>
	void SetPosLGFSText( Wmt_PartsListModeEnum mode, Vector2 pos ) {
		switch(mode) {
			case Wmt_PartsListModeEnum.L :
			case Wmt_PartsListModeEnum.G :
			case Wmt_PartsListModeEnum.F :
			case Wmt_PartsListModeEnum.S :
				mText[1].text = pos.x >= 0 ? "+" : "-";
				mText[2].text = (Mathf.Abs((int)pos.x / 10)).ToString();
				mText[3].text = (Mathf.Abs((int)pos.x % 10)).ToString();
				mText[4].text = pos.y >= 0 ? "+" : "-";
				mText[5].text = (Mathf.Abs((int)pos.y / 10)).ToString();
				mText[6].text = (Mathf.Abs((int)pos.y % 10)).ToString();
				break;
			default :
				break;
		}
	}

	void SetLText( float scale_g_v ) {
		// Shows scale as its distance from 1.0 in steps of 0.025: 1.05 shows +2, 0.9 shows -4, and
		// exactly 1.0 shows +0.
		int v = Mathf.RoundToInt( Mathf.Abs( 1.0f - scale_g_v ) / 0.025f );

		mText[7].text = scale_g_v >= 1.0f ? "+" : "-";
		mText[8].text = v.ToString();
	}

	void SetCharText( FormPartsData data ) {
		if( data == null || data.texKind == PartsTexEnum.Unknown ) {
			mText[9].text = "－－";
			mText[10].text = "－－";
			mText[10].fontSize = 17;
		}
		else {
			// Indexed directly by (int)data.texKind, which must therefore fall in 0–9 for known
			// kinds.
			string[] texKindStrList = { "かお","むね","こし","かた","うで","すね","もも","て","あし","ぶき" };
			mText[9].text = texKindStrList[(int)data.texKind];
			// The cell number is zero-padded, so 7 shows 07.
			mText[10].text = data.cellIdx.ToString("00");
			mText[10].fontSize = 17;
		}
	}

	void SetHVText( FormPartsData data ) {
		if( data == null ) {
			mText[11].text = "-";
			mText[12].text = "-";
		}
		else {
			if( ( data.flags & FormPartsData.FormPartsFlags.Flip_H ) != 0 ) {
				mText[11].text = "H";
			}
			else {
				mText[11].text = "-";
			}
			if( ( data.flags & FormPartsData.FormPartsFlags.Flip_V ) != 0 ) {
				mText[12].text = "V";
			}
			else {
				mText[12].text = "-";
			}
		}
	}

	void SetROLText( FormPartsData data ) {
		if( data == null ) {
			mText[13].text = "0";
			mText[14].text = "0";
			mText[15].text = "0";
		}
		else {
			// The angle is truncated to int and split into hundreds, tens and units, so 275.6
			// shows 2,7,5.
			mText[13].text = ( (int)( data.ang ) / 100 ).ToString();
			mText[14].text = ( (int)( data.ang ) % 100 / 10 ).ToString();
			mText[15].text = ( (int)( data.ang ) % 100 % 10 ).ToString();
		}
	}

	void SetPText( FormPartsData data ) {
		string[] priStrList = { "A","B","C","D" };

		if( data == null ) {
			mText[16].text = "A";
		}
		else {
			// data.pri must be 0–3 to index the A–D labels, and brightness below must likewise be
			// 0–3.
			mText[16].text = priStrList[data.pri];
		}
	}

	void SetBText( FormPartsData data ) {
		string[] priStrList = { "0" , "1" , "2" , "3" };

		if( data == null ) {
			mText[17].text = "0";
		}
		else {
			mText[17].text = priStrList[data.brightness];
		}
	}

	struct PartsItemInfo {
		public string objName;
	}
	/// <summary>
	/// The position in this array is the cell index used by mText and mBGImage everywhere. Pos
	/// children run right to left, so cell 1 is Pos/7 and cell 8 is Pos/0, and the handlers compare
	/// against these child names.
	/// </summary>
	private static readonly PartsItemInfo[] ItemInfo = new PartsItemInfo [] { 
		new PartsItemInfo { objName = "Size" },
		new PartsItemInfo { objName = "Pos/7" },
		new PartsItemInfo { objName = "Pos/6" },
		new PartsItemInfo { objName = "Pos/5" },
		new PartsItemInfo { objName = "Pos/4" },
		new PartsItemInfo { objName = "Pos/3" },
		new PartsItemInfo { objName = "Pos/2" },
		new PartsItemInfo { objName = "Pos/1" },
		new PartsItemInfo { objName = "Pos/0" },
		new PartsItemInfo { objName = "CHAR/Bui" },
		new PartsItemInfo { objName = "CHAR/Num" },
		new PartsItemInfo { objName = "HV/H" },
		new PartsItemInfo { objName = "HV/V" },
		new PartsItemInfo { objName = "ROL/2" },
		new PartsItemInfo { objName = "ROL/1" },
		new PartsItemInfo { objName = "ROL/0" },
		new PartsItemInfo { objName = "P" },
		new PartsItemInfo { objName = "B" },
	};

	/// <summary>
	/// Highlights only while the row is selected, and lights the whole editable group a hovered
	/// cell belongs to. In MPOS, hovering any x digit (Pos 6–4) also lights its sign cell, so cells
	/// 1–4 glow. Cells outside Pos and ROL light alone.
	/// </summary>
	void OnPointerEnter(BaseEventData eventData){
		PointerEventData pointData = eventData as PointerEventData;

		GameObject tarObj = pointData.pointerCurrentRaycast.gameObject;

		Image tarImg = tarObj.GetComponent<Image>();

		if(mSelected) {
			// The hit is a BG image, so its parent is the cell (e.g. "5") and its grandparent the
			// group (e.g. "Pos"). For cells directly under the row, such as "P", the grandparent
			// is the row itself.
			string tarObjName = tarObj.transform.parent.name;
			string tarObjParentName = tarObj.transform.parent.parent.name;
			if( tarObjParentName == "Pos" ) {
				switch(mPartsList.Mode) {
					case Wmt_PartsListModeEnum.ML :
						if(tarObjName == "0") {
							mBGImage[7].color = highlightedColor;
							mBGImage[8].color = highlightedColor;
						}
						break;
					case Wmt_PartsListModeEnum.MPOS :
						if(tarObjName == "6" || tarObjName == "5" || tarObjName == "4") {
							mBGImage[1].color = highlightedColor;
							mBGImage[2].color = highlightedColor;
							mBGImage[3].color = highlightedColor;
							mBGImage[4].color = highlightedColor;
						}
						else if(tarObjName == "2" || tarObjName == "1" || tarObjName == "0") {
							mBGImage[5].color = highlightedColor;
							mBGImage[6].color = highlightedColor;
							mBGImage[7].color = highlightedColor;
							mBGImage[8].color = highlightedColor;
						}
						break;
					case Wmt_PartsListModeEnum.L :
					case Wmt_PartsListModeEnum.G :
					case Wmt_PartsListModeEnum.F :
					case Wmt_PartsListModeEnum.S :
						if(tarObjName == "6" || tarObjName == "5") {
							mBGImage[1].color = highlightedColor;
							mBGImage[2].color = highlightedColor;
							mBGImage[3].color = highlightedColor;
						}
						else if(tarObjName == "3" || tarObjName == "2") {
							mBGImage[4].color = highlightedColor;
							mBGImage[5].color = highlightedColor;
							mBGImage[6].color = highlightedColor;
						}
						else if(tarObjName == "0") {
							mBGImage[7].color = highlightedColor;
							mBGImage[8].color = highlightedColor;
						}
						break;
					default :
						break;
				}
			}
			else if( tarObjParentName == "ROL" ) {
				mBGImage[13].color = highlightedColor;
				mBGImage[14].color = highlightedColor;
				mBGImage[15].color = highlightedColor;
			}
			else {
				tarImg.color = highlightedColor;
			}
		}

		// While the parent reports a drag, entering any cell passes this row to OnItemDrag,
		// whether or not it is selected.
		if(mPartsList.Drag) {
			mPartsList.OnItemDrag(this);
		}
	}

	/// <summary>
	/// Resets cells 1–17 only; cell 0 is restored by OnMouseExit.
	/// </summary>
	void OnPointerExit(BaseEventData eventData){
		if(mSelected) {
			for(int i=1;i<18;i++) {
				mBGImage[i].color = selectedColor;
			}
		}
		else {
			for(int i=1;i<18;i++) {
				mBGImage[i].color = normalColor;
			}
		}
	}

	void OnPointerDown(BaseEventData eventData){
		PointerEventData pointData = eventData as PointerEventData;
		PointerEventData.InputButton button = pointData.button; 

		GameObject tarObj = pointData.pointerCurrentRaycast.gameObject;

		// A right click with several rows selected opens the context menu. Any click on an
		// unselected row, or with several rows selected, selects through the parent. Only a click
		// on the single selected row edits a value.
		if(mPartsList.mSelectItem.Count > 1 && button == PointerEventData.InputButton.Right) {
			mPartsList.OnContextMenuActive(true);
		}
		else if(!mSelected || mPartsList.mSelectItem.Count > 1) {
			mPartsList.OnItemSelect(this);
		}
		else {

			string tarObjName = tarObj.transform.parent.name;
			string tarObjParentName = tarObj.transform.parent.parent.name;

			// Left adds and right subtracts. Other buttons give 0, which still reaches the
			// handlers below.
			int delta = 0;
			if(button == PointerEventData.InputButton.Left) {
				delta = 1;
			}
			else if(button == PointerEventData.InputButton.Right) {
				delta = -1;
			}

			if( tarObjParentName == "Pos" ) {
				switch(mPartsList.Mode) {
					case Wmt_PartsListModeEnum.ML :
						if(tarObjName == "0") {
							mPartsList.OnMLClick(this, delta);
						}
						else if(button == PointerEventData.InputButton.Right) {
							mPartsList.OnContextMenuActive(true);
						}

						break;
					case Wmt_PartsListModeEnum.MPOS :
						if(tarObjName == "6") {
							// The digit position scales the step, so right-clicking Pos/5 in MPOS
							// sends -10 to OnMXClick.
							mPartsList.OnMXClick(this, delta*100);
						}
						else if(tarObjName == "5") {
							mPartsList.OnMXClick(this, delta*10);
						}
						else if(tarObjName == "4") {
							mPartsList.OnMXClick(this, delta);
						}
						else if(tarObjName == "2") {
							mPartsList.OnMYClick(this, delta*100);
						}
						else if(tarObjName == "1") {
							mPartsList.OnMYClick(this, delta*10);
						}
						else if(tarObjName == "0") {
							mPartsList.OnMYClick(this, delta);
						}
						else if(button == PointerEventData.InputButton.Right) {
							mPartsList.OnContextMenuActive(true);
						}

						break;
					case Wmt_PartsListModeEnum.L :
						// Pos/7, Pos/4 and Pos/1 are the x, y and scale sign cells here, so they
						// fall through to the context-menu check.
						if(tarObjName == "6") {
							mPartsList.OnLXClick(this, delta*10);
						}
						else if(tarObjName == "5") {
							mPartsList.OnLXClick(this, delta);
						}
						else if(tarObjName == "3") {
							mPartsList.OnLYClick(this, delta*10);
						}
						else if(tarObjName == "2") {
							mPartsList.OnLYClick(this, delta);
						}
						else if(tarObjName == "0") {
							mPartsList.OnLLClick(this, delta);
						}
						else if(button == PointerEventData.InputButton.Right) {
							mPartsList.OnContextMenuActive(true);
						}
						break;
					case Wmt_PartsListModeEnum.G :
						if(tarObjName == "6") {
							mPartsList.OnGXClick(this, delta*10);
						}
						else if(tarObjName == "5") {
							mPartsList.OnGXClick(this, delta);
						}
						else if(tarObjName == "3") {
							mPartsList.OnGYClick(this, delta*10);
						}
						else if(tarObjName == "2") {
							mPartsList.OnGYClick(this, delta);
						}
						else if(tarObjName == "0") {
							mPartsList.OnGLClick(this, delta);
						}
						else if(button == PointerEventData.InputButton.Right) {
							mPartsList.OnContextMenuActive(true);
						}
						break;
					case Wmt_PartsListModeEnum.F :
						if(tarObjName == "6") {
							mPartsList.OnFXClick(this, delta*10);
						}
						else if(tarObjName == "5") {
							mPartsList.OnFXClick(this, delta);
						}
						else if(tarObjName == "3") {
							mPartsList.OnFYClick(this, delta*10);
						}
						else if(tarObjName == "2") {
							mPartsList.OnFYClick(this, delta);
						}
						else if(tarObjName == "0") {
							mPartsList.OnFLClick(this, delta);
						}
						else if(button == PointerEventData.InputButton.Right) {
							mPartsList.OnContextMenuActive(true);
						}
						break;
					case Wmt_PartsListModeEnum.S :
						if(tarObjName == "6") {
							mPartsList.OnSXClick(this, delta*10);
						}
						else if(tarObjName == "5") {
							mPartsList.OnSXClick(this, delta);
						}
						else if(tarObjName == "3") {
							mPartsList.OnSYClick(this, delta*10);
						}
						else if(tarObjName == "2") {
							mPartsList.OnSYClick(this, delta);
						}
						else if(tarObjName == "0") {
							mPartsList.OnSLClick(this, delta);
						}
						else if(button == PointerEventData.InputButton.Right) {
							mPartsList.OnContextMenuActive(true);
						}
						break;
					default :
						break;
				}
			}
			else if(tarObjParentName == "CHAR") {
				if(tarObjName == "Bui") {
					mPartsList.OnBuiClick(this, delta);
				}
				else if(tarObjName == "Num") {
					mPartsList.OnBNumClick(this, delta);
				}
				else if(button == PointerEventData.InputButton.Right) {
					mPartsList.OnContextMenuActive(true);
				}
			}
			else if(tarObjParentName == "HV") {
				if(tarObjName == "H") {
					mPartsList.OnHClick(this);
				}
				else if(tarObjName == "V") {
					mPartsList.OnVClick(this);
				}
				else if(button == PointerEventData.InputButton.Right) {
					mPartsList.OnContextMenuActive(true);
				}
			}
			else if(tarObjParentName == "ROL") {
				if(tarObjName == "2") {
					mPartsList.OnROLClick(this, delta*100);
				}
				else if(tarObjName == "1") {
					mPartsList.OnROLClick(this, delta*10);
				}
				else if(tarObjName == "0") {
					mPartsList.OnROLClick(this, delta);
				}
				else if(button == PointerEventData.InputButton.Right) {
					mPartsList.OnContextMenuActive(true);
				}
			}
			else {
				// Size, P and B sit directly under the row. Size has no edit and reacts only to a
				// right click.
				if(tarObjName == "P") {
					mPartsList.OnPClick(this, delta);
				}
				else if(tarObjName == "B") {
					mPartsList.OnBClick(this, delta);
				}
				else if(button == PointerEventData.InputButton.Right) {
					mPartsList.OnContextMenuActive(true);
				}
			}
		}
	}

	void OnBeginDrag(BaseEventData eventData){
		PointerEventData pointData = eventData as PointerEventData;
		PointerEventData.InputButton button = pointData.button; 

		// Only left-button drags start a row drag. OnDrag does nothing, since the parent tracks
		// the drag and OnPointerEnter reports the rows entered.
		if(button == PointerEventData.InputButton.Left) {
			mPartsList.OnItemBeginDrag(this);
		}
	}

	void OnDrag(BaseEventData eventData){
	}

	void OnEndDrag(BaseEventData eventData){
		PointerEventData pointData = eventData as PointerEventData;
		PointerEventData.InputButton button = pointData.button; 

		// Ends the parent's drag only for the left button, matching OnBeginDrag.
		if(button == PointerEventData.InputButton.Left) {
			mPartsList.OnItemEndDrag();
		}
	}

	/// <summary>
	/// Unity's collider-based mouse messages, separate from the EventTrigger hooks. Only these
	/// change cell 0's hover colour.
	/// </summary>
	void OnMouseEnter(){
		mBGImage[0].color = highlightedColor;
	}

	void OnMouseExit(){
		if(mSelected) {
			mBGImage[0].color = selectedColor;
		}
		else {
			mBGImage[0].color = normalColor;
		}
	}

	/// <summary>
	/// Set in the Inspector. Selected compares a cell against highlightedColor to decide whether to
	/// keep its hover mark.
	/// </summary>
	[SerializeField]
	private Color normalColor;
	[SerializeField]
	private Color highlightedColor;
	[SerializeField]
	private Color selectedColor;

	[SerializeField]
	private Color enableColor;
	[SerializeField]
	private Color disableColor;

	private Wmt_PartsList	mPartsList;

	private bool mSelected;

	private Image	mItemBGImage;
	/// <summary>
	/// Eighteen slots matching ItemInfo, filled in Start.
	/// </summary>
	private Text[]	mText		= new Text[18];
	private Image[]	mBGImage	= new Image[18];
}
