/*
 * A confirmation dialog that connects its Yes and No child buttons to callbacks supplied by the
 * caller. Awake finds both buttons under "Window". Click and submit go to the matching decision,
 * cancel on either button goes to No, and each plays a sound. Awake also sets the button labels
 * from the saved language option. The owner must assign both callbacks before the player can
 * choose, and can fill in the name and message text through the two setters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// セーブ、またはロード時に表示する確認ダイアログ
/// </summary>
public class Blt_SaveWindow : Blt_MenuBase
{
	/// <summary>
	/// Invoked with no null check once a Yes choice passes the left-button filter.
	/// </summary>
	public delegate void OnYesDecided ();
	public OnYesDecided onYesDecided { get; set; }

	public delegate void OnNoDecided ();
	public OnNoDecided onNoDecided { get; set; }

	void Awake ()
	{
		// Expects children at these exact paths under this object; Find returning null makes Awake
		// throw.
		Blt_UIEventHandler yesHandler = transform.Find ("Window/Yes").GetComponent<Blt_UIEventHandler> ();
		yesHandler.onPointerClick += (PointerEventData eventData) => {
			YesDecided (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		yesHandler.onSubmit += (BaseEventData eventData) => {
			YesDecided (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		// Cancel while Yes is focused still counts as No, and plays the cancel sound instead of
		// select.
		yesHandler.onCancel += (BaseEventData eventData) => {
			NoDecided (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		yesHandler.onPointerEnter += OnPointerEnter;
		yesHandler.onMove += OnMove;
		Blt_UIEventHandler noHandler = transform.Find ("Window/No").GetComponent<Blt_UIEventHandler> ();
		noHandler.onPointerClick += (PointerEventData eventData) => {
			NoDecided (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		noHandler.onSubmit += (BaseEventData eventData) => {
			NoDecided (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		noHandler.onCancel += (BaseEventData eventData) => {
			NoDecided (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		noHandler.onPointerEnter += OnPointerEnter;
		noHandler.onMove += OnMove;

		//Lang
		Text yesText = transform.Find ("Window/Yes/Text").GetComponent<Text> ();
		// Any language other than EN gets the Japanese labels.
		yesText.text = SaveData.inst.optionSettings.language == Language.EN ? "Yes" : "はい";
		Text noText = transform.Find ("Window/No/Text").GetComponent<Text> ();
		noText.text = SaveData.inst.optionSettings.language == Language.EN ? "No" : "いいえ";
	}


	void Start ()
	{
	}


	/// <summary>
	/// 「はい」が選択された時に呼ばれる
	/// </summary>
	void YesDecided (BaseEventData eventData)
	{
		// Mouse clicks other than the left button are dropped; submit and cancel events are not
		// PointerEventData, so they always pass.
		if (eventData is PointerEventData) {
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
				return;
		}

		onYesDecided ();
	}

	/// <summary>
	/// 「いいえ」が選択された時に呼ばれる
	/// </summary>
	void NoDecided (BaseEventData eventData)
	{
		if (eventData is PointerEventData) {
			if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left)
				return;
		}

		onNoDecided ();
	}

	/// <summary>
	/// マウスポインター進入時のハンドラ
	/// </summary>
	void OnPointerEnter (PointerEventData eventData)
	{
		// Reselecting and playing the cursor sound only when the hovered object differs keeps
		// repeated hovers over the focused button silent.
		if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
			SetGameObjectSelected (eventData);
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	/// <summary>
	/// 方向キーなどで選択中メニューが変わった時のハンドラ
	/// </summary>
	void OnMove (AxisEventData eventData)
	{
		// Up and down moves play no sound.
		if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right) {
			Menu_SoundManager.Play_SE (Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	/// <summary>
	/// 確認ウィンドウ上のベルト名を設定する
	/// </summary>
	public void SetFileName (string name)
	{
		transform.Find ("Window/BeltName").GetComponent<Text> ().text = name;
	}

	/// <summary>
	/// Always sets size 18; only when flg is true is the text moved to local (0, 44, 0), otherwise
	/// its position is left as it was.
	/// </summary>
	public void SetMessage (string mes, bool flg = false)
	{
		transform.Find ("Window/CheckText").GetComponent<Text> ().text = mes;
		transform.Find ("Window/CheckText").GetComponent<Text> ().fontSize = 18;
		

		if (!flg)
			return;

		transform.Find ("Window/CheckText").GetComponent<Text> ().rectTransform.localPosition = new Vector3 (0, 44, 0);
	}
}
