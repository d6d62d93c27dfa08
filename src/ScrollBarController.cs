/*
 * Drives a scroll bar whose first child is the draggable knob, in one of two modes chosen by
 * whichever Init overload ran last. Item mode sizes the knob from visible versus total items and
 * maps knob position to and from an item index through Drag and UpdateKnobPos. Height mode sizes
 * it from view versus content height and maps position to and from a 0-1 rate through
 * GetScrollRate, SetScrollRate and SetInRange. Init must run first because it caches the knob and
 * the camera; a drag is StartDrag, repeated Drag calls, then EndDrag.
 */
using UnityEngine;


public class ScrollBarController : MonoBehaviour
{
    private float dragOfs_Y;
    private Camera cam;
    private bool dragging;
    private int itemNum;
    private int dispItemMax;
    /// <summary>
    /// -1 means not yet measured. The first Init copies the knob's full height here and later Inits
    /// reuse it, because Init shrinks the knob afterwards.
    /// </summary>
    private int barHeight = -1;
    private Vector3 initialKnobPos;
    private float moveAmount;
    private GameObject objKnob;

	private	float	all_hight;
	private	float	view_hight;
	private	float	move_range = 0;		// つまみが上下に動ける範囲

	private	bool	regist_item = true;		// true:表示アイテム数登録式  false:全体の長さと見える範囲の除算式



    // Use this for initialization
    void Awake()
    {
	}


	void Start () {
	}

	public bool	Init( Camera c, int item_num, int disp_items, float col_z=0f ) {
		regist_item = true;

 		objKnob = this.transform.GetChild(0).gameObject;
		if( c == null ) {
            cam = GameObject.Find("UI_Camera").GetComponent<Camera>();
		}
		else{
			cam = c;
		}
		itemNum = item_num;
		dispItemMax = disp_items;

        UISprite spKnob = objKnob.GetComponent<UISprite>();
        UIWidget wKnob = spKnob.GetComponent<UIWidget>();
        if (barHeight < 0)
        {
            barHeight = wKnob.height;
        }
        // Example: 30 items with 10 visible gives a divider of 3, so a 300-high bar gets a
        // 100-high knob. The knob is never shorter than 20 or taller than the bar.
        float divider = (float)itemNum / (float)dispItemMax;
        if (divider < 1)
        {
            divider = 1;
        }
        float knobHeight = barHeight / divider;
        if (knobHeight < 20)
        {
            knobHeight = 20;
        }
        wKnob.height = (int)knobHeight;
        Ngui_Lib.AddBoxCollider(objKnob.gameObject, col_z);

        initialKnobPos = objKnob.transform.localPosition;
        // In centred coordinates this puts the knob at the top of the bar: 100 above the middle in
        // the example.
        initialKnobPos.y = (barHeight - knobHeight) / 2f;

        if (divider > 1)
        {
            // Each item step moves the knob by its free travel divided by itemNum - dispItemMax,
            // i.e. 200 / 20 = 10. The bar shows itself and returns true only when not every item
            // fits.
            moveAmount = (barHeight - knobHeight) / (itemNum - 1 - (dispItemMax - 1));
			this.gameObject.SetActive( true );
			return true;
        }
        else
        {
            moveAmount = 0;
            this.gameObject.SetActive(false);
        }

		return false;
    }






	// Step1:全体の長さと見える範囲の比率でつまみを大きさを決める
	// Step2:その比率からつまみが上下に動ける範囲を決める
	// Step3:スクロールバー0％～100％にした時つまみを何処に置くか計算
	// Step4:つまみを動かす
	// Step5:SetInRange()
	// Step6:スクロールバーが%で何処にあるか GetScrollRate()	  -move_range / 2f が0%、 move_range / 2f が100%
	//		 定位置に置く場合 SetScrollRate( 割合 実数)			  -move_range / 2f が0%、 move_range / 2f が100%

	public bool	Init( Camera c, float ViewHight, float AllHight, float col_z=0f ) {
		regist_item = false;

		objKnob = this.transform.GetChild(0).gameObject;
		// Unlike the item overload, an already cached camera is kept and c is then ignored.
		if( cam == null ) {
			if( c == null ) {
				cam = GameObject.Find("UI_Camera").GetComponent<Camera>();
			}
			else{
				cam = c;
			}
		}

		all_hight	= AllHight;		// この表が
		view_hight	= ViewHight;	// この表示領域に表示する場合

        UISprite spKnob = objKnob.GetComponent<UISprite>();
        UIWidget wKnob = spKnob.GetComponent<UIWidget>();

        if (barHeight < 0)
        {
            barHeight = wKnob.height;
        }
        float divider = all_hight / view_hight;
        if (divider < 1)
        {
            divider = 1;
        }
        float knobHeight = barHeight / divider;
        if (knobHeight < 20)
        {
            knobHeight = 20;
        }
        wKnob.height = (int)knobHeight;

        // The knob centre may move between +move_range/2 (top, rate 0) and -move_range/2 (bottom,
        // rate 1).
        move_range = barHeight - knobHeight;	// つまみが動ける範囲

        Ngui_Lib.AddBoxCollider(objKnob.gameObject, col_z);

        initialKnobPos = objKnob.transform.localPosition;
        initialKnobPos.y = (barHeight - knobHeight) / 2f;
        ResetKnobPos();

        if( divider > 1 ) {
            // moveAmount stays 0 in this mode, and the item-index helpers are not used here.
            moveAmount = 0;
			this.gameObject.SetActive( true );
			return true;
        }

		moveAmount = 0;
		this.gameObject.SetActive( false );
		return false;
	}



