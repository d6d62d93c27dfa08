/*
 * Drives the online create-room form: it finds ten child controls by path, fills their captions
 * and option lists with localized text, and attaches sounds, cancel handling and pointer-driven
 * selection to each. Three dropdowns depend on others, so NumValueChange rebuilds the mode list,
 * ModeValueChange rebuilds the match list, and VsValueCheck turns one dropdown into either a point
 * or a skill choice. Update closes the form on a right click and keeps a guide panel's hint
 * matched to the selected control. Owners must assign onCancel, onConfirmDecided and
 * onRoomNameDecided before any input arrives, since they are called without null checks;
 * GetCreateRoomInfo then turns the dropdown indices into a room description.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Menu_Online_CreateRoom : Menu_Online_MenuBase
{
	/// <summary>
	/// Order of the form's items; each value indexes the matching path in ItemName, which
	/// GetGameObject relies on.
	/// </summary>
	public enum Item
	{
		Name,
		Num,
		Key,
		Vs,
		Style,
		Mode,
		Match,
		Skill,
		Connection,
		Confirm
	}

	public delegate void OnCancel();

	/// <summary>
	/// key is true when the lock dropdown is on its second entry.
	/// </summary>
	public delegate void OnConfirmDecided(bool key);

	public delegate void OnRoomNameDecided();

	private Text m_NameText;

	private Button m_Name;

	private Blt_Dropdown m_Num;

	private Blt_Dropdown m_Key;

	private Blt_Dropdown m_Vs;

	private Blt_Dropdown m_Style;

	private Blt_Dropdown m_Mode;

	private Blt_Dropdown m_Match;

	private Blt_Dropdown m_Skill;

	private Blt_Dropdown m_Connect;

	private Button m_Confirm;

	/// <summary>
	/// Room name and password come from outside through SetRoomName and SetPassword; the name is
	/// used as it stands, or replaced by a default in ConfirmDecided when empty.
	/// </summary>
	private string m_RoomName = string.Empty;

	private string m_RoomPass = string.Empty;

	/// <summary>
	/// The skill dropdown serves two lists, so the last index picked in each is kept apart: this
	/// one for the point list shown when Vs is 0, m_SkillValue for the skill list shown when Vs is
	/// 1. VsValueCheck restores them on each switch; the skill index starts at 4, the fifth and
	/// last skill entry.
	/// </summary>
	private int m_PointValue;

	private int m_SkillValue = 4;

	/// <summary>
	/// Child paths relative to this transform, in Item order; Awake and GetGameObject index into
	/// this array, so both it and the enum must change together.
	/// </summary>
	private readonly string[] ItemName = new string[10] { "Name/Button", "PlayerNum/Dropdown", "Key/Dropdown", "VS/Dropdown", "Style/Dropdown", "Mode/Dropdown", "Match/Dropdown", "Skill/Dropdown", "Connection/Dropdown", "Enter/Button" };

	private Text m_SkillLabel;

	/// <summary>
	/// Localized source lists kept so the dependent dropdowns can be rebuilt from them when another
	/// selection changes.
	/// </summary>
	private string[] playMode = new string[3];

	private string[] matchSingle = new string[7];

	private string[] matchRoyal = new string[4];

	private string[] skill = new string[5];

	private string[] point = new string[3];

    private Guide GuideScript;

    /// <summary>
    /// Guide text seen before the first hint was shown, captured once and put back when the form is
    /// closed with a right click.
    /// </summary>
    private string infoh_tmp;

	public OnCancel onCancel
	{
		get;
		set;
	}

	public OnConfirmDecided onConfirmDecided
	{
		get;
		set;
	}

	public OnRoomNameDecided onRoomNameDecided
	{
		get;
		set;
	}

	private void Awake()
	{
		// Used as the row index into StringData.MatchType so the single-match names come out in
		// the chosen language.
		int language = (int)SaveData.inst.optionSettings.language;
		m_NameText = base.transform.Find(ItemName[0]).GetComponentInChildren<Text>();
		m_Name = base.transform.Find(ItemName[0]).GetComponent<Button>();
		m_Num = base.transform.Find(ItemName[1]).GetComponent<Blt_Dropdown>();
		m_Key = base.transform.Find(ItemName[2]).GetComponent<Blt_Dropdown>();
		m_Vs = base.transform.Find(ItemName[3]).GetComponent<Blt_Dropdown>();
		m_Style = base.transform.Find(ItemName[4]).GetComponent<Blt_Dropdown>();
		m_Mode = base.transform.Find(ItemName[5]).GetComponent<Blt_Dropdown>();
		m_Match = base.transform.Find(ItemName[6]).GetComponent<Blt_Dropdown>();
		m_Skill = base.transform.Find(ItemName[7]).GetComponent<Blt_Dropdown>();
		m_Connect = base.transform.Find(ItemName[8]).GetComponent<Blt_Dropdown>();
		m_Confirm = base.transform.Find(ItemName[9]).GetComponent<Button>();
		// Only player count, mode and skill react to value changes here; the other dropdowns are
		// read when the room info is built.
		m_Num.onValueChanged.AddListener(NumValueChange);
		m_Mode.onValueChanged.AddListener(ModeValueChange);
		m_Skill.onValueChanged.AddListener(onValueChangeSkillPoint);
		m_SkillLabel = base.transform.Find("Skill/Label/Text").GetComponent<Text>();
		// The option entries are indexed directly, so the prefab must already hold at least this
		// many options in each dropdown, or these writes throw.
		m_Num.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player2);
		m_Num.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player3);
		m_Num.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player4);
		m_Num.value = 0;
		// Each dropdown gets the same five sound hooks: opening the list and deciding an item play
		// SELECT, hovering or moving through items plays CURSOR, and cancelling the list plays
		// CANCEL.
		m_Num.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Num.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Num.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Num.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Num.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Key.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Key_UnLock);
		m_Key.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Key_Lock);
		m_Key.value = 0;
		m_Key.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Key.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Key.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Key.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Key.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Vs.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Vs_CPU);
		m_Vs.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Vs_Human);
		m_Vs.value = 0;
		m_Vs.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Vs.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Vs.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Vs.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Vs.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Style.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Style_Pro);
		m_Style.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Style_Cem);
		m_Style.value = 0;
		m_Style.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Style.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Style.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Style.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Style.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Mode.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Single);
		m_Mode.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Tag);
		m_Mode.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Royal);
		m_Mode.value = 0;
		m_Mode.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Mode.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Mode.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Mode.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Mode.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		// Match options are not set here because ModeValueChange fills them. This is the only list
		// whose template is resized, to zero width delta and a height of 280, each time it opens.
		m_Match.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
			RectTransform template = m_Match.template;
			template.sizeDelta = new Vector2(0f, 280f);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Match.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Match.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Match.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Match.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Skill.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Rookie);
		m_Skill.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Experienced);
		m_Skill.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Veteran);
		m_Skill.options[3].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_HallofFamer);
		m_Skill.options[4].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Unlimited);
		m_Skill.value = 0;
		m_Skill.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Skill.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Skill.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Skill.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Skill.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Connect.options[0].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_Unlimited);
		m_Connect.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_2);
		m_Connect.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_3);
		m_Connect.options[3].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_4);
		m_Connect.value = 0;
		m_Connect.onCreateDropdownList += delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		};
		m_Connect.onItemDecided.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Connect.onPointerEnterItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Connect.onMoveItem.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		m_Connect.onSelectCanceled.AddListener(delegate
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		});
		// Submit and left click on the name button both ask the owner for a room name through
		// RoomNameDecided.
		Menu_Online_UIEventHandler nameHandler = base.transform.Find(ItemName[0]).GetComponent<Menu_Online_UIEventHandler>();
		nameHandler.onSubmit += RoomNameDecided;
		nameHandler.onPointerClick += RoomNameDecided;
		nameHandler.onPointerEnter += OnPointerEnter;
		// Multicast handlers run in the order they were added, so OnPointerEnter moves the
		// selection first and this then runs the Selectable's exit logic, clearing the hover state
		// while the pointer is still over the control.
		nameHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			((Selectable)m_Name).OnPointerExit(eventData);
		};
		nameHandler.onCancel += Cancel;
		nameHandler.onMove += OnMove;
		Menu_Online_UIEventHandler numHandler = base.transform.Find(ItemName[1]).GetComponent<Menu_Online_UIEventHandler>();
		numHandler.onPointerEnter += OnPointerEnter;
		numHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Num.OnPointerExit(eventData);
		};
		numHandler.onCancel += Cancel;
		numHandler.onMove += OnMove;
		Menu_Online_UIEventHandler keyHandler = base.transform.Find(ItemName[2]).GetComponent<Menu_Online_UIEventHandler>();
		keyHandler.onPointerEnter += OnPointerEnter;
		keyHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Key.OnPointerExit(eventData);
		};
		keyHandler.onCancel += Cancel;
		keyHandler.onMove += OnMove;
		Menu_Online_UIEventHandler vsHandler = base.transform.Find(ItemName[3]).GetComponent<Menu_Online_UIEventHandler>();
		vsHandler.onPointerEnter += OnPointerEnter;
		vsHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Vs.OnPointerExit(eventData);
		};
		vsHandler.onCancel += Cancel;
		vsHandler.onMove += OnMove;
		Menu_Online_UIEventHandler styleHandler = base.transform.Find(ItemName[4]).GetComponent<Menu_Online_UIEventHandler>();
		styleHandler.onPointerEnter += OnPointerEnter;
		styleHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Style.OnPointerExit(eventData);
		};
		styleHandler.onCancel += Cancel;
		styleHandler.onMove += OnMove;
		Menu_Online_UIEventHandler modeHandler = base.transform.Find(ItemName[5]).GetComponent<Menu_Online_UIEventHandler>();
		modeHandler.onPointerEnter += OnPointerEnter;
		modeHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Mode.OnPointerExit(eventData);
		};
		modeHandler.onCancel += Cancel;
		modeHandler.onMove += OnMove;
		Menu_Online_UIEventHandler matchHandler = base.transform.Find(ItemName[6]).GetComponent<Menu_Online_UIEventHandler>();
		matchHandler.onPointerEnter += OnPointerEnter;
		matchHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Match.OnPointerExit(eventData);
		};
		matchHandler.onCancel += Cancel;
		matchHandler.onMove += OnMove;
		Menu_Online_UIEventHandler skillHandler = base.transform.Find(ItemName[7]).GetComponent<Menu_Online_UIEventHandler>();
		skillHandler.onPointerEnter += OnPointerEnter;
		skillHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Skill.OnPointerExit(eventData);
		};
		skillHandler.onCancel += Cancel;
		skillHandler.onMove += OnMove;
		Menu_Online_UIEventHandler connectHandler = base.transform.Find(ItemName[8]).GetComponent<Menu_Online_UIEventHandler>();
		connectHandler.onPointerEnter += OnPointerEnter;
		connectHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			m_Connect.OnPointerExit(eventData);
		};
		connectHandler.onCancel += Cancel;
		connectHandler.onMove += OnMove;
		// The create button confirms on click or submit; like every other item, cancel leaves the
		// form and vertical moves play the cursor sound.
		Menu_Online_UIEventHandler confirmHandler = base.transform.Find(ItemName[9]).GetComponent<Menu_Online_UIEventHandler>();
		confirmHandler.onPointerClick += ConfirmDecided;
		confirmHandler.onSubmit += ConfirmDecided;
		confirmHandler.onPointerEnter += OnPointerEnter;
		confirmHandler.onPointerEnter += delegate(PointerEventData eventData)
		{
			((Selectable)m_Confirm).OnPointerExit(eventData);
		};
		confirmHandler.onCancel += Cancel;
		confirmHandler.onMove += OnMove;
		playMode[0] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Single);
		playMode[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Tag);
		playMode[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Royal);
		// Single-match names come from the shared string table instead of the online text
		// resources, seven of them per language row.
		matchSingle[0] = StringData.MatchType[language, 0];
		matchSingle[1] = StringData.MatchType[language, 1];
		matchSingle[2] = StringData.MatchType[language, 2];
		matchSingle[3] = StringData.MatchType[language, 3];
		matchSingle[4] = StringData.MatchType[language, 4];
		matchSingle[5] = StringData.MatchType[language, 5];
		matchSingle[6] = StringData.MatchType[language, 6];
		matchRoyal[0] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Normal);
		matchRoyal[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_FirstWin);
		matchRoyal[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Endless);
		matchRoyal[3] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_OverRope);
		point[0] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_Unlimited);
		point[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_280);
		point[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_180);
		skill[0] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Rookie);
		skill[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Experienced);
		skill[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Veteran);
		skill[3] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_HallofFamer);
		skill[4] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Unlimited);
		Text componentInChildren = base.transform.Find("Name/Label").GetComponentInChildren<Text>();
		componentInChildren.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_List_Name);
		Text componentInChildren2 = base.transform.Find("PlayerNum/Label").GetComponentInChildren<Text>();
		componentInChildren2.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Num);
		Text componentInChildren3 = base.transform.Find("Match/Label").GetComponentInChildren<Text>();
		componentInChildren3.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Match_Label);
		Text componentInChildren4 = base.transform.Find("Key/Label").GetComponentInChildren<Text>();
		componentInChildren4.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Create_Lock);
		Text componentInChildren5 = base.transform.Find("VS/Label").GetComponentInChildren<Text>();
		componentInChildren5.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Vs);
		Text componentInChildren6 = base.transform.Find("Style/Label").GetComponentInChildren<Text>();
		componentInChildren6.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Style);
		Text componentInChildren7 = base.transform.Find("Mode/Label").GetComponentInChildren<Text>();
		componentInChildren7.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Mode);
		Text componentInChildren8 = base.transform.Find("Skill/Label").GetComponentInChildren<Text>();
		componentInChildren8.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Skill);
		Text componentInChildren9 = base.transform.Find("Connection/Label").GetComponentInChildren<Text>();
		componentInChildren9.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Connect);
		// The path here is the button itself, not a Label child, so the caption is the create
		// button's own text.
		Text componentInChildren10 = base.transform.Find("Enter/Button").GetComponentInChildren<Text>();
		componentInChildren10.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Create_Create);
		// Brings the dependent lists in line with the defaults: for Num 0 the mode list holds only
		// Single and the match list holds all seven single types, and Vs 0 swaps the skill
		// dropdown to the point list at index 0. RefreshShownValue then redraws every caption
		// after the option texts were replaced.
		NumValueChange(m_Num.value);
		ModeValueChange(m_Mode.value);
		VsValueCheck(m_Vs.value);
		m_Num.RefreshShownValue();
		m_Key.RefreshShownValue();
		m_Vs.RefreshShownValue();
		m_Style.RefreshShownValue();
		m_Mode.RefreshShownValue();
		m_Match.RefreshShownValue();
		m_Skill.RefreshShownValue();
		m_Connect.RefreshShownValue();

		// The guide panel is optional; when no object named Guide exists, GuideScript stays null
		// and all hint updates are skipped.
		GameObject GuideObject = GameObject.Find("Guide");
		if(GuideObject != null){
			GuideScript = GuideObject.GetComponent<Guide>();
		}

	}

	private void Start()
	{
	}

    private GameObject m_PrevInfoh = null;

	private void Update()
	{
		// When selection lands on a list entry's label or background child, it moves to that
		// child's parent so the entry object itself is selected.
		if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != null && (EventSystem.current.currentSelectedGameObject.name == "Item Label" || EventSystem.current.currentSelectedGameObject.name == "Item Background"))
		{
			EventSystem.current.SetSelectedGameObject(EventSystem.current.currentSelectedGameObject.transform.parent.gameObject);
		}
		// A right click closes the form only when no dropdown list is open and no password window
		// exists; in those cases the method returns early, so the guide hint is not updated that
		// frame.
		if (!Input.GetMouseButtonDown(1))
		{
		}
		else if (m_Num.IsActiveItem())
		{
			return;
		}
		else if (m_Key.IsActiveItem())
		{
			return;
		}
		else if (m_Vs.IsActiveItem())
		{
			return;
		}
		else if (m_Style.IsActiveItem())
		{
			return;
		}
		else if (m_Mode.IsActiveItem())
		{
			return;
		}
		else if (m_Match.IsActiveItem())
		{
			return;
		}
		else if (m_Skill.IsActiveItem())
		{
			return;
		}
		else if (m_Connect.IsActiveItem())
		{
			return;
		}
		else if (GameObject.Find("PasswordWindow(Clone)") != null)
		{
			return;
		}
		else
		{
			onCancel();
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);

            // Puts back the guide text seen before this form started showing hints.
            if(GuideScript != null && infoh_tmp != null){
                GuideScript.SetText(infoh_tmp);
            }
		}

        // Runs only when the selected object changed since the last frame, including a change to
        // nothing.
        if(EventSystem.current && GuideScript!=null
            && m_PrevInfoh!=EventSystem.current.currentSelectedGameObject)
        {
            // Captured once, so later hints never overwrite the text that is restored on close.
            if(infoh_tmp==null){
                infoh_tmp = GuideScript.GetText();
            }
            
            m_PrevInfoh = EventSystem.current.currentSelectedGameObject;

            GlobalParam.IFH_VAL infoh = GlobalParam.IFH_VAL.infoh_none;

            // Controls sit one level below their item root, so the parent's name identifies the
            // item, for example PlayerNum/Dropdown gives PlayerNum. Any other parent, or no
            // selection, leaves infoh_none and the current hint stays.
            switch((m_PrevInfoh != null && m_PrevInfoh.transform.parent != null) ? m_PrevInfoh.transform.parent.name : null){
                case "Name":
                    infoh = GlobalParam.IFH_VAL.infoh_034_01;
                    break;
                case "PlayerNum":
                    infoh = GlobalParam.IFH_VAL.infoh_034_02;
                    break;
                case "Key":
                    infoh = GlobalParam.IFH_VAL.infoh_034_03;
                    break;
                case "VS":
                    infoh = GlobalParam.IFH_VAL.infoh_034_04;
                    break;
                case "Style":
                    infoh = GlobalParam.IFH_VAL.infoh_034_05;
                    break;
                case "Mode":
                    infoh = GlobalParam.IFH_VAL.infoh_034_06;
                    break;
                case "Match":
                    infoh = GlobalParam.IFH_VAL.infoh_034_07;
                    break;
                case "Skill":
                    infoh = GlobalParam.IFH_VAL.infoh_034_08;
                    break;
                case "Connection":
                    infoh = GlobalParam.IFH_VAL.infoh_034_09;
                    break;
                case "Enter":
                    infoh = GlobalParam.IFH_VAL.infoh_034_10;
                    break;
            }
            if(infoh!=GlobalParam.IFH_VAL.infoh_none){
                GuideScript.SetInfoh(infoh);
            }
        }

	}

	/// <summary>
	/// True when any of the eight dropdowns reports an active item; Cancel uses it so a cancel
	/// inside an open list does not also close the form.
	/// </summary>
	private bool IsDropdownActive()
	{
		if (m_Num.IsActiveItem())
		{
			return true;
		}
		if (m_Key.IsActiveItem())
		{
			return true;
		}
		if (m_Vs.IsActiveItem())
		{
			return true;
		}
		if (m_Style.IsActiveItem())
		{
			return true;
		}
		if (m_Mode.IsActiveItem())
		{
			return true;
		}
		if (m_Match.IsActiveItem())
		{
			return true;
		}
		if (m_Skill.IsActiveItem())
		{
			return true;
		}
		if (m_Connect.IsActiveItem())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// One dropdown serves two meanings, so the index goes into whichever store matches the current
	/// Vs value; Vs values other than 0 and 1 store nothing.
	/// </summary>
	private void onValueChangeSkillPoint(int value)
	{
		if (m_Vs.value == 0)
		{
			m_PointValue = value;
		}
		else if (m_Vs.value == 1)
		{
			m_SkillValue = value;
		}
	}

	/// <summary>
	/// Rebuilds the mode list from playMode by player count: index 0 offers only Single, index 1
	/// offers Single and Royal without Tag, index 2 offers all three. The mode always returns to
	/// its first entry and the match list is then rebuilt. For any other value the mode list is
	/// left as it was.
	/// </summary>
	private void NumValueChange(int value)
	{
		switch (value)
		{
		case 0:
		{
			m_Mode.options.Clear();
			Blt_Dropdown.OptionData optionData = new Blt_Dropdown.OptionData();
			optionData.text = playMode[0];
			m_Mode.options.Add(optionData);
			m_Mode.value = 0;
			break;
		}
		case 1:
		{
			m_Mode.options.Clear();
			Blt_Dropdown.OptionData optionData = new Blt_Dropdown.OptionData();
			optionData.text = playMode[0];
			m_Mode.options.Add(optionData);
			optionData = new Blt_Dropdown.OptionData();
			optionData.text = playMode[2];
			m_Mode.options.Add(optionData);
			m_Mode.value = 0;
			break;
		}
		case 2:
		{
			m_Mode.options.Clear();
			for (int i = 0; i < playMode.Length; i++)
			{
				Blt_Dropdown.OptionData optionData = new Blt_Dropdown.OptionData();
				optionData.text = playMode[i];
				m_Mode.options.Add(optionData);
			}
			m_Mode.value = 0;
			break;
		}
		}
		ModeValueChange(m_Mode.value);
	}

	/// <summary>
	/// ConvertNum maps the position in the possibly shortened mode list back to its place in
	/// playMode: 0 Single, 1 Tag, 2 Royal. For Single with two players all seven match types are
	/// offered; with more players only entries 0 and 4. Tag offers the first four single types and
	/// Royal the four royal types. The match always resets to index 0, and its caption is written
	/// straight from the source array.
	/// </summary>
	private void ModeValueChange(int value)
	{
		switch (ConvertNum(value))
		{
		case 0:
		{
			m_Match.transform.parent.gameObject.SetActive(value: true);
			m_Match.options.Clear();
			if (m_Num.value == 0)
			{
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[0]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[1]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[2]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[3]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[4]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[5]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[6]));
			}
			else
			{
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[0]));
				m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[4]));
			}
			m_Match.value = 0;
			m_Match.captionText.text = matchSingle[m_Match.value];
			break;
		}
		case 1:
		{
			m_Match.transform.parent.gameObject.SetActive(value: true);
			m_Match.options.Clear();
			m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[0]));
			m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[1]));
			m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[2]));
			m_Match.options.Add(new Blt_Dropdown.OptionData(matchSingle[3]));
			m_Match.value = 0;
			m_Match.captionText.text = matchSingle[m_Match.value];
			break;
		}
		case 2:
		{
			m_Match.transform.parent.gameObject.SetActive(value: true);
			m_Match.options.Clear();
			for (int i = 0; i < matchRoyal.Length; i++)
			{
				Blt_Dropdown.OptionData optionData = new Blt_Dropdown.OptionData();
				optionData.text = matchRoyal[i];
				m_Match.options.Add(optionData);
			}
			m_Match.value = 0;
			m_Match.captionText.text = matchRoyal[m_Match.value];
			break;
		}
		}
	}

	/// <summary>
	/// Public entry that re-applies the Vs switch for the current value; nothing in this class
	/// subscribes it.
	/// </summary>
	public void onValueChagedPlayVs()
	{
		VsValueCheck(m_Vs.value);
	}

	/// <summary>
	/// Vs 0 shows the point list under the Point label, Vs 1 the skill list under the Skill label,
	/// each restored to its stored index. Example: picking the third point entry stores 2 in
	/// m_PointValue; switching to Vs 1 shows skills at m_SkillValue, and switching back shows index
	/// 2 again. The captionText lookup assumes the stored index is in range for the list being
	/// shown.
	/// </summary>
	private void VsValueCheck(int value)
	{
		switch (value)
		{
		case 0:
		{
			m_Skill.transform.parent.gameObject.SetActive(value: true);
			m_SkillLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Point);
			m_Skill.options.Clear();
			for (int j = 0; j < point.Length; j++)
			{
				Blt_Dropdown.OptionData optionData = new Blt_Dropdown.OptionData();
				optionData.text = point[j];
				m_Skill.options.Add(optionData);
			}
			m_Skill.value = m_PointValue;
			m_Skill.captionText.text = point[m_Skill.value];
			m_Skill.RefreshShownValue();
			break;
		}
		case 1:
		{
			m_Skill.transform.parent.gameObject.SetActive(value: true);
			m_SkillLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Skill);
			m_Skill.options.Clear();
			for (int i = 0; i < skill.Length; i++)
			{
				Blt_Dropdown.OptionData optionData = new Blt_Dropdown.OptionData();
				optionData.text = skill[i];
				m_Skill.options.Add(optionData);
			}
			m_Skill.value = m_SkillValue;
			m_Skill.captionText.text = skill[m_Skill.value];
			m_Skill.RefreshShownValue();
			break;
		}
		}
	}

	/// <summary>
	/// Only acts when the pointer is over an object, something is already selected and the two
	/// differ; selection is then passed to the base class's SetGameObjectSelected and the cursor
	/// sound plays.
	/// </summary>
	private void OnPointerEnter(PointerEventData eventData)
	{
		if (!(eventData.pointerCurrentRaycast.gameObject == null) && !(EventSystem.current == null) && !(EventSystem.current.currentSelectedGameObject == null) && eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
		{
			SetGameObjectSelected(eventData);
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	/// <summary>
	/// Left and right moves stay silent here, since only vertical moves between items play the
	/// cursor sound.
	/// </summary>
	private void OnMove(AxisEventData eventData)
	{
		if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	/// <summary>
	/// Looks the item up by its ItemName path, so value must lie in 0 to 9.
	/// </summary>
	public override GameObject GetGameObject(int value)
	{
		return GetGameObject(ItemName[value]);
	}

	/// <summary>
	/// Builds the room description from the current dropdown indices; the constructor values are
	/// all overwritten below except those for fields not assigned here. The creator counts as the
	/// one player present.
	/// </summary>
	public Menu_Online_Room GetCreateRoomInfo()
	{
		Menu_Online_Room menu_Online_Room = new Menu_Online_Room(0, lock_: false, string.Empty, string.Empty, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 4);
		menu_Online_Room.id = 0;
		// Lock is on only for dropdown index 1; index 0 or any other value gives false.
		menu_Online_Room.key = ((m_Key.value == 0) ? false : ((m_Key.value != 1) ? false : true));
		menu_Online_Room.password = m_RoomPass;
		menu_Online_Room.name = m_RoomName;
		menu_Online_Room.allPlayer = (Menu_Online_Room.MaxPlayer)m_Num.value;
		menu_Online_Room.player = 1;
		menu_Online_Room.vs = (Menu_Online_Room.VS)m_Vs.value;
		menu_Online_Room.style = (Menu_Online_Room.PlayStyle)m_Style.value;
		// Only the three-player list skips Tag, so its indices go through ConvertNum; the other
		// counts use the index as it stands. Example: three players with Royal picked gives mode
		// index 1, which ConvertNum turns into 2.
		menu_Online_Room.mode = (Menu_Online_Room.PlayMode)((menu_Online_Room.allPlayer != Menu_Online_Room.MaxPlayer.Three) ? m_Mode.value : ConvertNum(m_Mode.value));
		if (menu_Online_Room.mode == Menu_Online_Room.PlayMode.Royal)
		{
			menu_Online_Room.match1 = Menu_Online_Room.MatchSingle.Normal;
		}
		else if (menu_Online_Room.mode == Menu_Online_Room.PlayMode.Single)
		{
			// With two players the match index covers all seven single types. With more players
			// the list holds only two entries, so index 0 maps to Normal and index 1, which shows
			// single entry 4, maps to SWA.
			if (menu_Online_Room.allPlayer == Menu_Online_Room.MaxPlayer.Two)
			{
				menu_Online_Room.match1 = (Menu_Online_Room.MatchSingle)m_Match.value;
			}
			else
			{
				menu_Online_Room.match1 = ((m_Match.value != 0) ? Menu_Online_Room.MatchSingle.SWA : Menu_Online_Room.MatchSingle.Normal);
			}
		}
		else
		{
			// Tag uses the four-entry list, whose indices match the first four single types one to
			// one.
			menu_Online_Room.match1 = (Menu_Online_Room.MatchSingle)m_Match.value;
		}
		// The royal match is read from the dropdown only in Royal mode, where the match list holds
		// the royal types.
		menu_Online_Room.match2 = ((menu_Online_Room.mode != Menu_Online_Room.PlayMode.Royal) ? Menu_Online_Room.MatchRoyal.Normal : ((Menu_Online_Room.MatchRoyal)m_Match.value));
		// Both values come from the shared skill dropdown: skill is used only against human
		// players and point only against the CPU, and the other falls back to Rookie or Unlimited.
		menu_Online_Room.skill = ((m_Vs.value == 1) ? ((Menu_Online_Room.Skill)m_Skill.value) : Menu_Online_Room.Skill.Rookie);
		menu_Online_Room.point = ((m_Vs.value != 0) ? Menu_Online_Room.Point.Unlimited : ((Menu_Online_Room.Point)m_Skill.value));
		menu_Online_Room.lanQuality = (Menu_Online_Room.LanQuality)m_Connect.value;
		menu_Online_Room.lan = 0;
		return menu_Online_Room;
	}

	public void SetPassword(string pass)
	{
		m_RoomPass = pass;
	}

	/// <summary>
	/// Also writes the name into the button caption so the form shows it.
	/// </summary>
	public void SetRoomName(string name)
	{
		m_RoomName = name;
		m_NameText.text = m_RoomName;
	}

	public string GetRoomName()
	{
		return m_RoomName;
	}

	/// <summary>
	/// Mouse buttons other than left (index 0) are ignored; submit events are not PointerEventData,
	/// so they always pass.
	/// </summary>
	private void RoomNameDecided(BaseEventData eventData)
	{
		if (eventData is PointerEventData && (eventData as PointerEventData).button != 0)
		{
			return;
		}
		onRoomNameDecided();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	private void ConfirmDecided(BaseEventData eventData)
	{
		if (eventData is PointerEventData && (eventData as PointerEventData).button != 0)
		{
			return;
		}
		// With no online connection or no internet reachability, the click only plays the cancel
		// sound and the owner is not notified.
		if (!Network.Network_OnlineCheck() || Application.internetReachability == NetworkReachability.NotReachable)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
			return;
		}
		// An empty or null name is replaced with a fixed default, so GetCreateRoomInfo called
		// after this never sees an empty name; the button caption is not changed.
		if (string.IsNullOrEmpty(m_RoomName))
		{
			m_RoomName = "Fighting Room";
		}
		bool key = false;
		if (m_Key.value == 1)
		{
			key = true;
		}
		// The owner handles the actual creation; key lets it ask for a password when the room is
		// locked.
		onConfirmDecided(key);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
	}

	/// <summary>
	/// Ignored while a dropdown list is open, so that cancel only closes the list.
	/// </summary>
	private void Cancel(BaseEventData eventData)
	{
		if (!IsDropdownActive())
		{
			onCancel();
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
		}
	}

	/// <summary>
	/// Turns a mode index from the shown list into its playMode position. Only the three-player
	/// list, which holds Single and Royal, needs a change: its index 1 becomes 2, and 0 stays 0.
	/// For two or four players the index passes through unchanged; any other player index gives 0.
	/// </summary>
	private int ConvertNum(int value)
	{
		int result = 0;
		switch (m_Num.value)
		{
		case 0:
		case 2:
			result = value;
			break;
		case 1:
			result = ((value != 1) ? value : 2);
			break;
		}
		return result;
	}
}
