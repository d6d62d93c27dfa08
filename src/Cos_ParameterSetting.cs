/*
 * Drives the costume editor's parameter panel: stance, size and preset dropdowns plus nine
 * per-part scale buttons, all reading and writing the current bank's entries in the shared
 * Cos_Main.Context. Awake sets the static inst and caches labels and arrows. Initialize, which
 * needs those caches, fills the dropdowns, hooks their sounds and copies current values into the
 * context's prev fields. A scale button calls Start_ScaleChange, which shows that part's arrow and
 * the blocker. Update then turns pad or wheel input into AddPartsScale steps until cancel, confirm
 * or a blocker click calls End_ScaleChange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cos_ParameterSetting : MonoBehaviour
{
	[SerializeField] private Cos_CostumeBankSetting costumeBankSetting;
	[SerializeField] private Cos_Dropdown kamae;
	[SerializeField] private Cos_Dropdown size;
	[SerializeField] private Cos_Dropdown zenshin;
	[SerializeField] private Color dangerScaleColor;
	[SerializeField] private Color defaultScaleColor;

	/// <summary>
	/// Set in Awake; Cos_ScaleArrow and Cos_ScaleButton reach this panel through it.
	/// </summary>
	public static Cos_ParameterSetting inst;

	/// <summary>
	/// Index i here, in ArrowObjName and in the label arrays equals the PartsTexEnum value
	/// (PartsTexEnum)i, so all nine entries must stay in the same order.
	/// </summary>
	private static readonly string[] ScaleButtonName = {
		"Button_PartsScale_Face",
		"Button_PartsScale_Chest",
		"Button_PartsScale_Body",
		"Button_PartsScale_UpperArm",
		"Button_PartsScale_ForeArm",
		"Button_PartsScale_Shin",
		"Button_PartsScale_Thigh",
		"Button_PartsScale_Hand",
		"Button_PartsScale_Foot"
	};
	private static readonly string[] ArrowObjName = {
		"Arrow_PartsScale_Face",
		"Arrow_PartsScale_Chest",
		"Arrow_PartsScale_Body",
		"Arrow_PartsScale_UpperArm",
		"Arrow_PartsScale_ForeArm",
		"Arrow_PartsScale_Shin",
		"Arrow_PartsScale_Thigh",
		"Arrow_PartsScale_Hand",
		"Arrow_PartsScale_Foot"
	};

	private Text[] scaleButtonLabel = new Text[9];
	private Cos_ScaleArrow[] arrowObj = new Cos_ScaleArrow[9];
	/// <summary>
	/// While true, Update reads input for scaleChangingParts; Cos_ScaleButton ignores presses
	/// during it.
	/// </summary>
	public bool scaleChanging;
	/// <summary>
	/// Set by Start_ScaleChange so the button press that opened the mode is not read again as
	/// Confirm in the same frame.
	/// </summary>
	public bool ignore1Frm;
	public PartsTexEnum scaleChangingParts;

	private GameObject blocker;

	private void Awake()
	{
		inst = this;
		// GameObject.Find only returns active objects, so the blocker must start active; it is
		// hidden here until a scale change begins.
		blocker = GameObject.Find("Blocker_Scale").gameObject;
		blocker.SetActive(false);

		for (int i = 0; i < 9; i++)
		{
			GameObject gameObj = transform.Find(ScaleButtonName[i]).gameObject;
			scaleButtonLabel[i] = gameObj.transform.Find("Button/Text").GetComponent<Text>();
			Text label = gameObj.transform.Find("Text/Text").GetComponent<Text>();
			// The label text comes from a table indexed by the saved language and the part index.
			label.text = StringData.CosEdit_ScaleButton[(int)SaveData.inst.optionSettings.language, i];
			arrowObj[i] = transform.Find(ArrowObjName[i]).gameObject.GetComponent<Cos_ScaleArrow>();
			arrowObj[i].gameObject.SetActive(false);
		}
	}

	public void Initialize()
	{
		Cos_GlobalContext g = Cos_Main.Context;
		Dictionary<string, WrestlerAppearanceData> presetData = Cos_Main.PresetData;

		int number = g.bank.number;

		kamae.ClearOptions();
		
		List<string> optionList;
		// A referee has no stance choice, so the dropdown holds only "-" and is disabled.
		if (g.kamae == (int)StanceEnum.Referee)
		{
			optionList = new List<string>();
			optionList.Add("-");
			kamae.interactable = false;

			// Focus moves to the control below the stance dropdown, and Exit and that control are
			// linked as up/down neighbours so navigation skips the disabled dropdown.
			EventSystem.current.SetSelectedGameObject(kamae.navigation.selectOnDown.gameObject);
			Selectable exitButton = GameObject.Find("Canvas/Exit").GetComponent<Selectable>();
			var nav1 = kamae.navigation.selectOnDown.navigation;
			nav1.selectOnUp = exitButton;
			kamae.navigation.selectOnDown.navigation = nav1;
			var nav2 = exitButton.navigation;
			nav2.selectOnDown = kamae.navigation.selectOnDown;
			exitButton.navigation = nav2;

			size.GetComponent<Infoh>().m_id = GlobalParam.IFH_VAL.infoh_059_00;
			GameObject.Find("Canvas/Exit").GetComponent<Infoh>().m_id = GlobalParam.IFH_VAL.infoh_059_01;
		}
		else
		{
			optionList = new List<string>(Cos_CmnConst.StanceName);
			kamae.interactable = true;

			Selectable exitButton = GameObject.Find("Canvas/Exit").GetComponent<Selectable>();
			// With a stance to choose, Exit and the stance dropdown are linked as up/down
			// neighbours instead.
			var nav1 = kamae.navigation;
			nav1.selectOnUp = exitButton;
			kamae.navigation = nav1;
			var nav2 = exitButton.navigation;
			nav2.selectOnDown = kamae.GetComponent<Selectable>();
			exitButton.navigation = nav2;
		}
		kamae.AddOptions(optionList);
		kamae.onCreateDropdownList += () =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		kamae.onItemDecided.AddListener(_ =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		kamae.onPointerEnterItem.AddListener(() =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		kamae.onSelectCanceled.AddListener(() =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		// The prev fields hold the values Refresh(true) restores.
		g.prevKamae = g.kamae;

		size.ClearOptions();
		optionList = new List<string>(Cos_CmnConst.FormName);
		size.AddOptions(optionList);
		size.onCreateDropdownList += () =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		size.onItemDecided.AddListener(_ =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		size.onPointerEnterItem.AddListener(() =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		size.onSelectCanceled.AddListener(() =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		g.prevSize = g.size;

		zenshin.ClearOptions();
		optionList = new List<string>(presetData.Keys);
		zenshin.AddOptions(optionList);
		// Opening the preset list first snapshots stance, size, all nine scales and the parts of
		// the current bank, so a preview can be rolled back to them.
		zenshin.onCreateDropdownList += () =>
		{
			g.prevKamae = g.kamae;
			g.prevSize = g.size;
			for (int j = 0; j < 9; j++)
				g.prevParameter.partsScale[j] = g.parameter[g.bank.number].partsScale[j];
			g.prevPartsInfo.Set(g.parts[g.bank.number]);
		};
		zenshin.onCreateDropdownList += () =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		zenshin.onItemDecided.AddListener(_ =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		zenshin.onPointerEnterItem.AddListener(() =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		zenshin.onSelectCanceled.AddListener(() =>
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});

		// Initial snapshot of the current bank's scales and parts.
		for (int i = 0; i < 9; i++)
			g.prevParameter.partsScale[i] = g.parameter[number].partsScale[i];
		g.prevPartsInfo.Set(g.parts[number]);

		RefreshCostumeBank();
		Refresh();
	}

	/// <summary>
	/// Returns the part for a scale button's object name, e.g. "Button_PartsScale_Chest" gives
	/// (PartsTexEnum)1; any other name gives Unknown.
	/// </summary>
	public static PartsTexEnum GetScaleDropDownKind(string name)
	{
		for (int i = 0; i < 9; i++)
		{
			if (name == ScaleButtonName[i])
				return (PartsTexEnum)i;
		}
		return PartsTexEnum.Unknown;
	}
	public void UpdateScaleButtonText(PartsTexEnum parts)
	{
		Cos_GlobalContext g = Cos_Main.Context;
		int number = g.bank.number;
		Cos_Parameter param = g.parameter[number];

		// Shows the raw value with a percent sign, e.g. 120 becomes "120%".
		scaleButtonLabel[(int)parts].text = param.partsScale[(int)parts].ToString() + "%";
	}

	public void Refresh(bool revert = false)
	{
		Cos_GlobalContext g = Cos_Main.Context;
		// The referee's stance dropdown has only the "-" option, so its value is not set.
		if (g.kamae != (int)StanceEnum.Referee)
			kamae.value = revert ? g.prevKamae : g.kamae;
		size.value = revert ? g.prevSize : g.size;
		for (int i = 0; i < 9; i++)
			UpdateScaleButtonText((PartsTexEnum)i);

		RefreshPresetDropdown();
		RefreshCostumeBank();
	}
	public void RefreshPresetDropdown()
	{
		Dictionary<string, WrestlerAppearanceData> presetData = Cos_Main.PresetData;
		zenshin.ClearOptions();
		List<string> optionList = new List<string>(presetData.Keys);
		zenshin.AddOptions(optionList);
	}
	public void RefreshPreset()
	{
		Cos_GlobalContext g = Cos_Main.Context;
		int number = g.bank.number;
		// Persistent listener 0 is switched off while the value is assigned, so setting it from
		// data does not run that callback, then it is switched back to runtime-only.
		zenshin.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
		zenshin.value = g.parameter[number].zenshin;
		zenshin.onValueChanged.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
	}
	public void RefreshCostumeBank()
	{
		costumeBankSetting.Refresh();
	}

	public void OnZenshinPresetChange()
	{
	}

	public void Start_ScaleChange(PartsTexEnum parts)
	{
		scaleChangingParts = parts;
		scaleChanging = true;
		ignore1Frm = true;
		// The arrow and blocker stay visible until End_ScaleChange, which uses the same
		// scaleChangingParts to hide the arrow.
		arrowObj[(int)scaleChangingParts].gameObject.SetActive(true);
		blocker.SetActive(true);
	}
	public void End_ScaleChange()
	{
		scaleChanging = false;
		arrowObj[(int)scaleChangingParts].gameObject.SetActive(false);
		blocker.SetActive(false);
	}
	public void OnClicked_Blocker(BaseEventData ed)
	{
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		End_ScaleChange();
	}

	private Color GetScaleTextColor(PartsTexEnum parts, int sc)
	{
		if (!Cos_Misc.IsRecommendedScale(parts, sc))
			return dangerScaleColor;
		return defaultScaleColor;
	}
	public void SetupScaleTextColor(PartsTexEnum parts, Transform trans)
	{
		Text[] labels = trans.GetComponentsInChildren<Text>();
		foreach (var l in labels)
		{
			// Reads the integer before the full-width "％" in each child label, e.g. "150％" gives
			// 150.
			int val = Int32.Parse(l.text.Substring(0, l.text.IndexOf("％")));
			l.color = GetScaleTextColor(parts, val);
		}
	}

	public void PlayErrorSound()
	{
		costumeBankSetting.PlayErrorSound();
	}

	public void AddPartsScale(int add)
	{
		Cos_GlobalContext g = Cos_Main.Context;
		int number = g.bank.number;
		Cos_Parameter param = g.parameter[number];

		// The result is clamped to 0..200: 200 plus 1 gives 201, which is set back to 200. The
		// arrow animates on every nonzero step, even when clamping leaves the value unchanged.
		param.partsScale[(int)scaleChangingParts] += add;
		if (param.partsScale[(int)scaleChangingParts] > 200)
			param.partsScale[(int)scaleChangingParts] = 200;
		if (param.partsScale[(int)scaleChangingParts] < 0)
			param.partsScale[(int)scaleChangingParts] = 0;

		// Arrow 0 is the up arrow and arrow 1 the down arrow; an add of 0 plays no animation.
		if (add > 0)
			arrowObj[(int)scaleChangingParts].ReqAnm(0);
		else if (add < 0)
			arrowObj[(int)scaleChangingParts].ReqAnm(1);
		UpdateScaleButtonText(scaleChangingParts);
		Cos_PosePreview.inst.RefreshScale();
	}

	public void Update()
	{
		if (scaleChanging)
		{
			// On the first frame after Start_ScaleChange button input is skipped, but the scroll
			// wheel is still read.
			if (!ignore1Frm)
			{
				if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
					End_ScaleChange();
				}
				else if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
					End_ScaleChange();
				}
				else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorUp))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					AddPartsScale(1);
				}
				else if (GamePadMan.GetButtonRepeating(PadPort.Any, ButtonAct.CursorDown))
				{
					Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
					AddPartsScale(-1);
				}
			}
			ignore1Frm = false;

			// The wheel may add one step in the same frame as a pad step.
			float axis = Input.GetAxis("Mouse ScrollWheel");
			if (axis < 0.0f)
				AddPartsScale(-1);
			if (axis > 0.0f)
				AddPartsScale(1);
		}
	}
}