	// つかみだす
    public void StartDrag()
    {
        // The fixed depth of 10 matches the one in Drag, so the recorded offset stays consistent
        // between the two calls.
        Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10.0f);
        Vector3 drg_ofs = cam.ScreenToWorldPoint(pos);

        dragOfs_Y = drg_ofs.y - objKnob.transform.position.y;
        dragging = true;
    }

	// 離した
	public void EndDrag()
	{
		dragOfs_Y = 0f;
		dragging = false;
	}

	public bool IsDragging()
	{
		return dragging;
	}

	// 当たり判定
	public bool IsHit( GameObject hit_obj ) {
		if( objKnob != null ) {
			if( hit_obj == objKnob ) {
				return true;
			}
		}
		return false;
	}

	//スクロールバー駆動		手を離した瞬間の位置で数値を返してきてくれます
	public int Drag( bool top=false ) {
        Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10.0f);
        Vector3 drg_ofs = cam.ScreenToWorldPoint(pos);
		
		// Subtracting the grab offset keeps the knob from jumping to centre under the pointer.
		// Only y follows the pointer, and nothing clamps it here, so height-mode callers use
		// SetInRange.
		drg_ofs.y -= dragOfs_Y;

        objKnob.transform.position = new Vector3(objKnob.transform.position.x, drg_ofs.y, objKnob.transform.position.z);

		// In height mode both helpers return 0.
		if( top ){
 			return GetScrollPos_Top();
		}
		else{
 			return GetScrollPos_Bottom();
		}

	}


    public void UpdateKnobPos(int scr_pos, bool top=false)
    {
		if( regist_item ) {
			// 登録式
			int getItemSize;

			if( top )
			{
				getItemSize = scr_pos;
			}
			else
			{
				// scr_pos names the last visible item here, so subtracting dispItemMax - 1 gives
				// the step count; e.g. 10 visible with scr_pos 15 gives 6 steps down.
				getItemSize = scr_pos - (dispItemMax - 1);
			}
			if (getItemSize <= 0)
			{
				getItemSize = 0;
			}
			
			Vector3 newPos = initialKnobPos;
			
			newPos.y -= moveAmount * getItemSize;
			
			objKnob.transform.localPosition = newPos;
		}
    }


    private int GetScrollPos_Top()						// つかんで動かす為のメソッド
    {
		if( regist_item ) {
			// 登録式
			float pos = ((initialKnobPos.y - objKnob.transform.localPosition.y) / (moveAmount));
			int pos_int = Mathf.RoundToInt(pos);
			int result = pos_int;				// 最下部は0
			if (result < 0)
			{
				result = 0;
			}
			int maxValue = 0;
			maxValue = itemNum - 1 - (dispItemMax - 1);

			if (result > maxValue)
			{
				result = maxValue;
			}

			return result;
		}
		return 0;
    }

    private int GetScrollPos_Bottom()					// つかんで動かす為のメソッド
    {
		if( regist_item )
		{
			// 登録式
		    float pos = ((initialKnobPos.y - objKnob.transform.localPosition.y) / moveAmount);
		    int pos_int = Mathf.RoundToInt(pos);
		    // Uses the same step count, shifted to the last visible item and clamped to
		    // dispItemMax - 1..itemNum - 1.
		    int result = pos_int + (dispItemMax - 1);				// 最下部はdispItemMax-1
		    if (result < dispItemMax - 1)
		    {
		        result = dispItemMax - 1;
		    }
		    if (result > itemNum - 1)
		    { 
		        result = itemNum - 1;
		    }
		    return result;
		}
		return 0;
	}



    public void ResetKnobPos()
    {
        objKnob.transform.localPosition = initialKnobPos;
    }

	// つまみの位置を取得
	public float	GetScrollRate() {
		float	pos = 0f;

		if( !regist_item ) {
			// 見える範囲を起点にして動かす方式
			pos = ((move_range / 2f - objKnob.transform.localPosition.y) / move_range);

			if( pos > 1f ) {
				pos = 1f;
			}
			else
			if( pos < 0f ) {
				pos = 0f;
			}
		}

		return pos;
	}



	// 現在のスクロールバーの位置から比率を求めてスクロールバーの位置をその比率で再配置させるためのメソット
	public void	SetScrollRate( float rate ) {
		if( !regist_item ) {
			// 見える範囲を起点にして動かす方式

			// 現在のスクロールバーの位置から比率を求めてスクロールバーの位置をその比率で再配置
			Vector3 caln_pos	= objKnob.transform.localPosition;
			// Inverse of GetScrollRate: rate 0.25 with move_range 200 puts y at 50. The rate is
			// not clamped here.
			float caln_rate				= move_range / 2f - move_range * rate;			// 負数版
			caln_pos.y					= caln_rate;
			objKnob.transform.localPosition = caln_pos;
			return;
		}
	}

	// 上下の範囲で制限する
	public void	SetInRange() {
		if( !regist_item ) {
			// 見える範囲を起点にして動かす方式
			Vector3 caln_pos = objKnob.transform.localPosition;
			if( caln_pos.y < -(move_range / 2f) ) {
				caln_pos.y = -(move_range / 2f);
			}
			else
			if( caln_pos.y > (move_range / 2f) ) {
				caln_pos.y = (move_range / 2f);
			}
			objKnob.transform.localPosition = caln_pos;
			return;
		}
	}



}
