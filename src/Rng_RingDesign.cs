/*
 * Builds and runs the ring design settings panel. Awake creates a name input window, a color
 * panel, a color picker and an alert dialog, finds each setting control under SettingPanel by
 * path, and wires its pointer, submit, move and cancel events to handlers. Those handlers write
 * into the Rng_Ring assigned through the ring property and then refresh it. Color swatches share
 * one color picker, whose on0Canceled callback is replaced on each open and writes the chosen
 * color into the matching slot of one of the ring's color arrays. Texture dropdowns are filled
 * from MyRingTexture file lists, RefreshPanel copies a ring's current values back into the
 * controls, and Update polls the selected object to feed the optional Guide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 「リングデザイン」パネル
/// </summary>
public class Rng_RingDesign : Rng_MenuBase
{
	/// <summary>
	/// The object that was selected when a setting control last received a cancel event. The cancel
	/// handler on the Decide button compares it with the current selection to choose between
	/// confirming and only reselecting Decide.
	/// </summary>
	private UnityEngine.GameObject ReturnObj;

	/// <summary>
	/// Passed to Misc_String.TrimFileName as the limit for texture dropdown option names (18).
	/// RefreshPanel passes 18 - 4 = 14 for the single label shown on a closed dropdown.
	/// </summary>
	private const int TRIM_FILENAME_NUM = 18;

	/// <summary>
	/// 角マットの位置
	/// </summary>
	public enum Corner
	{
		/// <summary>
		/// The numeric value is used as an index into CornerName and into the ring's cornerColor
		/// array. For example, Left = 0 picks "Left" for the swatch path and cornerColor[0] for its
		/// color, so this order must match both.
		/// </summary>
		Left = 0,	///< 左
		Top,		///< 上
		Bottom,		///< 下
		Right		///< 右
	}

	/// <summary>
	/// ポールの位置
	/// </summary>
	public enum Pole
	{
		/// <summary>
		/// The numeric value indexes PoleName and the ring's poleColor array, so Left, Top, Bottom,
		/// Right must keep the same order as those arrays and the RefreshPanel lines that fill
		/// poleColor[0..3].
		/// </summary>
		Left = 0,	///< 左
		Top,		///< 上
		Bottom,		///< 下
		Right 		///< 右
	}

	/// <summary>
	/// ロープの段
	/// </summary>
	public enum Rope
	{
		/// <summary>
		/// The numeric value indexes RopeName and the ring's ropeColor array; the three values 0..2
		/// line up with ropeColor[0..2] in RefreshPanel.
		/// </summary>
		Top = 0,	///< 上ロープ
		Second,		///< 二段ロープ
		Third 		///< 三段ロープ
	}
	
	/// <summary>
	/// リングマット
	/// </summary>
	public enum Mat
	{
		/// <summary>
		/// The numeric value indexes MatName and the ring's matColor array (slots 0 and 1).
		/// </summary>
		Mat0 = 0,	///< マット0
		Mat1 		///< マット1
	}

	/// <summary>
	/// リングカーテン
	/// </summary>
	public enum Curtain
	{
		/// <summary>
		/// The numeric value indexes CurtainName and the ring's curtainColor array (slots 0 and 1).
		/// </summary>
		Curtain0 = 0,
		Curtain1 
	}

	/// <summary>
	/// テキストの名前
	/// </summary>
	private static readonly string[] CaptionName =
	{
		"SettingPanel/RingName/Caption/Text",
		"SettingPanel/CornerMat/Caption/Text",
		"SettingPanel/RingMat/Caption/Text",
		"SettingPanel/CornerColor/Caption/Text",
		"SettingPanel/PoleColor/Caption/Text",
		"SettingPanel/RopeColor/Caption/Text",
		"SettingPanel/MatColor/Caption/Text",
		"SettingPanel/CurtainColor/Caption/Text",
		"InputRingNameWindow(Clone)/Text",
		"SettingPanel/RingMat_Texture/Caption/Text",
		"SettingPanel/RingMat_Left_Texture/Caption/Text",
		"SettingPanel/RingMat_Right_Texture/Caption/Text",
		"SettingPanel/RingMat_Cornermat_Texture/Caption/Text",
		"SettingPanel/RingMat_Post_Texture/Caption/Text",
	};

	/// <summary>
	/// 角マットの設定名
	/// </summary>
	private static readonly string[] CornerName =
	{
		"Left",
		"Top",
		"Bottom",
		"Right",
	};

	/// <summary>
	/// ポールの設定名
	/// </summary>
	private static readonly string[] PoleName =
	{
		"Left",
		"Top",
		"Bottom",
		"Right"
	};

	/// <summary>
	/// ロープの設定名
	/// </summary>
	private static readonly string[] RopeName =
	{
		"Top",
		"Second",
		"Third"
	};
	
	/// <summary>
	/// マットの設定名
	/// </summary>
	private static readonly string[] MatName =
	{
		"Mat0",
		"Mat1"
	};

	/// <summary>
	/// カーテンの設定名
	/// </summary>
	private static readonly string[] CurtainName =
	{
		"Curtain0",
		"Curtain1"
	};

	/// <summary>
	/// The five texture dropdowns, stored in Awake in a fixed order: 0 ring mat, 1 left apron, 2
	/// right apron, 3 corner mat, 4 post. DropdownTexIndexCheck receives these indices from the
	/// submit handlers, and ValueReset walks all five.
	/// </summary>
	private Cos_Dropdown[] m_dropdowns = new Cos_Dropdown[5];
    
    /// <summary>
	/// 決定時に呼ばれるデリゲート
	/// </summary>
	public delegate void OnDecide();

	/// <summary>
	/// 決定時に呼ばれるイベントハンドラ
	/// </summary>
	public event OnDecide onDecide;

	/// <summary>
	/// リング
	/// </summary>
	public Rng_Ring ring
	{
		// The property is write-only. Every handler below reads m_Ring, so a ring must be assigned
		// here before the user can interact with the panel.
		set{ m_Ring = value; }
	}

	/// <summary>
	/// リング
	/// </summary>
	Rng_Ring m_Ring;

	/// <summary>
	/// 入力ウィンドウ
	/// </summary>
	Rng_InputWindow m_InputWindow;

	/// <summary>
	/// カラーパネル
	/// </summary>
	Rng_ColorPanel m_ColorPanel;

	/// <summary>
	/// カラーピッカー
	/// </summary>
	Rng_ColorPicker m_ColorPicker;

	/// <summary>
	/// 貼るテクスチャのアラートダイアログ
	/// </summary>
	GameObject m_Obj_DecalTexture_AlertDialog;

	 /// <summary>
	 /// Stays null when no object named "Guide" exists in the scene, which is why every use below
	 /// is guarded by a null check.
	 /// </summary>
	 Guide GuideScript;

	/// <summary>
	/// Awake
	/// </summary>
	protected override void Awake()
	{
		//-------- ガイド -------- 
		GameObject obj_Guide = GameObject.Find("Guide");
		// The Guide is optional. Without it, the panel still works and only the guide updates are
		// skipped.
		if(obj_Guide != null)
		{
			GuideScript = obj_Guide.GetComponent<Guide>();
		}
		//-------- ガイド END--------

		base.Awake();

		//-------- 入力ウィンドウ・カラーパネル・カラーピッカー・アラートダイアログ -------- 
		m_InputWindow = (Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/InputRingNameWindow"), transform, false) as GameObject).GetComponent<Rng_InputWindow>();
		// Each prefab is instantiated under this panel with worldPositionStays false, so it takes
		// its layout from this panel's transform, and it starts hidden until a handler opens it.
		m_InputWindow.SetActive(false);
		m_ColorPanel = (Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/ColorPanel"), transform, false) as GameObject).GetComponent<Rng_ColorPanel>();
		m_ColorPanel.SetActive(false);
		m_ColorPicker = (Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/RngColorPicker"), transform, false) as GameObject).GetComponent<Rng_ColorPicker>();
		m_ColorPicker.SetActive(false);
		// Unlike the three windows above, the alert dialog is instantiated with no parent and then
		// moved under the scene's Canvas.
		m_Obj_DecalTexture_AlertDialog = (GameObject)Instantiate(Resources.Load("Interface/RINGEDIT/Prefabs/AlertDialog", typeof(GameObject)));
		// Assigning transform.parent keeps the world transform. The next two lines therefore set
		// the local position to (0, 150, 0) and reset the local scale to one so the dialog sits in
		// Canvas space at unit scale.
		m_Obj_DecalTexture_AlertDialog.transform.parent = GameObject.Find("Canvas").transform;
		m_Obj_DecalTexture_AlertDialog.transform.localPosition = new Vector3(0f, 150f, 0f);
		m_Obj_DecalTexture_AlertDialog.transform.localScale = Vector3.one;
		m_Obj_DecalTexture_AlertDialog.SetActive(false);

		//-------- リングネーム -------- 
		Rng_UIEventHandler ringNameHandler = transform.Find("SettingPanel/RingName/Content").GetComponent<Rng_UIEventHandler>();
		// A click or submit on the name field opens the input window through RingName. The discard
		// parameters show that the event data is not inspected, so any mouse button opens it.
		ringNameHandler.onPointerClick += (PointerEventData _) => RingName();
		ringNameHandler.onSubmit += (BaseEventData _) => RingName();
		ringNameHandler.onPointerEnter += OnPointerEnter;
		// Only vertical moves play the cursor sound on this single-item row. The color swatch rows
		// further down play it on a move in any direction.
		ringNameHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };

		// When the input window confirms, the new name is stored on the ring and shown on the
		// field label, and the window starts a 0.1 second fade.
		m_InputWindow.onDecide += (string ringname) =>
		{
			m_Ring.ringName = ringname;
			ringNameHandler.GetComponentInChildren<Text>().text = ringname;
			m_InputWindow.FadeOut(0.1f);
		};
		// Deactivation waits for the fade-out to end. Focus then returns to the name field so
		// keyboard or pad navigation resumes there.
		m_InputWindow.onFadeOutEnd += () =>
		{
			m_InputWindow.SetActive(false);
			EventSystem.current.SetSelectedGameObject(ringNameHandler.gameObject);
		};
		//-------- リングネーム END --------


		//-------- 角マット -------- 
		string[] cornerMats = { Rng_TextResources.GetText(Rng_Text.TIT_CPr_Cylinder), Rng_TextResources.GetText(Rng_Text.TIT_CPr_Triangle1), Rng_TextResources.GetText(Rng_Text.TIT_CPr_Triangle2) };
		Rng_UIEventHandler cornerMatHandler = transform.Find("SettingPanel/CornerMat/Content").GetComponent<Rng_UIEventHandler>();
		cornerMatHandler.onPointerEnter += OnPointerEnter;
		cornerMatHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		var cornerMatDropdown = cornerMatHandler.GetComponent<Cos_Dropdown>();
		// The value listener is attached before the options are filled and the value is set to 0.
		cornerMatDropdown.onValueChanged.AddListener(CornerMat);
		cornerMatDropdown.ClearOptions();
		cornerMatDropdown.AddOptions(new List<string>(cornerMats));
		cornerMatDropdown.value = 0;
		cornerMatDropdown.onCreateDropdownList += () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); };
		cornerMatDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		cornerMatDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		cornerMatDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		cornerMatDropdown.onSelectCanceled.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL); } );
		//-------- 角マット END --------


		//-------- リングマット -------- 
		string[] ringMats = { Rng_TextResources.GetText(Rng_Text.TIT_CPr_A_Type), Rng_TextResources.GetText(Rng_Text.TIT_CPr_B_Type), Rng_TextResources.GetText(Rng_Text.TIT_CPr_C_Type) };
		Rng_UIEventHandler ringMatHandler = transform.Find("SettingPanel/RingMat/Content").GetComponent<Rng_UIEventHandler>();
		ringMatHandler.onPointerEnter += OnPointerEnter;
		ringMatHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		var ringMatDropdown = ringMatHandler.GetComponent<Cos_Dropdown>();
		ringMatDropdown.onValueChanged.AddListener(RingMat);
		ringMatDropdown.ClearOptions();
		ringMatDropdown.AddOptions(new List<string>(ringMats));
		ringMatDropdown.value = 0;
		ringMatDropdown.onCreateDropdownList += () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); };
		ringMatDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		ringMatDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMatDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMatDropdown.onSelectCanceled.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL); } );
		//-------- リングマット END --------


		//-------- 角マットの色 -------- 
		Rng_UIEventHandler cornerLeftHandler = transform.Find("SettingPanel/CornerColor/Content/Left").GetComponent<Rng_UIEventHandler>();
		// Each swatch passes its fixed Corner value into CornerColor, which filters out non-left
		// clicks and opens the color picker for that slot.
		cornerLeftHandler.onPointerClick += (PointerEventData eventData) => { CornerColor(eventData, Corner.Left); };
		cornerLeftHandler.onSubmit += (BaseEventData eventData) => { CornerColor(eventData, Corner.Left); };
		cornerLeftHandler.onPointerEnter += OnPointerEnter;
		cornerLeftHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var cornerTopHandler = transform.Find("SettingPanel/CornerColor/Content/Top").GetComponent<Rng_UIEventHandler>();
		cornerTopHandler.onPointerClick += (PointerEventData eventData) => { CornerColor(eventData, Corner.Top); };
		cornerTopHandler.onSubmit += (BaseEventData eventData) => { CornerColor(eventData, Corner.Top); };
		cornerTopHandler.onPointerEnter += OnPointerEnter;
		cornerTopHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var cornerBottomHandler = transform.Find("SettingPanel/CornerColor/Content/Bottom").GetComponent<Rng_UIEventHandler>();
		cornerBottomHandler.onPointerClick += (PointerEventData eventData) => { CornerColor(eventData, Corner.Bottom); };
		cornerBottomHandler.onSubmit += (BaseEventData eventData) => { CornerColor(eventData, Corner.Bottom); };
		cornerBottomHandler.onPointerEnter += OnPointerEnter;
		cornerBottomHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var cornerRightHandler = transform.Find("SettingPanel/CornerColor/Content/Right").GetComponent<Rng_UIEventHandler>();
		cornerRightHandler.onPointerClick += (PointerEventData eventData) => { CornerColor(eventData, Corner.Right); };
		cornerRightHandler.onSubmit += (BaseEventData eventData) => { CornerColor(eventData, Corner.Right); };
		cornerRightHandler.onPointerEnter += OnPointerEnter;
		cornerRightHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		//-------- 角マットの色 END --------


		//-------- ポールの色 -------- 
		Rng_UIEventHandler poleLeftHandler = transform.Find("SettingPanel/PoleColor/Content/Left").GetComponent<Rng_UIEventHandler>();
		// Same wiring as the corner swatches, but each Pole value selects a slot in the ring's
		// poleColor array.
		poleLeftHandler.onPointerClick += (PointerEventData eventData) => { PoleColor(eventData, Pole.Left); };
		poleLeftHandler.onSubmit += (BaseEventData eventData) => { PoleColor(eventData, Pole.Left); };
		poleLeftHandler.onPointerEnter += OnPointerEnter;
		poleLeftHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var poleTopHandler = transform.Find("SettingPanel/PoleColor/Content/Top").GetComponent<Rng_UIEventHandler>();
		poleTopHandler.onPointerClick += (PointerEventData eventData) => { PoleColor(eventData, Pole.Top); };
		poleTopHandler.onSubmit += (BaseEventData eventData) => { PoleColor(eventData, Pole.Top); };
		poleTopHandler.onPointerEnter += OnPointerEnter;
		poleTopHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var poleBottomHandler = transform.Find("SettingPanel/PoleColor/Content/Bottom").GetComponent<Rng_UIEventHandler>();
		poleBottomHandler.onPointerClick += (PointerEventData eventData) => { PoleColor(eventData, Pole.Bottom); };
		poleBottomHandler.onSubmit += (BaseEventData eventData) => { PoleColor(eventData, Pole.Bottom); };
		poleBottomHandler.onPointerEnter += OnPointerEnter;
		poleBottomHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var poleRightHandler = transform.Find("SettingPanel/PoleColor/Content/Right").GetComponent<Rng_UIEventHandler>();
		poleRightHandler.onPointerClick += (PointerEventData eventData) => { PoleColor(eventData, Pole.Right); };
		poleRightHandler.onSubmit += (BaseEventData eventData) => { PoleColor(eventData, Pole.Right); };
		poleRightHandler.onPointerEnter += OnPointerEnter;
		poleRightHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		//-------- ポールの色 END --------


		//-------- ロープの色 -------- 
		var ropeTopHandler = transform.Find("SettingPanel/RopeColor/Content/Top").GetComponent<Rng_UIEventHandler>();
		// There are three rope rows, matching Rope.Top, Second and Third and ropeColor[0..2].
		ropeTopHandler.onPointerClick += (PointerEventData eventData) => { RopeColor(eventData, Rope.Top); };
		ropeTopHandler.onSubmit += (BaseEventData eventData) => { RopeColor(eventData, Rope.Top); };
		ropeTopHandler.onPointerEnter += OnPointerEnter;
		ropeTopHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var ropeSecondHandler = transform.Find("SettingPanel/RopeColor/Content/Second").GetComponent<Rng_UIEventHandler>();
		ropeSecondHandler.onPointerClick += (PointerEventData eventData) => { RopeColor(eventData, Rope.Second); };
		ropeSecondHandler.onSubmit += (BaseEventData eventData) => { RopeColor(eventData, Rope.Second); };
		ropeSecondHandler.onPointerEnter += OnPointerEnter;
		ropeSecondHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var ropeThirdHandler = transform.Find("SettingPanel/RopeColor/Content/Third").GetComponent<Rng_UIEventHandler>();
		ropeThirdHandler.onPointerClick += (PointerEventData eventData) => { RopeColor(eventData, Rope.Third); };
		ropeThirdHandler.onSubmit += (BaseEventData eventData) => { RopeColor(eventData, Rope.Third); };
		ropeThirdHandler.onPointerEnter += OnPointerEnter;
		ropeThirdHandler.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		//-------- ロープの色 END --------


		//-------- リングマットの色 -------- 
		Rng_UIEventHandler matHandler0 = transform.Find("SettingPanel/MatColor/Content/Mat0").GetComponent<Rng_UIEventHandler>();
		// There are two mat swatches, mapped to matColor[0] and matColor[1] through the Mat enum.
		matHandler0.onPointerClick += (PointerEventData eventData) => { MatColor(eventData, Mat.Mat0); };
		matHandler0.onSubmit += (BaseEventData eventData) => { MatColor(eventData, Mat.Mat0); };
		matHandler0.onPointerEnter += OnPointerEnter;
		matHandler0.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var matHandler1 = transform.Find("SettingPanel/MatColor/Content/Mat1").GetComponent<Rng_UIEventHandler>();
		matHandler1.onPointerClick += (PointerEventData eventData) => { MatColor(eventData, Mat.Mat1); };
		matHandler1.onSubmit += (BaseEventData eventData) => { MatColor(eventData, Mat.Mat1); };
		matHandler1.onPointerEnter += OnPointerEnter;
		matHandler1.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		//-------- リングマットの色 END --------


		//-------- リングカーテン -------- 
		Rng_UIEventHandler curtainHandler0 = transform.Find("SettingPanel/CurtainColor/Content/Curtain0").GetComponent<Rng_UIEventHandler>();
		// There are two curtain swatches, mapped to curtainColor[0] and curtainColor[1] through
		// the Curtain enum.
		curtainHandler0.onPointerClick += (PointerEventData eventData) => { CurtainColor(eventData, Curtain.Curtain0); };
		curtainHandler0.onSubmit += (BaseEventData eventData) => { CurtainColor(eventData, Curtain.Curtain0); };
		curtainHandler0.onPointerEnter += OnPointerEnter;
		curtainHandler0.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		var curtainHandler1 = transform.Find("SettingPanel/CurtainColor/Content/Curtain1").GetComponent<Rng_UIEventHandler>();
		curtainHandler1.onPointerClick += (PointerEventData eventData) => { CurtainColor(eventData, Curtain.Curtain1); };
		curtainHandler1.onSubmit += (BaseEventData eventData) => { CurtainColor(eventData, Curtain.Curtain1); };
		curtainHandler1.onPointerEnter += OnPointerEnter;
		curtainHandler1.onMove += (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); };
		//-------- リングカーテン END --------

		// ----------　リングマットテクスチャ選択肢のリストの作成 -------------
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_MAT);
		// Sized from the list count, so an empty file list gives a dropdown with no options.
		string[] ringMat_TextureList = new string[MyRingTexture.FileList_Mat.Count];
		for(int i = 0; i < MyRingTexture.FileList_Mat.Count; i++)
		{
			// Option text is the file name passed through TrimFileName with the 18 limit; the
			// untrimmed name is looked up again from the list when an option is chosen.
			ringMat_TextureList[i] = Misc_String.TrimFileName(MyRingTexture.FileList_Mat[i].name, TRIM_FILENAME_NUM);
		}
    	// -------- リングマットテクスチャ ---------
		Rng_UIEventHandler ringMat_TextureHandler = transform.Find("SettingPanel/RingMat_Texture/Content").GetComponent<Rng_UIEventHandler>();
 		ringMat_TextureHandler.onPointerEnter += OnPointerEnter;
		ringMat_TextureHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		// Selecting the row itself hides the texture alert dialog. The dialog is only meant to
		// show while the option list is open.
		ringMat_TextureHandler.onSelect += (eventData) => { m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		// Submitting on the row resyncs the dropdown's value to whatever its label currently
		// shows. See DropdownTexIndexCheck for how the option is found.
		ringMat_TextureHandler.onSubmit += (_) => { DropdownTexIndexCheck(0);};
		var ringMat_TextureDropdown = ringMat_TextureHandler.GetComponent<Cos_Dropdown>();
		ringMat_TextureDropdown.onValueChanged.AddListener(TextureMat_Main_On);
		ringMat_TextureDropdown.ClearOptions();
		ringMat_TextureDropdown.AddOptions(new List<string>(ringMat_TextureList));
		ringMat_TextureDropdown.value = 0;
		// Opening the option list shows the alert dialog with the message for the mat texture
		// type. Choosing an option, cancelling the list, or reselecting the row hides it again.
		ringMat_TextureDropdown.onCreateDropdownList += () => { m_Obj_DecalTexture_AlertDialog.SetActive(true); m_Obj_DecalTexture_AlertDialog.GetComponent<Rng_AlertDialog>().SetMessage (DECAL_TYPE.TEX_MAT); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);};
		ringMat_TextureDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		ringMat_TextureDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		// Cancelling the open list hides the dialog and plays the cancel sound, instead of only
		// playing a sound like the shape dropdowns do.
		ringMat_TextureDropdown.onSelectCanceled.AddListener( () => { Cancel_HideDialog(); } );
		ringMat_TextureDropdown.RefreshShownValue();
		// Slot 0 must hold the mat dropdown, because the submit handler above passes 0 to
		// DropdownTexIndexCheck.
		m_dropdowns[0] = ringMat_TextureDropdown;

		// ----------　コーナーパッド（左）テクスチャ選択肢のリストの作成 -------------
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_APRON);
		string[] ringMat_Left_TextureList = new string[MyRingTexture.FileList_Apron.Count];
		for(int i = 0; i < MyRingTexture.FileList_Apron.Count; i++)
		{
			ringMat_Left_TextureList[i] = Misc_String.TrimFileName(MyRingTexture.FileList_Apron[i].name, TRIM_FILENAME_NUM);
		}
    	// -------- コーナーパッド（左）テクスチャ ---------
		Rng_UIEventHandler ringMat_Left_TextureHandler = transform.Find("SettingPanel/RingMat_Left_Texture/Content").GetComponent<Rng_UIEventHandler>();
 		ringMat_Left_TextureHandler.onPointerEnter += OnPointerEnter;
		ringMat_Left_TextureHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		ringMat_Left_TextureHandler.onSelect += (eventData) => { m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_Left_TextureHandler.onSubmit += (_) => { DropdownTexIndexCheck(1);};
		// The local variable is reused for each texture dropdown. Each one is stored into
		// m_dropdowns before the variable is reassigned, so the slot assignments must stay right
		// after their own block.
		ringMat_TextureDropdown = ringMat_Left_TextureHandler.GetComponent<Cos_Dropdown>();
		ringMat_TextureDropdown.onValueChanged.AddListener(TextureMat_ApronLeft_On);
		ringMat_TextureDropdown.ClearOptions();
		ringMat_TextureDropdown.AddOptions(new List<string>(ringMat_Left_TextureList));
		ringMat_TextureDropdown.value = 0;
		ringMat_TextureDropdown.onCreateDropdownList += () => { m_Obj_DecalTexture_AlertDialog.SetActive(true); m_Obj_DecalTexture_AlertDialog.GetComponent<Rng_AlertDialog>().SetMessage (DECAL_TYPE.TEX_APRON); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);};
		ringMat_TextureDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		ringMat_TextureDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onSelectCanceled.AddListener( () => { Cancel_HideDialog(); } );
		ringMat_TextureDropdown.RefreshShownValue();
		// Slot 1 matches DropdownTexIndexCheck(1) in this row's submit handler.
		m_dropdowns[1] = ringMat_TextureDropdown;

		// -------- コーナーパッド（右）---------
		Rng_UIEventHandler ringMat_Right_TextureHandler = transform.Find("SettingPanel/RingMat_Right_Texture/Content").GetComponent<Rng_UIEventHandler>();
 		ringMat_Right_TextureHandler.onPointerEnter += OnPointerEnter;
		ringMat_Right_TextureHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		ringMat_Right_TextureHandler.onSelect += (eventData) => { m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_Right_TextureHandler.onSubmit += (_) => { DropdownTexIndexCheck(2);};
 		ringMat_TextureDropdown = ringMat_Right_TextureHandler.GetComponent<Cos_Dropdown>();
		ringMat_TextureDropdown.onValueChanged.AddListener(TextureMat_ApronRight_On);
		ringMat_TextureDropdown.ClearOptions();
		// The right apron dropdown is filled with the option names built from FileList_Apron, the
		// same list that TextureMat_ApronRight_On indexes.
		ringMat_TextureDropdown.AddOptions(new List<string>(ringMat_Left_TextureList));
		ringMat_TextureDropdown.value = 0;
		ringMat_TextureDropdown.onCreateDropdownList += () => { m_Obj_DecalTexture_AlertDialog.SetActive(true); m_Obj_DecalTexture_AlertDialog.GetComponent<Rng_AlertDialog>().SetMessage (DECAL_TYPE.TEX_APRON); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);};
		ringMat_TextureDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		ringMat_TextureDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onSelectCanceled.AddListener( () => { Cancel_HideDialog(); } );
		ringMat_TextureDropdown.RefreshShownValue();
		// Slot 2 matches DropdownTexIndexCheck(2) in this row's submit handler.
		m_dropdowns[2] = ringMat_TextureDropdown;

		// ----------　コーナーマットテクスチャ選択肢のリストの作成 -------------
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_CORNER);
		string[] ringMat_Cornermat_TextureList = new string[MyRingTexture.FileList_Corner.Count];
		for(int i = 0; i < MyRingTexture.FileList_Corner.Count; i++)
		{
			ringMat_Cornermat_TextureList[i] = Misc_String.TrimFileName(MyRingTexture.FileList_Corner[i].name, TRIM_FILENAME_NUM);
		}

    	// -------- コーナーマットテクスチャ ---------
		Rng_UIEventHandler ringMat_Cornermat_TextureHandler = transform.Find("SettingPanel/RingMat_Cornermat_Texture/Content").GetComponent<Rng_UIEventHandler>();
 		ringMat_Cornermat_TextureHandler.onPointerEnter += OnPointerEnter;
		ringMat_Cornermat_TextureHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		ringMat_Cornermat_TextureHandler.onSelect += (eventData) => { m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_Cornermat_TextureHandler.onSubmit += (_) => { DropdownTexIndexCheck(3);};
		ringMat_TextureDropdown = ringMat_Cornermat_TextureHandler.GetComponent<Cos_Dropdown>();
		ringMat_TextureDropdown.onValueChanged.AddListener(TextureMat_Cornermat_On);
		ringMat_TextureDropdown.ClearOptions();
		ringMat_TextureDropdown.AddOptions(new List<string>(ringMat_Cornermat_TextureList));
		ringMat_TextureDropdown.value = 0;
		ringMat_TextureDropdown.onCreateDropdownList += () => { m_Obj_DecalTexture_AlertDialog.SetActive(true); m_Obj_DecalTexture_AlertDialog.GetComponent<Rng_AlertDialog>().SetMessage (DECAL_TYPE.TEX_CORNER); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);};
		ringMat_TextureDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		ringMat_TextureDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onSelectCanceled.AddListener( () => { Cancel_HideDialog(); } );
		ringMat_TextureDropdown.RefreshShownValue();
		// Slot 3 matches DropdownTexIndexCheck(3) in this row's submit handler.
		m_dropdowns[3] = ringMat_TextureDropdown;

		// ----------　ポールマットテクスチャ選択肢のリストの作成 -------------
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_POST);
		string[] ringMat_PostList = new string[MyRingTexture.FileList_Post.Count];
		for(int i = 0; i < MyRingTexture.FileList_Post.Count; i++)
		{
			ringMat_PostList[i] = Misc_String.TrimFileName(MyRingTexture.FileList_Post[i].name, TRIM_FILENAME_NUM);
		}

    	// -------- ポールマットテクスチャ ---------
		Rng_UIEventHandler ringMat_PostHandler = transform.Find("SettingPanel/RingMat_Post_Texture/Content").GetComponent<Rng_UIEventHandler>();
 		ringMat_PostHandler.onPointerEnter += OnPointerEnter;
		ringMat_PostHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };
		ringMat_PostHandler.onSelect += (eventData) => { m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_PostHandler.onSubmit += (_) => { DropdownTexIndexCheck(4);};
		ringMat_TextureDropdown = ringMat_PostHandler.GetComponent<Cos_Dropdown>();
		ringMat_TextureDropdown.onValueChanged.AddListener(TextureMat_Post_On);
		ringMat_TextureDropdown.ClearOptions();
		ringMat_TextureDropdown.AddOptions(new List<string>(ringMat_PostList));
		ringMat_TextureDropdown.value = 0;
		ringMat_TextureDropdown.onCreateDropdownList += () => { m_Obj_DecalTexture_AlertDialog.SetActive(true); m_Obj_DecalTexture_AlertDialog.GetComponent<Rng_AlertDialog>().SetMessage (DECAL_TYPE.TEX_POST); Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);};
		ringMat_TextureDropdown.onItemDecided.AddListener( _ => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT); } );
		ringMat_TextureDropdown.onPointerEnterItem.AddListener( () => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onMoveItem.AddListener( (_) => { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } );
		ringMat_TextureDropdown.onSelectCanceled.AddListener( () => { Cancel_HideDialog(); } );
		ringMat_TextureDropdown.RefreshShownValue();
		// Slot 4 matches DropdownTexIndexCheck(4) in this row's submit handler.
		m_dropdowns[4] = ringMat_TextureDropdown;

		//-------- 決定 -------- 
		Rng_UIEventHandler decideHandler = transform.Find("Decide").GetComponent<Rng_UIEventHandler>();
		// Decide filters out non-left pointer clicks itself, so the same handler serves both click
		// and submit.
		decideHandler.onPointerClick += Decide;
		decideHandler.onSubmit += Decide;
		decideHandler.onPointerEnter += OnPointerEnter;
		decideHandler.onMove += (eventData) => { if(eventData.moveDir == MoveDirection.Up || eventData.moveDir == MoveDirection.Down ) { Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR); } };

		decideHandler.GetComponentInChildren<Text>().text = Rng_TextResources.GetText(Rng_Text.TIT_OK);
		//-------- 決定 END --------


		//-------- キャンセル -------- 
		ringNameHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject; Cancel(decideHandler.gameObject); };
		cornerMatHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject; Cancel(decideHandler.gameObject); };
		ringMatHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject; Cancel(decideHandler.gameObject); };
		cornerLeftHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject; Cancel(decideHandler.gameObject); };
		cornerTopHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject; Cancel(decideHandler.gameObject); };
		cornerBottomHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		cornerRightHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		poleLeftHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		poleTopHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		poleBottomHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		poleRightHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		ropeTopHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		ropeSecondHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		ropeThirdHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		matHandler0.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		matHandler1.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		curtainHandler0.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		curtainHandler1.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); };
		// The texture rows also hide the alert dialog on cancel, since the dialog may have been
		// left open while the option list was open.
		ringMat_TextureHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_Left_TextureHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_Right_TextureHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_Cornermat_TextureHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		ringMat_PostHandler.onCancel += (BaseEventData _) => { ReturnObj = EventSystem.current.currentSelectedGameObject;Cancel(decideHandler.gameObject); m_Obj_DecalTexture_AlertDialog.SetActive(false);};
		// On the Decide button, cancel confirms through Decide whenever the selected object
		// differs from ReturnObj. This covers arriving there after cancelling from a setting, and
		// also ReturnObj still being null. Only when ReturnObj already equals the Decide button
		// does it reselect Decide and play the cancel sound.
		decideHandler.onCancel += (BaseEventData eventData) =>
		{
			var ReturnNow = EventSystem.current.currentSelectedGameObject;
												if(ReturnNow !=ReturnObj)
												{
													Decide(eventData);
												}
												else
												{
													ReturnObj = ReturnNow;
													Cancel(decideHandler.gameObject);
												}
												};
		//-------- キャンセル END --------
		
		// 日本語化
		string[] caption = 
		{
			Rng_TextResources.GetText(Rng_Text.Tit_RingName),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_Turnbuckle),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_RingMat),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_CornerColor),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_PostColor),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_RopeColor),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_MatColor),
			Rng_TextResources.GetText(Rng_Text.TIT_CPr_ApronColor),
			Rng_TextResources.GetText(Rng_Text.RingNameDesc),
			Rng_TextResources.GetText(Rng_Text.TIT_EdtTex_RingMat),
			Rng_TextResources.GetText(Rng_Text.TIT_EdtTex_ApronLeft),
			Rng_TextResources.GetText(Rng_Text.TIT_EdtTex_ApronRight),
			Rng_TextResources.GetText(Rng_Text.TIT_EdtTex_CornerMat),
			Rng_TextResources.GetText(Rng_Text.TIT_EdtTex_Post)
		};
		// CaptionName and caption are parallel arrays of 14 entries each, and caption[i] is
		// written to the Text found at CaptionName[i]. An entry added to one array must be added
		// at the same position in the other.
		for(var i = 0; i < CaptionName.Length; ++i)
		{
			// Entry 8 targets "InputRingNameWindow(Clone)", the name Instantiate gave the input
			// window earlier in Awake. This loop therefore has to run after that window is created
			// under this transform.
			transform.Find(CaptionName[i]).GetComponent<Text>().text = caption[i];
		}
	}

	/// <summary>
	/// リングマットテクスチャの更新(メイン)
	/// </summary>
	private void TextureMat_Main_On(int index)
	{
		// Re-fetches the list so the index is applied to the current file list. Option 0 clears
		// the mat decal by passing an empty name, and any other index sets the decal to that
		// file's untrimmed name.
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_MAT);
					if( index  == 0)
					{
						m_Ring.Set_DecalTexture(string.Empty, RingCustomTex.Mat);
					}
					else{
						m_Ring.Set_DecalTexture(MyRingTexture.FileList_Mat[index].name, RingCustomTex.Mat);
					}
						// Texture changes refresh with true, while shape and color changes
						// elsewhere in this panel pass false. The dialog is then hidden because
						// the option list has closed on the choice.
						m_Ring.Refresh(true);
						m_Obj_DecalTexture_AlertDialog.SetActive(false);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);						
	}

	/// <summary>
	/// リングマットテクスチャの更新(コーナーパッド左)
	/// </summary>
	private void TextureMat_ApronLeft_On(int index)
	{
		// Same flow as the main mat handler, but it reads FileList_Apron and targets the left
		// apron slot. Index 0 clears that slot.
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_APRON);
					if( index  == 0)
					{
						m_Ring.Set_DecalTexture(string.Empty, RingCustomTex.MatSide_L);
					}
					else{
						m_Ring.Set_DecalTexture(MyRingTexture.FileList_Apron[index].name, RingCustomTex.MatSide_L);
					}
						m_Ring.Refresh(true);
						m_Obj_DecalTexture_AlertDialog.SetActive(false);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// リングマットテクスチャの更新(コーナーパッド右)
	/// </summary>
	private void TextureMat_ApronRight_On(int index)
	{
		// Identical to the left apron handler except that it targets the right apron slot. Both
		// sides index the same apron list.
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_APRON);
					if( index  == 0)
					{
						m_Ring.Set_DecalTexture(string.Empty, RingCustomTex.MatSide_R);
					}
					else{
						m_Ring.Set_DecalTexture(MyRingTexture.FileList_Apron[index].name, RingCustomTex.MatSide_R);
					}
						m_Ring.Refresh(true);
						m_Obj_DecalTexture_AlertDialog.SetActive(false);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// リングマットテクスチャの更新(コーナーマット)
	/// </summary>
	private void TextureMat_Cornermat_On(int index)
	{
		// Uses the corner texture list. Index 0 clears the corner mat decal, and any other index
		// sets it to FileList_Corner[index].name.
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_CORNER);
					if( index  == 0)
					{
						m_Ring.Set_DecalTexture(string.Empty, RingCustomTex.CornerMat);
					}
					else{
						m_Ring.Set_DecalTexture(MyRingTexture.FileList_Corner[index].name, RingCustomTex.CornerMat);
					}
						m_Ring.Refresh(true);
						m_Obj_DecalTexture_AlertDialog.SetActive(false);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// リングマットテクスチャの更新(ポール)
	/// </summary>
	private void TextureMat_Post_On(int index)
	{
		// Uses the post texture list and writes to the Pillar slot. Index 0 clears it.
		MyRingTexture.Get_FileList(DECAL_TYPE.TEX_POST);
					if( index  == 0)
					{
						m_Ring.Set_DecalTexture(string.Empty, RingCustomTex.Pillar);
					}
					else{
						m_Ring.Set_DecalTexture(MyRingTexture.FileList_Post[index].name, RingCustomTex.Pillar);
					}
						m_Ring.Refresh(true);
						m_Obj_DecalTexture_AlertDialog.SetActive(false);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}
	
	/// <summary>
	/// 説明ダイアログ消す
	/// </summary>
	private void Cancel_HideDialog()
	{
		// Used as the onSelectCanceled listener for all five texture dropdowns. It closes the
		// explanation dialog that onCreateDropdownList opened.
		m_Obj_DecalTexture_AlertDialog.SetActive(false);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
	}
	/// <summary>
	/// 開始
	/// </summary>
	void Start () {
	}

	/// <summary>
	/// The last selected object passed to the guide. InfohUpadte compares against it so SetInfoh
	/// runs only when the selection changes, not every frame.
	/// </summary>
	GameObject m_PrevInfoh;
	///情報ウインドウ更新
	void InfohUpadte()
	{
		// Polled once per frame from Update. A null selection counts as a change too, so
		// deselecting everything is also passed to the guide.
		if(EventSystem.current.currentSelectedGameObject != m_PrevInfoh)
    	{
      m_PrevInfoh = EventSystem.current.currentSelectedGameObject;
      if(GuideScript != null)
        GuideScript.SetInfoh(m_PrevInfoh);
   	}
	}
	
	/// <summary>
	/// 更新
	/// </summary>
	void Update () {
	 InfohUpadte();
	}

	/// <summary>
	/// フォーカスする対象(リングデザイン)
	/// </summary>
	public GameObject GetFirstSelectedGameObject()
	{
		// Returns the ring name field as the first object to focus.
		return GetGameObject("SettingPanel/RingName/Content");
	}

	/// <summary>
	/// データを更新
	/// Runs while the window is hidden (New and Load), so the lookups include inactive children.
	/// </summary>
	public void RefreshPanel(Rng_Ring ring)
	{
		// The name is written both to the field label and to the input window's text, so both
		// start from the loaded ring's name.
		transform.Find("SettingPanel/RingName/Content").GetComponentInChildren<Text>(true).text = ring.ringName;
		m_InputWindow.text = ring.ringName;
		// Enum values are cast to int and used directly as dropdown indices, mirroring the casts
		// in CornerMat and RingMat.
		transform.Find("SettingPanel/CornerMat/Content").GetComponentInChildren<Cos_Dropdown>(true).value = (int)ring.cornerMat;
		transform.Find("SettingPanel/RingMat/Content").GetComponent<Cos_Dropdown>().value = (int)ring.ringMat;

		// Array slots 0..3 go to the Left, Top, Bottom, Right swatches in Corner enum order. The
		// same layout applies to poleColor below.
		transform.Find("SettingPanel/CornerColor/Content/Left/Image"   ).GetComponent<Image>().color = ring.cornerColor[0];
		transform.Find("SettingPanel/CornerColor/Content/Top/Image"     ).GetComponent<Image>().color = ring.cornerColor[1];
		transform.Find("SettingPanel/CornerColor/Content/Bottom/Image"  ).GetComponent<Image>().color = ring.cornerColor[2];
		transform.Find("SettingPanel/CornerColor/Content/Right/Image"   ).GetComponent<Image>().color = ring.cornerColor[3];

		transform.Find("SettingPanel/PoleColor/Content/Left/Image"      ).GetComponent<Image>().color = ring.poleColor[0];
		transform.Find("SettingPanel/PoleColor/Content/Top/Image"       ).GetComponent<Image>().color = ring.poleColor[1];
		transform.Find("SettingPanel/PoleColor/Content/Bottom/Image"    ).GetComponent<Image>().color = ring.poleColor[2];
		transform.Find("SettingPanel/PoleColor/Content/Right/Image"     ).GetComponent<Image>().color = ring.poleColor[3];

		// ropeColor uses slots 0..2, and matColor and curtainColor below use slots 0..1, matching
		// the Rope, Mat and Curtain enums.
		transform.Find("SettingPanel/RopeColor/Content/Top/Image"       ).GetComponent<Image>().color = ring.ropeColor[0];
		transform.Find("SettingPanel/RopeColor/Content/Second/Image"    ).GetComponent<Image>().color = ring.ropeColor[1];
		transform.Find("SettingPanel/RopeColor/Content/Third/Image"     ).GetComponent<Image>().color = ring.ropeColor[2];

		transform.Find("SettingPanel/MatColor/Content/Mat0/Image"       ).GetComponent<Image>().color = ring.matColor[0];
		transform.Find("SettingPanel/MatColor/Content/Mat1/Image"       ).GetComponent<Image>().color = ring.matColor[1];

		transform.Find("SettingPanel/CurtainColor/Content/Curtain0/Image").GetComponent<Image>().color = ring.curtainColor[0];
		transform.Find("SettingPanel/CurtainColor/Content/Curtain1/Image").GetComponent<Image>().color = ring.curtainColor[1];

		
		// リングマットテクスチャ名
		var t = ring.CustomTextureName(RingCustomTex.Mat);
		// An empty texture name shows "-" on the closed dropdown. Otherwise the name is trimmed
		// with 14 (18 - 4), a shorter limit than the 18 used for the option list.
		if(t == string.Empty)
		{
			t = "-";
		}
		else
		{
			// Only the Label text is changed here; the dropdown's value is left as it was.
			// DropdownTexIndexCheck later finds the option whose text matches this label.
			t = Misc_String.TrimFileName(t, TRIM_FILENAME_NUM - 4);
		}
		transform.Find("SettingPanel/RingMat_Texture/Content/Label").GetComponentInChildren<Text>(true).text = t;
		t = ring.CustomTextureName(RingCustomTex.MatSide_L);
		if(t == string.Empty)
		{
			t = "-";
		}
		else
		{
			t = Misc_String.TrimFileName(t, TRIM_FILENAME_NUM - 4);
		}
		transform.Find("SettingPanel/RingMat_Left_Texture/Content/Label").GetComponentInChildren<Text>(true).text = t;
		t = ring.CustomTextureName(RingCustomTex.MatSide_R);
		if(t == string.Empty)
		{
			t = "-";
		}
		else
		{
			t = Misc_String.TrimFileName(t, TRIM_FILENAME_NUM - 4);
		}
		transform.Find("SettingPanel/RingMat_Right_Texture/Content/Label").GetComponentInChildren<Text>(true).text = t;
		t = ring.CustomTextureName(RingCustomTex.CornerMat);
		if(t == string.Empty)
		{
			t = "-";
		}
		else
		{
			t = Misc_String.TrimFileName(t, TRIM_FILENAME_NUM - 4);
		}
		transform.Find("SettingPanel/RingMat_Cornermat_Texture/Content/Label").GetComponentInChildren<Text>(true).text = t;
		t = ring.CustomTextureName(RingCustomTex.Pillar);
		if(t == string.Empty)
		{
			t = "-";
		}
		else
		{
			t = Misc_String.TrimFileName(t, TRIM_FILENAME_NUM - 4);
		}
		transform.Find("SettingPanel/RingMat_Post_Texture/Content/Label").GetComponentInChildren<Text>(true).text = t;

		//AlertDialog
		m_Obj_DecalTexture_AlertDialog.SetActive(false);
	}

	/// <summary>
	/// リングネーム変更
	/// </summary>
	private void RingName()
	{
		// The window text is set before textBeforeEdit, so textBeforeEdit captures the ring's
		// current name when editing starts.
		m_InputWindow.text = m_Ring.ringName;
		m_InputWindow.SetActive (true);
		// Fades in over 0.1 seconds, the same duration used for the fade-out in the onDecide
		// handler wired in Awake.
		m_InputWindow.FadeIn(0.1f);
		m_InputWindow.textBeforeEdit = m_InputWindow.text;
		m_InputWindow.Focus();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// 角マットの形状変更
	/// </summary>
	private void CornerMat(int index)
	{

		// The dropdown index is cast straight to CornerMatType. Option 0, 1, 2 becomes enum value
		// 0, 1, 2, so the option order and the enum order must agree.
		m_Ring.cornerMat = (CornerMatType)index;
		m_Ring.Refresh(false);

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// リングマットの色を変更
	/// </summary>
	private void RingMat(int index)
	{

		// The dropdown index is cast to MatColorPattern, so the A/B/C option order must follow
		// that enum.
		m_Ring.ringMat = (MatColorPattern)index;
		m_Ring.Refresh(false);

		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// 角マットの色を変更
	/// </summary>
	/// <param name="corner">変更する角マットのインデックス</param>
	private void CornerColor(BaseEventData eventData, Corner corner)
	{
		// 左クリック以外のイベントを無視
		if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			// Keyboard and pad submit events arrive as plain BaseEventData and pass this check.
			// Only right or middle mouse clicks are dropped.
			return;
		}

		// まずは表示
		var parent = GetGameObject("SettingPanel/CornerColor/Content/" + CornerName[(int)corner]);
  		// Clears any callback left from a previous swatch and loads the picker with this slot's
  		// current color in HSV.
  		Init_ColorPicker(parent, m_Ring.cornerColor, (int)corner);

		// 決定
		m_ColorPicker.on0Canceled = (Color col) =>
		{
			// The array is read, changed at one slot, and assigned back through the property, so
			// the ring's setter receives the updated array before Refresh.
			var t = m_Ring.cornerColor;
			t[(int)corner] = col;
			m_Ring.cornerColor = t;
			m_Ring.Refresh(false);
			// Updates the swatch preview to the new color and returns selection to the swatch
			// after the picker closes.
			parent.transform.Find("Image").GetComponentInChildren<Image>().color = col;

			if(GuideScript != null)
			{
				// The corner handler switches the guide ID before closing the picker; the other
				// color handlers do it after.
				GuideScript.ChangeID(74);
			}

			// 閉じる
			m_ColorPicker.flg_closeColorPicker = true;
			m_ColorPicker.SetActive(false);
			EventSystem.current.SetSelectedGameObject(parent);
		};

		// カラーピッカーを表示
		m_ColorPicker.SetActive(true);
		m_ColorPicker.Get_PanelObj(parent);
		m_ColorPicker.Get_RingColor(m_Ring, Ring_type.Corner, (int)corner);
		// Moves focus to the color panel entry returned for the slot's current color, so
		// navigation starts on that entry.
		EventSystem.current.SetSelectedGameObject(m_ColorPanel.GetGameObject(m_Ring.cornerColor[(int)corner]));

		if(GuideScript != null)
		{
			GuideScript.ChangeID(75);
		}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// ポールの色を変更
	/// </summary>
	/// <param name="pole">変更するポールの番号</param>
	private void PoleColor(BaseEventData eventData, Pole pole)
	{
		// 左クリック以外のイベントを無視
		if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			return;
		}

		// まずは表示
		var parent = GetGameObject("SettingPanel/PoleColor/Content/" + PoleName[(int)pole]);
  		Init_ColorPicker(parent, m_Ring.poleColor, (int)pole);

		// 決定
		m_ColorPicker.on0Canceled = (Color col) =>
		{
			// The poleColor array is read, changed at one slot and assigned back before the ring
			// is refreshed.
			var t = m_Ring.poleColor;
			t[(int)pole] = col;
			m_Ring.poleColor = t;
			m_Ring.Refresh(false);
			parent.transform.Find("Image").GetComponentInChildren<Image>().color = col;

			// 閉じる
			m_ColorPicker.flg_closeColorPicker = true;
			m_ColorPicker.SetActive(false);
			EventSystem.current.SetSelectedGameObject(parent);
			
			if(GuideScript != null)
			{
				GuideScript.ChangeID(74);
			}
		};

		// カラーピッカーを表示
		m_ColorPicker.SetActive(true);
		m_ColorPicker.Get_PanelObj(parent);
		m_ColorPicker.Get_RingColor(m_Ring, Ring_type.Pole, (int)pole);
		EventSystem.current.SetSelectedGameObject(m_ColorPanel.GetGameObject(m_Ring.poleColor[(int)pole]));

		if(GuideScript != null){
			GuideScript.ChangeID(75);
		}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

	}

	/// <summary>
	/// ロープの色を変更
	/// </summary>
	/// <param name="rope">変更するロープの番号</param>
	private void RopeColor(BaseEventData eventData, Rope rope)
	{
		// 左クリック以外のイベントを無視
		if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			return;
		}

		// まずは表示
		var parent = GetGameObject("SettingPanel/RopeColor/Content/" + RopeName[(int)rope]);
  		Init_ColorPicker(parent, m_Ring.ropeColor, (int)rope);

		// 決定
		m_ColorPicker.on0Canceled = (Color col) =>
		{
			// The ropeColor array is read, changed at one slot and assigned back through the
			// property.
			var t = m_Ring.ropeColor;
			t[(int)rope] = col;
			m_Ring.ropeColor = t;
			m_Ring.Refresh(false);
			parent.transform.Find("Image").GetComponentInChildren<Image>().color = col;

			// 閉じる
			m_ColorPicker.flg_closeColorPicker = true;
			m_ColorPicker.SetActive(false);
			EventSystem.current.SetSelectedGameObject(parent);

			if(GuideScript != null)
			{
				GuideScript.ChangeID(74);
			}
		};

		// カラーピッカーを表示
		m_ColorPicker.SetActive(true);
		m_ColorPicker.Get_PanelObj(parent);
		m_ColorPicker.Get_RingColor(m_Ring, Ring_type.Rope, (int)rope);
		EventSystem.current.SetSelectedGameObject(m_ColorPanel.GetGameObject(m_Ring.ropeColor[(int)rope]));
		if(GuideScript != null)
		{
			GuideScript.ChangeID(75);
		}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

	}

	/// <summary>
	/// マットの色を変更
	/// </summary>
	/// <param name="mat">変更するリングマットの番号</param>
	private void MatColor(BaseEventData eventData, Mat mat)
	{
		// 左クリック以外のイベントを無視
		if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			return;
		}

		// まずは表示
		var parent = GetGameObject("SettingPanel/MatColor/Content/" + MatName[(int)mat]);
  		Init_ColorPicker(parent, m_Ring.matColor, (int)mat);

		// 決定
		m_ColorPicker.on0Canceled = (Color col) =>
		{
			// The matColor array is read, changed at one slot and assigned back through the
			// property.
			var t = m_Ring.matColor;
			t[(int)mat] = col;
			m_Ring.matColor = t;
			m_Ring.Refresh(false);
			parent.transform.Find("Image").GetComponentInChildren<Image>().color = col;

			// 閉じる
			m_ColorPicker.flg_closeColorPicker = true;
			m_ColorPicker.SetActive(false);
			EventSystem.current.SetSelectedGameObject(parent);
			if(GuideScript != null)
			{
				GuideScript.ChangeID(74);
			}
		};

		// カラーピッカーを表示
		m_ColorPicker.SetActive(true);
		m_ColorPicker.Get_PanelObj(parent);
		m_ColorPicker.Get_RingColor(m_Ring, Ring_type.Mat, (int)mat);
		EventSystem.current.SetSelectedGameObject(m_ColorPanel.GetGameObject(m_Ring.matColor[(int)mat]));
		if(GuideScript != null)
		{
			GuideScript.ChangeID(75);
		}
				Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);

	}

	/// <summary>
	/// カーテンの色を変更
	/// </summary>
	/// <param name="curtain">変更するリングカーテンの番号</param>
	private void CurtainColor(BaseEventData eventData, Curtain curtain)
	{
		// 左クリック以外のイベントを無視
		if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			return;
		}

		// まずは表示
		var parent = GetGameObject("SettingPanel/CurtainColor/Content/" + CurtainName[(int)curtain]);
  		Init_ColorPicker(parent, m_Ring.curtainColor, (int)curtain);

		// 決定
		m_ColorPicker.on0Canceled = (Color col) =>
		{
			// The curtainColor array is read, changed at one slot and assigned back through the
			// property.
			var t = m_Ring.curtainColor;
			t[(int)curtain] = col;
			m_Ring.curtainColor = t;
			m_Ring.Refresh(false);
			parent.transform.Find("Image").GetComponentInChildren<Image>().color = col;

			// 閉じる
			m_ColorPicker.flg_closeColorPicker = true;
			m_ColorPicker.SetActive(false);
			EventSystem.current.SetSelectedGameObject(parent);

			if(GuideScript != null)
			{
				GuideScript.ChangeID(74);
			}
		};

		// カラーピッカーを表示
		m_ColorPicker.SetActive(true);
		m_ColorPicker.Get_PanelObj(parent);
		m_ColorPicker.Get_RingColor(m_Ring, Ring_type.Curtain, (int)curtain);
		EventSystem.current.SetSelectedGameObject(m_ColorPanel.GetGameObject(m_Ring.curtainColor[(int)curtain]));

		if(GuideScript != null)
		{
			GuideScript.ChangeID(75);
		}
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// 決定
	/// </summary>
	private void Decide(BaseEventData eventData)
	{
		// 左クリック以外のイベントを無視
		if(eventData is PointerEventData && (eventData as PointerEventData).button != PointerEventData.InputButton.Left)
		{
			// Right and middle mouse clicks do nothing. Submit events and left clicks go on to
			// confirm.
			return;
		}
		m_Obj_DecalTexture_AlertDialog.SetActive(false);//Decide被らないように。
		// Raises the event directly. The owner subscribes to onDecide to close or save the panel.
		onDecide();
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT);
	}

	/// <summary>
	/// キャンセル
	/// </summary>
	private void Cancel(GameObject decide)
	{
		// Cancel does not leave the panel. It moves selection to the Decide button passed in by
		// the Awake handlers and plays the cancel sound.
		SetGameObjectSelected(decide);
		Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL);
	}

	/// <summary>
	/// ポインターが重なった
	/// </summary>
	private void OnPointerEnter(PointerEventData eventData)
	{
		// Plays the cursor sound only when the hovered object is not already the selected one, so
		// pointing at the focused control stays silent.
		if(eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject)
		{
			Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR);
		}
	}

	/// <summary>
	/// オブジェクトに含まれる色をカラーピッカーの色にセットする
	/// </summary>
	/// <param name="color">セットしたい色</param>
	private void Init_ColorPicker(GameObject obj, Color[] color, int obj_id)
	{
		// Clears the previous on0Canceled before each open. The caller then assigns a fresh
		// callback, so a confirm never writes into the slot of a swatch opened earlier.
		m_ColorPicker.on0Canceled = null;

		float h, s, v;
		// Color.RGBToHSV gives h, s and v in the 0..1 range. For example, pure red (1, 0, 0) gives
		// h = 0, s = 1, v = 1, and those three values go to the picker.
		Color.RGBToHSV(color[obj_id], out h, out s, out v);
		m_ColorPicker.SetHSV(h, s, v);
	}

	/// <summary>
	/// カラーピッカーがアクティブか
	/// </summary>
	/// <returns></returns>
	public bool IsColorPicker()
	{
		// Reads activeSelf, the picker's own active flag, which the color handlers set to true on
		// open and false on confirm.
		return m_ColorPicker.gameObject.activeSelf;
	}

	/// <summary>
	/// ドロップ一覧を開いたら選択位置を元の位置に戻す
	/// </summary>
	/// <param name="ringCustumTex">リングテクスチャの種類</param>
	private void DropdownTexIndexCheck(int ringCustumTex)
	{
		// Looks at the open option list under the dropdown. The index must be 0..4 as stored in
		// m_dropdowns.
		var item = m_dropdowns[ringCustumTex].transform.Find("Dropdown List/Viewport/Content").transform;
		
		// Children are scanned from child index 2, and a match at child i sets value to i - 1. For
		// example, a label found at child 3 selects option 2. If no item text equals the Label
		// text, the value is left unchanged.
		for(int i = 2; i < item.childCount; i++)
		{
			var str = item.GetChild(i).Find("Item Label").GetComponent<Text>().text;
			var label = m_dropdowns[ringCustumTex].transform.Find("Label").GetComponent<Text>().text;
			if(str == label)
			{
				m_dropdowns[ringCustumTex].value = i - 1;
				return;
			}
		}
	}
	
	/// <summary>
	/// ドロップダウンの値をデフォルトに戻す
	/// </summary>
	public void ValueReset()
	{
		foreach(var dropdown in m_dropdowns)
		{
			// Sets all five texture dropdowns back to option 0. Option 0 is the one the texture
			// handlers treat as clearing the decal.
			dropdown.value = 0;
		}
	}
}
