/*
 * Context menu for deleting a non-base layer of the part being edited. Open positions the menu and
 * rebinds its hover handlers, then shows it. It also saves the current EventSystem selection in
 * Cos_Main.Context, selects the Delete button and highlights the layer's button. Close reverses
 * each of those steps. The delete button, a click on the blocker and the pad cancel buttons in
 * Update all end in Close. The blocker is active exactly while this object is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Cos_DeleteMenu : MonoBehaviour
{
	/// <summary>Singletonインスタンス</summary>
	public static Cos_DeleteMenu inst;

	/// <summary>
	/// Toggled by OnEnable and OnDisable, so it is shown only while the menu is; clicks on it go to
	/// OnClicked_Blocker.
	/// </summary>
	[SerializeField]
	private GameObject blocker;
	/// <summary>選択ディレクトリ削除ボタンオブジェクト</summary>
	public GameObject deleteButton;

	/// <summary>削除メニュー:アクティブフラグ</summary>
	public bool isDeleteMenuActive = false;

	/// <summary>削除対象レイヤー</summary>
	public Cos_PartsLayerEnum deleteLayer = Cos_PartsLayerEnum.Unknown;

	/// <summary>
	/// The last instance to run Awake becomes the one reached through inst.
	/// </summary>
	public void Awake()
	{
		// Singleton機構
		inst = this;
	}

	/// <summary>
	/// Hides the menu once it has started, so it appears only after Open.
	/// </summary>
	public void Start()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Called from Open on every opening. It finds the child named "Delete", plays the cursor sound
	/// on hover only for interactable controls, and makes hovering the Delete button select it.
	/// </summary>
	public void Initialize()
	{
		deleteButton = transform.Find("Delete").gameObject;

		var button = deleteButton.GetComponent<Button>();

		var mouseEventSounds = GetComponentsInChildren<Cos_MouseEventSoundHandler>();
		for (var i = 0; i < mouseEventSounds.Length; ++i)
		{
			// A for loop shares one variable across all iterations, so each lambda needs its own
			// copy to target its own handler.
			var index = i;
			mouseEventSounds[index].onPointerEnter += (_) =>
			{
				var selectable = mouseEventSounds[index].GetComponent<Selectable>();
				if (selectable.interactable)
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
				}
			};
		}

		button.GetComponent<Cos_MouseEventHandler>().onPointerEnter += (_) =>
		{
			EventSystem.current.SetSelectedGameObject(deleteButton);
		};
	}

	private void OnEnable()
	{
		blocker.SetActive(true);
	}

	private void OnDisable()
	{
		blocker.SetActive(false);
	}


	/// <summary>
	/// クイックメニューを開く
	/// </summary>
	/// <param name="layer">削除対象レイヤー</param>
	/// <param name="loc"> プレビュー画面上での表示場所：マウスポインタ位置 | 現在選択されているアイテム</param>
	/// <param name="trans">クイックメニューの親となるパーツオブジェクトのTransform</param>
	public void Open(Cos_PartsLayerEnum layer, Cos_CoseditCanvas.ContextMenuLocation loc, Transform trans)
	{
		var context = Cos_Main.Context;

		// The base layer cannot be deleted. The method returns before any state changes, so the
		// menu stays closed.
		if (layer == Cos_PartsLayerEnum.Base)
		{
			return;
		}

		isDeleteMenuActive = true;
		deleteLayer = layer;

		// GameObjectの描画位置を特定する
		if (loc == Cos_CoseditCanvas.ContextMenuLocation.Pointer)
		{
			Cos_CoseditCanvas.inst.CalcMenuPosFromMousePointer((RectTransform)transform);
		}
		else
		{
			Cos_CoseditCanvas.inst.CalcMenuPosAtSelectedItem((RectTransform)transform);
		}

		Initialize();
		gameObject.SetActive(true);
		// Saved before the selection moves to Delete, so Close can return focus to where it was.
		context.oldSelectedGameObject = EventSystem.current.currentSelectedGameObject;
		EventSystem.current.SetSelectedGameObject(deleteButton);
		Cos_PartsSetting.inst.layer[(int)layer].SetButtonHighlight_Parts(true);
	}

	/// <summary>
	/// deleteLayer is not reset here and still names the last layer after closing.
	/// </summary>
	public void Close()
	{
		isDeleteMenuActive = false;
		EventSystem.current.SetSelectedGameObject(Cos_Main.Context.oldSelectedGameObject);
		gameObject.SetActive(false);
		Cos_PartsSetting.inst.layer[(int)deleteLayer].SetButtonHighlight_Parts(false);
	}

	/// <summary>選択ディレクトリをすべて削除しますか？->削除ボタン押下時</summary>
	public void OnPushedButton_Delete()
	{
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		// The layer is deleted before Close, which still uses deleteLayer to clear that layer's
		// button highlight.
		Cos_CoseditCanvas.inst.DeleteLayer(deleteLayer);
		Close();

		Cos_PartsSetting.inst.isSkipKeyInput = true;
	}

	public void OnClicked_Blocker(BaseEventData baseEventData)
	{
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		Close();
	}

	public void Update()
	{
		// バックキーでCancel
		if (isDeleteMenuActive)
		{
			// Any of three buttons on any port cancels. Close clears isDeleteMenuActive, so later
			// frames skip this check.
			if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel) ||
				GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.YButton) ||
				GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.ContextMenu))
			{
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
				inst.Close();
			}
		}
	}
}
