/*
 * Runs a modal palette for choosing the texture of the selected costume layer. OpenPartsPalette
 * builds a sorted grid of filter toggles and a filtered item list. Each Update then loads at most
 * one missing thumbnail, reads gamepad input for whichever grid has focus, and redraws a 3×7
 * window of 21 reused slots starting at scrollTopRaw. Moving the cursor previews the item on a
 * temporary copy of the layers (PartsChanged, OnPartsItemPreview), while confirming writes into
 * the context's parts for the current bank (PartsSelected, OnPartsItemSelected) and closes. The
 * cursor, scroll row, filter flags and item list are fields shared by the mouse, scrollbar and
 * gamepad paths. The window must be opened through OpenPartsPalette, because Awake leaves it
 * inactive and filterList is built only there and nulled again by Close.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;

using System.Collections.Generic;
using System.Linq;

public class Cos_PartsSelectWindow : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; being static, it stays reachable while the GameObject is inactive.
	/// </summary>
	public static Cos_PartsSelectWindow inst;

	/// <summary>
	/// When unloadFactorCnt reaches this count, Update calls Resources.UnloadUnusedAssets and
	/// resets it; the counter grows by one for each thumbnail evicted in LoadPartsTex and each
	/// gamepad cursor move in MoveCursor_Parts.
	/// </summary>
	private const int UnloadTriggerCnt = 4000;
	/// <summary>
	/// Three columns by seven rows gives the 21 visible palette slots that the fixed slot arrays
	/// and the loops over 21 rely on.
	/// </summary>
	private const int PartsGridNum_X = 3;
	private const int PartsGridNum_Y = 7;
	/// <summary>
	/// Four by four gives the 16 filter buttons; a filter index maps to column index % 4 and row
	/// index / 4.
	/// </summary>
	private const int FilterGridNum_X = 4;
	private const int FilterGridNum_Y = 4;
	/// <summary>
	/// Period in frames of the triangle wave used for the cursor blink in Update_Parts and the
	/// window pulse in Update_BGColor.
	/// </summary>
	private const int CursorAnmFreq = 60;
	/// <summary>
	/// Used twice: GetNextInitItem_CursorPos gives up on reaching this many candidates around the
	/// view centre, and LoadPartsTex starts evicting once the thumbnail list holds more than this;
	/// 105 is five screens of 21 slots.
	/// </summary>
	private const int SumbnailCacheMax = 105;

	/// <summary>
	/// Which grid receives gamepad input; Update dispatches on it, and the background pulse and
	/// cursor visibility follow it.
	/// </summary>
	private enum StateEnum
	{
		Parts,
		Filter
	}

	/// <summary>
	/// Prefabs instantiated by Initialize: 21 palette items and 21 loading icons, one of each
	/// cursor, and 16 filter toggles.
	/// </summary>
	[SerializeField]
	private GameObject prefab_PartsPaletteItem;
	[SerializeField]
	private GameObject prefab_PartsLoadingIcon;
	[SerializeField]
	private GameObject prefab_Cursor;
	[SerializeField]
	private GameObject prefab_Cursor_Set;
	[SerializeField]
	private GameObject prefab_FilterItem;

	/// <summary>
	/// Found once in Awake; ChangeMode and OnMousePointer move UI selection through it.
	/// </summary>
	private EventSystem eventSystem;
	private Scrollbar scrollBar;
	private Text mPartsName;

	/// <summary>
	/// Texture on the edited layer when the palette opened; RefleshPartsItemList starts the cursor
	/// on it and Update_SetTextureCursor marks its slot.
	/// </summary>
	private string mSelectedTexID;
	/// <summary>
	/// Set while code itself writes toggle states, so that FilterChanged, if reached from those
	/// writes, returns without acting.
	/// </summary>
	private bool ignoreFilterChange;

	// State Machine
	private StateEnum state;

	// Setup Parameter
	private PartsTexEnum currentPartsTexType;
	private bool isBaseParts;
	/// <summary>
	/// Filter ids in sorted order, -1 standing for the 'all' entry; entry i is shown by
	/// filterToggleButtons[i], and FilterChanged treats index 0 as the 'all' entry. Null while
	/// closed.
	/// </summary>
	private int[] filterList;
	/// <summary>
	/// Raised by FilterChanged and consumed once by Update, which rebuilds the item list.
	/// </summary>
	private bool filterChanged;

	// Items
	private RawImage[] partsPaletteImage = new RawImage[21];
	/// <summary>
	/// These slot arrays are indexed by visible slot, not by list index: slot i shows list item
	/// scrollTopRaw * 3 + i.
	/// </summary>
	private Cos_PartsItem[] partsPaletteItems = new Cos_PartsItem[21];
	private GameObject[] partsLoadingIcons = new GameObject[21];

	/// <summary>
	/// Items in grid order, left to right then top to bottom; for non-base layers index 0 is always
	/// the none item with a null texID.
	/// </summary>
	private List<PartsPaletteItem> filteredPartsItemList = new List<PartsPaletteItem>();

	/// <summary>
	/// Buttons and labels for the 16 filter cells; only the first filterList.Length buttons are
	/// active.
	/// </summary>
	private Cos_PartsFilter[] filterToggleButtons = new Cos_PartsFilter[16];
	private Text[] filterText = new Text[16];

	// Cursor
	int cursorPos_Parts;
	/// <summary>
	/// cursorPos_Parts indexes filteredPartsItemList and is -1 when the list is empty;
	/// cursorPos_Filter indexes filterList.
	/// </summary>
	int cursorPos_Filter;
	/// <summary>
	/// First visible row, kept between 0 and scrollMaxPos, which is the count of rows beyond the
	/// first screen.
	/// </summary>
	int scrollTopRaw;
	int scrollMaxPos;
	/// <summary>
	/// cursorImage follows cursorPos_Parts; cursorImage_Set marks the item matching mSelectedTexID.
	/// </summary>
	RawImage cursorImage;
	RawImage cursorImage_Set;

	// Window
	private Image image_PartsBG;
	private Image image_FilterBG;
	private Image image_FilterWindow;
	private Image image_PartsPaletteWindow;

	/// <summary>
	/// Frame counter driving the blink, pulse and spinner animations.
	/// </summary>
	int anmCnt;
	/// <summary>
	/// True when the filter grid was entered with the Y button; leaving it by moving off its edge
	/// then keeps cursorPos_Parts instead of mapping it to the top or bottom row.
	/// </summary>
	private bool isTransitByButton;

	/// <summary>
	/// Set when code writes scrollBar.value, so the following OnScrollbarMoved keeps the row chosen
	/// by code instead of recomputing it from the float value.
	/// </summary>
	private bool ignoreScrollCallback;

	/// <summary>
	/// True between OpenPartsPalette and Close.
	/// </summary>
	public bool partsSelecting = false;

	/// <summary>
	/// Guide id captured in Awake and restored on Close.
	/// </summary>
	private int return_guide;

	private Guide GuideScript;

	/// <summary>
	/// Frames the scroll buttons have been held; above 8, MoveCursor_Parts jumps four screens per
	/// frame instead of two.
	/// </summary>
	private int inputRightStickCount;

	private int unloadFactorCnt;

	/// <summary>
	/// Builds the palette once, then deactivates it so Update does not run until OpenPartsPalette
	/// activates it.
	/// </summary>
	void Awake()
	{
		inst = this;

		eventSystem = FindObjectOfType<EventSystem>();

		Initialize();

		// inactive
		this.gameObject.SetActive(false);

		//guideのスクリプト入手
		GameObject SV_Guide = GameObject.Find("Guide");
		// Without an object named Guide, GuideScript stays null and return_guide keeps its
		// default.
		if ( SV_Guide != null )
		{
			GuideScript = SV_Guide.GetComponent<Guide>();
			return_guide = GuideScript.m_ID;
		}
	}

	//---------------------------------------------
	// パーツ選択ウィンドウの初期化
	//---------------------------------------------
	private void Initialize()
	{
		// コントロールの取得
		mPartsName = transform.Find("PartsName/Text").GetComponent<Text>();

		// The two window images are pulsed by Update_BGColor; the two Image_BG backgrounds are
		// toggled by ChangeMode.
		image_FilterWindow = transform.Find( "FilterRoot" ).gameObject.GetComponent<Image>();
		image_PartsPaletteWindow = transform.Find( "Scroll View" ).gameObject.GetComponent<Image>();
		image_PartsBG = transform.Find( "Scroll View/Image_BG" ).gameObject.GetComponent<Image>(); ;
		image_FilterBG = transform.Find( "FilterRoot/Image_BG" ).gameObject.GetComponent<Image>(); ;
		GameObject scrollbar_obj = transform.Find( "Scrollbar" ).gameObject;
		scrollBar = scrollbar_obj.GetComponent<Scrollbar>();

		// パーツパレットの初期化
		GameObject obj;
		// All palette children go under the viewport in the order loading icons, set cursor,
		// cursor, items; under Unity UI sibling order later children draw over earlier ones.
		GameObject parent = transform.Find("Scroll View/Viewport").gameObject;

		// Parts Loading Icon
		for (int i = 0; i < 21; i++)
		{
			partsLoadingIcons[i] = obj = Instantiate(prefab_PartsLoadingIcon);
			obj.transform.SetParent(parent.transform);
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			// scrollTopRaw is still 0 here, so this gives the fixed slot position; slots are never
			// moved again, only their content changes with scrolling.
			Vector2 vec = CalcPartsItemPos(i);
			obj.transform.localPosition = new Vector3(vec.x, vec.y, 0.0f);
		}

		// Cursor_Setted
		obj = Instantiate( prefab_Cursor_Set );
		obj.transform.SetParent( parent.transform );
		obj.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		cursorImage_Set = obj.GetComponent<RawImage>();

		{
			// Starting position only; Update_SetTextureCursor places it each frame.
			Vector2 vec = CalcPartsItemPos( 0 );
			obj.transform.localPosition = new Vector3( vec.x, vec.y, 0.0f );
		}

		// Cursor
		obj = Instantiate(prefab_Cursor);
		obj.transform.SetParent(parent.transform);
		obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		cursorImage = obj.GetComponent<RawImage>();

		{
			Vector2 vec = CalcPartsItemPos(0);
			obj.transform.localPosition = new Vector3(vec.x, vec.y, 0.0f);
		}

		// Parts Palette
		for (int i = 0; i < 21; i++)
		{
			obj = Instantiate(prefab_PartsPaletteItem);
			obj.transform.SetParent(parent.transform);
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			Vector2 vec = CalcPartsItemPos(i);
			obj.transform.localPosition = new Vector3(vec.x, vec.y, 0.0f);

			partsPaletteImage[i] = obj.GetComponent<RawImage>();

			partsPaletteItems[i] = obj.GetComponent<Cos_PartsItem>();
			// Hands the item its slot index i.
			partsPaletteItems[i].Init(i);
		}

		// フィルターイベントの登録
		parent = transform.Find("FilterRoot").gameObject;

		for (int i = 0; i < 16; i++)
		{
			obj = Instantiate(prefab_FilterItem);
			obj.transform.SetParent(parent.transform);
			obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			Vector2 vec = CalcFilterItemPos(i);
			obj.transform.localPosition = new Vector3(vec.x, vec.y, 0.0f);

			filterToggleButtons[i] = obj.GetComponent<Cos_PartsFilter>();
			// Hands the button its grid index i.
			filterToggleButtons[i].Init(i);

			filterText[i] = obj.transform.Find("Label").gameObject.GetComponent<Text>();
		}
	}

	//---------------------------------------------
	// パルスパレットをオープンする
	//---------------------------------------------
	public void OpenPartsPalette( PartsTexEnum tex_kind, string sel_tex, bool is_base )
	{
		// Empties the thumbnail cache so loading starts fresh around the new list.
		Cos_ResourceManager<Cos_ClippingPartsTexResourceManager, string, Texture2D>.instance.ReleaseAll_Sumbnail();

		// set open flag.
		partsSelecting = true;

		currentPartsTexType = tex_kind;
		isBaseParts         = is_base;
		mSelectedTexID      = sel_tex;

		// フィルタ上の位置を初期化
		cursorPos_Filter = 0;

		// スクロール状態を初期化
		scrollTopRaw = 0;

		//ガイド変更
		if (GuideScript != null) { GuideScript.ChangeID(GuideScript.m_cosedit_parts); }

		// open
		this.gameObject.SetActive(true);

		// パーツフィルタを更新
		SetupFilterList();

		// パーツパレットを更新
		RefleshPartsItemList();

		// The filter setup above must precede the list build, because the item filter reads
		// filterList and the toggle states; the list build points cursorPos_Parts at
		// mSelectedTexID or 0, and this guard previews that item while skipping an empty list.
		if (cursorPos_Parts >= 0 &&
			cursorPos_Parts <= filteredPartsItemList.Count-1)
		{
			PartsChanged(filteredPartsItemList[cursorPos_Parts].texID);
		}

		// Centres the view on the cursor row and syncs the scrollbar, replacing the bottom row
		// that RefleshPartsItemList left in scrollTopRaw.
		AutoAdjustScrollPos(true);

		// カーソル位置を初期化
		ChangeMode(StateEnum.Parts);
	}

	//---------------------------------------------
	// パルスパレットを閉じる
	//---------------------------------------------
	public void Close()
	{
		// set close flag.
		partsSelecting = false;

		//ガイド終了
		if (GuideScript != null){ GuideScript.ChangeID(return_guide); }

		// inactive
		this.gameObject.SetActive(false);

		// パーツリストをクリア
		filteredPartsItemList.Clear();
		// With filterList null, the filter and input code must not run again before the next
		// OpenPartsPalette.
		filterList = null;

		// Pushes the committed layer data back to the setting and preview components.
		HidePartsSelectWindow();
	}

	/// <summary>
	/// Re-enables the EventSystem and restores the selection stored in the context's
	/// oldSelectedGameObject; it runs from Close and also from OnPartsItemSelected.
	/// </summary>
	public void HidePartsSelectWindow()
	{
		// Undo復帰用のデータ保存
		Cos_PartsSetting.inst.SetAllLayerParts();

		// アクティブ
		Cos_PartsSetting.inst.SetLayerActive();

		// プレビューに反映
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();

		// UI操作復帰
		EventSystem ev = FindObjectOfType<EventSystem>();
		ev.enabled = true;
		EventSystem.current.SetSelectedGameObject(Cos_Main.Context.oldSelectedGameObject);
	}

	/// <summary>
	/// Hides both background images, then shows the one for the new state, sets the guide text and
	/// moves UI selection.
	/// </summary>
	private void ChangeMode(StateEnum st)
	{
		image_PartsBG.gameObject.SetActive( false );
		image_FilterBG.gameObject.SetActive( false );

		state = st;
		if (state == StateEnum.Parts)
		{
			// UI selection goes to slot 0 whatever the cursor position; the drawn cursor is placed
			// separately by Update_Cursor.
			eventSystem.SetSelectedGameObject( partsPaletteImage[0].gameObject );

			//ガイド
			GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_045_01 );

			image_PartsBG.gameObject.SetActive( true );
		}
		else
		{
			// Selection follows cursorPos_Filter, so callers set it before switching.
			eventSystem.SetSelectedGameObject( filterToggleButtons[cursorPos_Filter].gameObject );

			//ガイド
			GuideScript.SetInfoh( GlobalParam.IFH_VAL.infoh_045_02 );
	
			image_FilterBG.gameObject.SetActive( true );
		}
	}

	//---------------------------------------------
	// リストの座標からUIの座標を求める
	//---------------------------------------------
	private Vector2 CalcPartsItemPos( int pos )
	{
		// Makes the list index relative to the first visible row. Cells are 69 px apart after a 15
		// px margin, plus 32 px to the cell centre, with y negative downward. Example: index 10
		// with scrollTopRaw 2 gives 4, column 1 row 1, so (116, -116).
		pos -= scrollTopRaw * PartsGridNum_X;
		int px = pos % PartsGridNum_X;
		int py = pos / PartsGridNum_X;

		Vector2 vec = Vector2.zero;
		vec.x = 15 + px * 69 + 32;
		vec.y = -15 - py * 69 - 32;

		return vec;
	}

	// フィルタボタンの色
	private Color GetToggleButtonColor( int grp )
	{
		// Groups outside 0 to 4 take group 0's colour.
		if( grp < 0
		||  grp > 4 ) grp = 0;

		Color[] col = new Color[] {
			new Color(1.0f,0.78f,0.78f),
			new Color(0.78f,1.0f,0.78f),
			new Color(0.78f,0.78f,1.0f),
			new Color(1.0f,1.0f,0.78f),
			new Color(1.0f,0.78f,1.0f),
			new Color(0.78f,1.0f,1.0f)
		};
		return col[grp];
	}

	//---------------------------------------------
	// フィルター初期化
	//---------------------------------------------
	private void SetupFilterList()
	{
		// カテゴリを列挙する
		List<CostumePartsInfo> fullParts;
		// Base layers and other layers draw on separate part lists, matching the list
		// RefleshPartsItemList builds.
		if (isBaseParts)
		{
			fullParts = PartsInfoManager.GetInst().GetCostumePartsInfo_Base(currentPartsTexType);
		}
		else
		{
			fullParts = PartsInfoManager.GetInst().GetCostumePartsInfo_ExceptBase(currentPartsTexType);
		}

		// フィルタの列挙
		List<int> filterList_ = new List<int>();
		// Sentinel for the 'all' button; the ids added below are positive, since 0 or less is
		// skipped.
		filterList_.Add(-1);  // [-1] = ALL
		for (int i = 0; i < fullParts.Count; i++)
		{
			// 5フィルタでループ
			for (int j = 0; j < 5; j++)
			{
				// Each part is read through five filter slots, so its filter array needs at least
				// five entries.
				int filter = fullParts[i].filter[j];

				// フィルタ無しはスキップ
				if (filter <= 0) continue;

				// 既に登録済みならスキップ
				if (filterList_.Contains(filter)) continue;

				// The Contains check keeps each id once however many parts carry it.
				filterList_.Add(filter);
			}
		}

		// フィルタ並び替え
		int[] tmp1 = new int[filterList_.Count];
		int[] tmp2 = new int[filterList_.Count];
		for (int i = 0; i < filterList_.Count; i++)
		{
			tmp1[i] = filterList_[i];
			tmp2[i] = i;
		}

		// Sorts the ids in tmp1 with tmp2 as a companion array of original positions; only tmp1 is
		// used afterwards.
		Misc.QuickSort_Int(tmp1, tmp2, 0, 0, filterList_.Count - 1);

		// フィルタトグル表示
		filterList = new int[filterList_.Count];
		for (int k = 0; k < filterList_.Count; k++)
		{
			filterList[k] = tmp1[k];
		}

		// ボタン表示
		for (int i = 0; i < filterToggleButtons.Length; i++)
		{
			// Hides all 16 buttons so entries left from a previous part type do not show.
			filterToggleButtons[i].gameObject.SetActive(false);
		}

		// Writing isOn below can raise toggle events; the flag makes FilterChanged ignore them so
		// opening does not mark the filter as changed.
		ignoreFilterChange = true;
		for (int i = 0; i < filterList.Count(); i++)
		{
			filterToggleButtons[i].gameObject.SetActive(true);

			if (filterList[i] < 0)
			{
				// The palette always opens with 'all' on and every other filter off.
				filterToggleButtons[i].toggle.isOn = true;

				// フィルタ名
				filterText[i].text = StringData.SelectAll[(int)SaveData.inst.optionSettings.language];

				// ボタン色
				ColorBlock buttonColor = filterToggleButtons[i].toggle.colors;
				buttonColor.normalColor = Color.white;
				filterToggleButtons[i].toggle.colors = buttonColor;
			}
			else
			{
				filterToggleButtons[i].toggle.isOn = false;

				PartsFilterData data = PartsInfoManager.inst.GetPartsFilterData(filterList[i]);

				// フィルタ名
				filterText[i].text = data.name[(int)SaveData.inst.optionSettings.language];

				// ボタン色
				ColorBlock buttonColor = filterToggleButtons[i].toggle.colors;
				// Buttons are tinted by category group, the same grouping FilterChanged uses to
				// allow one active filter per group.
				buttonColor.normalColor = GetToggleButtonColor(data.categoryGroup);
				filterToggleButtons[i].toggle.colors = buttonColor;
			}
		}
		ignoreFilterChange = false;

		// Focuses the toggle at cursorPos_Filter, which OpenPartsPalette has reset to 0.
		filterToggleButtons[cursorPos_Filter].toggle.Select();
	}

	//---------------------------------------------
	// リストの座標からUIの座標を求める
	//---------------------------------------------
	private Vector2 CalcFilterItemPos( int pos )
	{
		// Columns 148 px apart from x -200, rows 25 px apart from y 37. Example: index 5 is column
		// 1 row 1, giving (-52, 12).
		int px = pos % FilterGridNum_X;
		int py = pos / FilterGridNum_X;

		Vector2 vec = Vector2.zero;
		vec.x = -200 + px * 148;
		vec.y =  37 - py * 25;

		return vec;
	}

	//---------------------------------------------
	// アイテムリストを作る（ベーステクスチャの場合）
	//---------------------------------------------
	private void SetupPartsTexList_Base()
	{
		filteredPartsItemList.Clear();

		// パーツ名称
		SetPartsName(mSelectedTexID);

		// パーツリストを取得する
		var baseParts = PartsInfoManager.inst.GetCostumePartsInfo_Base(currentPartsTexType);

		for (int i = 0; i < baseParts.Count; i++)
		{
			CostumePartsInfo partsData = baseParts[i];

			// Parts failing CheckValidationDLCParts are left out.
			if (!partsData.CheckValidationDLCParts())
			{
				continue;
			}

			// 重複を消す
			string[] eachBaseTex = new string[partsData.eachBaseTexID.Length];
			partsData.eachBaseTexID.CopyTo(eachBaseTex, 0);
			// Distinct removes repeats within this part's per-base textures, so variants sharing
			// one texture add one item; the same id from two different parts still appears twice.
			eachBaseTex = eachBaseTex.Distinct().ToArray();

			for (int e = 0; e < eachBaseTex.Length; e++){
				string texID = eachBaseTex[e];

				if (string.IsNullOrEmpty(texID))
				{
					continue;
				}

				// テクスチャ
				PartsPaletteItem item = new PartsPaletteItem( texID );

				// The filter test depends only on the part, so all variants of a part pass or fail
				// together.
				if (!string.IsNullOrEmpty(texID) &&
					IsFilterOn(partsData.filter) == false)
				{
					continue;
				}

				filteredPartsItemList.Add(item);
			}
		}
	}

	//---------------------------------------------
	// アイテムリストを作る（ベース以外の場合）
	//---------------------------------------------
	private void SetupPartsTexList_Others()
	{
		filteredPartsItemList.Clear();

		Cos_GlobalContext context = Cos_Main.Context;

		// 現在編集中のベースを調べる
		int bank = context.bank.number;

		// パーツ名称
		SetPartsName(mSelectedTexID);

		// パーツリストを取得する
		var patsList = PartsInfoManager.inst.GetCostumePartsInfo_ExceptBase(currentPartsTexType);

		// パーツ装着なしアイテムを仕込んでおく
		{
			// The none item at index 0 bypasses the filter, so the list is never empty for
			// non-base layers; choosing it clears the layer.
			PartsPaletteItem noneItem = new PartsPaletteItem( null );
			filteredPartsItemList.Add( noneItem );
		}

		for (int i = 0; i < patsList.Count; i++)
		{
			CostumePartsInfo partsData = patsList[i];

			if( partsData.CheckValidationDLCParts() == false ) continue;
			
			// The variant listed is the one for the base texture type on layer 0 of this part type
			// in the current bank; parts without a texture for that base are skipped.
			PartsBaseTexEnum baseNo = PartsInfoManager.inst.GetBaseTexType(
				context.parts[bank].layerTex[(int)currentPartsTexType, 0]);
			string texID = partsData.eachBaseTexID[(int)baseNo];
			if( string.IsNullOrEmpty(texID) ) continue;

			// テクスチャ
			PartsPaletteItem item = new PartsPaletteItem(texID);

			if( IsFilterOn(partsData.filter) == false ) continue;

			filteredPartsItemList.Add(item);
		}
	}

	/// <summary>
	/// Returns the first index whose texID equals mSelectedTexID, or -1 when the argument is null
	/// or empty or nothing matches; every caller passes mSelectedTexID.
	/// </summary>
	private int FindInPartsItemList( string tex_id )
	{
		if( string.IsNullOrEmpty(tex_id) ) return -1;

		for (int i = 0; i < filteredPartsItemList.Count; i++)
		{
			if (mSelectedTexID.Equals(filteredPartsItemList[i].texID))
			{
				return i;
			}
		}

		return -1;
	}

	private void RefleshPartsItemList()
	{
		// パーツの取得
		if (isBaseParts == true)
		{
			SetupPartsTexList_Base();
		}
		else
		{
			SetupPartsTexList_Others();
		}

		// スクロールバー設定
		int maxRaw = (filteredPartsItemList.Count + (PartsGridNum_X-1)) / PartsGridNum_X;
		scrollMaxPos = maxRaw - PartsGridNum_Y;
		if (scrollMaxPos < 0) scrollMaxPos = 0;

		// Leaves the view on the last rows; callers that want the cursor in view follow with
		// AutoAdjustScrollPos.
		scrollTopRaw = scrollMaxPos;

		// カーソル位置を移動
		cursorPos_Parts = FindInPartsItemList( mSelectedTexID );
		// When the selected texture is not listed, the cursor falls back to the first item, even
		// for an empty list, which callers check before indexing.
		if( cursorPos_Parts < 0 ) cursorPos_Parts = 0;

		if (maxRaw <= 0 ||
			maxRaw <= PartsGridNum_Y)
		{
			scrollBar.size = 1.0f;
		}
		else
		{
			scrollBar.size = (float)PartsGridNum_Y / (float)maxRaw;
		}
	}

	//-------------------------------------
	// フィルタ設定
	//-------------------------------------
	private bool IsToggleButtonOn(int filter)
	{
		// Maps a filter id to its button through the shared index of filterList and
		// filterToggleButtons; ids not in the list count as off.
		for (int i = 0; i < filterList.Length; i++)
		{
			if (filterList[i] == filter)
			{
				return filterToggleButtons[i].toggle.isOn;
			}
		}

		return false;
	}

	private bool IsIncludeFilter( int[] flist, int filter )
	{
		for( int i = 0; i < flist.Length; i++ )
		{
			if( flist[i] == filter ) return true;
		}
		return false;
	}

	/// <summary>
	/// With 'all' on every part passes. Otherwise a part must carry every filter that is on, so
	/// toggles combine as AND: with A and B on, a part tagged A and C fails. With no toggle on, no
	/// part passes.
	/// </summary>
	private bool IsFilterOn(int[] filter)
	{
		if (IsToggleButtonOn(-1) == true)
		{
			return true;
		}

		int cnt = 0;
		for (int i = 0; i < filterList.Length; i++)
		{
			if (filterList[i] < 0) continue;
			if (IsToggleButtonOn(filterList[i]) == false) continue; // ONリスト外なら次へ
			cnt++;
			if (IsIncludeFilter(filter,filterList[i]) == false) return false;
		}
		if( cnt == 0 ) return false;

		return true;
	}

	private void SetPartsName(string texID)
	{
		// The part type comes from the context's current dropdown choice, not currentPartsTexType;
		// the label is cleared for the none item or an unknown id.
		PartsTexEnum partsType = Cos_CmnConst.DropdownPartsKind[Cos_Main.Context.bui];

		if (string.IsNullOrEmpty(texID))
		{
			mPartsName.text = string.Empty;
		}
		else
		{
			CostumePartsInfo partsData = PartsInfoManager.GetInst().GetCostumePartsInfo(partsType, texID);
			if (partsData != null)
			{
				mPartsName.text = partsData.name[(int)SaveData.inst.optionSettings.language];
			}
			else
			{
				mPartsName.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Turning the 'all' button at index 0 on clears every other filter. Turning another filter on
	/// clears the rest of its category group, and any filter being on turns 'all' off; turning
	/// filters off never turns 'all' back on. The rebuild waits for Update through filterChanged.
	/// </summary>
	public void FilterChanged(int btn_idx)
	{
		if (ignoreFilterChange == true) return;

		if (btn_idx == 0)
		{
			ignoreFilterChange = true;
 			if( filterToggleButtons[0].toggle.isOn ==  true )	// NONEがOnになったら他のフィルターを全部消す
			{
				for (int i = 1; i < filterList.Length; i++)
				{
					filterToggleButtons[i].toggle.isOn = false;
				}
			}
			ignoreFilterChange = false;
		}
		else
		{
			ignoreFilterChange = true;
			if (filterToggleButtons[btn_idx].toggle.isOn == true)
			{
				// Compares the group of the filter just turned on with every other entry from
				// index 1, skipping the 'all' entry at 0.
				PartsFilterData p = PartsInfoManager.inst.GetPartsFilterData(filterList[btn_idx]);

				for (int i = 1; i < filterList.Length; i++)
				{
					if (i == btn_idx) continue;

					PartsFilterData p2 = PartsInfoManager.inst.GetPartsFilterData(filterList[i]);

					if (p.categoryGroup == p2.categoryGroup)
					{
						filterToggleButtons[i].toggle.isOn = false;
					}
				}
			}

			for (int i = 1; i < filterList.Length; i++)
			{
				// 1つ以上のフィルターがONならNONEをOFFにする
				if (filterToggleButtons[i].toggle.isOn)
				{
					filterToggleButtons[0].toggle.isOn = false;
					break;
				}
			}
			ignoreFilterChange = false;
		}

		filterChanged = true;
	}

	/// <summary>
	/// Finds the next item whose thumbnail is not cached, searching outward from the view centre so
	/// nearby slots fill first; tex_y returns that item's row in the full list.
	/// </summary>
	private PartsPaletteItem GetNextInitItem_CursorPos( out int tex_y )
	{
		tex_y = 0; // top raw

		// Middle column of the fourth of seven visible rows: with scrollTopRaw 2 this is (2 + 3) *
		// 3 + 1 = 16. An empty list clamps it to -1, and the loop then ends at once with null.
		int cursor_pos = ( scrollTopRaw + 3 ) * 3 + 1; // center raw, center column
		if( cursor_pos < 0 ) cursor_pos = 0;
		if( cursor_pos > filteredPartsItemList.Count-1 ) cursor_pos = filteredPartsItemList.Count-1;

		bool over_min = false;
		bool over_max = false;

		int loadItemCnt = 0;
		int index = 0;
		while (true)
		{
			if( over_min && over_max ) // all empty
			{
				break;
			}

			// item index
			int item_idx = 0;
			// Even steps go back and odd steps forward, so offsets run 0, +1, -1, +2, -2 and so
			// on.
			if( index % 2 == 0 )
			{
				item_idx = -(index/2);
			}
			else
			{
				item_idx = (index/2) + 1;
			}
			int pos = cursor_pos + item_idx;

			// ループ判定
			if( pos < 0 )
			{
				// A side past the list is only marked; the loop ends once both sides are past.
				over_min = true;
				index++;
				continue;
			}
			if( pos >= filteredPartsItemList.Count )
			{
				over_max = true;
				index++;
				continue;
			}

			PartsPaletteItem item = filteredPartsItemList[ pos ];

			loadItemCnt++;
			// Counts in-range candidates, none and cached items included; on the 105th the search
			// stops, so only the nearest 104 positions are ever loaded.
			if (loadItemCnt >= SumbnailCacheMax)
			{
				return null;
			}

			// none check
			if( string.IsNullOrEmpty(item.texID) )
			{
				index++;
				continue;
			}

			// load済みなら次へ
			if( Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.GetSumbnailTexInfo( item.texID ) != null )
			{
				index++;
				continue;
			}

			// return
			tex_y = pos/PartsGridNum_X;
			return item;
		}
		return null;
	}

	/// <summary>
	/// Loads at most one thumbnail per frame.
	/// </summary>
	private void LoadPartsTex()
	{
		// ロードすべきアイテムを探索
		int tex_y;
		PartsPaletteItem item = GetNextInitItem_CursorPos( out tex_y );
		if( item == null ) return;

		if( Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.GetSumbnailTexInfo( item.texID ) != null ) return;

		// 上限を超えているなら
		if ( Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.sumbnailList.Count() > SumbnailCacheMax )
		{
			// 一番遠い行のパーツを消す
			int cursor_pos = ( scrollTopRaw + 3 ) * 3 + 1; // center raw, center column
			if( cursor_pos < 0 ) cursor_pos = 0;
			if( cursor_pos > filteredPartsItemList.Count-1 ) cursor_pos = filteredPartsItemList.Count-1;

			// When the cache holds more than 105 thumbnails, the resource manager picks one to
			// release from the row of the view centre, computed as in GetNextInitItem_CursorPos;
			// each eviction counts toward UnloadTriggerCnt.
			int cur_y = cursor_pos / PartsGridNum_X;

			string releaseTexID = Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.GetSumbnailTexIDToRelease( cur_y );
			Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.Release_Sumbnail( releaseTexID );

			unloadFactorCnt++;
		}

		// テクスチャロード
		CostumePartsInfo cpi = PartsInfoManager.GetInst().GetCostumePartsInfo( currentPartsTexType, item.texID );
		// The row passed is the item's row in the full list, from tex_y.
		Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.Load_Sumbnail( item.texID, currentPartsTexType, cpi.previewCellIdx, tex_y );
	}

	// Forceタグで連動パーツを挿入
	private void InsertForceDispParts( ref Cos_GlobalContext.Cos_PartsInfo p, int bank, PartsTexEnum tex_kind, string texID )
	{
		// Inserts the linked textures from texID's part info into p right after the context's
		// selected layer, marking them forced. p is edited in place through ref; the part count
		// comes from the context's committed parts for bank, also when p is the temporary copy.
		Cos_GlobalContext gc = Cos_Main.Context;

		string[] f_tex = new string[0];

		CostumePartsInfo cpi = PartsInfoManager.GetInst().GetCostumePartsInfo( tex_kind, texID );
		int f_num = 0;
		if( cpi != null ){
			f_tex = cpi.forcedDispTexID;
			f_num = cpi.GetForceDispTexNum();
		}

		// 挿入数制限
		int e_num = gc.GetNumParts( bank, tex_kind ); // 今編集中のパーツ数
		// Layers are capped at 10 in total: with 7 parts in use and 5 linked textures, only 3 are
		// inserted.
		int r_num = 10 - e_num; // 残りパーツ数
		int pick_num = f_num;
		if( r_num < pick_num ) pick_num = r_num;

		// 挿入前後処理
		if( pick_num > 0 )
		{
			// 挿入した@以降のパーツを後方へスライド
			for( int i = 10; i > (int)gc.selectedPartsLayer; i-- )
			{
				// Moves each non-empty layer above the selection up by pick_num, going from the
				// top down so no layer is overwritten before it is copied; empty layers stay put.
				if( string.IsNullOrEmpty( p.layerTex[(int)tex_kind,i] ) ) continue;

				p.layerTex[(int)tex_kind,i+pick_num] = p.layerTex[(int)tex_kind,i];
				p.forceParts[(int)tex_kind,i+pick_num] = p.forceParts[(int)tex_kind,i];
				p.color[(int)tex_kind,i+pick_num] = p.color[(int)tex_kind,i];
				p.contrast[(int)tex_kind,i+pick_num] = p.contrast[(int)tex_kind,i];
			}

			int inserted = 0;
			for( int i = 0; i < pick_num; i++ )
			{
				// With the selection on layer 2 and two linked textures, they land on layers 3 and
				// 4, drawn white at contrast 1.
				int p_idx = (int)gc.selectedPartsLayer + 1 + i;

				// Linked textures take the layers right after the selected one and are marked as
				// forced parts.
				p.layerTex[(int)tex_kind,p_idx] = f_tex[inserted];
				p.forceParts[(int)tex_kind,p_idx] = true;
				p.color[(int)tex_kind,p_idx] = Color.white;
				p.contrast[(int)tex_kind,p_idx] = 1;

				// 挿入済み連動テクスチャを歯抜けにせずシフトさせるフラグ
				inserted++;
			}
		}
	}

	//-------------------------------------
	// 表示
	//-------------------------------------

	private void Update_PartsPalette()
	{
		for (int i = 0; i < 21; i++)
		{
			// With scrollTopRaw 2, slot 0 shows item 6 and slot 20 item 26.
			int item_idx = scrollTopRaw * PartsGridNum_X + i;

			// Slots past the list end, and the none item below, are blank with no spinner.
			if (item_idx < 0 || item_idx >= filteredPartsItemList.Count)
			{
				partsPaletteImage[i].texture = null;
				partsPaletteImage[i].color = Color.clear;
				partsLoadingIcons[i].SetActive(false);
				continue;
			}

			string texID = filteredPartsItemList[item_idx].texID;

			// none item
			if (string.IsNullOrEmpty(texID))
			{
				partsPaletteImage[i].texture = null;
				partsPaletteImage[i].color = Color.clear;
				partsLoadingIcons[i].SetActive(false);
				continue;
			}

			var texInfo = Cos_ResourceManager<Cos_ClippingPartsTexResourceManager,string,Texture2D>.instance.GetSumbnailTexInfo(texID);
			// A cached thumbnail is shown; otherwise the spinner stays until LoadPartsTex brings
			// it in.
			if (texInfo != null)
			{
				partsPaletteImage[i].texture = texInfo.texture;
				partsPaletteImage[i].color = Color.white;
				partsLoadingIcons[i].SetActive(false);
			}
			else
			{
				partsPaletteImage[i].texture = null;
				partsPaletteImage[i].color = Color.clear;
				partsLoadingIcons[i].SetActive(true);
			}
		}
	}

	private void Update_LoadingIcon()
	{
		// Six degrees per frame makes a turn every 60 frames; the negated angle is shared by all
		// 21 icons, hidden ones included.
		float angle = (anmCnt * 6) % 360;
		Quaternion rot = Quaternion.Euler(0.0f, 0.0f, -angle);

		for (int i = 0; i < 21; i++)
		{
			partsLoadingIcons[i].transform.localRotation = rot;
		}
	}

	/// <summary>
	/// Preview path: copies the bank's committed parts into tempPartsInfo, so each preview starts
	/// from committed data rather than from the previous preview.
	/// </summary>
	private void PartsChanged(string texID)
	{
		Cos_GlobalContext context = Cos_Main.Context;

		// paletteタブにてパーツ選択 → 編集画面プレビュー反映

		int bui_param = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

		// テンポラリパーツにデータをセットし、プレビューで反映
		context.tempPartsInfo.Set(context.parts[context.bank.number]);  // コピー元

		// ベースMAP以外は着脱のためベースparamを読む
		if ((int)context.selectedPartsLayer == 0)
		{
			// 選択中ベースパーツと同じレイヤーの各ベースパーツをすべて着せ替え
			PartsBaseTexEnum ebt = PartsInfoManager.GetInst().GetBaseTexType( texID );
			// When layer 0, the base, is being changed, layers 1 to 9 of this part type switch to
			// each part's variant for the new base's type, so worn parts follow the base.
			for (int i = 1; i < 10; i++)
			{
				string tID = context.tempPartsInfo.layerTex[bui_param, i];

				if (!string.IsNullOrEmpty(tID))
				{
					// 今のパーツを参照して着せ替え
					CostumePartsInfo info = PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)bui_param, tID);
					context.tempPartsInfo.layerTex[bui_param, i] = info.eachBaseTexID[(int)ebt];
				}
			}
		}

		OnPartsItemPreview(texID);
	}

	/// <summary>
	/// Applies texID to the selected layer of tempPartsInfo and sends layers from the selection up
	/// to the setting and preview components through their preview calls, leaving context.parts
	/// untouched.
	/// </summary>
	public void OnPartsItemPreview(string texID)
	{
		Cos_GlobalContext context = Cos_Main.Context;

		PartsTexEnum partsType = Cos_CmnConst.DropdownPartsKind[context.bui];
		// selTexID is read from the committed parts, not the temporary copy, to decide whether
		// clearing must close a gap.
		string selTexID  = context.parts[context.bank.number].layerTex[(int)partsType, (int)context.selectedPartsLayer];
		int bank = context.bank.number;

		CostumePartsInfo selInfo = PartsInfoManager.GetInst().GetCostumePartsInfo( partsType, texID );

		int dispTexNum = 0;
		if( selInfo != null ) dispTexNum = selInfo.GetForceDispTexNum();

		// パーツ選択レイヤーを一時情報に上書き
		context.tempPartsInfo.layerTex [(int)partsType, (int)context.selectedPartsLayer] = texID;
		context.tempPartsInfo.forceParts [(int)partsType, (int)context.selectedPartsLayer] = false;

		// Clearing a layer that held a texture shifts the layers above it down one: with the
		// selection at 2 and C, D, E on layers 2 to 4, D moves to 2 and E to 3. Layer 10 is copied
		// to 9 and itself left as is.
		if (string.IsNullOrEmpty(texID)
		&& !string.IsNullOrEmpty(selTexID))
		{
			// 前方へパーツ詰め
			for (int i = (int)context.selectedPartsLayer; i < 10; i++)
			{
				context.tempPartsInfo.layerTex[(int)partsType, i] = context.tempPartsInfo.layerTex[(int)partsType, i + 1];
				context.tempPartsInfo.forceParts[(int)partsType, i] = context.tempPartsInfo.forceParts[(int)partsType, i + 1];
				context.tempPartsInfo.color[(int)partsType, i] = context.tempPartsInfo.color[(int)partsType, i + 1];
				context.tempPartsInfo.contrast[(int)partsType, i] = context.tempPartsInfo.contrast[(int)partsType, i + 1];
			}
		}
		else {
			// (連動)テクスチャをセットする場合
			context.tempPartsInfo.layerTex [(int)partsType, (int)context.selectedPartsLayer] = texID;
			// A part with linked textures inserts them after the selection, shifting the rest up.
			if (dispTexNum > 0)
			{
				InsertForceDispParts( ref context.tempPartsInfo, bank, partsType, texID );
			}
		}


		// 挿入終了後 [レイヤー位置-MAX]を取り出しパーツ設定/反映に使用する
		for (int i = (int)context.selectedPartsLayer; i < 10; i++)
		{
			// Only layers from the selection up can change above, so only those are re-sent.
			int contrast = context.tempPartsInfo.contrast[(int)partsType, i];

			// 各レイヤーパーツ登録
			Cos_PartsSetting.inst.SetLayerParts((Cos_PartsLayerEnum)i,
												context.tempPartsInfo.layerTex[(int)partsType, i],
												context.tempPartsInfo.forceParts[(int)partsType, i],
												context.tempPartsInfo.color[(int)partsType, i],
												contrast);

			// 各レイヤー反映
			Cos_PartsPreview.inst.SetPartsTex((Cos_PartsLayerEnum)i,
											  context.tempPartsInfo.layerTex[(int)partsType, i],
											  context.tempPartsInfo.color[(int)partsType, i],
											  context.GetPartsScaleValue(partsType),
											  contrast);
		}

		// アクティブ
		Cos_PartsSetting.inst.SetLayerActivePreview();

		// プレビュー
		Cos_PosePreview.inst.Refresh_Preview();
	}

	/// <summary>
	/// Commit path mirroring PartsChanged, but the base-variant swap rewrites the bank's committed
	/// parts directly.
	/// </summary>
	private void PartsSelected(string texID)
	{
		Cos_GlobalContext context = Cos_Main.Context;

		int bank = context.bank.number;

		// パレットタブにてパーツ選択

		int bui_param = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

		// ベースMAP以外は着脱のためベースparamを読む
		if ((int)context.selectedPartsLayer == 0)
		{
			// 選択中ベースパーツと同じカテゴリ2の各ベースパーツをすべて着せ替え
			PartsBaseTexEnum eBaseNo = PartsInfoManager.GetInst().GetBaseTexType(texID);
			for (int i = 1; i < 10; i++)
			{
				string eTexID = context.parts[bank].layerTex[bui_param, i];
				if (!string.IsNullOrEmpty(eTexID))
				{
					// 今のパーツを参照して着せ替え
					CostumePartsInfo info = PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)bui_param, eTexID);
					context.parts[bank].layerTex[bui_param,i] = info.eachBaseTexID[(int)eBaseNo];
				}
			}
		}

		OnPartsItemSelected(texID);
	}

	/// <summary>
	/// Same steps as OnPartsItemPreview applied to context.parts for the bank, followed by the
	/// committing SetLayerActive, Refresh and HidePartsSelectWindow.
	/// </summary>
	public void OnPartsItemSelected(string texID)
	{
		Cos_GlobalContext context = Cos_Main.Context;

		PartsTexEnum partsType = Cos_CmnConst.DropdownPartsKind[context.bui];
		string selTexID  = context.parts[context.bank.number].layerTex[(int)partsType, (int)context.selectedPartsLayer];
		int bank = context.bank.number;

		CostumePartsInfo selInfo = PartsInfoManager.GetInst().GetCostumePartsInfo( partsType, texID );

		int dispTexNum = 0;
		if( selInfo != null ) dispTexNum = selInfo.GetForceDispTexNum();

		// パーツ選択レイヤーに配置する or 解除
		context.parts[bank].layerTex [(int)partsType, (int)context.selectedPartsLayer] = texID;
		context.parts[bank].forceParts [(int)partsType, (int)context.selectedPartsLayer] = false;

		if (string.IsNullOrEmpty(texID)
		&& !string.IsNullOrEmpty(selTexID))
		{
			// 前方へパーツ詰め
			for (int i = (int)context.selectedPartsLayer; i < 10; i++)
			{
				context.parts[bank].layerTex[(int)partsType, i] = context.parts[bank].layerTex[(int)partsType, i + 1];
				context.parts[bank].forceParts[(int)partsType, i] = context.parts[bank].forceParts[(int)partsType, i + 1];
				context.parts[bank].color[(int)partsType, i] = context.parts[bank].color[(int)partsType, i + 1];
				context.parts[bank].contrast[(int)partsType, i] = context.parts[bank].contrast[(int)partsType, i + 1];
			}
		}
		else {
			// (連動)テクスチャをセットする場合
			context.parts[bank].layerTex [(int)partsType, (int)context.selectedPartsLayer] = texID;
			if (dispTexNum > 0)
			{
				InsertForceDispParts( ref context.parts[bank], bank, partsType, texID );
			}
		}


		// 挿入終了後 [レイヤー位置-MAX]を取り出しパーツ設定/反映に使用する
		for (int i = (int)context.selectedPartsLayer; i < 10; i++)
		{
			int contrast = context.parts[bank].contrast[(int)partsType, i];

			// 各レイヤーパーツ登録
			Cos_PartsSetting.inst.SetLayerParts((Cos_PartsLayerEnum)i,
												context.parts[bank].layerTex[(int)partsType, i],
												context.parts[bank].forceParts[(int)partsType, i],
												context.parts[bank].color[(int)partsType, i],
												contrast);

			// 各レイヤー反映
			Cos_PartsPreview.inst.SetPartsTex((Cos_PartsLayerEnum)i, 
											  context.parts[bank].layerTex[(int)partsType, i], 
											  context.parts[bank].color[(int)partsType, i], 
											  context.GetPartsScaleValue(partsType), 
											  contrast);
		}

		// アクティブ
		Cos_PartsSetting.inst.SetLayerActive();

		// プレビュー
		Cos_PosePreview.inst.Refresh();

		HidePartsSelectWindow();
	}

	/// <summary>
	/// Hover handler: each call previews the item and moves UI selection to the slot, even when the
	/// cursor did not change; a slot past the list keeps the old cursor.
	/// </summary>
	public void OnMousePointer(int item_idx)
	{
		// 選択
		int oldCursorPos_Parts = cursorPos_Parts;
		// Slot 4 with scrollTopRaw 2 is item 10.
		cursorPos_Parts = (scrollTopRaw * PartsGridNum_X) + item_idx;
		if (cursorPos_Parts < 0) cursorPos_Parts = oldCursorPos_Parts;
		if (cursorPos_Parts > filteredPartsItemList.Count-1) cursorPos_Parts = oldCursorPos_Parts;

		// proc
		if (cursorPos_Parts >= 0 &&
			cursorPos_Parts <= filteredPartsItemList.Count-1)
		{
			PartsChanged(filteredPartsItemList[cursorPos_Parts].texID);

			eventSystem.SetSelectedGameObject( partsPaletteImage[item_idx].gameObject );
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
		}
	}
	/// <summary>
	/// Click handler: commits the item under the slot and closes; a slot past the list end does
	/// nothing.
	/// </summary>
	public void MouseConfirmParts(int item_idx)
	{
		// 選択(モーダル双方にあるので冗長だが)
		int prevPartsPos = (scrollTopRaw * PartsGridNum_X) + item_idx;

		// pos check
		if (prevPartsPos >= 0 && prevPartsPos <= filteredPartsItemList.Count-1)
		{
			cursorPos_Parts = prevPartsPos;
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);

			PartsSelected(filteredPartsItemList[cursorPos_Parts].texID);

			this.Close();
		}
	}

	//-------------------------------------
	//
	//  スクロールバー
	//
	//-------------------------------------
	public void OnScrollbarMoved( float pos )
	{
		// Converts the bar value to a row by truncation: scrollMaxPos 5 and value 0.5 give row 2.
		// The flag is cleared on every call, so it skips just one callback.
		if( ignoreScrollCallback == false ) {
			scrollTopRaw = (int)( scrollMaxPos * scrollBar.value );
		}
		ignoreScrollCallback = false;
	}

	// ブロッカー
	public void OnClicked_Blocker( BaseEventData ed ){
		// Clicking the blocker closes like Cancel.
		Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
		this.Close();
	}


	//-------------------------------------
	//
	// パーツ選択（キー操作系）
	//
	//-------------------------------------
	private void AutoAdjustScrollPos( bool center=false )
	{
		// Keeps the cursor row visible, either centring it or scrolling minimally, then clamps the
		// row and syncs the scrollbar.
		int oldScrollTopRaw = scrollTopRaw;
		if( center )
		{
			// Centring puts the cursor on the fourth of seven rows: cursor 25 is row 8, so
			// scrollTopRaw becomes 5.
			scrollTopRaw = cursorPos_Parts / PartsGridNum_X - 3;
		}
		else
		{
			int rel_cursor_pos = cursorPos_Parts - scrollTopRaw*PartsGridNum_X;
			if (rel_cursor_pos < 0)
			{
				// Scrolls just enough for a cursor above the view: a relative index of -1 to -3
				// scrolls one row up, -4 to -6 two.
				scrollTopRaw += (rel_cursor_pos + 1) / PartsGridNum_X - 1; // -3～-1  -6～-4
			}
			else if(rel_cursor_pos >= 21)
			{
				// Likewise below: 21 to 23 scroll one row down, 24 to 26 two.
				scrollTopRaw += (rel_cursor_pos - 21) / PartsGridNum_X + 1; // 21～23  24～26
			}
		}

		// 上限値下限値
		if (scrollTopRaw < 0) scrollTopRaw = 0;
		if (scrollTopRaw > scrollMaxPos) scrollTopRaw = scrollMaxPos;

		// The flag is raised only when the value differs, because a Unity Scrollbar raises its
		// change event only on a real change; raised without an event, it would swallow the next
		// user move.
		if( center || oldScrollTopRaw != scrollTopRaw ){
			if( scrollMaxPos <= 0 ) {
				ignoreScrollCallback = scrollBar.value != 0.0f;
				scrollBar.value = 0.0f;
			}else{
				float newValue = (float)scrollTopRaw / (float)scrollMaxPos;
				ignoreScrollCallback = scrollBar.value != newValue;
				scrollBar.value = newValue;
			}
		}
	}

	private void Update_Cursor()
	{
		// The cursor shows only in Parts state with its item among the 21 visible slots; a cursor
		// of -1 falls outside and hides it.
		int rel_cursor_pos = cursorPos_Parts - scrollTopRaw * PartsGridNum_X;

		if (rel_cursor_pos >= 0 &&
			rel_cursor_pos < (PartsGridNum_Y * PartsGridNum_X))
		{
			if( state == StateEnum.Parts ){
				cursorImage.gameObject.SetActive(true);
			}else{
				cursorImage.gameObject.SetActive(false);
			}

			// カーソル位置
			Vector2 vec = CalcPartsItemPos(cursorPos_Parts);
			cursorImage.transform.localPosition = new Vector3(vec.x, vec.y, 0.0f);
		}
		else
		{
			cursorImage.gameObject.SetActive(false);
		}
	}

	private void Update_SetTextureCursor()
	{
		// Marks the item that was on the layer when the palette opened; it hides when that texture
		// is not in the filtered list or is scrolled out of view.
		int PrevImageIndex = FindInPartsItemList( mSelectedTexID );

		// カーソル位置
		int selectedPartsPos = PrevImageIndex - scrollTopRaw * PartsGridNum_X;

		if (selectedPartsPos >= 0 &&
			selectedPartsPos < (PartsGridNum_Y * PartsGridNum_X))
		{
			if( state == StateEnum.Parts ){
				cursorImage_Set.gameObject.SetActive(true);
			}else{
				cursorImage_Set.gameObject.SetActive(false);
			}

			// カーソル位置
			Vector2 vec = CalcPartsItemPos(PrevImageIndex);
			cursorImage_Set.transform.localPosition = new Vector3(vec.x, vec.y, 0.0f);
		}
		else
		{
			cursorImage_Set.gameObject.SetActive(false);
		}
	}

	// フィルターのカーソル移動
	private void MoveCursor_Filter()
	{
		int oldPos = cursorPos_Filter;
		int px = cursorPos_Filter % FilterGridNum_X;
		int py = cursorPos_Filter / FilterGridNum_X;
		// Last filter row index: 10 entries give (10 - 1) / 4 = 2.
		int maxFilterRaw = (filterList.Length-1) / FilterGridNum_X;

		if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ))
		{
			// Only the last row can be partial, so moving down from the row before it clamps to
			// the last entry: with 10 entries, index 7 goes to 9.
			if( py == maxFilterRaw-1 ) // 最後の一個前の行なら次行へ
			{
				cursorPos_Filter += FilterGridNum_X;
				if (cursorPos_Filter >= filterList.Length) cursorPos_Filter = filterList.Length-1;
			}
			else
			{
				// From the last row this passes the end, which the checks below turn into a move
				// to the parts grid.
				cursorPos_Filter += FilterGridNum_X;
			}
		}
		else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ))
		{
			// From the top row this goes negative, handled below as a move to the parts grid.
			cursorPos_Filter -= FilterGridNum_X;
		}

		if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ))
		{
			// Right wraps within the row, column 3 back to column 0; a step past the last entry
			// clamps to it.
			if( px >= FilterGridNum_X-1 ){
				cursorPos_Filter -= FilterGridNum_X-1;
			}else{
				cursorPos_Filter++;
				if (cursorPos_Filter >= filterList.Length) cursorPos_Filter = filterList.Length-1;
			}
		}
		else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ))
		{
			if( px <= 0 ){
				// Left from column 0 wraps to column 3 of the same row, clamped to the last entry.
				cursorPos_Filter += FilterGridNum_X-1;
				if (cursorPos_Filter >= filterList.Length) cursorPos_Filter = filterList.Length-1;
			}else{
				cursorPos_Filter--;
			}
		}

		// オブジェクト外になったら待機位置に戻す
		if (cursorPos_Filter < 0)
		{
			// Leaving upward: with no items the cursor stays. Otherwise, unless entered by Y, the
			// parts cursor goes to the bottom row in its own column, clamped: 8 items and column 2
			// give (7 / 3) * 3 + 2 = 8, clamped to 7.
			if (filteredPartsItemList.Count <= 0)
			{
				cursorPos_Filter = oldPos;
			}
			else
			{
				cursorPos_Filter = oldPos;
				if ( isTransitByButton == false )
				{
					// 移動したx座標のパーツリスト座標（右の方にないならリストの右端に移動する)
					cursorPos_Parts = ((filteredPartsItemList.Count - 1) / PartsGridNum_X) * PartsGridNum_X + (cursorPos_Parts % PartsGridNum_X);
					if (cursorPos_Parts >= filteredPartsItemList.Count)
					{
						cursorPos_Parts = filteredPartsItemList.Count - 1;
					}
					AutoAdjustScrollPos();
				}
				ChangeMode(StateEnum.Parts);
			}
		}
		else if (cursorPos_Filter >= filterList.Length)
		{
			// Leaving downward lands on the parts grid's top row in the parts cursor's column.
			if (filteredPartsItemList.Count <= 0)
			{
				cursorPos_Filter = oldPos;
			}
			else
			{
				cursorPos_Filter = oldPos;
				if ( isTransitByButton == false )
				{
					// 移動したx座標のパーツリスト座標（右の方にないならリストの右端に移動する)
					cursorPos_Parts = (cursorPos_Parts % PartsGridNum_X);
					AutoAdjustScrollPos();
				}
				ChangeMode(StateEnum.Parts);
			}
		}

		// Sound and toggle focus follow only a move within the grid; a move out restores oldPos
		// and stays silent here.
		if( oldPos != cursorPos_Filter ){
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			filterToggleButtons[cursorPos_Filter].toggle.Select();
		}
	}
	// パーツ選択のカーソル付近を探索する
	private void MoveCursor_Parts()
	{
		int oldPos = cursorPos_Parts;
		int py = cursorPos_Parts / PartsGridNum_X;
		// Last row index of the item list.
		int maxPartsRaw = (filteredPartsItemList.Count - 1) / PartsGridNum_X;

		bool selmodeCursorDown = false;
		bool selmodeCursorUp   = false;
		bool pageLoop          = false;

		// Scroll buttons jump two screens (42 items) per frame, four screens (84) once held for
		// more than 8 frames.
		int scroll_stride = 2; // Halfshift
		if( inputRightStickCount > 8 ) scroll_stride = 4; // skip
	    
		// A fresh press may leave the grid: past the end from the last row or negative from the
		// top row, and the checks below then switch to the filter grid.
		if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorDown ))
		{
			cursorPos_Parts += PartsGridNum_X;
			// パーツ情報座標が超えるなら下限に
			if( py == maxPartsRaw-1 && cursorPos_Parts > filteredPartsItemList.Count - 1 )
			{
				// From the second-last row, landing past the end clamps to the last item, since
				// the last row can be partial.
				cursorPos_Parts = filteredPartsItemList.Count - 1;
			}
			selmodeCursorDown = true;
		}
		else if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.CursorUp ))
		{
			cursorPos_Parts -= PartsGridNum_X;
			selmodeCursorUp = true;
		}
		else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorDown ))
		{
			// A held direction stops at the first or last row and never leaves the grid.
			if( py < maxPartsRaw )
			{
				cursorPos_Parts += PartsGridNum_X;
				// パーツ情報座標が超えるなら下限に
				if( py == maxPartsRaw-1 && cursorPos_Parts > filteredPartsItemList.Count - 1 )
				{
					cursorPos_Parts = filteredPartsItemList.Count - 1;
				}
			}
		}
		else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorUp ))
		{
			if( py > 0 )
			{
				cursorPos_Parts -= PartsGridNum_X;
			}
		}

		if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorRight ))
		{
			// Left and right step one item and run across rows; the clamp below stops them at the
			// list ends.
			cursorPos_Parts += 1;
		}
		else if (GamePadMan.GetButtonRepeating( PadPort.Any, ButtonAct.CursorLeft ))
		{
			cursorPos_Parts -= 1;
		}
	
		if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.PrevPage))
		{
			// A page press at the first item wraps to the last, and at the last item to the first;
			// other page moves clamp at the ends.
			if (cursorPos_Parts == 0)
			{
				pageLoop = true;
			}
			cursorPos_Parts -= (PartsGridNum_X * PartsGridNum_Y);
		}
		else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.NextPage))
		{
			if (cursorPos_Parts == filteredPartsItemList.Count - 1)
			{
				pageLoop = true;
			}
			cursorPos_Parts += (PartsGridNum_X * PartsGridNum_Y);
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.PrevPage))
		{
			cursorPos_Parts -= (PartsGridNum_X * PartsGridNum_Y);
		}
		else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.NextPage))
		{
			cursorPos_Parts += (PartsGridNum_X * PartsGridNum_Y);
		}
		else if ( GamePadMan.GetButton( PadPort.Any, ButtonAct.ScrollUp ) )
		{
			inputRightStickCount++;
			if (cursorPos_Parts == 0)
			{
				pageLoop = true;
			}
			cursorPos_Parts -= ( (PartsGridNum_X * PartsGridNum_Y) * scroll_stride );
		}
		else if ( GamePadMan.GetButton( PadPort.Any, ButtonAct.ScrollDown ) )
		{
			inputRightStickCount++;
			if (cursorPos_Parts == filteredPartsItemList.Count - 1)
			{
				pageLoop = true;
			}
			cursorPos_Parts += ( (PartsGridNum_X * PartsGridNum_Y) * scroll_stride );
		}

		// 連続カウント終了
		if (Input.GetAxisRaw("R_YAxis_1") == 0.0f && Input.GetAxisRaw("DPad_YAxis_1") == 0.0f)
		{
			// The hold count resets only when both the R_YAxis_1 and DPad_YAxis_1 axes read zero.
			inputRightStickCount = 0;
		}

		// オブジェクト外になったら待機位置に戻す
		if( selmodeCursorDown )
		{
			// Leaving upward goes to the filter grid's last row in the filter cursor's column,
			// clamped to the last entry; leaving downward goes to its top row. isTransitByButton
			// false lets MoveCursor_Filter map the parts cursor on the way back.
			if( cursorPos_Parts < 0 )
			{
				cursorPos_Parts = oldPos;

				// ｘ座標を見てフィルタ座標に戻す
				int maxFilterRaw = (filterList.Length-1) / FilterGridNum_X;
				cursorPos_Filter = maxFilterRaw * FilterGridNum_X + (cursorPos_Filter % FilterGridNum_X);
				if( cursorPos_Filter >= filterList.Length ) cursorPos_Filter = filterList.Length-1;

				isTransitByButton = false;
				ChangeMode( StateEnum.Filter );
			}
			else if (cursorPos_Parts >= filteredPartsItemList.Count)
			{
				cursorPos_Parts = oldPos;

				// ｘ座標を見てフィルタ座標に戻す
				cursorPos_Filter = (cursorPos_Filter % FilterGridNum_X);

				isTransitByButton = false;
				ChangeMode( StateEnum.Filter );
			}
		}
		else if( selmodeCursorUp )
		{
			if( cursorPos_Parts < 0 )
			{
				cursorPos_Parts = oldPos;

				// ｘ座標を見てフィルタ座標に戻す
				int maxFilterRaw = (filterList.Length-1) / FilterGridNum_X;
				cursorPos_Filter = maxFilterRaw * FilterGridNum_X + (cursorPos_Filter % FilterGridNum_X);
				if( cursorPos_Filter >= filterList.Length ) cursorPos_Filter = filterList.Length-1;

				isTransitByButton = false;
				ChangeMode( StateEnum.Filter );
			}
			else if (cursorPos_Parts >= filteredPartsItemList.Count)
			{
				cursorPos_Parts = oldPos;

				// ｘ座標を見てフィルタ座標に戻す
				cursorPos_Filter = (cursorPos_Filter % FilterGridNum_X);

				isTransitByButton = false;
				ChangeMode( StateEnum.Filter );
			}
		}
		else if( pageLoop )
		{
			// 端からのページ送りは反対側へループ
			if (cursorPos_Parts < 0){
				cursorPos_Parts = filteredPartsItemList.Count - 1;
			}
			else if (cursorPos_Parts >= filteredPartsItemList.Count){
				cursorPos_Parts = 0;
			}
		}
		else if( filteredPartsItemList.Count == 0 )
		{
			// An empty list leaves no item to point at, marked by -1.
			cursorPos_Parts = -1;
		}
		else
		{
			// cursor limit arround
			if (cursorPos_Parts < 0){
				cursorPos_Parts = 0;
			}
			else if (cursorPos_Parts >= filteredPartsItemList.Count){
				cursorPos_Parts = filteredPartsItemList.Count - 1;
			}
		}

		if (cursorPos_Parts < 0)
		{
			// With no item, the view resets to the top and non-base layers preview the none state.
			scrollTopRaw = 0;

			if( isBaseParts == false )
			{
				// 未選択
				PartsChanged(null);
			}
		}
		else if (oldPos != cursorPos_Parts)
		{
			AutoAdjustScrollPos();

			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

			// Cursor moves count toward the periodic Resources.UnloadUnusedAssets in Update.
			unloadFactorCnt++; // 21個以内は早めにアンロード

			// コスプレに着せるパーツ変更
			PartsChanged( filteredPartsItemList[cursorPos_Parts].texID );
		}
	}

	private void Update_Filter()
	{
		// カーソル移動
		MoveCursor_Filter();

		// コンフィグトグル入力
		if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ))
		{
			// Cancel returns to the parts grid; Y does too, but only when there are items to land
			// on.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			ChangeMode( StateEnum.Parts );
		}
		else if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.YButton ))
		{
			if( filteredPartsItemList.Count > 0 ){ // アイテムが空なら無効
				Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
				ChangeMode( StateEnum.Parts );
			}
		}

		// カーソル点滅
		cursorImage.color = new Color(0.5f, 0.0f, 0.0f);
	}

	private void Update_Parts()
	{
		// カーソル移動
		MoveCursor_Parts();

		// 入力
		if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ))
		{
			// 選択中のパーツ決定
			if (cursorPos_Parts >= 0 &&
				cursorPos_Parts <= filteredPartsItemList.Count-1)
			{
				// Confirm commits the item under the cursor; with no valid item it still closes.
				PartsSelected(filteredPartsItemList[cursorPos_Parts].texID);
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			// Close clears the list and filterList; after this return Update still runs its
			// remaining drawing steps this frame against the cleared list.
			this.Close();
			return;
		}
		if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ))
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
			this.Close();
			return;
		}
		if (GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.YButton ))
		{
			// Y opens the filter grid and records that it came by button, so leaving the filter
			// grid later keeps this cursor.
			isTransitByButton = true;
			ChangeMode( StateEnum.Filter );
		}

		// パーツ名称を画面に反映
		if( filteredPartsItemList.Count > 0 && cursorPos_Parts < filteredPartsItemList.Count ){
			SetPartsName(filteredPartsItemList[cursorPos_Parts].texID);
		}else{
			SetPartsName(string.Empty);
		}

		// カーソル点滅
		int anmFrame = (anmCnt % CursorAnmFreq);
		// Triangle wave: frame 0 gives p = 1, frame 30 gives 0, frame 59 about 0.97, so red runs
		// from 1.0 down to 0.5 and back every 60 frames.
		float p = (float)anmFrame / (float)CursorAnmFreq * 2;
		p -= 1.0f;
		if( p < 0.0f ) p *= -1.0f;
		cursorImage.color = new Color(0.5f + p*0.5f, 0.0f, 0.0f);
	}

	private void Update_BGColor()
	{
		int anmFrame = anmCnt % CursorAnmFreq;
		float p = (float)anmFrame / CursorAnmFreq * 2;
		p -= 1.0f;
		if( p < 0.0f ) p *= -1.0f;
		// Same wave as grey on the focused window; the other window stays white.
		Color allCol = new Color( p, p, p );
		if( state == StateEnum.Parts ){
			image_PartsPaletteWindow.color = allCol;
			image_FilterWindow.color = Color.white;
		}else{
			image_PartsPaletteWindow.color = Color.white;
			image_FilterWindow.color = allCol;
		}
	}

	void Update()
	{
		// Order matters: a thumbnail load first, then input for the focused grid, then the filter
		// rebuild, and drawing last, so slots reflect this frame's cursor and list.
		anmCnt++;

		// 画像のロードは描画順優先
		LoadPartsTex();

		switch (state)
		{
		case StateEnum.Parts:
			Update_Parts();
			break;
		case StateEnum.Filter:
			Update_Filter();
			break;
		}

		// どちらのモードにいるか分かるような背景色点滅
		Update_BGColor();

		// Cancel
		if (Input.GetMouseButtonDown(1))
		{
			// The right mouse button closes and skips the rest of this frame.
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );
			this.Close();
			return;
		}

		// フィルター変更に対応
		if (filterChanged)
		{
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f );

			// Rebuilding moves the cursor to mSelectedTexID or the first item; with items it is
			// then centred and previewed.
			RefleshPartsItemList();

			if (filteredPartsItemList.Count > 0 &&
				cursorPos_Parts < filteredPartsItemList.Count)
			{
				AutoAdjustScrollPos(true);
				PartsChanged(filteredPartsItemList[cursorPos_Parts].texID);
			}
			else
			{
				// 無い場合は未選択パーツを選択中と見なす（首もとやリボンのフィルタを作成したらパーツなしで表示してみる）
				cursorPos_Parts = -1;
				// No items: nothing is selected, the view goes to the top and non-base layers
				// preview the none state.
				scrollTopRaw = 0;

				if( isBaseParts == false )
				{
					// 未選択
					PartsChanged(null);
				}
			}

			filterChanged = false;
		}

		// ユーザー操作結果をパーツパレットスクロールに反映
		Update_PartsPalette();
		
		// パーツロードアイコン回転
		Update_LoadingIcon();

		// Setted Cursor 更新
		Update_SetTextureCursor();

		// カーソル更新
		Update_Cursor();

		// 31,32,33行目目安に動的アンロード
		if( unloadFactorCnt >= UnloadTriggerCnt )
		{
			// Every 4000 counted evictions and cursor moves, Unity unloads assets that nothing
			// references.
			unloadFactorCnt = 0;
			Resources.UnloadUnusedAssets();
		}
	}

	void OnGUI()
	{
		// One row is 1 / scrollMaxPos of the bar, so each wheel unit moves about 3.3 rows: with
		// scrollMaxPos 5 and an axis of 0.1, the value drops by 1/15, a third of a row.
		float axis = Input.GetAxis( "Mouse ScrollWheel" );
		if( axis != 0 && scrollMaxPos > 0 )
		{
			float item_h = 1.0f / scrollMaxPos / 3.0f;
			scrollBar.value -= item_h * axis * 10.0f;
		}
	}
}
