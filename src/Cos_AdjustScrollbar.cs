/*
 * Keeps the UI element that the EventSystem has selected visible inside a ScrollRect by shifting
 * the content vertically. It shifts only when the item's top or bottom crosses a viewport edge.
 * Awake caches the ScrollRect, its viewport and its content, so UpdateScrollbar relies on Awake
 * having run first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// 現在はマウスによる選択をサポートしていない！
public class Cos_AdjustScrollbar : MonoBehaviour {
	private ScrollRect mScrollRect;
	private RectTransform mViewport;
	private RectTransform mContent;

	/// <summary>
	/// Reused offset; only its y component is ever set, and it is added to the content position.
	/// </summary>
	private Vector3 mMoveDelta = new Vector3(0.0f, 0.0f, 0.0f);

	private void Awake() {
		mScrollRect = GetComponent<ScrollRect>();
		mViewport   = mScrollRect.viewport;
		mContent    = mScrollRect.content;
	}

	public void UpdateScrollbar() {
		GameObject go = EventSystem.current.currentSelectedGameObject;
		if (go == null) {
			return;
		}
		RectTransform RTrans = go.GetComponent<RectTransform>();
		if (RTrans == null) {
			return;
		}
		// A selection outside the scrolled content is ignored, so focus elsewhere never moves the
		// list.
		if (!RTrans.transform.IsChildOf(mContent.transform)) {
			return;
		}

		// Item edges are its y plus or minus half its height, offset by the content position; e.g.
		// content y 100, item y -300, height 40 gives top -180 and bottom -220.
		float itemTopY    = mContent.localPosition.y + RTrans.localPosition.y + (RTrans.rect.height / 2.0f);
		float viewportTopY = mViewport.localPosition.y;

		float itemBottomY  = mContent.localPosition.y + RTrans.localPosition.y - (RTrans.rect.height / 2.0f);
		float viewportBottomY = mViewport.localPosition.y - mViewport.rect.height;

		if (viewportBottomY < 0.0f) {
			if (itemTopY >= viewportTopY) {
				// Shifts the content by the overshoot so the item's top lines up with the viewport
				// top.
				mMoveDelta.Set(0.0f, (viewportTopY - itemTopY), 0.0f);
				mContent.localPosition += mMoveDelta;
			} else if (itemBottomY <= viewportBottomY) {
				mMoveDelta.Set(0.0f, (viewportBottomY - itemBottomY), 0.0f);
				mContent.localPosition += mMoveDelta;
			}
		} else {
			if (itemTopY >= viewportBottomY) {
				mMoveDelta.Set(0.0f, (viewportBottomY - itemTopY), 0.0f);
				mContent.localPosition += mMoveDelta;
			} else if(itemBottomY <= -viewportTopY) {
				mMoveDelta.Set(0.0f, (-viewportTopY - itemBottomY), 0.0f);
				mContent.localPosition += mMoveDelta;
			}
		}
	}
}
