/*
 * Wraps common NGUI operations for a scene. init loads an atlas prefab from Resources,
 * instantiates it, and caches the transforms of the objects named UI_Camera, Panel_BG and
 * PanelDialog, which then act as the three parents chosen by the POS enum. Creation helpers add
 * UISprite, UITexture or UILabel components to GameObjects the caller supplies, then parent them
 * by POS and set name, layer, depth and scale. Hit tests convert screen or touch positions to
 * world points through a named camera and collect collider names with small OverlapSphere checks,
 * and most of them leave a name in a shared static string. A panel fade runs through
 * Set_PanelAlpha followed by repeated Update_PanelAlpha calls, and init_uifont loads a shared
 * bitmap font once for later label creation.
 */
using UnityEngine;

public class Ngui_Lib : MonoBehaviour {

	#region UI座標

	//左上ボタン
	public const float BUTTON_PARTS_LEFTUPPER_X = -400f;
	public const float BUTTON_PARTS_LEFTUPPER_Y = 348f;

	//右上ボタン
	public const float BUTTON_PARTS_RIGHTUPPER_X = 400f;
	public const float BUTTON_PARTS_RIGHTUPPER_Y = 348f;

	//閉じる
	public const float BUTTON_PARTS_CANCEL_X = -250;
	public const float BUTTON_PARTS_CANCEL_Y = -250f;

	//決定
	public const float BUTTON_PARTS_DECIDION_X = 250f;
	public const float BUTTON_PARTS_DECIDION_Y = -250f;


	#endregion

	#region UI const

	//ダイアログ
	public const float DIALOG_DEFAULT_Z = -10f;					//レイヤーに配置する場合のダイアログデフォルトZ

	public const float DIALOG_CLOSE_DELAY_TIME = 0.3f;			//ダイアログクローズ時の内部対応してからクローズまでの時間

	public const float BG_BLACK_ALPHA_RATIO = 0.65f;		//背景ブラックに対する透過率

	#endregion



	//panel alpha
	public const bool FLG_PLANE_FADEIN = true;
	public const bool FLG_PLANE_FADEOUT = false;

	//タッチ複数対応
	public static string[] m_touch_objname_list = new string[5];

	//ATLAS
	private UIAtlas m_atlas;

	//お試し
	private static string m_result_string;
	/// <summary>
	/// init allocates this with two slots, so the two multi-touch tests need init to have run on
	/// some instance before they are called.
	/// </summary>
	private static Vector3[] m_mouse_pos;
	/// <summary>
	/// This is the number of valid leading slots in m_mouse_pos, either 1 or 2.
	/// </summary>
	private static int m_mouse_touch_cnt;

	//強制削除用
	private static GameObject m_atlas_obj;

	//layerCC用
	private Camera gui_cam;
	/// <summary>
	/// init sets this from the object named UI_Camera and leaves it null if that object is missing;
	/// assigning a null parent moves a child to the scene root.
	/// </summary>
	private Transform ParentTransform_CC;

	//OnTop用
	private Transform ParentTransform_BackGround;
	private Transform ParentTransform_Dialog;

	/// <summary>
	/// These three fields are the press state that HitRayAndObject_LightUp keeps between frames.
	/// </summary>
	private string m_obj_name_fast_press = string.Empty;				//押した瞬間
	private string m_obj_name = string.Empty;							//現在押してるとこ
	private bool m_flg_press;											//TRUE－押してる最中
	/// <summary>
	/// This is the screen position of the touch that gave the last hit in
	/// HitRayAndObject_MultiTouch_Down, and HitRayAndObject_getPos reads it back.
	/// </summary>
	public static Vector3 m_touch_pos;									//押した位置

	//文字用fontの強制削除管理
	private static GameObject font_obj = null;
	private static UIFont font_script;

	private void Start ()
	{

	}

	// Update is called once per frame
	private void Update ()
	{

	}

	/// <summary>
	/// Maps a POS value to one of the three parents cached by init; values outside the enum take
	/// the default branch and give the CC parent.
	/// </summary>
	public Transform GetTransform(Ngui_Lib.POS type)
	{
		Transform ret = ParentTransform_CC;
		switch (type) {
		case Ngui_Lib.POS.CC:
		default:
			ret = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			ret = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			ret = ParentTransform_Dialog;
			break;

		}
		return ret;

	}
	public Transform GetTransform_CC()
	{
		return(ParentTransform_CC);
	}

	public Transform GetTransform_Dialog()
	{
		return(ParentTransform_Dialog);
	}

	public Camera getGuiCamera()
	{
		return(gui_cam);
	}

	public void setGuiCamera(Camera cam)
	{
		gui_cam = cam;
	}
	/// <summary>
	/// GameObject.Find returns null when no active object has this name, and the GetComponent call
	/// then throws.
	/// </summary>
	public void setGuiCamera(string cam_name)
	{
		GameObject obj = GameObject.Find (cam_name);
		gui_cam = obj.GetComponent<Camera> ();
	}

	//今のアトラス強制削除
	public void delete_AtlasObj()
	{
		Destroy (m_atlas_obj);
	}

	public UIAtlas get_Atlas()
	{
		return m_atlas;
	}

	public void init(string atlas_name)
	{
		//ATLAS
		m_atlas_obj = (GameObject)Instantiate(Resources.Load(atlas_name, typeof(GameObject)));
		m_atlas = (UIAtlas)m_atlas_obj.GetComponent("UIAtlas");

		m_mouse_pos = new Vector3[2];

		//layerCC
		GameObject obj_CC = GameObject.Find ("UI_Camera");
		// A missing Unity object converts to false, so a scene without UI_Camera leaves
		// ParentTransform_CC null.
		if(obj_CC)
		{
			//ゲージ管理に渡す親をセット
			ParentTransform_CC = obj_CC.transform;
		}

		//Panel
		GameObject obj = null;
		obj = GameObject.Find ("Panel_BG");
		if (obj != null) {
			ParentTransform_BackGround = obj.transform;
		}

		obj = GameObject.Find ("PanelDialog");
		if (obj != null) {
			ParentTransform_Dialog = obj.transform;
		}

	}

