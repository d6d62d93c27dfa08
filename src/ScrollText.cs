/*
 * Makes a label tick sideways when its text is too wide. Update runs a three-state loop: wait 120
 * frames, slide left by ScrollSpeed each frame until the text's right edge passes an end mark,
 * wait 120 frames, then jump back through ResetPos. m_NewMode only changes how SetText places the
 * label: new mode uses ResetPos and restarts the wait, while the other mode parks the label at
 * StartPos_X plus its width. The last instance to wake is stored in the static inst.
 */
using UnityEngine;

public class ScrollText : MonoBehaviour 
{

    private enum State
    {
        WaitStart,
        Scroll,
        WaitEnd
    }

	static public ScrollText inst;
	private float StringWidth;
	private float StartPos_X;
	
	// 新スクロールかどうかのフラグ
	public bool					m_NewMode	= false;

	private	int					waitTimer;

    private State				state;

	// 1フレームに移動するスクロール量
	private float ScrollSpeed = 2.0f;	

	//--------------------------------------------------------------
    /*起動時					
     * 一回だけ実行される処理
     */
	//--------------------------------------------------------------		
	void Awake ()
	{
		inst		   = this;	
		// Speed scales with screen width: 2 units per frame at 1280 pixels wide, and 3 at 1920.
		ScrollSpeed	   = 2.0f * ((float)Screen.width / 1280f);
		StartPos_X	   = 0;
		
		SetText();

	}

	//--------------------------------------------------------------
    /*テキスト初期設定
     * 表示開始位置に設定
     */
	//--------------------------------------------------------------		
    public void SetText()
    {
		if( m_NewMode ) {
			SetText( string.Empty );
		}
		else {
		    // テキスト初期化
		    gameObject.GetComponent<UILabel>().text = string.Empty;
		
		    // テキスト横幅を取得
		    StringWidth = gameObject.GetComponent<UIWidget>().width;
		
		    // 表示開始位置に設定
		    Vector3 pos		= gameObject.transform.localPosition;
		    pos.x			= StartPos_X + StringWidth;
		    gameObject.transform.localPosition = pos;		
		}
    }
	
	//--------------------------------------------------------------
    /*スクロールタイミング用変数のリセット
     */
	//--------------------------------------------------------------			
	private void	ResetPos() {
		Vector3 pos	= gameObject.transform.localPosition;
		UILabel label = GetComponent<UILabel>();
		
		waitTimer	= 120;
		state		= State.WaitStart;

		// For a label centred on its position, this puts its left edge at x -640 plus StartPos_X.
		pos.x = -640f + label.width / 2 + StartPos_X;		// 初期位置 スタート地点 = 640 - 文字の幅 / 2 + 文字の初期位置

		pos.x = pos.x + (label.fontSize + label.spacingX) * 6;				// ＋フォントの横幅と間隔の6倍(本当は全角スペースが入るから間隔5と全角スペースの8で13が理想だけど)

		gameObject.transform.localPosition = pos;
		StringWidth = label.width;
	}
	
	//--------------------------------------------------------------
    /*テキストセット
     * 
     * [引数]
     *  string text :表示させるテキスト
     */
	//--------------------------------------------------------------		
    public void SetText(string text)
    {
		if( m_NewMode ) {
		    // テキストセット
		    gameObject.GetComponent<UILabel>().text = text;		
			ResetPos();
		}
		else {
		    // テキストセット
		    gameObject.GetComponent<UILabel>().text = text;
		
		    // テキスト横幅を取得
		    StringWidth = gameObject.GetComponent<UIWidget>().width;
		
		    // 表示開始位置に設定
		    Vector3 pos		= gameObject.transform.localPosition;
		    pos.x			= StartPos_X + StringWidth;
		    gameObject.transform.localPosition = pos;
		}
    }

	//--------------------------------------------------------------
    /*毎フレームのアップデート処理
     */
	//--------------------------------------------------------------		
    void Update()
    {

		UILabel label = GetComponent<UILabel>();

		// スクロール開始時点での文字の横幅
		int		checkStartWidth = (int)(1280 - (label.fontSize + label.spacingX) * 6 * 2);
		
		// 文字列の横幅が一定以上の場合のみスクロールする
		switch( state ) {
		case State.WaitStart:	
		    if( StringWidth >= checkStartWidth )
		    {
		        waitTimer--;
		        if( waitTimer <= 0 )
		        {
		            waitTimer = 0;
		            
		            state     = State.Scroll;
		        }
		    }
			break;


		case State.Scroll:
		    // 座標をスケールしながら移動
		    Vector3 pos = gameObject.transform.localPosition;
		    
		    // The end mark sits six character cells inside x 640; scrolling stops once the text's
		    // right edge, pos.x + width/2, reaches it.
		    int checkEndPos = (int)(640 - (label.fontSize + label.spacingX) * 6);
		    
		    // 文字の最後尾が終了位置を通過するまでスクロールする		    
		    int checkColPos = (int)(pos.x + StringWidth / 2);
		    
		    if( checkColPos > checkEndPos)
		    {
		        pos.x -= ScrollSpeed;
		    }
		    else
		    {
		        waitTimer  = 120;
		        state      = State.WaitEnd;
		    }
		    gameObject.transform.localPosition = pos;
			break;


		case State.WaitEnd:
		    waitTimer--;
		    if (waitTimer <= 0)
		    {
		        waitTimer  = 0;
		        
		        ResetPos();
		        
		        state      = State.WaitStart;
		    }
			break;
		}
    }
}
