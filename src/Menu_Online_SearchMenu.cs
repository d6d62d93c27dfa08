/*
 * Drives a form of seven dropdown rows and a confirm button that sets search conditions. Awake
 * looks up every control by path and localizes option and label texts. It also attaches sound and
 * pointer or keyboard handlers and fills the source string arrays used to rebuild lists later.
 * Changes to Num and Mode, through listeners, and to Vs, through onValueChagedPlayVs, rebuild
 * dependent lists: Num and Vs reshape Mode, Mode reshapes and shows or hides Match, and Vs turns
 * the Skill row into a point or skill list or hides it. ModeValueChange and VsValueCheck end in
 * SetNavigation so vertical movement skips hidden rows. Confirm writes the selected indices into
 * m_SearchValue and passes them to onConfirmDecided, while cancel and right-click call onCancel
 * unless a dropdown reports an active item.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Menu_Online_SearchMenu : Menu_Online_MenuBase
{
    /// <summary>
    /// Rows in screen order. Each value is an index into ItemName, and GetGameObject takes the same
    /// index, so this enum and ItemName must stay in step.
    /// </summary>
    public enum Item
    {
        Num,
        Vs,
        Style,
        Mode,
        Match,
        Skill,
        Connection,
        Confirm
    };

    /// <summary>
    /// Receives the confirmed search. play gets the Num index and mode the converted playMode
    /// index. skill and point both come from the one Skill dropdown, split by Vs, and the one not
    /// in use is 0.
    /// </summary>
    public delegate void OnConfirmDecided(int vs, int style, int play, int mode, int match, int skill, int point, int connect);
    /// <summary>
    /// ConfirmDecided invokes this directly, so the owner must assign it before the Confirm button
    /// can be used.
    /// </summary>
    public OnConfirmDecided onConfirmDecided { get; set; }

    public delegate void OnCancel();
    /// <summary>
    /// Invoked directly from Cancel and from the right-click path in Update, so it must be assigned
    /// before either can fire.
    /// </summary>
    public OnCancel onCancel { get; set; }

    /// <summary>
    /// Child paths relative to this transform, in Item order. Awake resolves each one with
    /// transform.Find, so a renamed child in the hierarchy needs the matching entry changed here.
    /// </summary>
    private string[] ItemName = { "PlayerNum/Dropdown", "VS/Dropdown", "Style/Dropdown", "Mode/Dropdown", "Match/Dropdown", "Skill/Dropdown", "Connection/Dropdown", "Enter/Button" };

    private Blt_Dropdown m_Num;
    private Blt_Dropdown m_Vs;
    private Blt_Dropdown m_Style;
    private Blt_Dropdown m_Mode;
    private Blt_Dropdown m_Match;
    private Blt_Dropdown m_Skill;
    private Blt_Dropdown m_Connect;
    private Button m_Confirm;

    /// <summary>
    /// Filled only by ConfirmDecided, in the order vs, style, num, mode, match, skill, point,
    /// connect. All slots stay zero until the first confirm.
    /// </summary>
    private int[] m_SearchValue  = new int[8];

    /// <summary>
    /// Heading of the Skill row. VsValueCheck swaps it between the point and skill headings because
    /// one dropdown serves both lists.
    /// </summary>
    private Text m_SkillLabel;

    /// <summary>
    /// Last index picked on the Skill dropdown while it held each list. SkillPointValueChange
    /// stores them and VsValueCheck restores the matching one when Vs switches lists. Both start at
    /// 0.
    /// </summary>
    private int m_SkillValue;
    private int m_PointValue;

    /// <summary>
    /// Source texts for rebuilding option lists. Slot 0 of each holds the "any" text, so index 0
    /// means no preference in every list. The playMode order (any, single, tag, royal) is the index
    /// space that ConvertNum returns and onConfirmDecided receives.
    /// </summary>
    private string[] playMode = new string[4];
    private string[] matchSingle = new string[8];
    private string[] matchRoyal = new string[6];
    private string[] point = new string[4];
    private string[] skill = new string[6];

    /// <summary>
    /// Every row's select handler writes its guide text through this component.
    /// </summary>
    private Guide GuideScript;

    void Awake()
    {
        // Used as the first index of StringData.MatchType when matchSingle is filled below.
        int language = (int)SaveData.inst.optionSettings.language;

        // GameObject.Find only returns an active object named Guide. If none exists it returns
        // null and the GetComponent call throws.
        GameObject GuideBox = GameObject.Find("Guide");
        GuideScript = GuideBox.GetComponent<Guide>();

        // Each path must resolve under this transform. A missing child makes transform.Find return
        // null, and the GetComponent call on it throws.
        m_Num     = transform.Find(ItemName[(int)Item.Num]).GetComponent<Blt_Dropdown>();
        m_Vs      = transform.Find(ItemName[(int)Item.Vs]).GetComponent<Blt_Dropdown>();
        m_Style   = transform.Find(ItemName[(int)Item.Style]).GetComponent<Blt_Dropdown>();
        m_Mode    = transform.Find(ItemName[(int)Item.Mode]).GetComponent<Blt_Dropdown>();
        m_Match   = transform.Find(ItemName[(int)Item.Match]).GetComponent<Blt_Dropdown>();
        m_Skill   = transform.Find(ItemName[(int)Item.Skill]).GetComponent<Blt_Dropdown>();
        m_Connect = transform.Find(ItemName[(int)Item.Connection]).GetComponent<Blt_Dropdown>();
        m_Confirm = transform.Find(ItemName[(int)Item.Confirm]).GetComponent<Button>();

        // Only Num, Mode and Skill get value-change listeners here. Changes to m_Vs reach
        // VsValueCheck only through onValueChagedPlayVs.
        m_Num.onValueChanged.AddListener(NumValueChange);
        m_Mode.onValueChanged.AddListener(ModeValueChange);
        m_Skill.onValueChanged.AddListener(SkillPointValueChange);


        m_SkillLabel = transform.Find("Skill/Label/Text").GetComponent<Text>();

        // Only the text of existing options is replaced, so this dropdown must already hold at
        // least four entries. By the same indexing, Vs and Style need three, Mode four, Skill six
        // and Connect five.
        m_Num.options[0].text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        m_Num.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player2);
        m_Num.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player3);
        m_Num.options[3].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Max_Player4);
        m_Num.value = 0;

        // Every dropdown gets the same five sound hooks. Opening the list and deciding an item
        // play SELECT, hovering or moving between items plays CURSOR, and cancelling the list
        // plays CANCEL.
        m_Num.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        };

        m_Num.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Num.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Num.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Num.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });


        m_Vs.options[0].text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        m_Vs.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Vs_CPU);
        m_Vs.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Vs_Human);

        m_Vs.value = 0;

        m_Vs.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        };

        m_Vs.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Vs.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Vs.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Vs.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });


        m_Style.options[0].text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        m_Style.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Style_Pro);
        m_Style.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Style_Cem);

        m_Style.value = 0;

        m_Style.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        };

        m_Style.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Style.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Style.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Style.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });


        m_Mode.options[0].text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        m_Mode.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Single);
        m_Mode.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Tag);
        m_Mode.options[3].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Royal);

        m_Mode.value = 0;

        m_Mode.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        };

        m_Mode.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Mode.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Mode.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Mode.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });

        ////Match //////
        m_Match.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
            // Each time the list opens, the template's size delta is set to x 0 and y 320 before
            // the list is built from it. Match gets no option texts here; ModeValueChange builds
            // its list.
            RectTransform template = m_Match.template;
            template.sizeDelta = new Vector2(0, 320);
        };

        m_Match.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Match.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Match.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Match.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });


        //점수 //////

        m_Skill.options[0].text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        // These six texts match the skill array filled below. VsValueCheck replaces them with the
        // point list whenever Vs is 1.
        m_Skill.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Rookie);
        m_Skill.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Experienced);
        m_Skill.options[3].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Veteran);
        m_Skill.options[4].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_HallofFamer);
        m_Skill.options[5].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Unlimited);

        m_Skill.value = 0;

        m_Skill.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        };

        m_Skill.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Skill.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Skill.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Skill.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });


        ////최대접속수

        m_Connect.options[0].text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        // Connect's index is sent as it stands in the last slot of the search values.
        m_Connect.options[1].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_Unlimited);
        m_Connect.options[2].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_2);
        m_Connect.options[3].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_3);
        m_Connect.options[4].text = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Connect_4);

        m_Connect.value = 0;

        m_Connect.onCreateDropdownList += () =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        };

        m_Connect.onItemDecided.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
        });

        m_Connect.onPointerEnterItem.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Connect.onMoveItem.AddListener((_) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        });

        m_Connect.onSelectCanceled.AddListener(() =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        });

        // Every row's handler is wired the same way. Hover selects the row through OnPointerEnter,
        // cancel and move go to Cancel and OnMove, and selecting the row shows the same guide
        // text.
        Menu_Online_UIEventHandler uiEventHandler = transform.Find(ItemName[(int)Item.Num]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Num.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        uiEventHandler = transform.Find(ItemName[(int)Item.Vs]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Vs.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        uiEventHandler = transform.Find(ItemName[(int)Item.Style]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Style.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        uiEventHandler = transform.Find(ItemName[(int)Item.Mode]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Mode.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        uiEventHandler = transform.Find(ItemName[(int)Item.Match]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Match.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        uiEventHandler = transform.Find(ItemName[(int)Item.Skill]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Skill.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        uiEventHandler = transform.Find(ItemName[(int)Item.Connection]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerEnter += OnPointerEnter;
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Connect.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        // The Confirm button also confirms on click and on submit. Both go through ConfirmDecided,
        // which drops clicks from any button but the left one.
        uiEventHandler = transform.Find(ItemName[(int)Item.Confirm]).GetComponent<Menu_Online_UIEventHandler>();
        uiEventHandler.onPointerClick += ConfirmDecided;
        uiEventHandler.onSubmit += ConfirmDecided;
        uiEventHandler.onPointerEnter += OnPointerEnter;
        // Selectable.OnPointerExit clears the button's pointer-inside state right after the hover
        // selects it, so its look follows selection rather than hover. Each row above does the
        // same with its own dropdown.
        uiEventHandler.onPointerEnter += (eventData) =>
        {
            m_Confirm.OnPointerExit(eventData);
        };
        uiEventHandler.onCancel += Cancel;
        uiEventHandler.onMove += OnMove;

        uiEventHandler.onSelect += (_) =>
        {
            GuideScript.SetText(Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.LoomRetrieval));
        };

        // These arrays must be filled before the ModeValueChange and VsValueCheck calls at the end
        // of Awake, because those calls read them to rebuild lists.
        playMode[0] = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        playMode[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Single);
        playMode[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Tag);
        playMode[3] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Mode_Royal);

        matchSingle[0] = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);

        // MatchType entries 0 to 6 land in slots 1 to 7 because slot 0 holds the "any" text.
        // ModeValueChange shows slot 7 only for the first two Num options.
        matchSingle[1] = StringData.MatchType[language, 0];
        matchSingle[2] = StringData.MatchType[language, 1];
        matchSingle[3] = StringData.MatchType[language, 2];
        matchSingle[4] = StringData.MatchType[language, 3];
        matchSingle[5] = StringData.MatchType[language, 4];
        matchSingle[6] = StringData.MatchType[language, 5];
        matchSingle[7] = StringData.MatchType[language, 6];

        matchRoyal[0] = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        matchRoyal[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Normal);
        matchRoyal[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_FirstWin);
        matchRoyal[3] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Endless);
        matchRoyal[4] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_OverRope);
        matchRoyal[5] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Match_Royal_Time);

        point[0] = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        point[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_180);
        point[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_280);
        point[3] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Point_Unlimited);

        skill[0] = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_AnyOK);
        skill[1] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Rookie);
        skill[2] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Experienced);
        skill[3] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Veteran);
        skill[4] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_HallofFamer);
        skill[5] = Menu_Online_TextResources.GetDataText(Menu_Online_TextResources.DataText.Skill_Unlimited);


        //パーティー参加、ランダムマッチング検索メニュー//
        Text label;

        // Each label is the first Text found under the row's Label child. Confirm is the
        // exception: its Text sits under the button itself.
        label = transform.Find("PlayerNum/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Num);

        label = transform.Find("VS/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Vs);

        label = transform.Find("Style/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Style);

        label = transform.Find("Mode/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Mode);

        label = transform.Find("Match/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Menu_Match_Label);

        label = transform.Find("Skill/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Skill);

        label = transform.Find("Connection/Label").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Connect);

        label = transform.Find("Enter/Button").GetComponentInChildren<Text>();
        label.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Search);

        // キャプション更新
        m_Num.RefreshShownValue();
        m_Vs.RefreshShownValue();
        m_Style.RefreshShownValue();
        m_Mode.RefreshShownValue();
        m_Match.RefreshShownValue();
        m_Skill.RefreshShownValue();
        m_Connect.RefreshShownValue();

        // 初期設定
        ModeValueChange(m_Mode.value);
        // This runs after ModeValueChange, so its Mode rebuild and SetNavigation apply last. With
        // the defaults (Vs 0, Mode 0), both the Match and Skill rows end up hidden and Mode
        // navigates straight to Connect.
        VsValueCheck(m_Vs.value);

    }

    void Start()
    {
    }

    void Update()
    {
        // When selection lands on a child named Item Label or Item Background, it is moved to that
        // child's parent, so the item object rather than its child stays selected.
        if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != null)
        {
            if (EventSystem.current.currentSelectedGameObject.name == "Item Label" ||
                EventSystem.current.currentSelectedGameObject.name == "Item Background")
            {
                EventSystem.current.SetSelectedGameObject(EventSystem.current.currentSelectedGameObject.transform.parent.gameObject);
            }

        }

        // The right mouse button acts as cancel. It is ignored while any dropdown reports an
        // active item, using the same seven checks as IsDropdownActive, or while an active object
        // named SearchWindow(Clone) exists, which costs a scene-wide Find on each right click.
        if (Input.GetMouseButtonDown(1)){
            if (m_Num.IsActiveItem()){
                return;
            }
            if (m_Vs.IsActiveItem()){
                return;
            }
            if (m_Style.IsActiveItem()){
                return;
            }
            if (m_Mode.IsActiveItem()){
                return;
            }
            if (m_Match.IsActiveItem()){
                return;
            }
            if (m_Skill.IsActiveItem()){
                return;
            }
            if (m_Connect.IsActiveItem()){
                return;
            }
            if (GameObject.Find("SearchWindow(Clone)") != null)
            {
                return;
            }
            onCancel();
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
        }
    }

    /// <summary>
    /// Returns the field itself, not a copy, so a caller holding it sees each later confirm
    /// overwrite the values.
    /// </summary>
    public int[] GetSearchCondition()
    {
        return m_SearchValue;
    }

    /// <summary>
    /// Public entry point for Vs changes, since nothing in this class subscribes to m_Vs. It
    /// re-runs VsValueCheck with the current Vs value.
    /// </summary>
    public void onValueChagedPlayVs()
    {
        VsValueCheck(m_Vs.value);
    }

    /// <summary>
    /// The Skill dropdown shows points when Vs is 1 and skills when Vs is 2, so the new index is
    /// stored for whichever list is shown. With Vs 0 the row is hidden and nothing is stored.
    /// Example: with Vs 1, picking the third entry sets m_PointValue to 2, which is restored if Vs
    /// later returns to 1.
    /// </summary>
    private void SkillPointValueChange(int value)
    {
        if (m_Vs.value == 1)
        {
            m_PointValue = value;
        }
        else if(m_Vs.value == 2)
        {
            m_SkillValue = value;
        }
    }

    /// <summary>
    /// Reshapes the Mode list for the chosen player count and resets Mode to 0. It does not look at
    /// Vs, and VsValueCheck does not look at Num, so the Mode list reflects whichever of the two
    /// ran last.
    /// </summary>
    private void NumValueChange(int value)
    {
        switch (value)
        {
            // The any option and the fourth option both get all four modes.
            case 0:
            case 3:
                m_Mode.options.Clear();
                for (int i = 0; i < playMode.Length; i++)
                {
                    Blt_Dropdown.OptionData buf = new Blt_Dropdown.OptionData();
                    buf.text = playMode[i];
                    m_Mode.options.Add(buf);
                }
                m_Mode.value = 0;
                break;
            // The second option keeps only any and single. Mode then has two entries, so
            // ConvertNum's options[2] check cannot apply.
            case 1:
                m_Mode.options.Clear();
                Blt_Dropdown.OptionData buf0 = new Blt_Dropdown.OptionData();
                buf0.text = playMode[0];
                m_Mode.options.Add(buf0);
                buf0 = new Blt_Dropdown.OptionData();
                buf0.text = playMode[1];
                m_Mode.options.Add(buf0);
                m_Mode.value = 0;
                break;
            // The third option keeps any, single and royal. Tag is left out, so shown index 2
            // means royal and ConvertNum returns 3 for it.
            case 2:
                m_Mode.options.Clear();
                Blt_Dropdown.OptionData buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[0];
                m_Mode.options.Add(buf1);
                buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[1];
                m_Mode.options.Add(buf1);
                buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[3];
                m_Mode.options.Add(buf1);
                m_Mode.value = 0;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows or hides the Match row and rebuilds its list for the chosen mode. It always resets
    /// Match to 0, writes the caption by hand from the source array, and then re-links navigation.
    /// The shown index goes through ConvertNum first, so the cases are playMode indices.
    /// </summary>
    private void ModeValueChange(int value)
    {
        switch (ConvertNum(value))
        {
            case 0:

                // For any mode the Match row is hidden, but m_Match.value is still set to 0 and
                // ConfirmDecided still sends it.
                GameObject Smatch = m_Match.transform.parent.gameObject;
                Smatch.SetActive(false);

                m_Match.value = 0;


                // matchRoyal[0] is the "any" text, the same as slot 0 of the other lists.
                m_Match.captionText.text = matchRoyal[m_Match.value];
                SetNavigation();

                break;
            case 1: // single
                GameObject Match = m_Match.transform.parent.gameObject;
                Match.SetActive(true);

                m_Match.options.Clear();
                // Adds slots 0 to 6, skipping slot 6 when Num is 2 or 3, then adds slot 7 only
                // when Num is 0 or 1. Example: Num 1 gives all eight entries, while Num 3 gives
                // slots 0 to 5, six entries. Any skipped slots are at the end, so a Match index
                // always equals its matchSingle slot.
                for (int i = 0; i < matchSingle.Length - 1; i++)
                {
                    if (m_Num.value >= 2 && i == 6)
                    {
                        continue;
                    }
                    Blt_Dropdown.OptionData buf2 = new Blt_Dropdown.OptionData();
                    buf2.text = matchSingle[i];
                    m_Match.options.Add(buf2);
                }
                if(m_Num.value == 1 || m_Num.value == 0)
                {
                    Blt_Dropdown.OptionData buf3 = new Blt_Dropdown.OptionData();
                    buf3.text = matchSingle[matchSingle.Length - 1];
                    m_Match.options.Add(buf3);
                }
                m_Match.value = 0;


                m_Match.captionText.text = matchSingle[m_Match.value];
                SetNavigation();

                break;
            // Tag mode uses the first five single entries, slots 0 to 4.
            case 2: // tag
                GameObject Tag = m_Match.transform.parent.gameObject;
                Tag.SetActive(true);

                m_Match.options.Clear();
                for (int i = 0; i < 5; i++)
                {
                    Blt_Dropdown.OptionData buf = new Blt_Dropdown.OptionData();
                    buf.text = matchSingle[i];
                    m_Match.options.Add(buf);
                }
                m_Match.value = 0;


                m_Match.captionText.text = matchSingle[m_Match.value];
                SetNavigation();

                break;
            case 3: // royal

                GameObject match = m_Match.transform.parent.gameObject;
                match.SetActive(true);

                m_Match.options.Clear();
                // Royal mode lists slots 0 to 4 of matchRoyal; slot 5 is never shown. The Match
                // index sent on confirm is a matchRoyal slot in royal mode and a matchSingle slot
                // otherwise, so the receiver must read it together with the mode.
                for (int i = 0; i < matchRoyal.Length; i++)
                {
                    if (i == 5)
                    {
                        continue;
                    }
                    Blt_Dropdown.OptionData buf = new Blt_Dropdown.OptionData();
                    buf.text = matchRoyal[i];
                    m_Match.options.Add(buf);
                }
                m_Match.value = 0;


                m_Match.captionText.text = matchRoyal[m_Match.value];
                SetNavigation();

                break;
            default :
                break;
        }

    }

    /// <summary>
    /// Sets up the shared Skill row and the Mode list for the Vs choice, then re-links navigation.
    /// Vs 0 hides the row, 1 shows it as a point list and 2 as a skill list. Mode is reset to 0 in
    /// each case.
    /// </summary>
    private void VsValueCheck(int value)
    {
        switch (value)
        {
            // The Skill row is hidden, and Mode gets all four entries.
            case 0:
                GameObject Sskill = m_Skill.transform.parent.gameObject;
                Sskill.SetActive(false);

                m_Mode.options.Clear();
                Blt_Dropdown.OptionData buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[0];
                m_Mode.options.Add(buf1);
                buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[1];
                m_Mode.options.Add(buf1);
                buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[2];
                m_Mode.options.Add(buf1);
                buf1 = new Blt_Dropdown.OptionData();
                buf1.text = playMode[3];
                m_Mode.options.Add(buf1);
                m_Mode.value = 0;

                SetNavigation();
                break;
            case 1:
                GameObject Spoint = m_Skill.transform.parent.gameObject;
                Spoint.SetActive(true);

                // The row heading switches to points, and the list is refilled with the four point
                // texts.
                m_SkillLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Point);

                m_Skill.options.Clear();
                for(int i = 0; i < point.Length; i++)
                {
                    Blt_Dropdown.OptionData buf = new Blt_Dropdown.OptionData();
                    buf.text = point[i];
                    m_Skill.options.Add(buf);
                }
                // Restores the last point index, 0 to 3, kept by SkillPointValueChange. The
                // caption is written directly from point because the options were just replaced.
                m_Skill.value = m_PointValue;
                m_Skill.captionText.text = point[m_Skill.value];

                // Vs 1 leaves out playMode[2] (Tag), so here the shown Mode index 2 is royal.
                // ConvertNum maps it back to 3 whenever the shown list leaves out tag.
                m_Mode.options.Clear();
                Blt_Dropdown.OptionData buf2 = new Blt_Dropdown.OptionData();
                buf2.text = playMode[0];
                m_Mode.options.Add(buf2);
                buf2 = new Blt_Dropdown.OptionData();
                buf2.text = playMode[1];
                m_Mode.options.Add(buf2);
                buf2 = new Blt_Dropdown.OptionData();
                buf2.text = playMode[3];
                m_Mode.options.Add(buf2);
                m_Mode.value = 0;

                SetNavigation();
                break;
            // The skill list of six entries comes back with its heading, and Mode gets all four
            // entries again.
            case 2:
                GameObject SskillHuman = m_Skill.transform.parent.gameObject;
                SskillHuman.SetActive(true);

                m_SkillLabel.text = Menu_Online_TextResources.GetUIText(Menu_Online_TextResources.UIText.Search_Menu_Skill);

                m_Skill.options.Clear();
                for (int i = 0; i < skill.Length; i++)
                {
                    Blt_Dropdown.OptionData buf = new Blt_Dropdown.OptionData();
                    buf.text = skill[i];
                    m_Skill.options.Add(buf);
                }
                // Restores the last skill index, 0 to 5, and writes the caption from the skill
                // array.
                m_Skill.value = m_SkillValue;
                m_Skill.captionText.text = skill[m_Skill.value];

                m_Mode.options.Clear();
                Blt_Dropdown.OptionData buf3 = new Blt_Dropdown.OptionData();
                buf3.text = playMode[0];
                m_Mode.options.Add(buf3);
                buf3 = new Blt_Dropdown.OptionData();
                buf3.text = playMode[1];
                m_Mode.options.Add(buf3);
                buf3 = new Blt_Dropdown.OptionData();
                buf3.text = playMode[2];
                m_Mode.options.Add(buf3);
                buf3 = new Blt_Dropdown.OptionData();
                buf3.text = playMode[3];
                m_Mode.options.Add(buf3);
                m_Mode.value = 0;

                SetNavigation();

                break;
            default :
                break;
        }
    }

    /// <summary>
    /// Hovering a row selects it and plays CURSOR, but only when the hovered object is not already
    /// selected, so moving within one row stays silent. Nothing happens when there is no current
    /// EventSystem.
    /// </summary>
    private void OnPointerEnter(PointerEventData eventData)
    {
        if (EventSystem.current != null)
        {
            if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
            {
                SetGameObjectSelected(eventData);
                // SE 再生
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
            }
        }
    }

    /// <summary>
    /// Only up and down moves play CURSOR; left and right moves make no sound here.
    /// </summary>
    private void OnMove(AxisEventData eventData)
    {
        if (eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down)
        {
            // SE 再生
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
        }
    }

    /// <summary>
    /// Links the vertical chain Mode, Match, Skill, Connect and leaves out hidden rows: Match when
    /// Mode is 0 and Skill when Vs is 0. It reads m_Mode.value and m_Vs.value, so callers set those
    /// first. Only the links between these rows change; other directions keep their configured
    /// targets.
    /// </summary>
    private void SetNavigation()
    {
        if (m_Mode.value == 0)
        {
            // Match and Skill both hidden, so Mode and Connect point at each other.
            if (m_Vs.value == 0)
            {
                // Navigation is a struct, so each change is made on a copy and assigned back.
                // Editing the property's value in place would not apply.
                Navigation modeNavi = m_Mode.navigation;
                modeNavi.selectOnDown = m_Connect;
                m_Mode.navigation = modeNavi;

                Navigation connectNavi = m_Connect.navigation;
                connectNavi.selectOnUp = m_Mode;
                m_Connect.navigation = connectNavi;
            }
            else
            {
                // Only Skill shown: Mode leads to Skill, and Skill leads to Connect.
                Navigation modeNavi = m_Mode.navigation;
                modeNavi.selectOnDown = m_Skill;
                m_Mode.navigation = modeNavi;

                Navigation connectNavi = m_Connect.navigation;
                connectNavi.selectOnUp = m_Skill;
                m_Connect.navigation = connectNavi;

                Navigation pointNavi = m_Skill.navigation;
                pointNavi.selectOnUp = m_Mode;
                pointNavi.selectOnDown = m_Connect;
                m_Skill.navigation = pointNavi;
            }

        }
        else
        {
            if (m_Vs.value == 0)
            {
                // Only Match shown: Mode leads to Match, and Match leads to Connect.
                Navigation modeNavi = m_Mode.navigation;
                modeNavi.selectOnDown = m_Match;
                m_Mode.navigation = modeNavi;

                Navigation connectNavi = m_Connect.navigation;
                connectNavi.selectOnUp = m_Match;
                m_Connect.navigation = connectNavi;

                Navigation tagNavi = m_Match.navigation;
                tagNavi.selectOnUp = m_Mode;
                tagNavi.selectOnDown = m_Connect;
                m_Match.navigation = tagNavi;

            }
            else
            {
                // Both shown: Mode, Match, Skill and Connect in that order.
                Navigation modeNavi = m_Mode.navigation;
                modeNavi.selectOnDown = m_Match;
                m_Mode.navigation = modeNavi;

                Navigation connectNavi = m_Connect.navigation;
                connectNavi.selectOnUp = m_Skill;
                m_Connect.navigation = connectNavi;

                Navigation tagNavi = m_Match.navigation;
                tagNavi.selectOnUp = m_Mode;
                tagNavi.selectOnDown = m_Skill;
                m_Match.navigation = tagNavi;

                Navigation pointNavi = m_Skill.navigation;
                pointNavi.selectOnUp = m_Match;
                pointNavi.selectOnDown = m_Connect;
                m_Skill.navigation = pointNavi;

            }

        }

    }

    /// <summary>
    /// value is an Item index, looked up in ItemName and passed to the string overload. Anything
    /// outside 0 to 7 throws IndexOutOfRangeException.
    /// </summary>
    public override GameObject GetGameObject(int value)
    {
        return GetGameObject(ItemName[value]);
    }

    private void ConfirmDecided(BaseEventData eventData)
    {
        // Pointer clicks from any button but the left one are ignored. Submit events are not
        // PointerEventData, so they always pass.
        if (eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
        {
            return;
        }
        int skill = 0;
        int point = 0;

        // One dropdown carries two meanings. With Vs 1 its index is the point and skill stays 0,
        // with Vs 2 it is the skill and point stays 0, and with Vs 0 both are 0.
        if (m_Vs.value == 1)
        {
            skill = 0;
            point = m_Skill.value;
        }
        else if(m_Vs.value == 2)
        {
            skill = m_Skill.value;
            point = 0;
        }

        m_SearchValue[0] = m_Vs.value;
        m_SearchValue[1] = m_Style.value;
        m_SearchValue[2] = m_Num.value;
        // Mode is stored as a playMode index, not the shown index. Example: with Num 2, picking
        // the third Mode entry (shown 2) stores 3, royal.
        m_SearchValue[3] = ConvertNum(m_Mode.value);
        // Match and the remaining values are stored as shown indices.
        m_SearchValue[4] = m_Match.value;
        m_SearchValue[5] = skill;
        m_SearchValue[6] = point;
        m_SearchValue[7] = m_Connect.value;

        // The callback receives the same eight values just written to m_SearchValue, in parameter
        // order.
        onConfirmDecided(m_Vs.value, m_Style.value, m_Num.value, ConvertNum(m_Mode.value), m_Match.value, skill, point, m_Connect.value);

        // SE 再生
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
    }

    /// <summary>
    /// A cancel while any dropdown reports an active item is dropped here, so it does not close
    /// this menu. Otherwise onCancel runs and CANCEL plays.
    /// </summary>
    private void Cancel(BaseEventData eventData)
    {
        if (IsDropdownActive())
        {
            return;
        }

        onCancel();

        // SE 再生
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
    }

    /// <summary>
    /// Maps the shown Mode index back to the full playMode index. With Num at 2 the list holds only
    /// playMode 0, 1 and 3, so shown index 2 becomes 3. For example, picking the third entry with
    /// Num at 2 gives 3, not 2. Whenever the shown list leaves out tag, as with Vs at 1, shown
    /// index 2 also becomes 3. Otherwise every other Num value keeps the index as it is, and a Num
    /// outside 0 to 3 gives 0.
    /// </summary>
    private int ConvertNum(int value)
    {
        int ret = 0;

        // The text comparison finds royal at shown index 2 whichever of NumValueChange or
        // VsValueCheck built the list. The Count check keeps options[2] in range for two-entry
        // lists, such as the one Num 1 builds.
        if (value == 2 && m_Mode.options.Count > 2 && m_Mode.options[2].text == playMode[3])
        {
            return 3;
        }

        switch (m_Num.value)
        {
            case 0:
            case 3:
                ret = value;
                break;
            case 1:
                ret = value;
                break;
            case 2:
                if (value == 2)
                {
                    ret = 3;
                }
                else
                {
                    ret = value;
                }
                break;
            default:
                break;
        }
        return ret;
    }

    /// <summary>
    /// Returns true as soon as any of the seven dropdowns reports IsActiveItem, checked in row
    /// order. The Confirm button is not checked.
    /// </summary>
    private bool IsDropdownActive()
    {
        if (m_Num.IsActiveItem()){
            return true;
        }
        if (m_Vs.IsActiveItem()){
            return true;
        }
        if (m_Style.IsActiveItem()){
            return true;
        }
        if (m_Mode.IsActiveItem()){
            return true;
        }
        if (m_Match.IsActiveItem()){
            return true;
        }
        if (m_Skill.IsActiveItem()){
            return true;
        }
        if (m_Connect.IsActiveItem()){
            return true;
        }
        return false;
    }

}