	/// <summary>
	/// Assigning transform.parent keeps the world position, so the object's local position changes
	/// to fit the new parent.
	/// </summary>
	public void Set_Parent(GameObject obj, POS type)
	{
		switch (type) {
		case Ngui_Lib.POS.CC:
		default:
			obj.transform.parent = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj.transform.parent = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj.transform.parent = ParentTransform_Dialog;
			break;

		}
	}

	//テクスチャ変更
	public static void change_texture(UIAtlas atlas, Texture tex)
	{
		// Each call builds a new material with the given texture and installs it as the atlas
		// sprite material, so every sprite drawn from that atlas switches texture together.
		Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
		material.SetTexture("_MainTex", tex);
		atlas.spriteMaterial = material;
	}

	//テクスチャ変更
	public static void change_texture(UIAtlas atlas, string fname)
	{
		// Works like the Texture overload after loading the texture from Resources by path; a
		// missing path puts a null texture into the material.
		Texture tex = (Texture)Resources.Load(fname);
		Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
		material.SetTexture("_MainTex", tex);
		atlas.spriteMaterial = material;
	}

	//サイズを初期サイズにリフレッシュ
	public static void Sprite_Refresh(GameObject obj)
	{
		// MakePixelPerfect resizes the sprite to its pixel size in the atlas; the object must
		// carry a UISprite.
		UISprite uisprite = (UISprite)obj.GetComponent ("UISprite");
		uisprite.MakePixelPerfect ();
	}


	//depth変更
	public void Change_Depth(GameObject obj, int depth)
	{
		// Change_Depth needs a UISprite; Change_WidgetDepth below works for any UIWidget, such as
		// a label or a texture.
		UISprite uisprite = (UISprite)obj.GetComponent ("UISprite");
		uisprite.depth = depth;
	}
	public void Change_WidgetDepth(GameObject obj, int depth)
	{
		UIWidget widget = obj.GetComponent<UIWidget> ();
		widget.depth = depth;
	}

	//Layer変更
	public void Change_Layer(GameObject obj, string layer_name)
	{
		// NameToLayer gives -1 for a name that is not defined among the project's layers.
		obj.layer = LayerMask.NameToLayer(layer_name);
	}

	//Parent変更
	public void Change_Parent(GameObject obj, Ngui_Lib.POS type)
	{
		switch (type) {
		case Ngui_Lib.POS.CC:
		default:
			obj.transform.parent = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj.transform.parent = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj.transform.parent = ParentTransform_Dialog;
			break;

		}
	}


	public void create_sprite(GameObject obj, string name, string spr_name, Vector3 vec, int depth, Ngui_Lib.POS type)
	{
		// Turns the supplied GameObject into an atlas sprite: it names it, puts it on the UI
		// layer, adds a UISprite from m_atlas, parents it by POS, sizes it to pixel size, and
		// places it at vec in the parent's local space with z forced to 0.
		obj.name = name;
		obj.layer = LayerMask.NameToLayer("UI");

		UISprite sprite = obj.AddComponent<UISprite>();
		sprite.atlas = m_atlas;
		sprite.spriteName = spr_name;
		sprite.depth = depth;

		//add時スケールが来るので位置に修正
		Vector3 pos,offset_vec = new Vector3(0,0,0);

		switch (type) {
		case Ngui_Lib.POS.CC:
		default:
			obj.transform.parent = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj.transform.parent = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj.transform.parent = ParentTransform_Dialog;
			break;

		}
		// Parenting keeps the world transform, so the parent's scale may have changed localScale;
		// it is reset to one before MakePixelPerfect sizes the sprite.
		obj.transform.position = Vector3.zero;
		obj.transform.localScale = Vector3.one;

		//*** pixｄサイズに合わせる
		sprite.MakePixelPerfect();

		pos = new Vector3(vec.x + offset_vec.x, vec.y + offset_vec.y, 0);
		obj.transform.localPosition = pos;
	}

	public void create_sprite_screen_ajust(GameObject obj, string name, string spr_name, Vector3 vec, int depth, Ngui_Lib.AJUST type)
	{

		Vector3 pos;
		float t_z = 0;


		// Works like create_sprite, but uses the GUI layer, parents under the object named Panel
		// (Panel_TOP for TOP_WIDTH), and stretches the sprite by writing localScale from the atlas
		// size and the screen size.
		obj.name = name;
		obj.layer = LayerMask.NameToLayer("GUI");

		UISprite sprite = obj.AddComponent<UISprite>();
		sprite.atlas = m_atlas;
		sprite.spriteName = spr_name;
		sprite.depth = depth;

		//指定のスプライトサイズ
		float sprite_height = m_atlas.GetSprite(spr_name).height;
		float sprite_width = m_atlas.GetSprite(spr_name).width;

		//add時スケールが来るので位置に修正
		//front
		Vector3 offset_vec = new Vector3(0,0,0);

		obj.transform.position = new Vector3(0,0,0);
		obj.transform.parent = GameObject.Find ("Panel").transform;

		switch (type) {
		// FULL and any unlisted value use the whole screen, so a 1280x720 screen gives localScale
		// (1280, 720, 0).
		case Ngui_Lib.AJUST.FULL:
		default:
			//***画面サイズに合わせる
			sprite_width=Screen.width;
			sprite_height=Screen.height;
			break;
		case Ngui_Lib.AJUST.WIDTH:
			//***画面の幅に合わせる
			sprite_width=Screen.width;
			break;
		case Ngui_Lib.AJUST.HEIGHT:
			//***画面の高さに合わせる
			sprite_height=Screen.height;
			break;
		// TOP_WIDTH uses twice the screen width and makes the sprite 5% taller than its atlas
		// height, then moves it under Panel_TOP with z 1; a 40 pixel tall sprite on a 1024 wide
		// screen gets scale (2048, 42, 0).
		case Ngui_Lib.AJUST.TOP_WIDTH:
			//***画面の幅に合わせる
			sprite_height*=1.05f;
			sprite_width=Screen.width*2.0f;
			obj.transform.parent = GameObject.Find ("Panel_TOP").transform;
			t_z = 1.0f;
			break;
		}
		obj.transform.localScale = new Vector3(sprite_width, sprite_height, 0);

		pos = new Vector3(vec.x, vec.y, t_z);
		obj.transform.localPosition = pos;
	}

