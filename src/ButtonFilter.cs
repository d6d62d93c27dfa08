/*
 * A selectable nameplate button. Awake finds the BasePlane and Mark_Left children and gives the
 * plate a collider, and Start and Update fade the plate in. Set_Active swaps the plate texture and
 * shows a left mark that pops from triple size back toward normal. Awake and DeleteElement are
 * virtual, so subclasses can extend setup and teardown. Awake must run before Set_Active, Set_Size
 * or IsHitMouseCursor, because they use the cached children and ngui.
 */
using UnityEngine;

public class ButtonFilter : MonoBehaviour {
    public bool flg_check_filter = false;
    protected Ngui_Lib ngui;
    private bool flg_Active;
    protected GameObject Obj_Base_Plane;
    protected GameObject Obj_Mark_Left;
    private float Plane_alpha;
    private bool flg_InitFade;
    private float LeftMark_Scale = 1.0f;

    //読み
    public string Get_Label() {
        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        UILabel label = obj.GetComponent<UILabel>();

        return label.text;
    }
    //書き
    public void Set_Label(string text, bool flg = false) {
        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        UILabel label = obj.GetComponent<UILabel>();
        label.text = text;
        // Font size is reset to 17 on every call, and the optional flag also widens the label to
        // 360.
        label.fontSize = 17;

        if(!flg)return;
        UIWidget widgetbar = label.GetComponent<UIWidget>();
        widgetbar.width = 360;
    }
    //大きさ
    public void Set_Size(int width) {
        UISprite sprite = Obj_Base_Plane.GetComponent<UISprite>();
        UIWidget widgetbar = sprite.GetComponent<UIWidget>();
        widgetbar.width = width;

        Vector3 size = new Vector3(widgetbar.width, widgetbar.height, 0);
        Ngui_Lib.ChangeWidgetColliderSize(Obj_Base_Plane, size);

        // The collider center moves to half the width, so width 300 puts it at x = 150.
        float center = (float)width / 2.0f;
        Set_Collider_Pos(center, 0);
    }

    public void Set_Active(bool flg) {
        flg_Active = flg;
        if(flg) {
            Obj_Mark_Left.SetActive(true);

            ngui.changeTexture(Obj_Base_Plane, "None_button_on");
            // Update_Animation draws the mark at 1 + LeftMark_Scale. It starts at 3x and shrinks
            // toward 1x as the offset decays by 0.8 per frame: 3, 2.6, 2.28 and so on.
            LeftMark_Scale = 2.0f;
        } else {
            Obj_Mark_Left.SetActive(false);

            ngui.changeTexture(Obj_Base_Plane, "tournament_Nameplate");
            LeftMark_Scale = 0.0f;
        }
    }

    //オブジェクト削除するための固有関数
    public virtual void DeleteElement() {
        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        Destroy(obj);

        Destroy(Obj_Base_Plane);
        Destroy(Obj_Mark_Left);
        // Destroys the child objects and this component but leaves the GameObject itself in place.
        Destroy(this);
    }

    //-----------------------------------------------
    // 自身が起動する前に実行します
    //-----------------------------------------------
    protected virtual void Awake()
    {
        ngui = Menu_ResourceManager.Get_Ngui();
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Base_Plane, 0f);
        Obj_Mark_Left = transform.Find("BasePlane/Mark_Left").gameObject;
    }

    public void Set_Collider_Pos(float x = 0.0f, float y = 0.0f) {
        Vector3 pos = new Vector3(x, y, 0);
        Ngui_Lib.ChangeWidgetColliderPosition(Obj_Base_Plane, pos);
    }

    //-----------------------------------------------
    // 自身が起動する直前に実行します
    //-----------------------------------------------
    void Start() {
        InitFade();
    }

    //-----------------------------------------------
    // カーソルが乗っているときに変形する
    //-----------------------------------------------
    private void Update_Animation() {
        if(!flg_Active)return;

        float result = 1.0f + LeftMark_Scale;
        Vector3 scale = new Vector3(result, result, result);
        Obj_Mark_Left.transform.localScale = scale;

        LeftMark_Scale *= 0.8f;
    }

    //-----------------------------------------------
    // フェードインで表示します
    //-----------------------------------------------
    private void InitFade() {
        if(flg_InitFade)return;
        // Alpha grows by a fixed 0.075 per frame, not per second. Starting from 0, the fade takes
        // 14 frames: 14 × 0.075 = 1.05, which is clamped to 1.
        Plane_alpha += 0.075f;
        if(Plane_alpha > 1.0f) {
            Plane_alpha = 1.0f;
            flg_InitFade = true;
        }
        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);
    }

    /// <summary>
    /// True only when the mouse input reports a hit and the hit object is this button's base plane.
    /// </summary>
    public bool IsHitMouseCursor() {
        if(!Menu_MouseInput.Check_HitObject())
            return false;
        if(Obj_Base_Plane != Menu_MouseInput.GetHiTObject())
            return false;

        return true;
    }

    //-----------------------------------------------
    // 毎フレーム呼び出される
    //-----------------------------------------------
    void Update() {
        InitFade();
        Update_Animation();
    }

}
