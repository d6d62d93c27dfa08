/*
 * Routes the costume editor's UI events to its panels and keeps them in step with the shared state
 * in Cos_Main.Context. Most handlers run the same refresh chain in a fixed order: parameter panel
 * (Refresh, sometimes RefreshPreset), then the layer list (SetAllLayerParts, SetLayerActive), then
 * the parts preview (SetAllPartsTex), then the pose preview (Refresh). Copy and paste work in two
 * steps. A right-click handler first stores a mode, and for banks a bank number, in
 * context.copyInfo, then opens the copy-paste menu. Process_Copy or Process_Paste later branch on
 * that stored mode. The menu-placement methods convert points into canvasRectTrans coordinates and
 * clamp menus to its size.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Deriving from IEventSystemHandler lets Unity's ExecuteEvents dispatch these callbacks to any
/// component that implements the interface; Cos_CoseditCanvas implements every member.
/// </summary>
public interface Cos_ICoseditEvent : IEventSystemHandler
{
	void OnLoadCostumeData(CostumeData costume);
	void OnCostumeBank2Clicked();
	void OnCostumeBank3Clicked();
	void OnCostumeBank4Clicked();
	void OnNameClicked();
	void OnKamaeChanged(Cos_Dropdown dropdown);
	void OnSizeChanged(Cos_Dropdown dropdown);
	void OnZenshinChanged(Cos_Dropdown dropdown);
	void OnZenshinPreviewChanged(Cos_Dropdown dropdown);
	void OnZenshinSelectCanceled(Cos_Dropdown dropdown);
	void OnCostumeBank1Selected();
	void OnCostumeBank2Selected();
	void OnCostumeBank3Selected();
	void OnCostumeBank4Selected();
	void OnCostumeBank1Clicked();
	void OnBuiChanged(Cos_Dropdown dropdown);
	void OnDropdownSubmit(Cos_Dropdown dropdown);
	void OnSkinColorClicked();
	void OnPointerEnterWindowsMenu();
	void OnPointerExitWindowsMenu();
	void OnClickWindowsMenuFile();
	void OnClickWindowsMenuLoadPresetArea();
	void OnCancelWindowsMenu();
	void OnSelectLoadPresetArea();
	void OnSelectLoadWorkArea();
	void OnSelectLoadKumikae();
}

public class Cos_CoseditCanvas : MonoBehaviour, Cos_ICoseditEvent
{
	/// <summary>
	/// Static handle assigned in Awake; it stays null until an instance has woken, and a later
	/// instance replaces an earlier one.
	/// </summary>
	public static Cos_CoseditCanvas inst = null;
	[SerializeField]
	private Cos_NameSetting nameSetting = null;
	[SerializeField]
	private Cos_SkinColorSetting skinColorSetting = null;
	[SerializeField]
	private Cos_WindowsMenu windowsMenu = null;

	/// <summary>
	/// Overwritten in Start with this object's own RectTransform. It is the reference rectangle for
	/// screen-to-local conversion and for clamping menus.
	/// </summary>
	public RectTransform canvasRectTrans;

	/// <summary>
	/// ContextMenuの表示位置に使う場所
	/// </summary>
	public enum ContextMenuLocation
	{
		/// <summary>
		/// マウスカーソルの位置に表示する
		/// </summary>
		Pointer,

		/// <summary>
		/// 現在選択中のGameobjectの場所に表示する
		/// </summary>
		SelectedItem,
	}

	void Awake()
	{
		inst = this;
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start()
	{
		// This needs a Canvas on the same GameObject; GetComponent returns null otherwise, and the
		// chained call would then throw.
		canvasRectTrans = GetComponent<Canvas>().GetComponent<RectTransform>();
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Initialize()
	{
		// Nothing in this class calls Initialize, so the caller must invoke it once the other
		// panels' static inst fields are set. The panels are initialised in this order: name,
		// parameters, pose preview, parts preview, skin colour, parts setting.
		nameSetting.Initialize();
		Cos_ParameterSetting.inst.Initialize();
		Cos_PosePreview.inst.Initialize();
		Cos_PartsPreview.inst.Initialize();
		skinColorSetting.Initialize();
		Cos_PartsSetting.inst.Initialize();
	}

	/// <summary>
	/// ロード時呼ばれるコールバック
	/// @param costume
	/// </summary>
	public void OnLoadCostumeData(CostumeData costume)
	{
		// Passing false shows the current stance and size, not the stored previous ones.
		Cos_ParameterSetting.inst.Refresh(revert: false);
		// With parameters refreshed, the layer list is rebuilt from context before the previews,
		// which draw what it sets up.
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}

	// 参照設定系
	// ----------------------------------------
	public void OnNameClicked()
	{
		Cos_GlobalContext context = Cos_Main.Context;
		// Selecting the whole-wrestler mode makes a later Process_Copy or Process_Paste act on all
		// four banks plus bank info.
		context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume;
		// Copy is always offered. Paste is offered only after Process_Copy has set
		// copyInfo.wrestler.valid.
		Cos_CopyPasteMenu.inst.Open(ContextMenuLocation.Pointer, true, Cos_Main.Context.copyInfo.wrestler.valid);
	}
	// ----------------------------------------
	// 参照設定系ここまで

	public void OnKamaeChanged(Cos_Dropdown dropdown)
	{
		Cos_PosePreview.inst.Refresh();
		// The dropdown's selected index is passed straight through as the animation selector,
		// after the pose preview has been refreshed.
		Cos_PosePreview.inst.SetAnimData(dropdown.value);
	}

	public void OnSizeChanged(Cos_Dropdown dropdown)
	{
		// A form-size change affects only the pose preview's size; the parts panels and previews
		// are left untouched.
		Cos_PosePreview.inst.RefreshFormSize();
	}

	public void OnZenshinChanged(Cos_Dropdown dropdown)
	{
		// OnZenshinPresetChange runs before the panel refresh, so the refresh and later steps work
		// from the preset as just changed. The preview-change handler below runs the identical
		// sequence.
		Cos_ParameterSetting.inst.OnZenshinPresetChange();
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}

	public void OnZenshinPreviewChanged(Cos_Dropdown dropdown)
	{
		Cos_ParameterSetting.inst.OnZenshinPresetChange();
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}
	public void OnZenshinSelectCanceled(Cos_Dropdown dropdown)
	{
		Cos_ParameterSetting.inst.OnZenshinPresetChange();
		// A cancelled selection shows the stored previous stance and size (true), unlike the
		// change handlers above.
		Cos_ParameterSetting.inst.Refresh(revert: true);
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}

	/// <summary>
	/// コスチューム番号1番が選択された時に呼ばれるコールバック
	/// </summary>
	public void OnCostumeBank1Selected()
	{
		// The full chain runs even when the bank is inactive, so an invalid bank is still shown.
		// The only difference for an inactive bank is the error sound. Index 0 corresponds to bank
		// 1, and the same mapping holds for banks 2 to 4 below.
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
		// 非アクティブの場合警告音を出す
		if (!Cos_Main.Context.bank.valid[0])
		{
			Cos_ParameterSetting.inst.PlayErrorSound();
		}
	}
	/// <summary>
	/// コスチューム番号2番が選択された時に呼ばれるコールバック
	/// </summary>
	public void OnCostumeBank2Selected()
	{
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
		// 非アクティブの場合警告音を出す
		if (!Cos_Main.Context.bank.valid[1])
		{
			Cos_ParameterSetting.inst.PlayErrorSound();
		}
	}
	/// <summary>
	/// コスチューム番号3番が選択された時に呼ばれるコールバック
	/// </summary>
	public void OnCostumeBank3Selected()
	{
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
		// 非アクティブの場合警告音を出す
		if (!Cos_Main.Context.bank.valid[2])
		{
			Cos_ParameterSetting.inst.PlayErrorSound();
		}
	}
	/// <summary>
	/// コスチューム番号4番が選択された時に呼ばれるコールバック
	/// </summary>
	public void OnCostumeBank4Selected()
	{
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
		// 非アクティブの場合警告音を出す
		if (!Cos_Main.Context.bank.valid[3])
		{
			Cos_ParameterSetting.inst.PlayErrorSound();
		}
	}

	/// <summary>
	/// コスチューム番号が右クリックされた時にコピー＆ペーストメニューを開く
	/// </summary>
	/// <param name="data"></param>
	/// <param name="bank">バンク番号(0index)</param>
	public void OnClicked_CostumeBank(BaseEventData data, int bank)
	{
		// The handler expects Unity to deliver a PointerEventData here; the button test reads the
		// result of this cast.
		var pointerEventData = data as PointerEventData;
		Cos_GlobalContext gc = Cos_Main.Context;
		// Only a right-click on a bank whose valid flag is set opens the menu. A left-click, or a
		// right-click on an inactive bank, does nothing in this method.
		if(pointerEventData.button == PointerEventData.InputButton.Right && gc.bank.valid[bank])
		{
			Menu_SoundManager.Play_SE(
				Menu_SoundManager.SYSTEM_SOUND.SELECT,
				Menu_SoundManager.PLAY_TYPE.ONCE,
				1f);
			gc.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume;
			// The clicked bank index is stored so Process_Copy and Process_Paste know which bank
			// to use, whatever bank is currently being edited.
			gc.copyInfo.bank.number = bank;
			// Inside this branch the copy flag is always true. Paste also needs a prior bank copy.
			// Example: right-click bank 3 (index 2) before any bank copy has been taken, and the
			// call is Open(Pointer, true, false).
			Cos_CopyPasteMenu.inst.Open(ContextMenuLocation.Pointer, gc.bank.valid[bank], gc.bank.valid[bank] && gc.copyInfo.bank.valid);
		}
	}

	/// <summary>
	/// ドロップダウンCostumeBank1に付けるコールバック
	/// 左or右クリックした時に動く
	/// @param data
	/// </summary>
	public void OnClicked_CostumeBank1(BaseEventData data ) { OnClicked_CostumeBank(data, 0); }
	/// <summary>
	/// Each wrapper turns a 1-based bank button into the 0-based index that OnClicked_CostumeBank
	/// and context.bank.valid use.
	/// </summary>
	public void OnClicked_CostumeBank2(BaseEventData data ) { OnClicked_CostumeBank(data, 1); }
	public void OnClicked_CostumeBank3(BaseEventData data ) { OnClicked_CostumeBank(data, 2); }
	public void OnClicked_CostumeBank4(BaseEventData data ) { OnClicked_CostumeBank(data, 3); }

	// コスチューム番号1番をクリックした時に呼ばれるコールバック
	public void OnCostumeBank1Clicked()
	{
	}

	/// <summary>
	/// コスチューム番号2番をクリックした時に呼ばれるコールバック
	/// @param
	/// </summary>
	public void OnCostumeBank2Clicked()
	{
		// RefreshCostumeBank runs before the parameter refresh; the sequence is otherwise the same
		// as the bank-selected handlers, without the error sound.
		Cos_ParameterSetting.inst.RefreshCostumeBank();
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}
	/// <summary>
	/// コスチューム番号3番をクリックした時に呼ばれるコールバック
	/// @param
	/// </summary>
	public void OnCostumeBank3Clicked()
	{
		Cos_ParameterSetting.inst.RefreshCostumeBank();
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}
	/// <summary>
	/// コスチューム番号4番をクリックした時に呼ばれるコールバック
	/// @param
	/// </summary>
	public void OnCostumeBank4Clicked()
	{
		Cos_ParameterSetting.inst.RefreshCostumeBank();
		Cos_ParameterSetting.inst.Refresh(revert: false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}


	public void OnBuiChanged(Cos_Dropdown dropdown)
	{
		// Changing the part kind rebuilds the layer list and the parts preview only; the pose
		// preview is not refreshed here.
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
	}

	/// <summary>
	/// 部位ドロップダウンがSubmit（決定）された時のコールバック
	/// </summary>
	/// <param name="dropdown"></param>
	public void OnDropdownSubmit(Cos_Dropdown dropdown)
	{
		// The scale kind is looked up from the name of the dropdown's grandparent object. Unknown
		// means it is not a scale dropdown, and nothing is recoloured.
		string gameObjName=dropdown.transform.parent.parent.name;
		PartsTexEnum set = Cos_ParameterSetting.GetScaleDropDownKind(gameObjName);
		if( set!= PartsTexEnum.Unknown)
		{
			Cos_ParameterSetting.inst.SetupScaleTextColor(set, dropdown.transform);
		}
	}

	/// <summary>
	/// コスチュームを削除する
	/// </summary>
	public void DeleteLayer(Cos_PartsLayerEnum layer)
	{
		Cos_GlobalContext context = Cos_Main.Context;

		// context.bui is a dropdown index, so it is mapped to a part-kind index before it is used
		// as the first array subscript.
		int selectedPartsKindGeneric = (int)Cos_CmnConst.DropdownPartsKind[context.bui]; // 自コスチューム選択駒

		// 指定したレイヤーのテクスチャを空にする
		string deleteTex = context.parts[context.bank.number].layerTex[selectedPartsKindGeneric, (int)layer];
		// The deleted texture name is read before clearing, because the shift below runs only when
		// the layer held a texture.
		int bankNumber = context.bank.number;
		// Clearing sets the texture to null and the force flag to false. Colour and contrast are
		// overwritten only when the shift runs.
		context.parts[bankNumber].layerTex[selectedPartsKindGeneric, (int)layer] = null;
		context.parts[bankNumber].forceParts[selectedPartsKindGeneric, (int)layer] = false;
		// 削除したレイヤーのテクスチャが空でなかった場合は連番前詰め処理する
		if( !string.IsNullOrEmpty(deleteTex))
		{
			// Each higher slot moves down by one: slot i takes slot i+1 for i from the deleted
			// layer up to 9, so index 10 is read. Example: deleting layer 2 moves layers 3 to 10
			// down into 2 to 9. If the deleted layer had no texture, no shift happens.
			for( int i=(int)layer; i < 10; ++i)
			{
				context.parts[bankNumber].layerTex[selectedPartsKindGeneric, i]     = context.parts[bankNumber].layerTex[selectedPartsKindGeneric, i+1];
				context.parts[bankNumber].forceParts[selectedPartsKindGeneric, i]   = context.parts[bankNumber].forceParts[selectedPartsKindGeneric, i+1];
				context.parts[bankNumber].color[selectedPartsKindGeneric, i]        = context.parts[bankNumber].color[selectedPartsKindGeneric, i+1];
				context.parts[bankNumber].contrast[selectedPartsKindGeneric, i]      = context.parts[bankNumber].contrast[selectedPartsKindGeneric, i+1];
			}
		}

		// 1体目用パーツ選択画面＆プレビューへ設定
		for( int i=(int)layer; i < 10; ++i)
		{
			// Only layers from the deleted index up to 9 are pushed to the layer panel and parts
			// preview, because layers below it did not change. Every layer gets the scale of the
			// selected part kind.
			int contrast = context.parts[bankNumber].contrast[selectedPartsKindGeneric, i];
			Cos_PartsSetting.inst.SetLayerParts((Cos_PartsLayerEnum)i, context.parts[bankNumber].layerTex[selectedPartsKindGeneric, i],
				context.parts[bankNumber].forceParts[selectedPartsKindGeneric, i], context.parts[bankNumber].color[selectedPartsKindGeneric, i], contrast);
			Cos_PartsPreview.inst.SetPartsTex((Cos_PartsLayerEnum)i,
				context.parts[bankNumber].layerTex[selectedPartsKindGeneric, i],
				context.parts[bankNumber].color[selectedPartsKindGeneric, i],
				context.GetPartsScaleValue((PartsTexEnum)selectedPartsKindGeneric),
				contrast);
		}

		// レイヤーのisActive設定
		Cos_PartsSetting.inst.SetLayerActive();
		// SetLayerActive runs after all layers have been set, then the pose preview is redrawn.
		Cos_PosePreview.inst.Refresh();
	}

	public void ContrastChange(Cos_PartsLayerEnum layer, int value)
	{
		// While the parts selection window reports partsSelecting, nothing is refreshed. Otherwise
		// the full parts and pose refresh runs; the layer and value arguments are not read.
		if (!Cos_PartsSelectWindow.inst.partsSelecting)
		{
			Cos_PartsSetting.inst.SetAllLayerParts();
			Cos_PartsSetting.inst.SetLayerActive();
			Cos_PartsPreview.inst.SetAllPartsTex();
			Cos_PosePreview.inst.Refresh();
		}
	}

	public void OnSkinColorClicked()
	{
		Cos_GlobalContext context = Cos_Main.Context;
		// In combined (ALL) skin mode, the current part's layer 0 colour is copied to layer 0 of all 9
		// part kinds, so the skin colour matches everywhere.
		if (context.skinColor == Cos_SkinColorChangeEnum.ALL)
		{
			PartsTexEnum selectedPartsKindGeneric = Cos_CmnConst.DropdownPartsKind[context.bui];
			Color col = context.parts[context.bank.number].color[(int)selectedPartsKindGeneric, 0];
			for (int i = 0; i < 9; ++i)
			{
				context.parts[context.bank.number].color[i, 0] = col;
			}
		}

		// The skin-colour label is updated in every mode. Only the two previews are refreshed, not
		// the layer list.
		skinColorSetting.SetText(context.skinColor);

		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}

	/// <summary>
	/// 入力マウスポインター座標から画面からメニューが見切れないように位置計算する。
	/// 
	/// 中心に出すと、上下が見ずらいのでずらす。
	/// もし足りなくても中心となるように
	/// </summary>
	/// <param name="rectTrans"></param>
	public void CalcMenuPosFromMousePointer(RectTransform rectTrans)
	{
		Vector2 pos;
		// The mouse position is converted into canvasRectTrans local space through Camera.main.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTrans, Input.mousePosition, Camera.main, out pos);

		// 移動する量をボックスの大きさ分調整する
		float sizeHalfWidth = rectTrans.sizeDelta.x / 2;
		float sizeHalfHeight = rectTrans.sizeDelta.y / 2;
		// The box is shifted half its width right and half its height down. With a centred pivot
		// this puts its top-left corner at the pointer.
		Vector2 sizeHalfVec = new Vector2(sizeHalfWidth, -sizeHalfHeight);

		pos += sizeHalfVec;

		// 画面からオーバーしないよう調整する
		float canvasHalfWidth = canvasRectTrans.sizeDelta.x / 2;
		float canvasHalfHeight = canvasRectTrans.sizeDelta.y / 2;

		// The box is clamped so it stays within the canvas. Example: canvas 1920×1080, menu
		// 400×300, pointer at (900, 0) gives (1100, −150); x is clamped to 960−200 = 760, and y
		// stays at −150.
		pos.x = Mathf.Clamp(pos.x, -canvasHalfWidth + sizeHalfWidth, canvasHalfWidth - sizeHalfWidth);
		pos.y = Mathf.Clamp(pos.y, -canvasHalfHeight + sizeHalfHeight, canvasHalfHeight - sizeHalfHeight);
		rectTrans.localPosition = pos;
	}

	/// <summary>
	/// 現在選択中のオブジェクトを基準にメニューを表示する
	/// </summary>
	/// <param name="rectTrans"></param>
	public void CalcMenuPosAtSelectedItem(RectTransform rectTrans)
	{
		// 現在選択中のオブジェクトの名前差し位置取得
		Vector3 oPos = EventSystem.current.currentSelectedGameObject.transform.position;
		// A UI object must be selected in the EventSystem. Its world position goes to screen
		// space, and then it is offset and clamped exactly like the pointer version.
		Vector2 viewportPos = RectTransformUtility.WorldToScreenPoint(Camera.main, oPos);
		Vector2 pos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTrans, viewportPos, Camera.main, out pos);

		// 移動する量をボックスの大きさ分調整する
		float sizeHalfWidth = rectTrans.sizeDelta.x / 2;
		float sizeHalfHeight = rectTrans.sizeDelta.y / 2;
		Vector2 sizeHalfVec = new Vector2(sizeHalfWidth, -sizeHalfHeight);

		pos += sizeHalfVec;

		// 画面からオーバーしないよう調整する
		float canvasHalfWidth = canvasRectTrans.sizeDelta.x / 2;
		float canvasHalfHeight = canvasRectTrans.sizeDelta.y / 2;

		pos.x = Mathf.Clamp(pos.x, -canvasHalfWidth + sizeHalfWidth, canvasHalfWidth - sizeHalfWidth);
		pos.y = Mathf.Clamp(pos.y, -canvasHalfHeight + sizeHalfHeight, canvasHalfHeight - sizeHalfHeight);
		rectTrans.localPosition = pos;
	}

	/// <summary>
	/// コスチューム、コスチュームそれぞれの部位、
	/// レイヤー、選手、試合の
	/// 紐付いたコピーを取る処理
	/// </summary>
	public void Process_Copy()
	{
		Cos_GlobalContext context = Cos_Main.Context;
		int bankNumber = context.bank.number;
		// Color and BuiCostume use the selected part kind; BankCostume and WrestlerCostume ignore
		// it.
		PartsTexEnum selectedPartsKindGeneric = Cos_CmnConst.DropdownPartsKind[context.bui]; // 自コスチューム選択駒

		switch (context.copyInfo.mode)
		{
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color:
			// The layer comes from copyInfo.color.layer, which this class does not set, so it must
			// be stored before the copy.
			context.copyInfo.color.color = context.parts[bankNumber].color[(int)selectedPartsKindGeneric, (int)context.copyInfo.color.layer];
			context.copyInfo.color.valid = true;
			break;
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume:
			// Every part kind is copied, limited by the buffer's dimensions. The source part kind
			// is recorded, because paste reads back only the row of the currently selected kind.
			// Contrast is stored in the highlight buffer.
			for (int layer = 0; layer < context.copyInfo.bui.layerTex.GetLength(0); ++layer)
			{
				for (int j = 0; j < context.copyInfo.bui.layerTex.GetLength(1); ++j)
				{
					context.copyInfo.bui.layerTex[layer, j] = context.parts[bankNumber].layerTex[layer, j];
					context.copyInfo.bui.forceParts[layer, j] = context.parts[bankNumber].forceParts[layer, j];
					context.copyInfo.bui.color[layer, j] = context.parts[bankNumber].color[layer, j];
					context.copyInfo.bui.highlight[layer, j] = context.parts[bankNumber].contrast[layer, j];
				}
			}
			context.copyInfo.bui.bui = selectedPartsKindGeneric;
			context.copyInfo.bui.valid = true;
			break;
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume:
			// The bank comes from copyInfo.bank.number, which OnClicked_CostumeBank set, and not
			// from the bank currently being edited.
			int bankSelect = context.copyInfo.bank.number;
			Cos_GlobalContext.CopyParameter(context.parameter[bankSelect], context.copyInfo.bank.parameter);
			Cos_GlobalContext.CopyPartsInfo(ref context.parts[bankSelect], ref context.copyInfo.bank.parts);
			context.copyInfo.bank.valid = true;
			break;
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume:
			// All four banks' parameters and parts are copied, followed by the bank info.
			for (int i = 0; i <4; ++i)
			{
				Cos_GlobalContext.CopyParameter(context.parameter[i], context.copyInfo.wrestler.parameter[i]);
				Cos_GlobalContext.CopyPartsInfo(ref context.parts[i], ref context.copyInfo.wrestler.parts[i]);
			}
			Cos_GlobalContext.CopyBankInfo(ref context.bank, ref context.copyInfo.wrestler.bank);
			context.copyInfo.wrestler.valid = true;
			break;
		}
	}

	/// <summary>
	/// コスチューム、コスチュームそれぞれの部位、
	/// レイヤー、選手、試合の
	/// 紐付いたペーストを行う処理
	/// </summary>
	public void Process_Paste()
	{
		Cos_GlobalContext context = Cos_Main.Context;
		int bankNumber = context.bank.number;
		PartsTexEnum selectedPartsKindGeneric = Cos_CmnConst.DropdownPartsKind[context.bui]; // 自コスチューム選択駒

		switch (context.copyInfo.mode)
		{
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.Color:
			// A colour paste updates only that one layer's colour in the panel and both previews,
			// without a full rebuild.
			context.parts[bankNumber].color[(int)selectedPartsKindGeneric, (int)context.copyInfo.color.layer] = context.copyInfo.color.color;
			Cos_PartsSetting.inst.SetPartsColor(context.copyInfo.color.layer, context.copyInfo.color.color);
			Cos_PartsPreview.inst.SetPartsColor(context.copyInfo.color.layer, context.copyInfo.color.color);
			Cos_PosePreview.inst.RefreshColor();
			break;
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume:
			// Only the selected part kind's row is overwritten, across every layer column, from
			// the same row of the buffer. OnClicked_PartsKind offers paste only when the buffer
			// was taken from this same kind.
			for (int layer=0; layer < context.copyInfo.bui.layerTex.GetLength(1); ++layer)
			{
				context.parts[bankNumber].layerTex[(int)selectedPartsKindGeneric, layer] = context.copyInfo.bui.layerTex[(int)selectedPartsKindGeneric, layer];
				context.parts[bankNumber].forceParts[(int)selectedPartsKindGeneric, layer] = context.copyInfo.bui.forceParts[(int)selectedPartsKindGeneric, layer];
				context.parts[bankNumber].color[(int)selectedPartsKindGeneric, layer] = context.copyInfo.bui.color[(int)selectedPartsKindGeneric, layer];
				context.parts[bankNumber].contrast[(int)selectedPartsKindGeneric, layer] = context.copyInfo.bui.highlight[(int)selectedPartsKindGeneric, layer];
			}
			Cos_PartsSetting.inst.SetAllLayerParts();
			Cos_PartsSetting.inst.SetLayerActive();
			Cos_PartsPreview.inst.SetAllPartsTex();
			Cos_PosePreview.inst.Refresh();
			break;
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.BankCostume:

			// The target is the bank most recently right-clicked, because each right-click
			// overwrites copyInfo.bank.number. Example: copy bank 1 (index 0), then right-click
			// bank 3 and paste, and the data goes into index 2.
			int bankSelect = context.copyInfo.bank.number;
			Cos_GlobalContext.CopyParameter(context.copyInfo.bank.parameter, context.parameter[bankSelect]);
			Cos_GlobalContext.CopyPartsInfo(ref context.copyInfo.bank.parts, ref context.parts[bankSelect]);
			Cos_ParameterSetting.inst.Refresh(revert: false);
			Cos_ParameterSetting.inst.RefreshPreset();
			Cos_PartsSetting.inst.SetAllLayerParts();
			Cos_PartsSetting.inst.SetLayerActive();
			Cos_PartsPreview.inst.SetAllPartsTex();
			Cos_PosePreview.inst.Refresh();
			break;
		case Cos_GlobalContext.Cos_CopyInfo.CopyMode.WrestlerCostume:
			// All four banks and the bank info are replaced, then the parameter panel and presets
			// are refreshed before the layer and preview chain.
			for (int i = 0; i < 4; ++i)
			{
				Cos_GlobalContext.CopyParameter(context.copyInfo.wrestler.parameter[i], context.parameter[i]);
				Cos_GlobalContext.CopyPartsInfo(ref context.copyInfo.wrestler.parts[i], ref context.parts[i]);
			}
			Cos_GlobalContext.CopyBankInfo(ref context.copyInfo.wrestler.bank, ref context.bank);
			Cos_ParameterSetting.inst.Refresh(revert: false);
			Cos_ParameterSetting.inst.RefreshPreset();
			Cos_PartsSetting.inst.SetAllLayerParts();
			Cos_PartsSetting.inst.SetLayerActive();
			Cos_PartsPreview.inst.SetAllPartsTex();
			Cos_PosePreview.inst.Refresh();
			break;
		}
	}

	/// <summary>
	/// 部位にイベントを関連付ける
	/// </summary>
	public void OnClicked_PartsKind(BaseEventData baseEventData)
	{
		Cos_GlobalContext context = Cos_Main.Context;
		var pointerEventData = baseEventData as PointerEventData;
		// The select sound plays for any button. Only a right-click sets the mode and opens the
		// menu.
		Menu_SoundManager.Play_SE(
			Menu_SoundManager.SYSTEM_SOUND.SELECT,
			Menu_SoundManager.PLAY_TYPE.ONCE,
			1f);
		if (pointerEventData.button == PointerEventData.InputButton.Right)
		{
			context.copyInfo.mode = Cos_GlobalContext.Cos_CopyInfo.CopyMode.BuiCostume;
			bool enablePaste = false;
			PartsTexEnum selectedPartsKindGeneric = Cos_CmnConst.DropdownPartsKind[context.bui]; // 自コスチューム選択駒
			// Paste is offered only if a part-kind copy exists and it was taken from the part kind
			// now selected.
			if (context.copyInfo.bui.valid && context.copyInfo.bui.bui == selectedPartsKindGeneric)
			{
				enablePaste = true;
			}
			Cos_CopyPasteMenu.inst.Open(ContextMenuLocation.Pointer, true, enablePaste);
		}
	}

	/// <summary>
	/// メニュー部分にマウスが入った時に呼ばれるイベント
	/// </summary>
	public void OnPointerEnterWindowsMenu()
	{
		windowsMenu.OnPointerEnter();
	}

	/// <summary>
	/// メニュー部分からマウスが出た時に呼ばれるイベント
	/// </summary>
	public void OnPointerExitWindowsMenu()
	{
		windowsMenu.OnPointerExit();
	}

	/// <summary>
	/// ファイル　クリック時に発行されるイベント
	/// </summary>
	public void OnClickWindowsMenuFile()
	{
		windowsMenu.OnClickFile();
	}

	/// <summary>
	/// ロードプレセットエリアクリック時に発行されるイベント
	/// </summary>
	public void OnClickWindowsMenuLoadPresetArea()
	{
		// This forwards to OnCancel, the same call as OnCancelWindowsMenu.
		windowsMenu.OnCancel();
	}

	/// <summary>
	/// Escape押した時や、選択が外れた場合に呼ばれるイベント
	/// </summary>
	public void OnCancelWindowsMenu()
	{
		windowsMenu.OnCancel();
	}

	/// <summary>
	/// ロードプリセットプルダウンが選択された時に呼ばれるイベント
	/// </summary>
	public void OnSelectLoadPresetArea()
	{
		// Only the preset dropdown is refreshed; no panel or preview changes.
		Cos_ParameterSetting.inst.RefreshPresetDropdown();
	}

	/// <summary>
	/// ロード作業用が選択された時に呼ばれるイベント
	/// </summary>
	public void OnSelectLoadWorkArea()
	{
		// Loading the work area refreshes parameters without RefreshPreset. The Kumikae handler
		// below is the same but also calls RefreshPreset.
		Cos_ParameterSetting.inst.Refresh(false);
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}

	/// <summary>
	/// ロード組替用が選択された時に呼ばれるイベント
	/// </summary>
	public void OnSelectLoadKumikae()
	{
		Cos_ParameterSetting.inst.Refresh(false);
		Cos_ParameterSetting.inst.RefreshPreset();
		Cos_PartsSetting.inst.SetAllLayerParts();
		Cos_PartsSetting.inst.SetLayerActive();
		Cos_PartsPreview.inst.SetAllPartsTex();
		Cos_PosePreview.inst.Refresh();
	}
}