	/// <summary>
	/// サイズ分BoxColliderを配置
	/// </summary>
	public static BoxCollider AddBoxCollider (GameObject obj, float z = 0)
	{
		//受け取ったオブジェクトがNULLならリターン
		if (obj == null) {
			return null;
		}

		// A collider that is not a box is removed before a BoxCollider is added; play mode uses
		// Destroy, and the editor uses DestroyImmediate because deferred destruction does not run
		// there.
		Collider col = obj.GetComponent<Collider>();
		BoxCollider box = col as BoxCollider;

		if (box == null)
		{
			if (col != null)
			{
				if (Application.isPlaying) Destroy(col);
				else DestroyImmediate(col);
			}
			box = obj.AddComponent<BoxCollider>();
		}

		// The size comes from the UIWidget, so a 120x40 widget gets a 120x40x1 trigger box
		// centered at (0, 0, z); the object must carry a UIWidget.
		UIWidget widget = obj.GetComponent<UIWidget>();
		box.center = new Vector3(0f, 0f, z);
		box.size = new Vector3((float)widget.width, (float)widget.height, 1f);
		box.isTrigger = true;
		return box;
	}

	/// <summary>
	/// 指定のBoxColliderのサイズを変更
	/// </summary>
	public static void ChangeWidgetColliderSize(GameObject obj, Vector3 scale)
	{
		//受け取ったオブジェクトがNULLならリターン
		if (obj == null) {
			return;
		}

		// The object must already carry a BoxCollider, for example from AddBoxCollider; the size
		// is in the collider's local units.
		Collider col = obj.GetComponent<Collider>();
		BoxCollider box = col as BoxCollider;
		box.size = new Vector3(scale.x, scale.y, scale.z);
		box.isTrigger = true;
	}


	public static void ChangeWidgetColliderPosition(GameObject obj, Vector3 pos)
	{
		//受け取ったオブジェクトがNULLならリターン
		if (obj == null) {
			return;
		}

		// Moves the box center in local units, and like the size setter it expects a BoxCollider
		// to be present.
		Collider col = obj.GetComponent<Collider>();
		BoxCollider box = col as BoxCollider;

		box.center = new Vector3(pos.x, pos.y, pos.z);
		box.isTrigger = true;
	}

	//Active変更
	public static void ChangeWidgetCollider(GameObject obj, bool flg)
	{
		//受け取ったオブジェクトがNULLならリターン
		if (obj == null) {
			return;
		}
		// Enables or disables the object's first collider, treated as a BoxCollider; an object
		// without a collider is left as it is.
		Collider col = obj.GetComponent<Collider>();

		if (col == null) {
			return;
		}

		BoxCollider box = col as BoxCollider;
		box.enabled = flg;
	}

	//Active確認
	public static bool Is_WidgetCollider(GameObject obj)
	{
		//受け取ったオブジェクトがNULLならリターン
		if (obj == null) {
			return false;
		}
		// Returns false for a null object or one without a collider, and otherwise returns that
		// collider's enabled flag.
		Collider col = obj.GetComponent<Collider>();

		if (col == null) {
			return false;
		}

		BoxCollider box = col as BoxCollider;
		return box.enabled;
	}

	//強制削除
	public static void Delete_WidgetCollider(GameObject obj)
	{
		//受け取ったオブジェクトがNULLならリターン
		if (obj == null) {
			return;
		}
		Collider col = obj.GetComponent<Collider>();

		if (col == null) {
			return;
		}

		// Destroy waits until the end of the frame, so a collider lookup later in the same frame
		// still finds the collider.
		Destroy (obj.GetComponent<Collider> ());
	}

	//layerに所属するオブジェクトに対して一括処理
	public void ChangeWidgetCollider_LayerCC(bool flg)
	{
		// Walks only the direct children of the CC parent; grandchildren keep the state of their
		// colliders.
		foreach ( Transform t in ParentTransform_CC)
		{
			ChangeWidgetCollider(t.gameObject, flg);
		}
	}

	//layerに所属するオブジェクトに対して一括処理　指定－戻り
	public void ChangeWidgetCollider_Layer(POS type, bool flg)
	{

		// Walks the direct children of the parent chosen by POS, in the same way as
		// ChangeWidgetCollider_LayerCC.
		Transform ParentTransform = ParentTransform_CC;
		switch (type) {
		case Ngui_Lib.POS.CC:
		default:
			ParentTransform = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			ParentTransform = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			ParentTransform = ParentTransform_Dialog;
			break;

		}


		foreach ( Transform t in ParentTransform)
		{
			ChangeWidgetCollider(t.gameObject, flg);
		}
	} 

	public void Change_ObjectScale(GameObject obj, float v_scale)
	{
		// All three components are multiplied, so 0.5 halves the current scale and repeated calls
		// compound.
		Vector3 scale = obj.transform.localScale;
		scale *= v_scale;
		obj.transform.localScale = scale;
	}

	public void draw_num(int score, int digit, GameObject[] game_obj) {
		UISprite sprite;
		int i, dcnt;
		int temp_score = score;
		int sdigit;
		int dind = 0;
		int[] degit_base = {1000000, 100000, 10000, 1000, 100, 10, 1};
		
		// Writes the score as digit decimal digits into game_obj[0..digit-1], most significant
		// first, starting at the matching power of ten. With score 345 and digit 4 it starts at
		// index 3 (1000) and sets the sprites num_0, num_3, num_4 and num_5.
		dind = 7-digit;
		
		dcnt = 0;
		for (i = dind; i < 7; i++) {
			sdigit = temp_score / degit_base [i];
			temp_score = temp_score % degit_base [i];
			
			sprite = game_obj [dcnt].GetComponent<UISprite> ();
			sprite.spriteName = "num_" + sdigit;
			
			dcnt++;
		}
	}

