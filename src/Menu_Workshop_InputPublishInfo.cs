/*
 * Runs the Unity menu panel where a workshop upload's publish info is edited: title, description,
 * tags, visibility and change notes, plus Finalize and Back entries. Awake finds each child entry
 * by name and sends its click and submit events to a matching Decided method. Each Decided method
 * ignores non-left clicks and input in the frame a Cancel started, raises the blocker, and calls a
 * public delegate; whoever assigns these delegates does the real work. Update checks each frame
 * which dialog clones are open under the parent, so Cancel acts as Back only when none was open
 * this frame or the last. Set loads a Menu_Workshop_PublishInfo into the text fields and tag
 * state, and the getters let the caller read the edited values back.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Uses two members of Menu_Workshop_MenuBase: GetGameObject(string), which turns an item name into
/// its object, and SetActive, which this class extends.
/// </summary>
public class Menu_Workshop_InputPublishInfo : Menu_Workshop_MenuBase
{
	//UI参照
	[SerializeField] Text m_TitleText;
	[SerializeField] Text m_DescriptionText;
	[SerializeField] Text m_TagText;
	[SerializeField] Text m_ChangeVisibilityText;
	[SerializeField] Menu_Workshop_Dropdown m_ChangeVisibilityDropDown;
	[SerializeField] Menu_Workshop_UIEventHandler m_ChangeVisibilityDropDownItemEventHandle;
	[SerializeField] Text m_ChangeNotes;

	/// <summary>
	/// Child named "Blocker": Awake turns it off, and it is turned on whenever an entry is decided
	/// or Cancel starts Back; nothing else in this class turns it off again.
	/// </summary>
	GameObject m_Blocker;

	//メニュー参照
	string[] ItemName = {
		"Btn_Title",
		"Btn_Description",
		"Btn_Tag",
		"Drop_ChangeVisibility",
        "Btn_ChangeNotes",
        "Btn_FinalizeRevision",
		"Btn_Back"
	};

	/// <summary>
	/// The selection this menu last accepted. MenuSelect and OnDropItemPointerEnter compare against
	/// it so the cursor sound plays once per change, and LateUpdate falls back to it.
	/// </summary>
	GameObject m_SelectedObject = null;

	Workshop_Item m_Item = Workshop_Item.None;		//登録アイテム
	/// <summary>
	/// What this number means depends on m_Item: SetTagText casts it to the RingCraft or CharaCraft
	/// sub-item enum.
	/// </summary>
	int m_SubItem = 0;								//登録サブアイテム

	//タグ
	Workshop_TagStyle m_TagStyle = Workshop_TagStyle.None;
	Workshop_TagCategory m_TagCategory = Workshop_TagCategory.None;
	Workshop_TagArea m_TagArea = Workshop_TagArea.None;
	Workshop_TagGender m_TagGender = Workshop_TagGender.None;
	Workshop_TagWeight m_TagWeight = Workshop_TagWeight.None;

	/// <summary>
	/// Set by SetActive(true) and cleared by Update once the counter passes 5, so Finalize cannot
	/// be decided for the first six frames after the menu opens.
	/// </summary>
	bool m_IsBlockFinalizeRevisionButton = false;
	int m_BlockCountFinalizeRevisionButton = 0;


	/// <summary>
	/// True from ChangeVisibilityDecided until onValueChanged or ResetInfo; while it is set,
	/// LateUpdate keeps the focus inside the open dropdown list.
	/// </summary>
	bool m_SelectingVisibility = false;

	//ガイド
	Guide GuideScript;
	/// <summary>
	/// Set in the Update where Cancel starts Back and cleared at the top of the next Update, so
	/// Decided handlers that run in between ignore their input.
	/// </summary>
	bool m_BackStart = false;

	/// <summary>
	/// Holds the previous frame's isInputMode, so a Cancel press that closes a dialog is not also
	/// read as Back.
	/// </summary>
	bool m_OtherOpen = false;

	WrestlerDraw_Dialog script_WrestlerDraw_Dialog;

	//デリゲート
	public delegate void OnDecided();
	/// <summary>
	/// Each Decided method calls its delegate without a null check, so each one must be assigned
	/// before its entry can be clicked or submitted.
	/// </summary>
	public OnDecided onTitleDecided{ get; set; }
	public OnDecided onDescriptionDecided{ get; set; }
	public OnDecided onTagDecided{ get; set; }
	public OnDecided onChangeVisibilityDecided{ get; set; }
    public OnDecided onChangeNotesDecided { get; set; }
    public OnDecided onFinalizeRevisionDecided { get; set; }
	public OnDecided onBackDecided{ get; set; }

	/// <summary>
	/// The order must match ItemName, because GetGameObject((int)Item.X) uses the enum value as an
	/// index into that array.
	/// </summary>
	public enum Item
	{
		Title,
		Description,
		Tag,
		ChangeVisibility,
        ChangeNotes,
		FinalizeRevision,
		Back
	}

	private static Dictionary<string, int> bkm;

	private static Dictionary<string, int> bkn;

	/// <summary>
	/// 初期化
	/// </summary>
	void Awake()
	{
		//ガイド有効チェック
		GameObject guide = GameObject.Find("Guide");
		if (guide != null) {
			GuideScript = guide.GetComponent<Guide>();
		}
		// The prefab must have a child named "Blocker", since gameObject is read from the Find
		// result directly.
		m_Blocker = transform.Find("Blocker").gameObject;
		m_Blocker.SetActive(false);

		//イベントハンドラの登録と、各コンポーネントの取得
		Menu_Workshop_UIEventHandler eventHandler;
		// Each named child needs a Menu_Workshop_UIEventHandler. Click and submit go to the same
		// Decided method, pointer enter moves the EventSystem selection, and selection runs
		// MenuSelect for the sound and the guide text.
		eventHandler = ( transform.Find( ItemName[0] ) ).GetComponent<Menu_Workshop_UIEventHandler>();
        eventHandler.onPointerClick += TitleDecided;
        eventHandler.onSubmit += TitleDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		eventHandler.onSelect += MenuSelect;

		eventHandler = ( transform.Find( ItemName[1] ) ).GetComponent<Menu_Workshop_UIEventHandler>();
		eventHandler.onPointerClick += DescriptionDecided;
		eventHandler.onSubmit += DescriptionDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		eventHandler.onSelect += MenuSelect;

		eventHandler = ( transform.Find( ItemName[2] ) ).GetComponent<Menu_Workshop_UIEventHandler>();
		eventHandler.onPointerClick += TagDecided;
		eventHandler.onSubmit += TagDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		eventHandler.onSelect += MenuSelect;

		eventHandler = ( transform.Find( ItemName[3] ) ).GetComponent<Menu_Workshop_UIEventHandler>();
		eventHandler.onPointerClick += ChangeVisibilityDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		// Entering the visibility row also passes the same event to the dropdown's OnPointerExit.
		eventHandler.onPointerEnter += (PointerEventData eventData) =>
		{
			m_ChangeVisibilityDropDown.OnPointerExit(eventData);
		};
		eventHandler.onSelect += MenuSelect;
		eventHandler.onSubmit += ChangeVisibilityDecided;

		eventHandler = (transform.Find(ItemName[4])).GetComponent<Menu_Workshop_UIEventHandler>();
		eventHandler.onPointerClick = ChangeNotesDecided;
		eventHandler.onSubmit = ChangeNotesDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		eventHandler.onSelect += MenuSelect;

		eventHandler = (transform.Find(ItemName[5])).GetComponent<Menu_Workshop_UIEventHandler>();
		eventHandler.onPointerClick += FinalizeRevisionDecided;
		eventHandler.onSubmit += FinalizeRevisionDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		eventHandler.onSelect += MenuSelect;

		eventHandler = (transform.Find(ItemName[6])).GetComponent<Menu_Workshop_UIEventHandler>();
		eventHandler.onPointerClick += BackDecided;
		eventHandler.onSubmit += BackDecided;
		eventHandler.onPointerEnter += SetGameObjectSelected;
		eventHandler.onSelect += MenuSelect;

		//テキスト
        Text menuText;
		// Only the Finalize and Back labels are set here, from the text resources.
		menuText = (transform.Find(ItemName[5])).GetComponentInChildren<Text>();
		menuText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_FinalizeRevision);
		menuText = (transform.Find(ItemName[6])).GetComponentInChildren<Text>();
		menuText.text = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InputPublishInfo_Return);


		// Set turns a visibility into an option index by subtracting one, so these three options
		// must follow the enum order of Public, Friends_Only and Hidden.
		m_ChangeVisibilityDropDown.options[0].text = Menu_Workshop_TextResources.GetVisibilityText(Workshop_Visibility.Public);
		m_ChangeVisibilityDropDown.options[1].text = Menu_Workshop_TextResources.GetVisibilityText(Workshop_Visibility.Friends_Only);
		m_ChangeVisibilityDropDown.options[2].text = Menu_Workshop_TextResources.GetVisibilityText(Workshop_Visibility.Hidden);

		// Clears the fields and tag state left in the prefab. m_Item is still None at this point,
		// so the tag text starts out empty.
		ResetInfo();
	}

	void Start()
	{

	}

	//更新
	void Update()
	{
		// Post-increment trace: the counter starts at 0, so the test fails while it reads 0
		// through 5 and passes when it reads 6, which happens on the seventh Update.
		if(m_IsBlockFinalizeRevisionButton)
		{
			if(m_BlockCountFinalizeRevisionButton++ > 5)
			{
				m_IsBlockFinalizeRevisionButton = false;
			}
		}

		// Tag dialogs are checked for null because they may be absent. The six dialogs tested next
		// are read without a null check, so they must exist under the parent.
		GameObject sceneObject = transform.parent.gameObject;
		Transform tagPro_w = sceneObject.transform.Find("Dialog_Wrestler_InputTag(Clone)");
		Transform tagPro_r = sceneObject.transform.Find("Dialog_Referee_InputTag(Clone)");
		Transform tagPro_rc = sceneObject.transform.Find("Dialog_RingCraft_InputTag(Clone)");

        // 入力状態に移行するための流れとして、各対象Dialogが閉じてからOtherOpenの状態を解除するようにしている
        var isInputMode = false;
		// Any of these dialogs being active, or the visibility dropdown list being open, counts as
		// input mode, and Cancel then belongs to that dialog.
		if (sceneObject.transform.Find("Dialog_InputTitle(Clone)").gameObject.activeSelf ||
			sceneObject.transform.Find("Dialog_InputProDescription(Clone)").gameObject.activeSelf ||
            sceneObject.transform.Find("Dialog_InputProChangeNotes(Clone)").gameObject.activeSelf ||
			sceneObject.transform.Find("Dialog_PublishDecide(Clone)").gameObject.activeSelf ||
			sceneObject.transform.Find("Dialog_PublishOverwrite(Clone)").gameObject.activeSelf ||
			sceneObject.transform.Find("Dialog_Publishing(Clone)").gameObject.activeSelf ||
			(tagPro_w != null && tagPro_w.gameObject.activeSelf) ||
			(tagPro_r != null && tagPro_r.gameObject.activeSelf) ||
			(tagPro_rc != null && tagPro_rc.gameObject.activeSelf) ||
			(m_ChangeVisibilityDropDown.IsDropdown()))
        {
            isInputMode = true;
        }

        // Cleared every frame, so it blocks Decided handlers only until the next Update.
        m_BackStart = false;
        // Example: Cancel closes a dialog in frame N. isInputMode is false in N, but m_OtherOpen
        // still holds true from N-1, so Back is not triggered by the same press.
        if (isInputMode == false && !(m_OtherOpen) && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            m_Blocker.SetActive(true);
            onBackDecided();
			m_BackStart = true;

			// Blocks submit on the dropdown and puts the selection on Back while the Back action
			// runs.
			m_ChangeVisibilityDropDown.OnSubmitBlock(true);
			EventSystem.current.SetSelectedGameObject(GetGameObject((int)Item.Back));
        }

		m_OtherOpen = isInputMode;
    }

	void LateUpdate()
	{
		// If the list is empty nothing happens. Otherwise a selection outside the dropdown items
		// is pulled back to the last item that was inside it.
		if(m_SelectingVisibility)
		{
			var go = EventSystem.current.currentSelectedGameObject;
			var items = m_ChangeVisibilityDropDown.GetDropdownItemList();
			if (items.Count > 0)
			{
				foreach (var item in items)
				{
					if (item == go)
					{
						m_SelectedObject = go;
						return;
					}
				}
				// Reached only when the current selection is not one of the listed items.
				SetGameObjectSelected(m_SelectedObject);
			}
		}
	}

	/// <summary>
	/// Each Decided method uses the same filter: pointer events must come from the left button,
	/// while submit events, which are not PointerEventData, always pass.
	/// </summary>
	void TitleDecided(BaseEventData eventData)
	{
		if (eventData as PointerEventData != null)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // Cancel直後に入力が始まるのを防止する
		if(m_BackStart)
		{
			Debug.Log("キャンセル中 Title");
			return;
		}

		m_Blocker.SetActive(true);
        onTitleDecided();
	}

	void DescriptionDecided(BaseEventData eventData)
	{
		if (eventData as PointerEventData != null)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
		}

		// Cancel直後に入力が始まるのを防止する
		if (m_BackStart)
		{
			Debug.Log("キャンセル中 Description");
			return;
		}

		m_Blocker.SetActive(true);
		onDescriptionDecided();
	}

	/// <summary>
	/// Maps an Item enum value to the object by indexing ItemName; a value outside 0 to 6 would
	/// throw.
	/// </summary>
	public override GameObject GetGameObject(int value)
	{
		return base.GetGameObject(ItemName[value]);
	}

	void TagDecided(BaseEventData eventData)
	{
		if (eventData as PointerEventData != null)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
		}

		// Cancel直後に入力が始まるのを防止する
		if (m_BackStart)
		{
			Debug.Log("キャンセル中 Tag");
			return;
		}

		m_Blocker.SetActive(true);
		onTagDecided();
	}

	void ChangeVisibilityDecided(BaseEventData eventData)
	{
		if (eventData as PointerEventData != null)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
		}

		// Cancel直後に入力が始まるのを防止する
		if (m_BackStart)
		{
			Debug.Log("キャンセル中 ChangeVisibility");
			return;
		}

		// Starts the LateUpdate focus lock; onValueChanged ends it once a value is picked.
		m_SelectingVisibility = true;
		m_Blocker.SetActive(true);
		onChangeVisibilityDecided();
    }

    void ChangeNotesDecided(BaseEventData eventData)
    {
        if (eventData as PointerEventData != null)
        {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
        }

        // Cancel直後に入力が始まるのを防止する
        if (m_BackStart)
        {
            Debug.Log("キャンセル中 ChangeNotes");
            return;
        }

        m_Blocker.SetActive(true);
		onChangeNotesDecided();
    }


	/// <summary>
	/// Unlike the other Decided methods, this one first rejects input during the six-frame block
	/// that starts in SetActive.
	/// </summary>
	void FinalizeRevisionDecided(BaseEventData eventData)
	{
		//６フレーム連続で操作不可
		if(m_IsBlockFinalizeRevisionButton)return;

		if (eventData as PointerEventData != null)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
		}

		// Cancel直後に入力が始まるのを防止する
		if (m_BackStart)
		{
			Debug.Log("キャンセル中 FinalizeRevision");
			return;
		}

		m_Blocker.SetActive(true);
        onFinalizeRevisionDecided();
    }

	void BackDecided(BaseEventData eventData)
	{
		if (eventData as PointerEventData != null)
		{
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) return;
		}

		// Cancel直後に入力が始まるのを防止する
		if (m_BackStart)
		{
			Debug.Log("キャンセル中 Back");
			return;
		}

		m_Blocker.SetActive(true);
		onBackDecided();
	}

	void MenuSelect(BaseEventData eventData)
	{
		GameObject selected = eventData.selectedObject;
		// Returning on a repeat selection keeps the cursor sound from playing again for the same
		// entry.
		if( selected == null || selected == m_SelectedObject ) return;

		m_SelectedObject = selected;

		//カーソルサウンドの再生
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );

		// Guide text is chosen only for Wrestler and Referee items. For any other item, or an
		// unmatched name, it stays empty and the guide is cleared. This needs the Guide object
		// found in Awake.
		string setGuideText = string.Empty;
		if(m_Item == Workshop_Item.Wrestler)
		{
			switch(m_SelectedObject.name)
			{
				case "Btn_Title":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.WrestlerRegistrationInfoEdit_Title);
					break;
				case "Btn_Description":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.WrestlerRegistrationInfoEdit_Description);
					break;
				case "Btn_Tag":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.WrestlerRegistrationInfoEdit_Tag);
					break;
				case "Drop_ChangeVisibility":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.WrestlerRegistrationInfoEdit_ChangeVisibility);
					break;
				case "Btn_ChangeNotes":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.WrestlerRegistrationInfoEdit_ChangeNotes);
					break;
				case "Btn_FinalizeRevision":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InfoEditFinish);
					break;
				case "Btn_Back":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Return);
					break;
			}
		}
		else if(m_Item == Workshop_Item.Referee)
		{
			switch(m_SelectedObject.name)
			{
				case "Btn_Title":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistrationInfoEdit_Title);
					break;
				case "Btn_Description":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistrationInfoEdit_Description);
					break;
				case "Btn_Tag":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistrationInfoEdit_Tag);
					break;
				case "Drop_ChangeVisibility":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistrationInfoEdit_ChangeVisibility);
					break;
				case "Btn_ChangeNotes":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistrationInfoEdit_ChangeNotes);
					break;
				case "Btn_FinalizeRevision":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.InfoEditFinish);
					break;
				case "Btn_Back":
					setGuideText = Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.Return);
					break;
			}
		}

		//ガイドの設定
		GuideScript.SetText(setGuideText);
	}

	/// <summary>
	/// 登録情報のリセット
	/// </summary>
	public void ResetInfo()
	{
		// m_Item is not reset here, so the SetTagText call below still uses the current item.
		m_SubItem = 0;
		m_TagStyle = Workshop_TagStyle.None;
		m_TagCategory = Workshop_TagCategory.None;
		m_TagArea = Workshop_TagArea.None;
		m_TagGender = Workshop_TagGender.None;
		m_TagWeight = Workshop_TagWeight.None;

		SetTitle(string.Empty);
		SetDescription(string.Empty);
		SetTagText();
		SetChangeVisibility(string.Empty);
		SetChangeNotes(string.Empty);

		m_SelectingVisibility = false;
		m_BackStart = false;
	}

	/// <summary>
	/// 登録情報のセット
	/// </summary>
	/// <param name="info">登録情報</param>
	public void Set(Menu_Workshop_PublishInfo info)
	{
		// ResetInfo runs before m_Item changes, so its tag text uses the old item; the SetTagText
		// call at the end rebuilds it for the new one.
		ResetInfo();

		m_Item = info.GetItem();

		//サブアイテムのセット
		SetSubItem(info.GetSubItem());

		//テキスト情報のセット
		SetTitle(info.title);
		SetDescription(info.description);
        SetChangeVisibility(info.GetVisibilityText());
		// Lifts the submit block that the Cancel path in Update puts on the dropdown.
		m_ChangeVisibilityDropDown.OnSubmitBlock(false);
		// None leaves the dropdown value as it was. Otherwise the enum value minus one is the
		// option index; for example, a visibility of 2 selects option 1.
		if (info.visibility != Workshop_Visibility.None)
		{
			m_ChangeVisibilityDropDown.value = (int)info.visibility - 1;
		}
		SetChangeNotes(info.changeNotes);

		//タグ情報のセット
		SetTagStyle(info.style);
		SetTagCategory(info.category);
		SetTagArea(info.area);
		SetTagWeight(info.weight);
		SetTagGender(info.gender);
		// Must run after all five tag setters, since it reads the fields they set.
		SetTagText();

		//ガイドの設定
		if(m_Item == Workshop_Item.Wrestler)
		{
			GuideScript.SetText( Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.WrestlerRegistrationInfoEdit_Title) );
		}
		else if(m_Item == Workshop_Item.Referee)
		{
			GuideScript.SetText( Menu_Workshop_TextResources.GetUIText(Menu_Workshop_TextResources.UIText.RefereeRegistrationInfoEdit_Title) );
		}
	}

	/// <summary>
	/// Subアイテムの設定
	/// </summary>
	/// <param name="subItem">サブアイテム</param>
	public void SetSubItem(int subItem)
	{
		m_SubItem = subItem;
	}

	/// <summary>
	/// Subアイテムの取得
	/// </summary>
	/// <returns>サブアイテム</returns>
	public int GetSubItem()
	{
		return m_SubItem;
	}

	/// <summary>
	/// タイトルテキストの設定
	/// </summary>
	/// <param name="text">テキスト</param>
	public void SetTitle(string text)
	{
		//テキストの設定
		m_TitleText.text = text;
	}

	/// <summary>
	/// タイトルテキストの取得
	/// </summary>
	/// <returns>テキスト</returns>
	public string GetTitle()
	{
		//テキストの取得
		return m_TitleText.text;
	}

	/// <summary>
	/// 説明テキストの設定
	/// </summary>
	/// <param name="text">テキスト</param>
	public void SetDescription(string text)
	{
		//テキストの設定
		m_DescriptionText.text = text;
	}

	/// <summary>
	/// 説明テキストの取得
	/// </summary>
	/// <returns>テキスト</returns>
	public string GetDescription()
	{
		//テキストの取得
		return m_DescriptionText.text;
	}

	/// <summary>
	/// タグスタイルの設定
	/// </summary>
	/// <param name="style">スタイル</param>
	public void SetTagStyle(Workshop_TagStyle style)
	{
		m_TagStyle = style;
	}

	/// <summary>
	/// タグスタイルの取得
	/// </summary>
	/// <returns>スタイル</returns>
	public Workshop_TagStyle GetTagStyle()
	{
		return m_TagStyle;
	}

	/// <summary>
	/// タグ分類の設定
	/// </summary>
	/// <param name="category">分類</param>
	public void SetTagCategory(Workshop_TagCategory category)
	{
		m_TagCategory = category;
	}

	/// <summary>
	/// タグ分類の取得
	/// </summary>
	/// <returns>分類</returns>
	public Workshop_TagCategory GetTagCategory()
	{
		return m_TagCategory;
	}

	/// <summary>
	/// タグエリアの設定
	/// </summary>
	/// <param name="area">エリア</param>
	public void SetTagArea(Workshop_TagArea area)
	{
		m_TagArea = area;
	}

	/// <summary>
	/// タグエリアの取得
	/// </summary>
	/// <returns>エリア</returns>
	public Workshop_TagArea GetTagArea()
	{
		return m_TagArea;
	}

	/// <summary>
	/// タグ性別の設定
	/// </summary>
	/// <param name="gender">性別</param>
	public void SetTagGender(Workshop_TagGender gender)
	{
		m_TagGender = gender;
	}

	/// <summary>
	/// タグ性別の取得
	/// </summary>
	/// <returns>性別</returns>
	public Workshop_TagGender GetTagGender()
	{
		return m_TagGender;
	}

	/// <summary>
	/// タグ重量の設定
	/// </summary>
	/// <param name="weight">重量</param>
	public void SetTagWeight(Workshop_TagWeight weight)
	{
		m_TagWeight = weight;
	}

	/// <summary>
	/// タグ重量の取得
	/// </summary>
	/// <returns>重量</returns>
	public Workshop_TagWeight GetTagWeight()
	{
		return m_TagWeight;
	}

	/// <summary>
	/// タグテキストの設定
	/// </summary>
	public void SetTagText()
	{
		//テキストのリセット
		SetTagText( string.Empty, false );

		//アイテム依存のタグのセット
		if (m_Item == Workshop_Item.Referee)
		{
			// Item-specific tags come first, in grey rich text: Referee uses the item name, and
			// RingCraft and CharaCraft use the sub-item's tag text. Wrestler has no item tag.
			string itemText = "<color=grey>" + Menu_Workshop_TextResources.GetItemText( m_Item ) + "</color>";
			SetTagText( itemText, true );
		}
		else if (m_Item == Workshop_Item.RingCraft)
		{
			string itemText = "<color=grey>" + Menu_Workshop_TextResources.GetRingCraftTagText((Workshop_SubItem_RingCraft)m_SubItem) + "</color>";
			SetTagText( itemText, true );
		}
		else if (m_Item == Workshop_Item.CharaCraft)
		{
			string itemText = "<color=grey>" + Menu_Workshop_TextResources.GetCharaCraftTagText((Workshop_SubItem_CharaCraft)m_SubItem) + "</color>";
			SetTagText( itemText, true );
		}

		//登録情報に基づいてタグを設定する
		SetTagText( Menu_Workshop_TextResources.GetTagStyleText(m_TagStyle), true );
		SetTagText( Menu_Workshop_TextResources.GetTagCategoryText(m_TagCategory), true );
		SetTagText( Menu_Workshop_TextResources.GetTagAreaText(m_TagArea), true );
		SetTagText( Menu_Workshop_TextResources.GetTagWeightText(m_TagWeight), true );
		SetTagText( Menu_Workshop_TextResources.GetTagGenderText(m_TagGender), true );
	}

	/// <summary>
	/// タグテキストの設定
	/// </summary>
	/// <param name="text">テキスト</param>
	/// <param name="add">True:追加, False:上書き(クリア)</param>
	private void SetTagText(string text, bool add)
	{
		// In append mode, empty text is ignored and non-empty text is joined with "、". Otherwise
		// the text replaces the whole label, which is how the empty string clears it.
		if(add)
		{
			//空文字の場合はreturn
			if(string.IsNullOrEmpty(text)) return;

			//タグが設定されていない場合
			if(string.IsNullOrEmpty(m_TagText.text))
			{
				m_TagText.text = text;
			}
			//タグが設定されている場合
			else
			{
				m_TagText.text = m_TagText.text + "、" + text;
			}
		}
		else
		{
			//設定
			m_TagText.text = text;
		}
	}

	/// <summary>
	/// 公開範囲変更テキストの設定
	/// </summary>
	/// <param name="text">テキスト</param>
	public void SetChangeVisibility(string text)
	{
		m_ChangeVisibilityText.text = text;
	}

	public Workshop_Visibility GetChangeVisibility() {
		// Finds the visibility whose label matches the shown text by checking enum values 0 to 3;
		// the first match wins, and no match gives None.
		for (int i = 0; i < 4; ++i)
		{
			if(m_ChangeVisibilityText.text == Menu_Workshop_TextResources.GetVisibilityText((Workshop_Visibility)i))
			{
				return (Workshop_Visibility)i;
			}
		}

		return Workshop_Visibility.None;
	}

	/// <summary>
	/// 修正コメントの設定
	/// </summary>
	/// <param name="text">テキスト</param>
	public void SetChangeNotes(string text)
    {
        m_ChangeNotes.text = text;
    }

    /// <summary>
    /// 修正コメントの取得
    /// </summary>
    /// <returns>テキスト</returns>
    public string GetChangeNotes()
	{
		return m_ChangeNotes.text;
	}

	/// <summary>
	/// アクティブ設定
	/// </summary>
	/// <param name="isActive">アクティブ状態</param>
	public override void SetActive(bool isActive)
	{
		//親クラスのアクティブ処理の呼び出し
		base.SetActive(isActive);

		//アクティブ化された場合
		if(isActive)
		{
			//メニューの選択状態にする
			m_SelectedObject = GetGameObject((int)Item.Title);

			// Restarts the Finalize block window each time the menu opens; Update counts it down.
			m_IsBlockFinalizeRevisionButton = true;
			m_BlockCountFinalizeRevisionButton = 0;

			// Moves the EventSystem selection to Title so keyboard and gamepad navigation start
			// there.
			EventSystem.current.SetSelectedGameObject(GetGameObject((int)Item.Title));
		}
	}

	/// <summary>
	/// ドロップアイテムポインタ入り
	/// </summary>
	/// <param name="item">ポインタが入ったオブジェクト</param>
	public void OnDropItemPointerEnter(GameObject item)
	{
		// Same repeat check as MenuSelect, for items in the dropdown list, which are not wired
		// through Awake.
		if(m_SelectedObject != item)
		{
			//カーソルサウンドの再生
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );

			//選択オブジェクトの変更
			m_SelectedObject = item;
            SetGameObjectSelected(m_SelectedObject);
        }
	}

	/// <summary>
	/// ドロップダウンの選択状態の変更を受け取る
	/// </summary>
	/// <param name="dropdown">対象のドロップダウン</param>
	public void onValueChanged(Menu_Workshop_Dropdown dropdown)
	{
		//SE「決定」
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );

		// Ends the LateUpdate focus lock once a visibility has been chosen.
		m_SelectingVisibility = false;
	}
	void OnEnable()
	{
		// Depends on GuideScript from Awake, which Unity runs before OnEnable on the same object.
		GuideScript.LabelActive (true);
	}
}
