/*
 * Draws a full-screen colour over the game and blends it from one colour to another over a number
 * of frames. StartFade stores the start colour, target colour, frame count and optional wait.
 * Update counts the frames down, interpolates linearly and writes the result to the RawImage child
 * named "Fade". Mask pins the overlay to black and starts the connecting message until FadeIn
 * releases it. The single instance persists across scenes, creates the loading indicator and
 * progress message as children, and Indicator reads CheckAlphaMax to decide when to show its
 * spinner.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour {

    public static Fade inst = null;

    /// <summary>
    /// FadeFrm is the total length of the running fade and NowFrm is the number of frames left;
    /// both are zero when idle.
    /// </summary>
    int FadeFrm;
    int NowFrm;
    Color OrgColor;
    Color DestColor;
    Color CurrentColor;

    public Texture2D FadeTex;

    //SceneChangeで使う定数
    public const int SceneChangeFadeTime = 10;

    /// <summary>
    /// Frames to hold before the countdown starts; Update spends them before touching NowFrm.
    /// </summary>
    int waitFrm;

    RawImage rawImage;

    /// <summary>
    /// While this is set, Update forces opaque black and no fade advances.
    /// </summary>
    bool flg_mask = false;

    public static Fade GetInst()
    {
        return inst;
    }
    void Awake()
    {
        inst = this;

        DontDestroyOnLoad(gameObject);

        rawImage = this.gameObject.transform.Find("Fade").gameObject.GetComponent<RawImage>();

        OrgColor = new Color(0, 0, 0, 0);
        DestColor = new Color(0, 0, 0, 0);
        CurrentColor = new Color(0, 0, 0, 0);

        FadeFrm = 0;
        NowFrm = 0;

        GameObject prefab_obj = (GameObject)Instantiate(Resources.Load("Interface/Prefab/Indicator"));
        RectTransform prefabRect = prefab_obj.GetComponent<RectTransform>();
        prefab_obj.transform.SetParent(this.gameObject.transform);
        prefabRect.anchoredPosition = new Vector3(-66, 66, 0);
    }

    void Start()
    {
        GameObject prefab_obj = (GameObject)Instantiate(Resources.Load("Interface/Prefab/ProgressMessage"));
        RectTransform prefabRect = prefab_obj.GetComponent<RectTransform>();
        prefab_obj.transform.SetParent(this.gameObject.transform);
        prefabRect.position = new Vector3(1133, 20, 0);
    }

    public void SetFadePri( int pri )
    {
        return;
    }

	public void SetFadeColor( Color col )
	{
		OrgColor = col;
		CurrentColor = col;
    }
	
	public Color GetFadeColor()
	{
		return OrgColor;
	}

	//フェード色の指定
	public void SetDestColor( Color col )
	{
		DestColor = col;
	}

    //フェード開始
    void StartFade(Color org_col, Color dest_col, int frm)
    {
        if (frm <= 0)
        {		//フレーム数0以下だったら1
            frm = 1;
        }

        OrgColor = org_col;
        DestColor = dest_col;

        FadeFrm = frm;
        NowFrm = frm;
    }

    /// <summary>
    /// When a fade is still running, the new one starts from the colour currently shown, so
    /// reversing mid-fade does not jump.
    /// </summary>
    void StartFade(Color dest_col, int frm, int wait)
    {
        if (NowFrm > 0)
        {
            OrgColor = CurrentColor;
        }
        // A target equal to the start colour ends at once with no frames counted; e.g. FadeIn
        // while already clear is finished immediately.
        if (dest_col == OrgColor)
        {	//同じ色だったら、即終了
            DestColor = dest_col;
            FadeFrm = 0;
            NowFrm = 0;
            waitFrm = 0;
            return;
        }
        // Zero or negative lengths become one frame, so the division in Update never sees zero.
        if (frm <= 0)
        {		//フレーム数0以下だったら1
            frm = 1;
        }

        DestColor = dest_col;
        FadeFrm = frm;
        NowFrm = frm;

        waitFrm = wait;
    }

    public void Mask()
    {
        if (!flg_mask)
        {
            ProgressMessage.GetInst().PM_Start();
        }
        flg_mask = true;
    }

    //フェードイン
	public void FadeIn( int frm = 30, int wait = 0 )
	{
        if (flg_mask)
        {
            // A masked screen starts the fade-in from dark grey rather than from the stored
            // colour.
            OrgColor = new Color(0.1f, 0.1f, 0.1f, 1f);
            flg_mask = false;
            ProgressMessage.GetInst().PM_End();
        }
        StartFade(new Color(0, 0, 0, 0), frm, wait);
	}
	
    //フェードアウト
	public void FadeOut( int frm = 30, int loading_icon_delay = -1 )
	{
		StartFade(new Color(0, 0, 0, 1.0f), frm, 0);

		// A negative delay means the default of five frames before the loading icon appears once
		// the screen is opaque.
		if( loading_icon_delay < 0 )
		{
			Indicator.inst.SetDelayFrm(5);
		}
		else
		{
			Indicator.inst.SetDelayFrm(loading_icon_delay);
		}
	}

	//クリア
	public void Clear()
	{
		FadeFrm = 0;
		NowFrm = 0;
		OrgColor = new Color(0, 0, 0, 0);
		DestColor = new Color(0, 0, 0, 0);
	}

	//フェードが終わったかどうかを返す処理
	public bool IsFadeFinish()
	{
		if( NowFrm <= 0 )
		{			//フレームがら０以下だったら終わっている
			return true;
		}

		return false;
	}

	//フェードアウトが終わったかどうかを返す処理
	public bool IsFadeOut()
	{
        // After a fade finishes, OrgColor holds the target, so a visible alpha there means the
        // last fade ended on a covering colour.
        if( ( NowFrm <= 0 )&&( OrgColor.a > 0 ) )
        {
            return true;
        }
		return false;
	}
	
	public bool IsFadeIn()
	{
        // True while a fade is running whose start colour is at least partly visible, as when
        // fading from black back to clear.
        if( (NowFrm > 0 )&&( OrgColor.a > 0 ) )
        {
            return true;
        }
		return false;
	}

	public bool IsFade()
	{
		if( (NowFrm > 0) || (CurrentColor.a > 0) )
		{
			return true;
		}
		return false;
	}

    void Update()
    {
        if (flg_mask)
        {
            CurrentColor = Color.black;
            rawImage.color = CurrentColor;
            return;
        }

        if (FadeFrm <= 0)
        {
            return;
        }

        if (waitFrm > 0)
        {
            waitFrm -= 1;
            return;
        }

        // Counts down one frame; at zero the target becomes the new start colour and the fade is
        // marked idle, which IsFadeOut and the next StartFade rely on.
        if (NowFrm > 0)
        {
            NowFrm -= 1;
            if (NowFrm <= 0)
            {
                NowFrm = 0;
                FadeFrm = 0;
                OrgColor = DestColor;
            }
        }

        if (FadeFrm <= 0)
        {
            CurrentColor = OrgColor;
        }
        else
        {
            // t is the fraction of frames done: with FadeFrm 30, after 10 frames NowFrm is 20, so
            // t = 10/30 ≈ 0.33, and a fade from clear to black gives alpha ≈ 0.33.
            float t = (float)(FadeFrm - NowFrm) / (float)FadeFrm;
            float r = OrgColor.r + ((DestColor.r - OrgColor.r) * t);
            float g = OrgColor.g + ((DestColor.g - OrgColor.g) * t);
            float b = OrgColor.b + ((DestColor.b - OrgColor.b) * t);
            float a = OrgColor.a + ((DestColor.a - OrgColor.a) * t);
            CurrentColor = new Color(r, g, b, a);
        }

        // Skipped while idle, so the image keeps the last colour that was written to it.
        rawImage.color = CurrentColor;

    }

    public void SetAlpha( float a )
    {
        // Only changes the stored colour. A running fade overwrites it on the next frame; while
        // idle it is not written to the image but still counts for CheckAlphaMax and IsFade.
        CurrentColor.a = a;
    }

    public bool CheckAlphaMax()
    {
        if ( CurrentColor.a >= 1.0f )
        {
            return true;
        }
        return false;
    }
}