	public static void scroll_ngui_parts(float x) {
		UIAnchor obj_anchor;
		GameObject obj;
		// Shifts the anchors named Anchor_R, Anchor_TL and Anchor_TR sideways by x times 0.05 and
		// zeroes their vertical offset; relativeOffset is a fraction of the anchored area, so x =
		// 2 moves each anchor by a tenth of it.
		const float camera_scale = 0.05f;
		
		obj = GameObject.Find ("Anchor_R");
		obj_anchor = obj.GetComponent<UIAnchor> ();
		obj_anchor.relativeOffset.x = x*camera_scale;
		obj_anchor.relativeOffset.y = 0.0f;
		
		obj = GameObject.Find ("Anchor_TL");
		obj_anchor = obj.GetComponent<UIAnchor> ();
		obj_anchor.relativeOffset.x = x*camera_scale;
		obj_anchor.relativeOffset.y = 0.0f;

		obj = GameObject.Find ("Anchor_TR");
		obj_anchor = obj.GetComponent<UIAnchor> ();
		obj_anchor.relativeOffset.x = x*camera_scale;
		obj_anchor.relativeOffset.y = 0.0f;

	}

	public static void HitRayAndObject_ResultClear()
	{
		// Clears the shared hit name without running a test.
		m_result_string = string.Empty;
	}

	public static string HitRayAndObject_Result()
	{
		// Returns the name left by the latest hit test, or empty when that test found nothing.
		return (m_result_string);
	}

	/// <summary>
	/// 指定したカメラからレイを飛ばし、反応したオブジェクトを抽出する
	/// </summary>
	public static bool HitRayAndObject(string cam_name)
	{
		// Converts the current mouse position through the named camera and tests a sphere of
		// radius 0.05 world units there; when several colliders overlap, the name kept is the last
		// one in the array that OverlapSphere returns.
		bool ret = false;
		GameObject obj = GameObject.Find (cam_name);
		Camera cam = obj.GetComponent<Camera> ();

		const float radius = 0.05f;
	
		m_result_string = string.Empty;
		Vector3 pos = new Vector3();
		pos = cam.ScreenToWorldPoint(Input.mousePosition);
		
		foreach (Collider collider in Physics.OverlapSphere(pos, radius))
		{
			m_result_string = collider.name;
			ret = true;
		}

		return ret;
	}

	//ライトアップするオブジェクトを探す
	public string HitRayAndObject_Light()
	{
		// Uses gui_cam, which setGuiCamera must have set, with a smaller radius of 0.025. It
		// returns the name of the first overlapping collider and does not store it, but it still
		// clears the shared static result.
		string ret = string.Empty;
		const float radius = 0.025f;
		
		m_result_string = string.Empty;
		Vector3 pos = new Vector3();
		pos = gui_cam.ScreenToWorldPoint(Input.mousePosition);

		foreach (Collider collider in Physics.OverlapSphere(pos, radius))
		{
			ret = collider.name;
			break;
		}
		return ret;
	}


	public void Reset_ObjName()
	{
		m_obj_name = string.Empty;
	}

	/// <summary>
	/// Returns the name under the pointer from the latest hold check in HitRayAndObject_LightUp;
	/// this is separate from the static result string.
	/// </summary>
	public string HitRayAndObject_ResultString()
	{
		return m_obj_name;
	}


	//好きな要素に使える
	//オブジェクトを　Down->Hold->Up　を返す
	public bool HitRayAndObject_LightUp()
	{
		// Call this once per frame. A left press over a collider records that collider and starts
		// tracking, and the hold check in the same frame already returns true. While the button is
		// held it returns true only while the pointer stays on that collider. A frame where the
		// pointer has left it falls through to the reset, which ends the press.
		if (Input.GetMouseButtonDown (0)) {
			m_obj_name_fast_press = HitRayAndObject_Light ();
			m_obj_name = string.Empty;
			m_flg_press = true;
			if(m_obj_name_fast_press==string.Empty)
			{
				m_flg_press = false;
			}
		}
		
		if (m_flg_press) {
			if(Input.GetMouseButton (0)) {
				m_obj_name = HitRayAndObject_Light ();
				if (m_obj_name_fast_press == m_obj_name) {
					return true;
				}
			}
			// On the release frame GetMouseButton is already false, so this branch returns true
			// without checking the pointer; m_flg_press stays set, and the next call resets it.
			if (Input.GetMouseButtonUp (0)) {
				m_obj_name_fast_press = string.Empty;
				return true;
			}
		}

		m_flg_press = false;
		m_obj_name_fast_press = string.Empty;
		m_obj_name = string.Empty;
		return false;
	}

	//強制リセット
	public void HitRayAndObject_Reset()
	{
		// Clears the press, so an ongoing hold stops reporting until a new press starts.
		m_flg_press = false;
		m_obj_name_fast_press = string.Empty;
		m_obj_name = string.Empty;
	}


	//指定したタッチ位置のみを反応させる・一本のみ
	public static bool HitRayAndObject(string cam_name, Vector3 touch_pos)
	{
		// The test runs only when exactly one finger touches or the left button went down this
		// frame; otherwise the method returns false with the shared result cleared.
		bool ret = false;
		GameObject obj = GameObject.Find (cam_name);
		Camera cam = obj.GetComponent<Camera> ();
		
		const float radius = 0.05f;
		
		m_result_string = string.Empty;
		
		if (Input.touchCount == 1 || Input.GetMouseButtonDown(0))
		{
			Vector3 pos = new Vector3();
			pos = cam.ScreenToWorldPoint(touch_pos);
			
			foreach (Collider collider in Physics.OverlapSphere(pos, radius))
			{
				m_result_string = collider.name;
				ret = true;
			}
			return ret;
		}
		return ret;
	}

	public static Vector3 HitRayAndObject_getPos()
	{
		// Returns the position stored by the last hit in HitRayAndObject_MultiTouch_Down; it keeps
		// that value until a later hit replaces it.
		return (m_touch_pos);
	}


