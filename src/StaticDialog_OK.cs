/*
 * Shows a one-message dialog with a single OK button and closes it after a confirm, a cancel or a
 * click on the button. Open sets the text and starts the fade in; Update then moves Seq through
 * FadeIn, WaitOK, a quarter-second DelayCloseAnm and FadeOut, after which Close hides the object
 * and returns to Sleep. flg_Select is raised when input ends the wait, and flg_Active stays true
 * from Open until Close. Awake finds its parts by child path, so BasePlane, BasePlane/Label and
 * BasePlane/Button_OK must exist.
 */
using UnityEngine;

/// <summary>
/// StaticDialog_OK
/// </summary>
public class StaticDialog_OK : MonoBehaviour
{
    [SerializeField]
    private UILabel btn_text;

    private enum SeqEnum
    {
        FadeIn,
        WaitOK,
		DelayCloseAnm,
        FadeOut,
        Sleep,
    }
    /// <summary>
    /// Seq sits at Sleep from Awake until Open; delay times only the DelayCloseAnm stage.
    /// </summary>
    private SeqEnum Seq;
    private float delay;

    public bool flg_Select;

    public bool flg_Active;


    private Ngui_Lib ngui;

    private GameObject Obj_Base_Plane;

    private GameObject Obj_Button_Ok;

    /// <summary>
    /// Opacity of the base plane, kept between 0 and 1 by Update_AlphaAnim.
    /// </summary>
    private float Plane_alpha;

    /// <summary>
    /// When true, UserInput reports nothing, so the dialog stays in WaitOK.
    /// </summary>
    private bool flg_DisableButton;

    /// <summary>
    /// 文字の大きさ
    /// </summary>
    public void Set_FontSize(int size)
    {
        // The label is looked up by path on each call rather than cached.
        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        UILabel label = obj.GetComponent<UILabel>();
        label.fontSize = size;
    }

    /// <summary>
    /// 文字の枠の大きさ
    /// </summary>
    public void Set_LabelScale(int width, int height)
    {
        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        UIWidget label = obj.GetComponent<UILabel>();
        label.width = width;
        label.height = height;
    }

    /// <summary>
    /// ダイアログの枠の大きさ
    /// </summary>
    public void Set_SpriteScale(int width, int height)
    {
        UIWidget sprite = Obj_Base_Plane.GetComponent<UISprite>();
        sprite.width = width;
        sprite.height = height;
    }

    public void Set_ButtonOkPos(float x, float y)
    {
        if (Obj_Button_Ok != null) {
            Vector3 pos = Obj_Button_Ok.transform.localPosition;
            pos.x = x;
            pos.y = y;
            Obj_Button_Ok.transform.localPosition = pos;
        }
    }

    public void Set_DisableButton(bool flg)
    {
    }

    private void Set_Label(string text)
    {
        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        UILabel label = obj.GetComponent<UILabel>();
        label.text = text;
    }
    public void Set_ButtonLabel(string text)
    {
        if (btn_text != null)
        {
            btn_text.text = text;
        }
    }
    public void DeleteElement(){

        GameObject obj = transform.Find("BasePlane/Label").gameObject;
        Destroy(obj);

        Destroy(Obj_Base_Plane);
        Destroy(Obj_Button_Ok);
    }

    void Awake()
    {
        Obj_Base_Plane = transform.Find("BasePlane").gameObject;
        Obj_Button_Ok  = transform.Find("BasePlane/Button_OK").gameObject;
        Ngui_Lib.AddBoxCollider(Obj_Button_Ok, 0);

        flg_Active = false;
        flg_Select = false;

        // Sleep keeps Update idle until Open is called.
        Seq = SeqEnum.Sleep;
    }

    void Start()
    {
        ngui = Menu_ResourceManager.Get_Ngui();

        Update_AlphaAnim(false);
        UpdateButtonTexture(false);
    }

    public void Open(string msg)
    {
        gameObject.SetActive(true);
        Set_Label(msg);
        Seq = SeqEnum.FadeIn;
        flg_Active = true;

        // Open can run before Start, and UpdateButtonTexture needs ngui.
        if ( ngui == null )
        {
            ngui = Menu_ResourceManager.Get_Ngui();
        }

        UpdateButtonTexture(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        flg_Active = false;
        Seq = SeqEnum.Sleep;
    }

    /// <summary>
    /// true swaps to the texture shown once OK is chosen; false restores the default.
    /// </summary>
    public void UpdateButtonTexture(bool sw)
    {
        if (sw)
        {
            ngui.changeTexture(Obj_Button_Ok, "dialog_button_04");
        }
        else
        {
            ngui.changeTexture(Obj_Button_Ok, "dialog_button_02");
        }
    }

    /// <summary>
    /// A fade in adds 0.1 per call, taking about ten frames; a fade out multiplies by 0.8 until
    /// below 0.02, which from 1 takes 18 frames. Returns true on the call that reaches the end
    /// value.
    /// </summary>
    private bool Update_AlphaAnim(bool flg)
    {
        bool result = false;

        if (!flg)
        {
            Plane_alpha += 0.1f;
			if (Plane_alpha > 1.0f) { result = true; Plane_alpha = 1.0f; }
        }
        else
        {
            Plane_alpha *= 0.8f;
			if (Plane_alpha < 0.02f) { result = true; Plane_alpha = 0; }
        }

        Ngui_Lib.change_color_alpha(Obj_Base_Plane, Plane_alpha);

        return result;
    }

    /// <summary>
    /// All three sources are checked in the same frame and any one of them closes the dialog, but
    /// only a confirm swaps the button texture.
    /// </summary>
    private bool UserInput() {

        if(flg_DisableButton) { return false; }

        bool closeRequested = false;

        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
            UpdateButtonTexture(true);
            closeRequested = true;
        }
        if (GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Cancel)) {
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE);
            closeRequested = true;
        }

        if (Mouse_Input()) { closeRequested = true; }

        return closeRequested;
    }

    /// <summary>
    /// Only a left click while the pointer hits the OK button counts; clicks elsewhere are ignored.
    /// </summary>
    private bool Mouse_Input() {

        if (!Menu_MouseInput.Check_HitObject()) { return false; }

        if (Obj_Button_Ok == Menu_MouseInput.GetHiTObject() ) {
            if (Input.GetMouseButtonDown(0)) {
                Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE);
                UpdateButtonTexture(true);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
        switch (Seq)
        {
            case SeqEnum.FadeIn:
                if (Update_AlphaAnim(false))
                {
                    Seq = SeqEnum.WaitOK;
                }
                // Cleared during the fade in, so a value from an earlier open does not linger.
                flg_Select = false;
                break;

            case SeqEnum.WaitOK:
                if (UserInput())
                {
                    flg_Select = true;
					delay = 0.0f;
                    Seq = SeqEnum.DelayCloseAnm;
                }

                break;
			// Waits 0.25 seconds, so the pressed texture is seen before the fade out.
			case SeqEnum.DelayCloseAnm:
				{
					delay += Time.deltaTime;
					if (delay > 0.25f)
					{
						Seq = SeqEnum.FadeOut;
					}
				}
				break;

            case SeqEnum.FadeOut:
                // Close deactivates the object and returns Seq to Sleep.
                if (Update_AlphaAnim(true))
                {
                    Close();
                }
                break;

            case SeqEnum.Sleep:
                break;
        }
    }
}
