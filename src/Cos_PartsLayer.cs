/*
 * Drives one layer row of the costume editor's parts panel. Initialize finds the child widgets by
 * path, caches the parts button's default navigation, adds a cancel handler to three buttons and
 * creates a per-row additive material, so it must run before any other method. Clicks, drags and
 * the highlight cycle write the row's layer into the shared Cos_Main.Context and hand off to
 * singletons such as Cos_PartsSelectWindow, Cos_CoseditColorPicker, Cos_PartsSetting and the
 * context menus. Context data is read from per-bank arrays indexed by part kind and layer. The
 * Down layer is excluded from deletion and dragging.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// コーディネートカスタム・パーツレイヤークラス
/// </summary>
public class Cos_PartsLayer : MonoBehaviour {
	/// <summary>
	/// Shown in place of a part image when SetPartsTex receives an empty ID.
	/// </summary>
	[SerializeField] Texture alphaTexture = null;                 // 空のテクスチャ
	[SerializeField] Sprite layerEnableSprite = null;             // 使用する場合のレイヤー背景スプライト
	[SerializeField] Sprite layerDisableSprite = null;            // 使用しない場合（Noneの場合）のレイヤー背景スプライト
	[SerializeField] Sprite sprite_PartsButton_Off = null;        // パーツボタン色変え用
	[SerializeField] Sprite sprite_PartsButton_On = null;      // パーツボタン色変え用

	/// <summary>
	/// Its int value is the second index into the context's layerTex, color and contrast arrays,
	/// and into LayerName.
	/// </summary>
	Cos_PartsLayerEnum mLayer = Cos_PartsLayerEnum.Down;    // 追加レイヤー

	Button mPartsButton = null;                             // パーツ選択ボタン
	/// <summary>
	/// Copied in Initialize before any swap edits, so SetDefaultNavigation can restore it.
	/// </summary>
	Navigation mPartsButtonNaviDefault;                     // パーツ選択ボタンにベースに設定されているナビゲーション
	Text mPartsLabel = null;                                // パーツ選択ボタンの表示テキスト
	RawImage mPartsImage = null;                            // パーツ選択ボタンの表示する画像
	Image mColorImage = null;                               // 色選択ボタンの表示する画像
	Button mColorButton = null;                             // 色選択ボタン
	Image mBGImage = null;                                  // パーツ選択ボタンと色選択ボタンの背景（不使用レイヤーで非表示）
	Image mBGLayer = null;                                  // レイヤー名テキストの背景（使用可／不可で、画像が異なる）
	Text mLayerText = null;                                 // レイヤー名テキスト
	/// <summary>
	/// Holds the ID from the last SetPartsTex call. Empty means no part, which blocks the
	/// right-click delete menu. The next SetPartsTex releases it as the old ID.
	/// </summary>
	public string mTexID = string.Empty;                    // テクスチャID

	//ハイライト内容
	Button highlightButton = null;
	Text highlightText = null;

	/// <summary>
	/// Index into the five labels in RefleshHighlightText, so it must stay in 0 to 4. It is set
	/// only through SetHighlightValue.
	/// </summary>
	int highlight = 0;

	Cos_MouseEventSoundHandler[] mSoundHandler;
	/// <summary>
	/// When true, SetActive keeps the background, color swatch, color and highlight buttons and the
	/// part image usable even if sw is false.
	/// </summary>
	bool mIsForceParts = false;
	Material mPartsMaterial;

	// 初期化
	public void Initialize(Cos_PartsLayerEnum layer) {
		mLayer = layer;

		// These paths fix the prefab layout. A missing child makes Find return null and the
		// GetComponent call throw.
		mPartsButton = transform.Find("Parts").GetComponent<Button>();
		mPartsButtonNaviDefault = mPartsButton.navigation;
		mPartsLabel = transform.Find("Parts/Text").GetComponent<Text>();
		mPartsImage = transform.Find("Parts/Image/Image").GetComponent<RawImage>();
		mColorImage = transform.Find("Color/Color/Image").GetComponent<Image>();
		mColorButton = transform.Find("Color/Color").GetComponent<Button>();
		mBGImage = transform.Find("Parts/Image/BG").GetComponent<Image>();
		mBGLayer = transform.Find("Text/BG").GetComponent<Image>();
		mLayerText = transform.Find("Text/Text").GetComponent<Text>();

		//ハイライト内容
		highlightText = transform.Find("Contrast/Button_Highlight/Text").gameObject.GetComponent<Text>();
		highlightButton = transform.Find("Contrast/Button_Highlight").gameObject.GetComponent<Button>();

		mSoundHandler = GetComponentsInChildren<Cos_MouseEventSoundHandler>();

		// キャンセル時の処理をボタンに登録
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.Cancel;
		entry.callback.AddListener((_) => { Cos_Main main = FindObjectOfType<Cos_Main>(); main.SelectConfirm(); });
		mPartsButton.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
		mColorButton.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
		highlightButton.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);

		//加算パーツ用マテリアルを設定
		mPartsMaterial = new Material(Shader.Find("UI/Additive"));
		mPartsMaterial.color = Color.white;
		mPartsMaterial.SetFloat("_AddAlpha", 1.0f);
		mPartsImage.material = mPartsMaterial;
	}

	// スワップモードへ
	public void SetSwapNavigation() {
		// Swap mode keeps vertical moves only between filled layers. Down and empty layers lose
		// every direction. The layer with value 1 keeps only Down. A layer whose next slot is
		// empty, or which is the last slot, keeps only Up.
		Cos_GlobalContext context = Cos_Main.Context;

		int bank = context.bank.number;
		// Maps the dropdown index in context.bui to the part-kind row of the per-bank arrays.
		int bui = (int)Cos_CmnConst.DropdownPartsKind[context.bui];

		//Down
		if (mLayer == Cos_PartsLayerEnum.Down) {
			Navigation nav = mPartsButton.navigation;
			nav.selectOnRight = null;
			nav.selectOnLeft = null;
			nav.selectOnDown = null;
			nav.selectOnUp = null;
			mPartsButton.navigation = nav;
			return;
		}

		//データ上、選択無しの状態
		if (string.IsNullOrEmpty(context.parts[bank].layerTex[bui, (int)mLayer])) {
			Navigation nav = mPartsButton.navigation;
			nav.selectOnRight = null;
			nav.selectOnLeft = null;
			nav.selectOnDown = null;
			nav.selectOnUp = null;
			mPartsButton.navigation = nav;
			return;
		}

		//1
		if ((int)mLayer - 1 == 0) {
			Navigation nav = mPartsButton.navigation;
			nav.selectOnRight = null;
			nav.selectOnLeft = null;
			nav.selectOnUp = null;
			mPartsButton.navigation = nav;
		}
		//10 か 10の次が空のテクスチャだったら
		if (((int)mLayer + 1 >= 10) ||
				string.IsNullOrEmpty(context.parts[bank].layerTex[bui, (int)mLayer + 1])) {

			// The >= 10 test comes first, so layerTex is read at mLayer + 1 only when that index
			// is below 10. For example, layer 3 with an empty slot 4 keeps Up only.
			Navigation nav = mPartsButton.navigation;
			nav.selectOnRight = null;
			nav.selectOnLeft = null;
			nav.selectOnDown = null;
			mPartsButton.navigation = nav;
		}
	}

	// 通常モードへ
	public void SetDefaultNavigation() {
		// Restores the navigation captured in Initialize.
		mPartsButton.navigation = mPartsButtonNaviDefault;
	}

	// 選択状態を判定
	public bool IsSelected() {
		// Only focus on the parts button counts; focus on the color or highlight button returns
		// false.
		return (EventSystem.current.currentSelectedGameObject == mPartsButton.gameObject);
	}

	/// <summary>
	/// ハイライトボタンにハイライト値を表示
	/// </summary>
	public void RefleshHighlightText() {
		// A disabled highlight button shows "-" whatever value is stored.
		if (highlightButton.interactable == false) {
			highlightText.text = "-";
			return;
		}

		string[] WordSet = new string[5] {
			"0%", "25%", "50%", "75%", "100%"
		};

		// For example, a highlight of 2 shows "50%".
		highlightText.text = WordSet[highlight];
	}

	/// <summary>
	/// パーツボタン選択状態に変更する
	/// </summary>
	public void SelectPartsButton() {
		EventSystem.current.SetSelectedGameObject(mPartsButton.gameObject);
	}

	// パーツボタンが押された
	public void OnClicked_PartsLayer(BaseEventData eventData) {
		// The cast throws InvalidCastException if the event is not pointer data.
		PointerEventData pointerEventData = (PointerEventData)eventData;
		if (pointerEventData.button == PointerEventData.InputButton.Left) {
			PartsLayerPushed();
		}
		else if (pointerEventData.button == PointerEventData.InputButton.Right) {
			//テクスチャ設定がされていない場合は何もしない
			if (string.IsNullOrEmpty(mTexID)) {
				return;
			}
			//一番下のレイヤーは消さない
			if (mLayer == Cos_PartsLayerEnum.Down) {
				return;
			}

			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

			// The context menu is placed at the object the pointer actually hit.
			Transform top = pointerEventData.pointerCurrentRaycast.gameObject.transform;
			Cos_DeleteMenu.inst.Open(mLayer, Cos_CoseditCanvas.ContextMenuLocation.Pointer, top);
		}
	}
	public void PartsLayerPushed() {
		// スワップ中は無視
		if (Cos_PartsSetting.inst.swapped) {
			return;
		}
		// ボタンが非アクティブの場合は無視
		if (mPartsButton.interactable == false) {
			return;
		}

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

		Cos_GlobalContext context = Cos_Main.Context;
		context.selectedPartsLayer = mLayer;

		context.oldSelectedGameObject = EventSystem.current.currentSelectedGameObject;

		//現在のパーツの種類を取得
		PartsTexEnum partsKind = Cos_CmnConst.DropdownPartsKind[context.bui];
		//テクスチャID（現在のレイヤーで選択されている物を渡す）
		string texID = context.parts[context.bank.number].layerTex[(int)partsKind, (int)context.selectedPartsLayer];

		bool noSelect = false;
		// noSelect is passed as true only for the Down layer.
		if (mLayer == Cos_PartsLayerEnum.Down) {
			noSelect = true;
		}

		Cos_PartsSelectWindow.inst.OpenPartsPalette(partsKind, texID, noSelect);
	}
	// 色ボタンが押された
	public void OnClicked_Color(BaseEventData eventData) {
		//非アクティブの場合は無視
		if(mColorButton.interactable == false) {
			return;
		}

		PointerEventData pointerEventData = (PointerEventData)eventData;

		Cos_GlobalContext context = Cos_Main.Context;

		//左クリック
		if (pointerEventData.button == PointerEventData.InputButton.Left) {
			OnPushedButton_Color();
		}
		//右クリック
		else if (pointerEventData.button == PointerEventData.InputButton.Right) {
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
			context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color;
			Transform top = pointerEventData.pointerCurrentRaycast.gameObject.transform;
			// The layer comes from the name of the hit object's grandparent. It must be a key in
			// LayerNameLayerEnumDict, or the lookup throws.
			context.copyInfo.color.layer = Cos_CmnConst.LayerNameLayerEnumDict[top.parent.parent.name];
			Cos_CopyPasteMenu.inst.Open(Cos_CoseditCanvas.ContextMenuLocation.Pointer, true, context.copyInfo.color.valid);
		}
	}
	public void OnPushedButton_Color() {
		Cos_GlobalContext context = Cos_Main.Context;
		// 色選択中なら選択中のレイヤーを変更しない
		if (!Cos_CoseditColorPicker.inst.colorSelecting) {
			context.selectedPartsLayer = mLayer;
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
		}

		// 現在選択中の色
		PartsTexEnum partsKind = Cos_CmnConst.DropdownPartsKind[context.bui];
		// Indexed by selectedPartsLayer, not mLayer, to match the case above.
		Color col = context.parts[context.bank.number].color[(int)partsKind, (int)Cos_Main.Context.selectedPartsLayer];
		Cos_CoseditColorPicker.inst.Open(col);
	}

	/// <summary>
	/// 選択しているレイヤーの削除を行う
	/// </summary>
	public void OnPushedButton_DeleteLayer() {
		// The sound plays even for Down, which then returns without deleting.
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

		//一番下のレイヤーは消さない
		if (mLayer == Cos_PartsLayerEnum.Down) {
			return;
		}

		Cos_CoseditCanvas.inst.DeleteLayer(mLayer);
	}

	/// <summary>
	/// ハイライトキーが押された時の処理
	/// </summary>
	public void OnPushedButton_Highlight() {
		Cos_GlobalContext context = Cos_Main.Context;
		//パーツ選択中は無視
		if (Cos_PartsSelectWindow.inst.partsSelecting) {
			return;
		}

		int bank = context.bank.number;
		int bui = (int)Cos_CmnConst.DropdownPartsKind[context.bui];
		// Cycles 0→1→2→3→4→0, so 4 becomes 0. The new value is written to the context before the
		// canvas is told.
		int hl = context.parts[bank].contrast[bui, (int)mLayer];
		hl++;

		if (hl > 4) {//0,25,50,75,100の5種類
			hl = 0;
		}
		context.parts[bank].contrast[bui, (int)mLayer] = hl;
		Cos_CoseditCanvas.inst.ContrastChange(mLayer, hl);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	//マウスドラック開始（現在のイベントがマウスドラックの場合）
	public void OnBeginDrag(BaseEventData ed) {
		// Only a left-button drag on a non-Down layer starts a drag. EndDrag below is forwarded
		// for every layer, Down included.
		PointerEventData eventData = (PointerEventData)ed;
		if (eventData.button == PointerEventData.InputButton.Left) {
			//一番下のレイヤーは除く
			if (mLayer != Cos_PartsLayerEnum.Down) {
				Cos_PartsSetting.inst.StartDrag(mLayer);
			}
		}
	}

	//ドラック終了
	public void OnEndDrag(BaseEventData eventData) {
		PointerEventData e = (PointerEventData)eventData;
		if (e.button == PointerEventData.InputButton.Left) {
			Cos_PartsSetting.inst.EndDrag();
		}
	}

	//カーソルが重なった
	public void OnPointerEnter(BaseEventData eventData) {
		PointerEventData e = (PointerEventData)eventData;
		// Enter is forwarded only when the event's button is Left.
		if (e.button == PointerEventData.InputButton.Left) {
			Cos_PartsSetting.inst.OnPointerEnter(mLayer);
		}
	}

	/// <summary>
	/// サウンドハンドラを一時的に無効にする
	/// </summary>
	public void DisableSoundHandler() {
		for (int i = 0; i < mSoundHandler.Length; i++) {
			mSoundHandler[i].enabled = false;
		}
	}
	/// <summary>
	/// サウンドハンドラを元に戻す
	/// </summary>
	public void RevertSoundHandler() {
		for (int i = 0; i < mSoundHandler.Length; i++) {
			// Handlers end up matching the parts button, not their state before the disable. A
			// force-parts row, whose parts button is off, stays silent.
			mSoundHandler[i].enabled = mPartsButton.interactable;   // 現在の状態に戻す
		}
	}

	/// <summary>
	/// パーツのテクスチャをセットする
	/// </summary>
	/// <param name="texID">テクスチャID</param>
	public void SetPartsTex(string texID, int contrast) {
		// The old ID is released only after the new one is loaded. Re-setting the same ID
		// therefore loads before it releases.
		string oldTexID = mTexID;
		mTexID = texID;

		//空の場合
		if (string.IsNullOrEmpty(texID)) {
			// The empty path keeps the material's "_AddTex" and "_AddAlpha" values and the image
			// tint.
			mPartsImage.texture = alphaTexture;
			mPartsLabel.text = "-";
			mPartsLabel.color = Color.white;
			Cos_ClippingPartsTexResourceManager.instance.Release(oldTexID);
			Cos_ClippingHighlightPartsTexResourceManager.instance.Release(oldTexID);
			//ハイライト初期化
			RefleshHighlightText();
			return;
		}

		Cos_GlobalContext context = Cos_Main.Context;

		//テクスチャからinfo段階で使用するため、現在のパーツ種類からテクスチャ種類を取得
		int partsKind = (int)Cos_CmnConst.DropdownPartsKind[context.bui];
		CostumePartsInfo info = PartsInfoManager.GetInst().GetCostumePartsInfo((PartsTexEnum)partsKind, texID);
		// The name is picked by the language setting. The label turns red when
		// CheckValidationDLCParts returns false.
		mPartsLabel.text = info.name[(int)SaveData.inst.optionSettings.language];
		//Dlcが含まれているかの判別
		if (info.CheckValidationDLCParts()) {
			mPartsLabel.color = Color.white;
		}
		else {
			mPartsLabel.color = Color.red;
		}


		PartsTexEnum texKind = PartsInfoManager.GetPartsTexKind(texID);

		//パーツテクスチャ差し替え(通常時)
		Texture2D tex = null;
		// Both branches make the same Load call.
		if (Cos_ClippingPartsTexResourceManager.instance.IsLoaded(texID)) {
			tex = Cos_ClippingPartsTexResourceManager.instance.Load(texID, texKind, info.previewCellIdx);
		}
		else {
			tex = Cos_ClippingPartsTexResourceManager.instance.Load(texID, texKind, info.previewCellIdx);
		}

		Cos_ClippingPartsTexResourceManager.instance.Release(oldTexID);

		mPartsImage.texture = tex;
		// This resets any tint from SetPartsColor, so that call must come after this one.
		mPartsImage.color = Color.white;

		//HighLightTexを加工して割り当てを行う
		Texture2D highlightTex = null;
		if (Cos_ClippingHighlightPartsTexResourceManager.instance.IsLoaded(texID)) {
			highlightTex = Cos_ClippingHighlightPartsTexResourceManager.instance.Load(texID, texKind, info.previewCellIdx);
		}
		else {
			highlightTex = Cos_ClippingHighlightPartsTexResourceManager.instance.Load(texID, texKind, info.previewCellIdx);
		}

		Cos_ClippingHighlightPartsTexResourceManager.instance.Release(oldTexID);

		//ハイライトテクスチャの割り当て
		mPartsMaterial.SetTexture("_AddTex", highlightTex);
		// contrast indexes ContrastAlpha and must lie within its bounds.
		mPartsMaterial.SetFloat("_AddAlpha", Cos_CmnConst.ContrastAlpha[contrast]);
	}
	// 説明文の背景を設定する
	public void SetBGTextActive(bool isActive) {
		// When inactive, the row shows the disabled sprite and "-" instead of the layer name.
		mBGLayer.sprite = isActive ? layerEnableSprite : layerDisableSprite;
		mLayerText.text = isActive ? Cos_CmnConst.LayerName[(int)mLayer] : "-";
	}

	// ボタンのアクティブを設定する
	public void SetActive(bool sw) {
		// Example: with sw false and force on, the background, swatch, color and highlight buttons
		// and the part image stay live, but the parts button and sound handlers are off.
		if (sw || mIsForceParts) {
			mBGImage.gameObject.SetActive(true);
			mColorImage.gameObject.SetActive(true);
		}
		else {
			mBGImage.gameObject.SetActive(false);
			mColorImage.gameObject.SetActive(false);
		}

		// This overrides what SetForceParts set. SetForceParts must be called before this method,
		// since this method reads mIsForceParts.
		mPartsButton.interactable = sw;
		mColorButton.interactable = (sw || mIsForceParts);

		//ハイライトもアクティブを変更する
		highlightButton.interactable = (sw || mIsForceParts);

		//強制パーツの場合はパーツ画像は常に表示
		mPartsImage.gameObject.SetActive(mIsForceParts ? true : sw);

		for (int i = 0; i < mSoundHandler.Length; i++) {
			mSoundHandler[i].enabled = sw;
		}

		//アクティブ状態にあわせてハイライト表示を更新
		RefleshHighlightText();
	}

	//強制パーツ状態を設定
	public void SetForceParts(bool isForceParts) {
		// Takes effect at once, but a later SetActive(true) makes the parts button interactable
		// again.
		mPartsButton.interactable = !isForceParts;
		mIsForceParts = isForceParts;
	}

	//アクティブになったときにハイライト値を元に戻すため、ハイライトの値を保存しておく
	public void SetHighlightValue(int hl) {
		// Expected in 0 to 4, matching the contrast cycle above.
		highlight = hl;
		RefleshHighlightText();
	}

	// パーツの色を設定する
	public void SetPartsColor(Color color) {
		mPartsImage.color = color;
		mColorImage.color = color;
	}
	/// <summary>
	/// パーツボタンにフォーカス時の絵を手書きする
	/// </summary>
	public void SetButtonHighlight_Parts(bool sw) {
		// Both focus methods share the same On and Off sprites.
		Image image = mPartsButton.GetComponent<Image>();
		if (sw == true) {
			image.sprite = sprite_PartsButton_On;
		}
		else {
			image.sprite = sprite_PartsButton_Off;
		}
	}
	/// <summary>
	/// 色ボタンにフォーカス時の絵を手書きする
	/// </summary>
	public void SetButtonHighlight_Color(bool sw) {
		Image image = mColorButton.GetComponent<Image>();
		if (sw == true) {
			image.sprite = sprite_PartsButton_On;
		}
		else {
			image.sprite = sprite_PartsButton_Off;
		}
	}
}

/// <summary>
/// Holds a single texture ID set in the constructor.
/// </summary>
public class PartsPaletteItem {
	public string texID;

	public PartsPaletteItem(string tex_id) {
		this.texID = tex_id;
	}
}