	//複数対応
	//指定のアングルからタッチ位置の反応をリターン・Downに反応
	public static bool HitRayAndObject_MultiTouch_Down(string cam_name)
	{
		// Copies up to two touch positions into m_mouse_pos, then tests them only while mouse
		// button 0 or 1 is held; with no touches, slot 0 takes the mouse position. Each hit stores
		// the collider name and that slot's screen position, and the last hit wins.
		bool ret = false;
		GameObject obj = GameObject.Find (cam_name);
		Camera cam = obj.GetComponent<Camera> ();
		
		const float radius = 0.05f;
		
		m_result_string = string.Empty;
		
		//最大二本を格納。三本タッチしても2まで。
		Vector3 pos = new Vector3();
		Vector3 stock_pos = new Vector3();
		
		// With three touches, i = 0 and i = 1 are stored and the loop stops with m_mouse_touch_cnt
		// = 2, which fits the two slots that init allocated.
		for (int i = 0; i < Input.touchCount; i++) {
			m_mouse_pos[i] = Input.touches[i].position;
			m_mouse_touch_cnt = i+1;
			if(i>=1){//二本格納したらここまで。
				break;
			}
		}
		//PCマウスでのタッチ対応
		if (Input.GetMouseButton (0) || Input.GetMouseButton (1)) {
			if (Input.touchCount == 0) {
				m_mouse_pos[0] = Input.mousePosition;
				m_mouse_touch_cnt = 1;
			}
			//格納数はマルチかシングルによる
			
			for (int cnt = 0; cnt < m_mouse_touch_cnt; cnt++) {
				stock_pos = m_mouse_pos [cnt];
				pos = cam.ScreenToWorldPoint (m_mouse_pos[cnt]);
				foreach (Collider collider in Physics.OverlapSphere(pos, radius)) {
					m_result_string = collider.name;
					m_touch_pos = stock_pos;
					ret=true;
				}
			}
		}

		return (ret);
	}


	//指定のアングルからタッチ位置の反応をリターン・Upに反応
	public static bool HitRayAndObject_MultiTouch(string cam_name)
	{
		// Gathers up to two slots in the same way as HitRayAndObject_MultiTouch_Down, but tests on
		// the frame when button 0 or 1 is released and leaves m_touch_pos unchanged.
		bool ret = false;
		GameObject obj = GameObject.Find (cam_name);
		Camera cam = obj.GetComponent<Camera> ();
		
		const float radius = 0.05f;
		
		m_result_string = string.Empty;
		
		//最大二本を格納。三本タッチしても2まで。
		Vector3 pos = new Vector3();
		Vector3 stock_pos = new Vector3();
		
		for (int i = 0; i < Input.touchCount; i++) {
			m_mouse_pos[i] = Input.touches[i].position;
			m_mouse_touch_cnt = i+1;
			if(i>=1){//二本格納したらここまで。
				break;
			}
		}
		//PCマウスでのタッチ対応
		if (Input.GetMouseButtonUp (0) || Input.GetMouseButtonUp (1)) {
			if (Input.touchCount == 0) {
				m_mouse_pos[0] = Input.mousePosition;
				m_mouse_touch_cnt = 1;
			}
			//格納数はマルチかシングルによる
			
			for (int cnt = 0; cnt < m_mouse_touch_cnt; cnt++) {
				stock_pos = m_mouse_pos [cnt];
				pos = cam.ScreenToWorldPoint (m_mouse_pos[cnt]);
				foreach (Collider collider in Physics.OverlapSphere(pos, radius)) {
					m_result_string = collider.name;
					ret=true;
				}
			}
		}
		return (ret);
	}

	//タッチで反応したオブジェクト数を返す
	public static int HitRayAndObject_MultiTouchDown(string cam_name)
	{
		// This walks every touch that Input reports and ignores the mouse, so it returns 0 when
		// there are no touches; the break leaves only the inner loop, so later touches stop at the
		// same check.
		GameObject obj = GameObject.Find (cam_name);
		Camera cam = obj.GetComponent<Camera> ();
		
		const float radius = 0.05f;
		
		m_result_string = string.Empty;

		Vector3 pos = new Vector3();
		Vector3 touch_pos;
		//格納個数を戻す
		int ret = 0;

		// Clears all five slots so names from an earlier call never survive. Every overlapping
		// collider of every touch adds one entry, and hits beyond the five slots of
		// m_touch_objname_list are dropped.
		for (int i = 0; i < 5; i++) {
			m_touch_objname_list[i] = string.Empty;
		}

		for (int i = 0; i < Input.touchCount; i++) {
			touch_pos = Input.touches[i].position;
			pos = cam.ScreenToWorldPoint (touch_pos);
			foreach (Collider collider in Physics.OverlapSphere(pos, radius)) {
				if (ret >= m_touch_objname_list.Length) {
					break;
				}
				m_touch_objname_list[ret] = collider.name;
				ret++;
			}
		}
		
		return (ret);
	}

	//アップトリガを指定
	public static bool HitRayAndObject_UpTrigger(string cam_name, Vector3 pos)
	{
		// Reads no input state itself; it tests the screen position the caller passes, such as one
		// saved at press time, and reports the last overlapping collider.
		bool ret = false;
		GameObject obj = GameObject.Find (cam_name);
		Camera cam = obj.GetComponent<Camera> ();
		
		const float radius = 0.05f;
		
		m_result_string = string.Empty;
		
		Vector3 pos2 = cam.ScreenToWorldPoint(pos);
		
		foreach (Collider collider in Physics.OverlapSphere(pos2, radius))
		{
			m_result_string = collider.name;
			ret = true;
		}
		return ret;
	}


	//WidgetColliderテーブル一式を設定
	public static void sprite_BoxCollider_Active(string parent_name, bool flg) {
		// Sets the first collider of each active direct child of the named object, treated as a
		// BoxCollider; inactive children are skipped and keep their earlier collider state.
		GameObject parent_obj = GameObject.Find (parent_name);
		int obj_num = parent_obj.transform.childCount;
		for ( int i = 0; i < obj_num; i++ )
		{
			Transform child = parent_obj.transform.GetChild(i);
			GameObject child_obj = child.gameObject;
			if (child_obj.activeSelf==false) {continue;}
			
			Collider c = child_obj.GetComponent<Collider>();
			if (c != null) {
				BoxCollider box = c as BoxCollider;
				
				box.enabled = flg;
			}
		}
	}

	/// <summary>
	/// sprite カラー変更
	/// </summary>
	public static void change_color(GameObject obj, Color color)
	{
		// The widget is cast to UISprite, so it must be a sprite; the whole color is replaced,
		// alpha included.
		UIWidget sprite = (UISprite)obj.GetComponent<UIWidget> ();
		sprite.color = color;
	}

