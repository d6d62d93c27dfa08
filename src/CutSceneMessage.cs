/*
 * Shows one cut-scene message box, reached through a static instance, and reports when it has
 * closed. Show opens it either for a fixed number of frames or until a confirm, cancel or mouse
 * button press, with an animated page-feed mark in the latter case. Update counts down or polls
 * input each frame and calls Hide, and IsFinished then reports true.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class CutSceneMessage : MonoBehaviour {

	private static CutSceneMessage Inst = null;

	private enum StateEnum {
		Sleep = 0,
		Exec,
	}
	private StateEnum State;

	Text text_Message = null;
	GameObject image_PageFeed = null;

	private int dispFrm = 0;
	private int anmCnt;

	private string orgText;

	public static CutSceneMessage GetInst(){
		return Inst;
	}

	void Awake () {
		Inst = this;

		ChangeCommand.InitPad( PadPort.Pad1 );
		text_Message = gameObject.transform.Find( "Text_Message" ).gameObject.GetComponent<Text>();
		image_PageFeed = gameObject.transform.Find( "PageFeedRoot/Image_PageFeed" ).gameObject;

		Hide();
	}
	
	public void Show( string text, int disp_frm = 0  ){
		dispFrm = disp_frm;
		// A count of 0 or less means wait for input, so only then is the page-feed mark turned on.
		if( dispFrm <= 0 ){
			image_PageFeed.SetActive( true );
		}
		gameObject.SetActive( true ); 

		text_Message.text = text;
		State = StateEnum.Exec;
	}

	public void Hide(){
		image_PageFeed.SetActive( false );
		gameObject.SetActive( false ); 
		State = StateEnum.Sleep;
	}


	public void SetOrgText( string text ){
		orgText = text;
	}

	public void UpdateText(){
		if( State != StateEnum.Exec ){
			return;
		}
		// Rebuilds the shown text from the stored original, so button names can be refreshed while
		// the message is open.
		text_Message.text = ChangeCommand.ReplaceKeyWordsOfButtons( orgText );
	}

	public bool IsFinished(){
		if( State == StateEnum.Sleep ){
			return true;
		}
		return false;
	}

	private void Update_PageFeedMarkAnm(){
		anmCnt ++;
		// The angle steps 3 degrees per frame and wraps every 30 frames; at 30 degrees the mark
		// sits at (1 - cos 30°) × -16 ≈ -2.1, moving down toward -16 before snapping back to 0.
		float disp_r = anmCnt * 3 % 90;

		float disp_y = ( 1.0f - Mathf.Cos( disp_r * Mathf.Deg2Rad ) ) * -16.0f;
		image_PageFeed.transform.localPosition = new Vector3( 0.0f, disp_y, 0.0f );
	}

	private void Update_Disp(){
		if( dispFrm <= 0) {
			if( GamePadMan.GetButtonDown( PadPort.Pad1, ButtonAct.Confirm ) 
			||  GamePadMan.GetButtonDown( PadPort.Pad1, ButtonAct.Cancel ) 
			|| Input.GetMouseButtonDown( 0 )
			|| Input.GetMouseButtonDown( 1 ) ){
				Hide();
			}
			Update_PageFeedMarkAnm();
		} else {
			dispFrm --;
			if( dispFrm <= 0 ){
				Hide();
			}
		}
	}

	void Update(){
		switch( State ){
			case StateEnum.Sleep:
				break;
			case StateEnum.Exec:
				Update_Disp();
				break;
			default:
				break;
		}
	}
}
