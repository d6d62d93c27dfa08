/*
 * Drives a belt settings panel. Awake finds the panel's child controls by fixed hierarchy paths,
 * hooks their click, submit, hover, move and cancel events, fills the dropdowns with labels for
 * the saved language, and gives each design image its own material. Button presses are not acted
 * on here: they are forwarded through the public on...Decided delegates that the owner assigns,
 * and each is followed by a sound effect. Cancel on any control records that control and moves
 * focus to the finish button, where a further cancel ends editing. SetBeltData and InitBeltData
 * load the shared Blt_Belt.beltdata record into the controls, and UpdateBeltData writes it back,
 * while the Set... methods also push belt and plate choices to the Blt_BeltOptionPreview
 * singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Blt_BeltConfigWindow : Blt_MenuBase
{
    /// <summary>
    /// Move handler for the name button. Only up and down play the cursor sound, so left or right
    /// presses on this control stay silent; the three dropdown handlers below follow the same
    /// vertical-only rule.
    /// </summary>
    Blt_UIEventHandler.OnMoveHandler m_NameButtonAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        if ((eventData.moveDir == MoveDirection.Down) || (eventData.moveDir == MoveDirection.Up))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    };
    Blt_UIEventHandler.OnMoveHandler m_LankDropdownAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        if ((eventData.moveDir == MoveDirection.Down) || (eventData.moveDir == MoveDirection.Up))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    };
    Blt_UIEventHandler.OnMoveHandler m_NumDropdownAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        if ((eventData.moveDir == MoveDirection.Down) || (eventData.moveDir == MoveDirection.Up))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    };
    Blt_UIEventHandler.OnMoveHandler m_RuleDropdownAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        if ((eventData.moveDir == MoveDirection.Down) || (eventData.moveDir == MoveDirection.Up))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    };
    /// <summary>
    /// The belt design button plays the cursor sound for every move direction, unlike the
    /// vertical-only handlers above. The plate, plate color and belt color buttons below behave the
    /// same way.
    /// </summary>
    Blt_UIEventHandler.OnMoveHandler m_BeltButtonAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    Blt_UIEventHandler.OnMoveHandler m_PlateButtonAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    Blt_UIEventHandler.OnMoveHandler m_PlateColButtonAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    Blt_UIEventHandler.OnMoveHandler m_BeltColButtonAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    /// <summary>
    /// The finish button goes back to the vertical-only rule, so only up and down moves play the
    /// cursor sound.
    /// </summary>
    Blt_UIEventHandler.OnMoveHandler m_DecidButtonAction = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        if ((eventData.moveDir == MoveDirection.Down) || (eventData.moveDir == MoveDirection.Up))
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    };

    /// <summary>
    /// Each dropdown gets five sound callbacks, all attached in Awake: SELECT when its list is
    /// created and when an item is decided, CURSOR when an item is hovered or reached by pad
    /// movement, and CANCEL when the selection is cancelled.
    /// </summary>
    Blt_Dropdown.OnCreateDropdownList m_LankDropDownAction = () =>
    {
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<int> m_LankDropDownAction2 = (int value) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_LankDropDownAction3 = () =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<UnityEngine.EventSystems.AxisEventData> m_LankDropDownAction4 = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_LankDropDownAction5 = () =>
    {
        /*SE*/
        /*    キャンセル    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    Blt_Dropdown.OnCreateDropdownList m_PeopleDropDownAction = () =>
    {
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<int> m_PeopleDropDownAction2 = (int value) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_PeopleDropDownAction3 = () =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<UnityEngine.EventSystems.AxisEventData> m_PeopleDropDownAction4 = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_PeopleDropDownAction5 = () =>
    {
        /*SE*/
        /*    キャンセル    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    /// <summary>
    /// Left without an initializer because its body reads the instance field m_MatchType, which a
    /// C# field initializer cannot reference. It is assigned in Awake, before it is attached.
    /// </summary>
    Blt_Dropdown.OnCreateDropdownList m_RuleDropDownAction;
    UnityEngine.Events.UnityAction<int> m_RuleDropDownAction2 = (int value) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_RuleDropDownAction3 = () =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<UnityEngine.EventSystems.AxisEventData> m_RuleDropDownAction4 = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_RuleDropDownAction5 = () =>
    {
        /*SE*/
        /*    キャンセル    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    };

    /// <summary>
    /// Sound callbacks in the same pattern as the dropdown ones: SELECT on a decided index, CURSOR
    /// on hover or axis movement, and CANCEL on cancel.
    /// </summary>
    UnityEngine.Events.UnityAction<int> m_BeltShaderAction = (int value) =>
    {
        /*SE*/
        /*    決定    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_BeltShaderAction2 = () =>
    {
        /*SE*/
        /*    カーソル移動    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<UnityEngine.EventSystems.AxisEventData> m_BeltShaderAction3 = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        /*SE*/
        /*    カーソル移動    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_BeltShaderAction4 = () =>
    {
        /*SE*/
        /*    キャンセル    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    };

    UnityEngine.Events.UnityAction<int> m_PlateShaderAction = (int value) =>
    {
        /*SE*/
        /*    決定    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_PlateShaderAction2 = () =>
    {
        /*SE*/
        /*    カーソル移動    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction<UnityEngine.EventSystems.AxisEventData> m_PlateShaderAction3 = (UnityEngine.EventSystems.AxisEventData eventData) =>
    {
        /*SE*/
        /*    カーソル移動    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
    };
    UnityEngine.Events.UnityAction m_PlateShaderAction4 = () =>
    {
        /*SE*/
        /*    キャンセル    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
    };

    /// <summary>
    /// Chosen design indices, kept apart from the images. SetBeltType and SetPlateType store any
    /// value, including ones of 10 or more that they do not display, and UpdateBeltData writes
    /// these stored values back unchanged.
    /// </summary>
    private int BeltTypeValue = 0;
    private int PlateTypeValue = 0;

    /// <summary>
    /// The control that held the selection the last time cancel was pressed on a non-finish
    /// control. The finish button's cancel handler compares the current selection against it to
    /// decide whether to end editing.
    /// </summary>
    private GameObject ReturnObj;

    /// <summary>
    /// Callbacks set by the owner. The ...Decided methods and Update invoke them without null
    /// checks, so all six must be assigned before the panel receives input; invoking an unassigned
    /// one throws NullReferenceException. Only onNameDecided carries data, the current name text;
    /// the rest expect the owner to read state through the getters.
    /// </summary>
    public delegate void OnNameDecided(string name);
    public delegate void OnBeltTypeDecided();
    public delegate void OnPlateTypeDecided();
    public delegate void OnPlateColDecided();
    public delegate void OnBeltColDecided();
    public delegate void OnDecidDecided();
    public OnNameDecided onNameDecided { set; get; }
    public OnBeltTypeDecided onBeltTypeDecided { set; get; }
    public OnPlateTypeDecided onPlateTypeDecided { set; get; }
    public OnPlateColDecided onPlateColDecided { set; get; }
    public OnBeltColDecided onBeltColDecided { set; get; }
    public OnDecidDecided onDecidDecided { set; get; }

    /// <summary>
    /// Cached in Awake from fixed child paths and null until then. Every getter, setter and data
    /// method below dereferences them, so none may be called before Awake has run.
    /// </summary>
    UnityEngine.UI.Text m_Name = null;
    Blt_Dropdown m_Lank = null;
    Blt_Dropdown m_People = null;
    Blt_Dropdown m_MatchType = null;

    UnityEngine.UI.Image m_BeltType = null;
    UnityEngine.UI.Image m_PlateType = null;

    UnityEngine.UI.Image m_PlateCol = null;
    UnityEngine.UI.Image m_BeltCol = null;

    /// <summary>
    /// Materials created in Awake, one per design image, so that setting _AddTex or _AddAlpha on
    /// the belt image never changes the plate image.
    /// </summary>
    UnityEngine.Material m_BeltMaterial;
    UnityEngine.Material m_PlateMaterial;



    /// <summary>
    /// Runs the wiring once. Every path passed to Find must exist under this object: Transform.Find
    /// returns null for a missing path, the chained GetComponent then throws, and the rest of Awake
    /// is skipped.
    /// </summary>
    void Awake()
    {

        /*  ボタン設定    */
        var nameButtonHandler = base.transform.Find("ConfigPanel/Name/Button").GetComponent<Blt_UIEventHandler>();
        // Click and submit both route to NameDecided. Its button filter drops right and middle
        // clicks, but lets keyboard and pad submits through.
        nameButtonHandler.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(NameDecided);
        nameButtonHandler.onSubmit += new Blt_UIEventHandler.OnSubmitHandler(NameDecided);
        nameButtonHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        nameButtonHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_NameButtonAction);

        // The dropdowns get only hover and move sounds here. Opening, deciding and cancelling
        // inside their lists are handled by Blt_Dropdown's own events, which are wired further
        // down.
        var lankDropdownHandler = base.transform.Find("ConfigPanel/Lank/Dropdown").GetComponent<Blt_UIEventHandler>();
        lankDropdownHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        lankDropdownHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_LankDropdownAction);

        var numDropdownHandler = base.transform.Find("ConfigPanel/Num/Dropdown").GetComponent<Blt_UIEventHandler>();
        numDropdownHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        numDropdownHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_NumDropdownAction);

        var ruleDropdownHandler = base.transform.Find("ConfigPanel/MatchType/Dropdown").GetComponent<Blt_UIEventHandler>();
        ruleDropdownHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        ruleDropdownHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_RuleDropdownAction);

        // The four design and color buttons and the finish button are wired like the name button:
        // click and submit go to their own ...Decided method.
        var beltButtonHandler = base.transform.Find("ConfigPanel/Belt/Belt").GetComponent<Blt_UIEventHandler>();
        beltButtonHandler.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(BeltTypeDecided);
        beltButtonHandler.onSubmit += new Blt_UIEventHandler.OnSubmitHandler(BeltTypeDecided);
        beltButtonHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        beltButtonHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_BeltButtonAction);

        var plateButtonHandler = base.transform.Find("ConfigPanel/Plate/Plate").GetComponent<Blt_UIEventHandler>();
        plateButtonHandler.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(PlateTypeDecided);
        plateButtonHandler.onSubmit += new Blt_UIEventHandler.OnSubmitHandler(PlateTypeDecided);
        plateButtonHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        plateButtonHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_PlateButtonAction);

        var plateColButtonHandler = base.transform.Find("ConfigPanel/PlateCol/Button").GetComponent<Blt_UIEventHandler>();
        plateColButtonHandler.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(PlateColDecided);
        plateColButtonHandler.onSubmit += new Blt_UIEventHandler.OnSubmitHandler(PlateColDecided);
        plateColButtonHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        plateColButtonHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_PlateColButtonAction);

        var beltColButtonHandler = base.transform.Find("ConfigPanel/BeltCol/Button").GetComponent<Blt_UIEventHandler>();
        beltColButtonHandler.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(BeltColDecided);
        beltColButtonHandler.onSubmit += new Blt_UIEventHandler.OnSubmitHandler(BeltColDecided);
        beltColButtonHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        beltColButtonHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_BeltColButtonAction);

        var decidHandler = base.transform.Find("ConfigPanel/Enter/Button").GetComponent<Blt_UIEventHandler>();
        decidHandler.onPointerClick += new Blt_UIEventHandler.OnPointerClickHandler(DecidDecided);
        decidHandler.onSubmit += new Blt_UIEventHandler.OnSubmitHandler(DecidDecided);
        decidHandler.onPointerEnter += new Blt_UIEventHandler.OnPointerEnterHandler(OnPointerEnter);
        decidHandler.onMove += new Blt_UIEventHandler.OnMoveHandler(m_DecidButtonAction);

        /*  キャンセルした時に決定ボタンに飛ばす    */
        nameButtonHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;
            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        lankDropdownHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;
            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        numDropdownHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;

            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        ruleDropdownHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;

            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        beltButtonHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;

            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        plateButtonHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;

            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        plateColButtonHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;

            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        beltColButtonHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            ReturnObj = EventSystem.current.currentSelectedGameObject;

            SetGameObjectSelected(decidHandler.gameObject);
            /*SE*/
            /*    キャンセル    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
        });
        /*  決定ボタンでキャンセル入力があれば編集終了*/
        decidHandler.onCancel += new Blt_UIEventHandler.OnCancelHandler((BaseEventData eventData) =>
        {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            // Example: cancel on the belt color button sets ReturnObj to that button and selects
            // the finish button. A second cancel finds the finish button selected, which differs
            // from ReturnObj, so editing ends. DecidDecided receives non-pointer data here, so it
            // passes the button filter, calls onDecidDecided and also plays SELECT after the
            // CANCEL above.
            GameObject current = EventSystem.current.currentSelectedGameObject;
            if (current != ReturnObj)
            {
                DecidDecided(eventData);
            }
            else
            {
                // Reached only when the selection already equals ReturnObj. The assignment leaves
                // ReturnObj unchanged, and the finish button is passed to SetGameObjectSelected
                // again without ending editing.
                ReturnObj = current;
                SetGameObjectSelected(decidHandler.gameObject);
            }
        });

        /*  編集用    */
        m_Name = base.transform.Find("ConfigPanel/Name/Button/Text").GetComponent<UnityEngine.UI.Text>();
        m_Lank = base.transform.Find("ConfigPanel/Lank/Dropdown").GetComponent<Blt_Dropdown>();
        m_People = base.transform.Find("ConfigPanel/Num/Dropdown").GetComponent<Blt_Dropdown>();
        m_MatchType = base.transform.Find("ConfigPanel/MatchType/Dropdown").GetComponent<Blt_Dropdown>();
        m_BeltType = base.transform.Find("ConfigPanel/Belt/Belt/Image").GetComponent<Image>();
        m_PlateType = base.transform.Find("ConfigPanel/Plate/Plate/Image").GetComponent<Image>();
        m_PlateCol = base.transform.Find("ConfigPanel/PlateCol/Button/PlateCol").GetComponent<Image>();
        m_BeltCol = base.transform.Find("ConfigPanel/BeltCol/Button/BeltCol").GetComponent<Image>();

        /*  表示用    */
        m_BeltMaterial = new Material(Shader.Find("UI/Additive2"));
        m_BeltMaterial.color = Color.white;
        m_BeltType.material = m_BeltMaterial;

        m_PlateMaterial = new Material(Shader.Find("UI/Additive2"));
        m_PlateMaterial.color = Color.white;
        m_PlateType.material = m_PlateMaterial;

        // Each label is English when the saved language is EN and Japanese for any other value.
        // This is read once in Awake, so a language change afterwards does not relabel an open
        // panel.
        var lang = SaveData.inst.optionSettings.language;
        var nameLabel = base.transform.Find("ConfigPanel/Name/Label/Text").GetComponent<Text>();
        nameLabel.text = lang == Language.EN ? "Belt Name" : "ベルト名";
        var lankLabel = base.transform.Find("ConfigPanel/Lank/Label/Text").GetComponent<Text>();
        lankLabel.text = lang == Language.EN ? "Weight Class" : "階級";
        var numLabel = base.transform.Find("ConfigPanel/Num/Label/Text").GetComponent<Text>();
        numLabel.text = lang == Language.EN ? "Participants" : "人数";
        var ruleLabel = base.transform.Find("ConfigPanel/MatchType/Label/Text").GetComponent<Text>();
        ruleLabel.text = lang == Language.EN ? "Match Rules" : "試合形式";
        var beltLabel = base.transform.Find("ConfigPanel/Belt/Label/Text").GetComponent<Text>();
        beltLabel.text = lang == Language.EN ? "Belt Design" : "ベルト形状";
        var plateLabel = base.transform.Find("ConfigPanel/Plate/Label/Text").GetComponent<Text>();
        plateLabel.text = lang == Language.EN ? "Faceplate Design" : "プレート形状";
        var decidLabel = base.transform.Find("ConfigPanel/Enter/Button/Text").GetComponent<Text>();
        decidLabel.text = lang == Language.EN ? "Finalize Edit" : "設定を終了";

        /*  選択肢    */
        m_Lank.options[0].text = StringData.WeightClass[(int)lang, 0];
        m_Lank.options[1].text = StringData.WeightClass[(int)lang, 1];
        m_Lank.RefreshShownValue();

        // onCreateDropdownList is a plain delegate combined with +=, while the other four are
        // UnityEvents that take AddListener.
        m_Lank.onCreateDropdownList += m_LankDropDownAction;
        /*  選択された時選択された項目を確定させるだけ*/
        m_Lank.onItemDecided.AddListener(m_LankDropDownAction2);
        /*  カーソルが選択中に移動した時SE再生  */
        m_Lank.onPointerEnterItem.AddListener(m_LankDropDownAction3);
        /*  パッドで移動した場合発動  */
        m_Lank.onMoveItem.AddListener(m_LankDropDownAction4);
        /*  キャンセル入力があった時に発動 */
        m_Lank.onSelectCanceled.AddListener(m_LankDropDownAction5);

        // Four preset option slots must already exist on the participants dropdown.
        m_People.options[0].text = StringData.TagType[(int)lang, 0];
        m_People.options[1].text = StringData.TagType[(int)lang, 1];
        m_People.options[2].text = StringData.TagType[(int)lang, 2];
        m_People.options[3].text = StringData.TagType[(int)lang, 3];
        m_People.RefreshShownValue();

        /*  ドロップダウンの設定    */
        m_People.onCreateDropdownList += m_PeopleDropDownAction;
        m_People.onItemDecided.AddListener(m_PeopleDropDownAction2);
        m_People.onPointerEnterItem.AddListener(m_PeopleDropDownAction3);
        m_People.onMoveItem.AddListener(m_PeopleDropDownAction4);
        m_People.onSelectCanceled.AddListener(m_PeopleDropDownAction5);

        // Six preset slots are relabelled and a seventh is appended, giving seven entries. This is
        // the same list that MatchTypeList builds when the participant index is 0.
        m_MatchType.options[0].text = StringData.MatchType[(int)lang, 0];
        m_MatchType.options[1].text = StringData.MatchType[(int)lang, 1];
        m_MatchType.options[2].text = StringData.MatchType[(int)lang, 2];
        m_MatchType.options[3].text = StringData.MatchType[(int)lang, 3];
        m_MatchType.options[4].text = StringData.MatchType[(int)lang, 4];
        m_MatchType.options[5].text = StringData.MatchType[(int)lang, 5];
        Blt_Dropdown.OptionData op = new Blt_Dropdown.OptionData();
        op.text = StringData.MatchType[(int)lang, 6];
        m_MatchType.options.Add(op);
        m_MatchType.RefreshShownValue();

        // Runs each time the match-type list is created. It sets the template's sizeDelta to a
        // fixed vector before playing SELECT, so the size is reapplied on every opening rather
        // than once.
        m_RuleDropDownAction = () =>
        {
            Vector2 v = new Vector2(0f, 280f);
            m_MatchType.template.sizeDelta = v;
            /*SE*/
            /*    選択    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
        };

        /*  ドロップダウンの設定    */
        m_MatchType.onCreateDropdownList += m_RuleDropDownAction;
        m_MatchType.onItemDecided.AddListener(m_RuleDropDownAction2);
        m_MatchType.onPointerEnterItem.AddListener(m_RuleDropDownAction3);
        m_MatchType.onMoveItem.AddListener(m_RuleDropDownAction4);
        m_MatchType.onSelectCanceled.AddListener(m_RuleDropDownAction5);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        /*  右クリックが入力されたら確定動作  */
        if (Input.GetMouseButtonDown((int)UnityEngine.EventSystems.PointerEventData.InputButton.Right) && (EventSystem.current.currentSelectedGameObject == null || EventSystem.current.currentSelectedGameObject.transform.parent.name != "SubMenu(Clone)")) {
            // A right click finishes editing unless the selected object's parent is named
            // "SubMenu(Clone)"; with nothing selected it also finishes. It calls onDecidDecided
            // directly, so unlike DecidDecided no sound plays.
            onDecidDecided();
        }
        // Every frame the current colors of both swatches are copied into the preview's highlight,
        // so a swatch color changed by any path shows up without a separate call.
        Blt_BeltOptionPreview.GetInstance.SetHighLight(m_BeltCol.color, m_PlateCol.color);
    }

    /// <summary>
    /// Shared shape of all five ...Decided handlers. A pointer event from any button other than
    /// left returns early. Submit and cancel arrive as BaseEventData rather than PointerEventData,
    /// so they pass. The owner callback runs before the SELECT sound.
    /// </summary>
    private void NameDecided(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) return;
        onNameDecided(m_Name.text);
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Notifies the owner without arguments; the owner is expected to call SetBeltType with the
    /// chosen index.
    /// </summary>
    private void BeltTypeDecided(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) return;
        onBeltTypeDecided();
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Same pattern for the plate design; the result comes back through SetPlateType.
    /// </summary>
    private void PlateTypeDecided(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) return;
        onPlateTypeDecided();
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Same pattern for the plate swatch; the owner reports the chosen color through SetPlateColor.
    /// </summary>
    private void PlateColDecided(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) return;
        onPlateColDecided();
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Same pattern for the belt swatch; the chosen color comes back through SetBeltColor.
    /// </summary>
    private void BeltColDecided(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) return;
        onBeltColDecided();
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /// <summary>
    /// Also reached from the finish button's cancel handler, which passes BaseEventData and so
    /// always clears the left-button check.
    /// </summary>
    private void DecidDecided(UnityEngine.EventSystems.BaseEventData eventData)
    {
        if (eventData is UnityEngine.EventSystems.PointerEventData && (eventData as UnityEngine.EventSystems.PointerEventData).button != UnityEngine.EventSystems.PointerEventData.InputButton.Left) return;
        onDecidDecided();
        /*SE*/
        /*    選択    */
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
    }

    /*  カーソルが変わったらSE再生  */
    private void OnPointerEnter(PointerEventData eventData)
    {
        // Plays the cursor sound only when the object under the pointer is not the current
        // selection, so re-entering the already selected control stays silent.
        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
        {
            /*SE*/
            /*    カーソル移動    */
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE);
        }
    }

    // Value Changed
    public void onValueChanged(Blt_Dropdown dropdown)
    {
        // Dispatches on the name of the dropdown's parent object, so renaming the "Num" object in
        // the hierarchy silently stops the match-type rebuild. The Lank and MatchType cases do
        // nothing.
        switch (dropdown.transform.parent.name)
        {
            case "Lank":
                break;
            case "Num":
                MatchTypeList(dropdown.value);
                break;
            case "MatchType":
                break;
        }
    }


    /// <summary>
    /// Rebuilds the match-type options from the participant index. For index 0 it lists seven
    /// entries, 0 through 6; for any other index it lists four, 0 through 3. Example: with match
    /// type 5 chosen, switching participants to 2 leaves four options, and 5 is reset to 0.
    /// </summary>
    private void MatchTypeList(int value)
    {
        // The language is read from save data at each call, so the rebuilt texts follow the
        // current setting.
        int language = (int)SaveData.inst.optionSettings.language;
        /*  シングル*/
        if (value == 0)
        {
            m_MatchType.options.Clear();
            for (int i = 0; i < 7; i++)
            {
                Blt_Dropdown.OptionData op = new Blt_Dropdown.OptionData();
                op.text = StringData.MatchType[language, i];
                m_MatchType.options.Add(op);
            }
        }
        else
        {   // 複数
            m_MatchType.options.Clear();
            for (int i = 0; i <= 3; i++)
            {
                Blt_Dropdown.OptionData op = new Blt_Dropdown.OptionData();
                op.text = StringData.MatchType[language, i];
                m_MatchType.options.Add(op);
            }
            // Only the multi-participant branch resets the value. Going back to index 0 keeps the
            // current value, because all of indices 0 through 3 still exist among the seven
            // entries.
            if (m_MatchType.value >= 4)
            {
                m_MatchType.value = 0;
            }
        }
    }

    /// <summary>
    /// Keeps the swatch and the preview in step. Update also copies the swatch color into the
    /// preview highlight each frame.
    /// </summary>
    public void SetPlateColor(Color color)
    {
        m_PlateCol.color = color;
        Blt_BeltOptionPreview.GetInstance.SetPlateColor(color);
    }

    /// <summary>
    /// Same as SetPlateColor for the belt swatch and the preview belt.
    /// </summary>
    public void SetBeltColor(Color color)
    {
        m_BeltCol.color = color;
        Blt_BeltOptionPreview.GetInstance.SetBeltColor(color);
    }

    /// <summary>
    /// The name comes straight from the button's text, so it reflects whatever SetBeltName or the
    /// data loaders last wrote.
    /// </summary>
    public string GetBeltName()
    {
        return m_Name.text;
    }
    public void SetBeltName(string name)
    {
        m_Name.text = name;
    }

    /// <summary>
    /// Returns the stored index, not anything read from the image, so values of 10 or more set
    /// earlier are returned as stored.
    /// </summary>
    public int GetBeltType()
    {
        return BeltTypeValue;
    }

    /// <summary>
    /// The value is stored before the range check. For val of 10 or more the method returns without
    /// touching the sprite, the material or the preview: SetBeltType(12) makes GetBeltType return
    /// 12 while the image keeps its previous design.
    /// </summary>
    public void SetBeltType(int val)
    {
        BeltTypeValue = val;
        if (val >= 10)
        {
            return;
        }
        m_BeltType.sprite = Blt_BeltTexManager.GetInstance.GetBeltSprite(val);
        Texture BeltLightSprite = Blt_BeltTexManager.GetInstance.GetBeltHighLightSprite(val);
        // The highlight texture goes into the material's _AddTex slot. The alpha is looked up with
        // the fixed argument 0, not with val.
        m_BeltMaterial.SetTexture("_AddTex", BeltLightSprite);
        m_BeltMaterial.SetFloat("_AddAlpha", Blt_BeltTexManager.GetInstance.GetBeltHighLightAlpha(0));
        Blt_BeltOptionPreview.GetInstance.SetBeltType(val);
    }

    public int GetPlateType()
    {
        return PlateTypeValue;
    }

    /// <summary>
    /// Mirrors SetBeltType for the plate: the value is stored first, and only values below 10
    /// update the image, material and preview.
    /// </summary>
    public void SetPlateType(int val)
    {
        PlateTypeValue = val;
        if (val >= 10)
        {
            return;
        }
        m_PlateType.sprite = Blt_BeltTexManager.GetInstance.GetPlateSprite(val);
        Texture PlateLightSprite = Blt_BeltTexManager.GetInstance.GetPlateHighLightSprite(val);
        // The plate highlight alpha is looked up with the fixed argument 8, not with val.
        m_PlateMaterial.SetTexture("_AddTex", PlateLightSprite);
        m_PlateMaterial.SetFloat("_AddAlpha", Blt_BeltTexManager.GetInstance.GetPlateHighLightAlpha(8));
        Blt_BeltOptionPreview.GetInstance.SetPlateType(val);
    }

    /// <summary>
    /// Both color getters read the swatch images, so they return whatever SetPlateColor,
    /// SetBeltColor or the data loaders last set.
    /// </summary>
    public Color GetPlateColor()
    {
        return m_PlateCol.color;
    }
    public Color GetBeltColor()
    {
        return m_BeltCol.color;
    }

    /// <summary>
    /// Loads the shared record into the controls. The enum fields are cast to int and used as
    /// dropdown indices, so each enum's order must match its dropdown's option order. Types and
    /// colors go through the setters, which also update the preview.
    /// </summary>
    public void SetBeltData()
    {
        m_Name.text = Blt_Belt.beltdata.titleName;
        m_Lank.value = (int)Blt_Belt.beltdata.weightClass;
        m_People.value = (int)Blt_Belt.beltdata.playerNum;
        m_MatchType.value = (int)Blt_Belt.beltdata.matchType;
        SetBeltType(Blt_Belt.beltdata.baseType);
        SetBeltColor(Blt_Belt.beltdata.baseColor);
        SetPlateType(Blt_Belt.beltdata.plateType);
        SetPlateColor(Blt_Belt.beltdata.plateColor);
    }

    /// <summary>
    /// Same as SetBeltData, except the chained assignment first writes a default title for the
    /// current language into both the shared record and the name text, overwriting any stored
    /// title.
    /// </summary>
    public void InitBeltData()
    {
        m_Name.text = Blt_Belt.beltdata.titleName = SaveData.inst.optionSettings.language == Language.EN ? "New Title" : "新規タイトル";
        m_Lank.value = (int)Blt_Belt.beltdata.weightClass;
        m_People.value = (int)Blt_Belt.beltdata.playerNum;
        m_MatchType.value = (int)Blt_Belt.beltdata.matchType;
        SetBeltType(Blt_Belt.beltdata.baseType);
        SetBeltColor(Blt_Belt.beltdata.baseColor);
        SetPlateType(Blt_Belt.beltdata.plateType);
        SetPlateColor(Blt_Belt.beltdata.plateColor);
    }

    /// <summary>
    /// Reverse of SetBeltData. Dropdown indices are cast back to their enums, belt and plate types
    /// come from the stored ints rather than the images, and colors come from the swatches. The
    /// controls must already hold the intended values.
    /// </summary>
    public void UpdateBeltData()
    {
        Blt_Belt.beltdata.titleName = m_Name.text;
        Blt_Belt.beltdata.weightClass = (WeightClassEnum)m_Lank.value;
        Blt_Belt.beltdata.playerNum = (TagType)m_People.value;
        Blt_Belt.beltdata.matchType = (MatchType)m_MatchType.value;
        Blt_Belt.beltdata.baseType = BeltTypeValue;
        Blt_Belt.beltdata.baseColor = m_BeltCol.color;
        Blt_Belt.beltdata.plateType = PlateTypeValue;
        Blt_Belt.beltdata.plateColor = m_PlateCol.color;
    }
}