	/// <summary>
	/// sprite カラー変更
	/// </summary>
	public static void change_color_alpha(GameObject obj, float alpha)
	{
		// Keeps RGB and writes only alpha, so alpha 0.5 on white gives (1, 1, 1, 0.5).
		UIWidget sprite = (UISprite)obj.GetComponent<UIWidget> ();
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}

	//UI textureのカラー関連
	public static void ui_change_color_alpha(GameObject obj, float alpha)
	{
		// Makes the same alpha-only change for a widget that must be a UITexture.
		UIWidget sprite = (UITexture)obj.GetComponent<UIWidget> ();
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}

	//影
	public static void shadow_color_alpha(GameObject obj, float alpha)
	{
		UIWidget sprite = (UITexture)obj.GetComponent<UIWidget> ();
		Color color = sprite.color;
		color.a = alpha;
		sprite.color = color;
	}

	//指定長さまで取得
	public static string Str_Left(string stTarget, int iLength)
	{
		// Returns the first iLength characters, or the whole string when it is shorter: ("abcdef",
		// 3) gives "abc" and ("ab", 3) gives "ab". A negative length reaches Substring, which
		// throws.
		if (iLength <= stTarget.Length) {
			return stTarget.Substring (0, iLength);
		}
		
		return stTarget;
	}


	//指定長さまで取得
	public static string Str_Right(string stTarget, int iLength)
	{
		// Returns the last iLength characters, so ("abcdef", 2) gives "ef"; a shorter string comes
		// back whole.
		if (iLength <= stTarget.Length) {
			return stTarget.Substring (stTarget.Length - iLength);
		}
		
		return stTarget;
	}

	//カメラを戻す
	public static Camera GetCamera(string cam_name)
	{
		// GameObject.Find gives null for an unknown name, and GetComponent then throws.
		GameObject obj = GameObject.Find (cam_name);
		return( obj.GetComponent<Camera> ());
	}
	/// <summary>
	/// UI用テクスチャ
	/// </summary>
	public void create_uitexture(GameObject obj, string name, string f_name, Vector3 pos, float size, int depth, Ngui_Lib.POS pos_type)
	{
		// The object is parented first, so the local position and scale set afterwards are
		// relative to the POS parent; the texture loads from quiz/panel/ under Resources, and size
		// scales both axes equally.
		switch (pos_type) {
		case Ngui_Lib.POS.CC:
		default:
			obj.transform.parent = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj.transform.parent = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj.transform.parent = ParentTransform_Dialog;
			break;

		}

		obj.name = name;
		obj.AddComponent<UITexture> ();
		obj.layer = LayerMask.NameToLayer("NGUI");
		obj.transform.localPosition=pos;
		obj.transform.localScale= new Vector3(size, size, 1.0f);

		UITexture uitex = obj.GetComponent<UITexture>();

		string temp_string = f_name;
		Texture2D temp_tex2D = (Texture2D)Resources.Load ("quiz/panel/" + temp_string);
		uitex.mainTexture = temp_tex2D;
		uitex.depth = depth;
	}

	//shadowは一つしかない。
	public void create_bg_shadow(GameObject obj, string name, Vector3 pos, int depth)
	{
		
		// The object always goes under the dialog parent with a fixed 1024x768 scale, the dlg_back
		// texture and the NGUI layer.
		obj.transform.parent = ParentTransform_Dialog;
		obj.name = name;
		obj.AddComponent<UITexture> ();
		obj.layer = LayerMask.NameToLayer("NGUI");
		obj.transform.localPosition=pos;
		obj.transform.localScale= new Vector3(1024, 768, 1.0f);
		
		UITexture uitex = obj.GetComponent<UITexture>();
		string temp_string = "system/dialog/dlg_back";
		Texture2D temp_tex2D = (Texture2D)Resources.Load (temp_string);
		uitex.mainTexture = temp_tex2D;
		uitex.depth = depth;
	}

	public void change_depth_uitexture(GameObject obj, int depth)
	{
		// Objects without a UITexture are ignored.
		UITexture uitex = obj.GetComponent<UITexture> ();
		if (uitex == null) {
			return;
		}
		uitex.depth = depth;

	}

	/// <summary>
	/// UI用パーツ スケールを元に戻さないので空に作って貼り付けても良い
	/// </summary>
	public void create_button_texture_( GameObject obj, string name, string f_name, Vector3 pos, float size_x, float size_y, int depth, Ngui_Lib.POS pos_type)
	{
		// f_name is a full Resources path, and the final localScale is the loaded texture's pixel
		// size: a 200x80 texture gives (200, 80, 1), and a missing texture throws at that last
		// step.
		switch (pos_type) {
		case Ngui_Lib.POS.CC:
		default:
			obj.transform.parent = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj.transform.parent = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj.transform.parent = ParentTransform_Dialog;
			break;
			
		}
		
		obj.name = name;
		obj.AddComponent<UITexture> ();
		obj.layer = LayerMask.NameToLayer("NGUI");
		obj.transform.localPosition=pos;
		obj.transform.localScale= new Vector3(size_x, size_y, 1.0f);
		
		UITexture uitex = obj.GetComponent<UITexture>();
		
		Texture2D temp_tex2D = (Texture2D)Resources.Load (f_name);
		uitex.mainTexture = temp_tex2D;
		uitex.depth = depth;
		obj.transform.localScale= new Vector3(temp_tex2D.width, temp_tex2D.height, 1.0f);
	}

	//作ったビットマップを差し替える
	public void change_uitexture(GameObject obj, string f_name)
	{
		// Swaps only mainTexture and keeps the current scale and depth.
		UITexture uitex = obj.GetComponent<UITexture>();
		Texture2D temp_tex2D = (Texture2D)Resources.Load (f_name);
		uitex.mainTexture = temp_tex2D;
	}
	//SIZE考慮差し替え
	public void change_uitexture_(GameObject obj, string f_name)
	{
		UITexture uitex = obj.GetComponent<UITexture>();
		Texture2D temp_tex2D = (Texture2D)Resources.Load (f_name);
		uitex.mainTexture = temp_tex2D;
		
	}

