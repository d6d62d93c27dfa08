/*
 * Passes EventSystem callbacks from a UI object on to C# events so another script can react
 * without implementing the handler interfaces itself. Each interface method raises its event only
 * when it has subscribers; otherwise the callback does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//! @file
//! @brief UI描画関係の処理の転送のスクリプト
//! @par [CreateDay] 2020/12/01
//! @par [UpDateDay] 2020/12/08
//! @version 1.0.0

//! @class Rng_UIEventHandler
//<summary>
//Rng_MenuEditクラスの子オブジェのUI操作に対応したイベントを引き起こすクラス
//Rng_MenuEditクラスとセットで動作する
//</summary>
public class Rng_UIEventHandler : UIBehaviour,
	IMoveHandler, IScrollHandler, IPointerDownHandler, IPointerUpHandler, 
	IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler, 
	IPointerClickHandler, ISubmitHandler, ICancelHandler
{
	/// <summary>
	/// The delegate parameter types follow the data each callback receives: axis data for move,
	/// pointer data for pointer and scroll callbacks, base data for select, deselect, submit and
	/// cancel.
	/// </summary>
	public delegate void OnMoveHandler(AxisEventData eventData);
	public delegate void OnScrollHandler(PointerEventData eventData);
	public delegate void OnPointerDownHandler(PointerEventData eventData);
	public delegate void OnPointerUpHandler(PointerEventData eventData);
	public delegate void OnPointerEnterHandler(PointerEventData eventData);
	public delegate void OnPointerExitHandler(PointerEventData eventData);
	public delegate void OnSelectHandler(BaseEventData eventData);
	public delegate void OnDeselectHandler(BaseEventData eventData);
	public delegate void OnPointerClickHandler(PointerEventData eventData);
	public delegate void OnSubmitHandler(BaseEventData eventData);
	public delegate void OnCancelHandler(BaseEventData eventData);

	/// <summary>
	/// Rng_SubMenu subscribes to move, pointer down, pointer enter, select, click, submit and
	/// cancel; the rest are raised only if some other code subscribes.
	/// </summary>
	public event OnMoveHandler onMove;
	public event OnScrollHandler onScroll;
	public event OnPointerDownHandler onPointerDown;
	public event OnPointerUpHandler onPointerUp;
	public event OnPointerEnterHandler onPointerEnter;
	public event OnPointerExitHandler onPointerExit;
	public event OnSelectHandler onSelect;
	public event OnDeselectHandler onDeselect;
	public event OnPointerClickHandler onPointerClick;
	public event OnSubmitHandler onSubmit;
	public event OnCancelHandler onCancel;

	//十字キーや矢印キーに関してのmoveイベント
	public void OnMove (AxisEventData eventData){
		// The null check makes an event with no subscribers a no-op.
		if (onMove != null) {
			onMove (eventData);
		}
	}

	//スクロールイベント
	public void OnScroll (PointerEventData eventData){
		if (onScroll != null) {
			onScroll (eventData);
		}
	}

	//スクリーン上で指が接触した時のイベント
	public void OnPointerDown (PointerEventData eventData){
		if (onPointerDown != null) {
			onPointerDown (eventData);
		}
	}

	//スクリーン上から指を離した時のイベント
	public void OnPointerUp (PointerEventData eventData){
		if (onPointerUp != null) {
			onPointerUp (eventData);
		}
	}

	//スクリーン上に指を動かした時のイベント
	public void OnPointerEnter (PointerEventData eventData){
		if (onPointerEnter != null) {
			onPointerEnter (eventData);
		}
	}

	//スクリーン上からの指を動かした時のイベント
	public void OnPointerExit (PointerEventData eventData){
		if (onPointerExit != null) {
			onPointerExit (eventData);
		}
	}

	//選択された時のイベント
	public void OnSelect (BaseEventData eventData){
		if (onSelect != null) {
			onSelect (eventData);
		}
	}

	//選択から外れた時のイベント
	public void OnDeselect (BaseEventData eventData){
		if (onDeselect != null) {
			onDeselect (eventData);
		}
	}

	//スクリーン上でタッチされたときのイベント
	public void OnPointerClick (PointerEventData eventData){
		if (onPointerClick != null) {
			onPointerClick (eventData);
		}
	}

	//現在選択中の項目を確定させる時のイベント
	//デフォルトなら「スペースキー」「gamepad_bottom」「sabmit」に割り当てられている
	public void OnSubmit (BaseEventData eventData){
		// Submit data is not pointer data, so a subscriber can tell key or button confirmation
		// from a click by checking the type.
		if (onSubmit != null) {
			onSubmit (eventData);
		}
	}

	//現在選択中の項目をキャンセルする場合のイベント
	//デフォルトなら「escキー」「gamepad_right」「cancel」に割り当てられている
	public void OnCancel (BaseEventData eventData){
		if (onCancel != null) {
			onCancel (eventData);
		}
	}
}
