/*
 * Offers a fixed palette of ten swatches. Awake paints each child handler's Color image from
 * SampleColor and routes its click, submit, hover, cancel and move events. Deciding reads the
 * color back from the selected swatch's image and raises onDecide, and cancel raises onCancel.
 * GetGameObject maps a color back to its swatch, and RemoveAllEvents drops every subscriber before
 * the panel is reused.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Rng_ColorPanel : Rng_MenuBase {
	
	public delegate void OnDecide(Color color);
	public delegate void OnCancel();
	public event OnDecide onDecide;
	public event OnCancel onCancel;

	/// <summary>
	/// Swatch i gets SampleColor[i], so the order of handlers found in Awake and of children under
	/// Panel/Sample must match this array.
	/// </summary>
	private static readonly Color32[] SampleColor = new Color32[]{
		new Color32(255,255,255,255),
		new Color32(118,113,113,255),
		new Color32(0,0,0,255),

		new Color32(0,153,255,255),
		new Color32(0,0,255,255),
		new Color32(255,0,255,255),
		new Color32(255,0,0,255),

		new Color32(255,255,0,255),

		new Color32(146,208,80,255),
		new Color32(0,176,80,255)
	};

	protected override void Awake() {
		base.Awake();

		var events = GetComponentsInChildren<Rng_UIEventHandler>();
		for (int i=0 ; i<events.Length ; i++)
		{
			events[i].onPointerClick += Decide;
			events[i].onSubmit += Decide;
			events[i].onPointerEnter += OnPointerEnter;
			events[i].onCancel += _ => { onCancel (); };
			events[i].onMove += _ => {
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
			};

			events[i].transform.Find("Color").GetComponent<Image>().color = SampleColor[i];
		}

	}

	void Start() {
	}

	void Update() {
	}

	void Decide (BaseEventData eventData) {
		// Mouse clicks with any button other than the left are ignored. Submit events from keys or
		// pads are not PointerEventData, so they pass through.
		if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
			return;
		}

		onDecide (GetColor (eventData));

	}

	void OnPointerEnter (PointerEventData eventData) {
		if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
			SetGameObjectSelected (eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	public GameObject GetGameObject(Color32 color) {

		int num = 0;
		for (int i = 0; i < SampleColor.Length; i++) {
			if (color.Equals (SampleColor [i])) {
				num = i;
				break;
			}
		}

		// A color that matches no swatch leaves num at 0, so the first swatch is returned.
		return transform.Find ("Panel/Sample").GetChild(num).gameObject;

	}

	Color GetColor (BaseEventData eventData) {
		return eventData.selectedObject.transform.Find ("Color").GetComponentInChildren<Image>().color;
	}

	public void RemoveAllEvents() {

		if (onDecide != null) {
			foreach (var del in onDecide.GetInvocationList()) {
				onDecide -= (OnDecide)del;
			}
		}

		if (onCancel != null) {
			foreach (var del in onCancel.GetInvocationList()) {
				onCancel -= (OnCancel)del;
			}
		}
	}

}