	//マテリアルを使うスタイル
	public void change_material_uitexture(GameObject obj, string f_name)
	{
		// f_name is rewritten before loading: ?y becomes [, ?z becomes ], and then any remaining ?
		// becomes a dot. The two-character codes are replaced first, so a?yb?z?c becomes a[b].c.
		// The shared panel_mat material is assigned before the texture.
		UITexture uitex = obj.GetComponent<UITexture>();


		string q_str = f_name;
		q_str = q_str.Replace ("?y", "[");
		q_str = q_str.Replace ("?z", "]");
		q_str = q_str.Replace ("?", ".");

		uitex.material = (Material)Resources.Load ("quiz/panel/panel_mat");
		Texture2D temp_tex2D = (Texture2D)Resources.Load ("quiz/panel/" + q_str);
		uitex.mainTexture = temp_tex2D;

	}


	//FONTを呼び出す
	//強制削除用
	public static void init_uifont()
	{
		// Loads the SysFont prefab once and keeps its instance and UIFont in static fields; repeat
		// calls return early while that instance exists.
		if (font_obj != null) {
			return;
		}
				 
		GameObject obj = (GameObject)Resources.Load ("Font/SysFont", typeof(GameObject));
		font_obj = (GameObject)Instantiate (obj);

		font_script = font_obj.GetComponent<UIFont>();

	}

	//強制削除用
	public static void delete_uifont()
	{
		// Unity's null check treats a destroyed object as null from the next frame on, so
		// init_uifont can then load the font again.
		Destroy (font_obj);
	}

	//デフォルト設定に変更
	public static void Change_DefaultFont(GameObject obj)
	{
		// Objects without a UILabel are ignored; the label gets the font from init_uifont, or null
		// if init_uifont has not run.
		UILabel label = obj.GetComponent<UILabel>();
		if (label == null) {
			return;
		}
		label.bitmapFont= font_script;
	}

	//フォント書き出し
	public void create_uifont(GameObject obj, string name, string text, Vector3 pos, int depth, Ngui_Lib.POS pos_type)
	{
		// Uses the shared font_script, so init_uifont must run first; the label is white, on the
		// UI layer, with a fixed 20x20 scale.
		switch (pos_type) {
		case Ngui_Lib.POS.CC:
		default:
			obj.transform.parent = ParentTransform_CC;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj.transform.parent = ParentTransform_BackGround;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj.transform.parent = ParentTransform_Dialog;
			break;
			
		}

		obj.name = name;
		obj.AddComponent<UILabel> ();
		obj.layer = LayerMask.NameToLayer("UI");
		Vector3 temp_vec = pos;
		temp_vec.z--;	//z位置をテクスチャより少し手前に移動
		obj.transform.localPosition=temp_vec;
		obj.transform.localScale= new Vector3(20, 20, 1);

		UILabel font  = obj.GetComponent<UILabel>();
		font.bitmapFont= font_script;
		font.text = text;
		font.depth = depth;
		font.color = Color.white;

	}

	public static void create_uifont(GameObject text_obj, string name, string text, Vector3 vec, int depth, string parent_name)
	{
		// This static variant parents the label under an object found by name, on the GUI layer
		// with a 25x25 scale, and keeps the label's default color; an unknown parent name makes
		// the transform lookup throw.
		text_obj.name = name;
		text_obj.layer = LayerMask.NameToLayer("GUI");
		text_obj.transform.parent = GameObject.Find (parent_name).transform;
		text_obj.transform.localScale= new Vector3(25, 25, 1);
		
		//テキスト
		UILabel font  = text_obj.AddComponent<UILabel>();
	
		font.bitmapFont= font_script;
		
		font.text = text;
		font.depth = depth;
	}

	public static void change_uifont_pivot(GameObject text_obj, UIWidget.Pivot pivot)
	{
		// The pivot decides which point of the label sits at its local position; for example, Left
		// puts the left edge of the text there.
		UILabel label = text_obj.GetComponent<UILabel> ();
		label.pivot = pivot;
	}


	//depth変更
	public static void change_uifont_depth(GameObject obj, int depth)
	{
		UILabel uifont_label = obj.GetComponent<UILabel> ();
		uifont_label.depth = depth;
	}

	public static void setText(GameObject text_obj, string text)
	{
		UILabel font  = text_obj.GetComponent<UILabel>();
		font.text = text;
	}

	public static int getTextLength(GameObject text_obj)
	{
		// Counts the characters of the raw text, so any NGUI markup in it is counted as well.
		UILabel font  = text_obj.GetComponent<UILabel>();
		return( font.text.Length);
	}

	//Depthのみ変更
	public static void change_ObjectDepth(GameObject obj, float depth)
	{
		// Changes only the z value of localPosition; the draw order set by widget depth is
		// unchanged.
		Vector3 scale = obj.transform.localPosition;
		scale.z = depth;
		obj.transform.localPosition = scale;
	}
	
	/// <summary>
	/// sprite 名前を変更
	/// </summary>
	public void changeTexture(GameObject obj, string spr_name)
	{
		UISprite sprite = obj.GetComponent<UISprite> ();
		sprite.spriteName = spr_name;
	}
	//サイズも初期化して変更
	public void changeTexture_SizeAdjust(GameObject obj, string spr_name)
	{
		// Resizes the sprite to the new sprite's pixel size after switching names, while
		// changeTexture keeps the current size.
		UISprite sprite = obj.GetComponent<UISprite> ();
		sprite.spriteName = spr_name;
		sprite.MakePixelPerfect();
	}
	
	//サイズも初期化して変更
	public static void ChangeTexture_SizeAdjust(GameObject obj, string spr_name)
	{
		UISprite sprite = obj.GetComponent<UISprite> ();
		sprite.spriteName = spr_name;
		sprite.MakePixelPerfect();
	}
	
	/// <summary>
	/// sprite 名前を変更
	/// </summary>
	public static void ChangeTexture(GameObject obj, string spr_name)
	{
		UISprite sprite = obj.GetComponent<UISprite> ();
		sprite.spriteName = spr_name;
	}

	//文字カラー変更
	public static void Change_FontColor(GameObject obj, Color color, float alpha = 1.0f)
	{
		// The alpha argument replaces the color's own alpha, so Color.red with the default alpha
		// gives opaque red.
		UILabel font = obj.GetComponent<UILabel>();
		Color temp_col = color;
		temp_col.a = alpha;
			
		font.color = temp_col;
	}

	//文字カラー変更
	public void change_uifont_Color(GameObject obj, Color color, float alpha = 1.0f)
	{
		UILabel font = obj.GetComponent<UILabel>();
		Color temp_col = color;
		temp_col.a = alpha;
		
		font.color = temp_col;
	}

	//α値の変更
	public void change_uifont_ColorAlpha(GameObject obj, float alpha)
	{
		// Keeps the label's current RGB and replaces only its alpha.
		UILabel font = obj.GetComponent<UILabel>();
		Color temp_col = font.color;
		temp_col.a = alpha;
		
		font.color = temp_col;
	}


	//初期設定に戻す
	public void Reset_PanelAlpha(Ngui_Lib.POS type, bool flg = true)
	{
		// Shows (true) or hides (false) the chosen panel at once; the parent must carry a UIPanel,
		// and a fade still active in Update_PanelAlpha overwrites this value on its next call.
		GameObject obj = null;
		switch (type) {
		case Ngui_Lib.POS.CC:
		default:
			obj = ParentTransform_CC.gameObject;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj = ParentTransform_BackGround.gameObject;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj = ParentTransform_Dialog.gameObject;
			break;
		}
		
		if (obj == null) {
			return;
		}
		UIPanel uipanel = obj.GetComponent<UIPanel> ();
		if (flg) {
			uipanel.alpha = 1.0f;
		} else {
			uipanel.alpha = 0.0f;
		}
	}

	//表示確定後に一フレーム計算
	bool flg_panel_mode;											//TRUE-fadein/FALSE-fadeout
	/// <summary>
	/// Set_PanelAlpha and Update_PanelAlpha share this fade state, so only one panel fades at a
	/// time; a new Set_PanelAlpha replaces the target and restarts alpha.
	/// </summary>
	float panel_alpha;
	bool flg_panel_alpha_active;
	POS panel_type;
	/// <summary>
	/// Starts a fade and applies its first step at once; the caller then calls Update_PanelAlpha
	/// each frame until it returns true.
	/// </summary>
	public void Set_PanelAlpha(POS type, bool mode)
	{
		panel_type = type;
		flg_panel_mode = mode;
		if (flg_panel_mode) {//fadein
			panel_alpha = 0.0f;
		} else {//fadeout
			panel_alpha = 1.0f;
		}
		//一度Updateさせる
		flg_panel_alpha_active = true;
		Update_PanelAlpha ();
	}

	/// <summary>
	/// Alpha moves by 6 per second scaled by Time.deltaTime, so a full fade takes about 1/6 s; at
	/// 60 fps each frame moves it by 0.1 and a fade reaches its end after about ten steps. It
	/// returns true when the fade ends or nothing is fading, and also when the panel has no
	/// UIPanel, in which case the fade stays flagged as active.
	/// </summary>
	public bool Update_PanelAlpha()
	{
		bool ret = false;
		GameObject obj = null;
		if (flg_panel_alpha_active == false) {
			return(true);
		}
		switch (panel_type) {
		case Ngui_Lib.POS.CC:
		default:
			obj = ParentTransform_CC.gameObject;
			break;
		case Ngui_Lib.POS.CC_BACKGROUND:
			obj = ParentTransform_BackGround.gameObject;
			break;
		case Ngui_Lib.POS.CC_DIALOG:
			obj = ParentTransform_Dialog.gameObject;
			break;
		}
		
		if (obj == null) {
			return(true);
		}
		UIPanel uipanel = obj.GetComponent<UIPanel> ();
		if (uipanel == null) {
			return(true);
		}
		if (flg_panel_mode) {//fadein
			panel_alpha += Time.deltaTime*6.0f;
			if (panel_alpha >= 1.0f) {
				panel_alpha = 1.0f;
				flg_panel_alpha_active = false;
				ret = true;
			}
		} else {//fadeout
			panel_alpha -= Time.deltaTime*6.0f;
			if (panel_alpha <= 0.0f) {
				panel_alpha = 0.0f;
				flg_panel_alpha_active = false;
				ret = true;
			}
		}
		uipanel.alpha=panel_alpha;
		return(ret);
	}

	/// <summary>
	/// GameObject 表示を切り替えます(戻りがある版)
	/// 親adobjは仕方ないので　“Find()”
	/// </summary>
	public static void sprite_SetActive_Root(string parent_name, bool flg) {
		// Sets activeSelf on each direct child of the named object; deeper descendants keep their
		// own flags but follow their parent's active state in the hierarchy.
		GameObject parent_obj = GameObject.Find (parent_name);
		int obj_num = parent_obj.transform.childCount;
		for ( int i = 0; i < obj_num; i++ )
		{
			Transform child = parent_obj.transform.GetChild(i);
			GameObject child_obj = child.gameObject;
			// Children already in the requested state are skipped.
			if (child_obj.activeSelf==flg) {continue;}
			child_obj.SetActive(flg);
		}
	}

	//バイトデータからTEXTURE2Dを作る
	public static Texture2D MakeTexture_from_Byte(byte[] b_data)
	{
		// LoadImage decodes PNG or JPG bytes and resizes the 0x0 texture to the image's size.
		Texture2D new_tex = new Texture2D(0, 0, TextureFormat.ARGB32, false);
		new_tex.LoadImage(b_data);
		new_tex.Apply();
		
		return new_tex;
	}

	/// <summary>
	/// Selects one of the three parents cached by init: CC is UI_Camera, CC_BACKGROUND is Panel_BG,
	/// and CC_DIALOG is PanelDialog. Every POS switch in this class treats unknown values as CC.
	/// </summary>
	public enum POS
	{
		CC		,
		CC_BACKGROUND,
		CC_DIALOG	,
	}

	/// <summary>
	/// Chooses which sprite dimensions create_sprite_screen_ajust replaces with screen size; FULL
	/// also serves as the fallback for unknown values.
	/// </summary>
	public enum AJUST
	{
		FULL,		//ベ－スを元にそのげーむ画面に
		WIDTH,
		HEIGHT,
		TOP_WIDTH,
	}
}
