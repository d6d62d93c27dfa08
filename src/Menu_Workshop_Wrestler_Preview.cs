/*
 * Shows a wrestler model in draw slot 1 for the publish preview, with a settable title and a fixed
 * description. SetActive hides player object 0 and shows player object 1 while the preview is
 * open, and reverses this when it closes.
 */
using UnityEngine;
using UnityEngine.UI;

//レスラープレビュー
public class Menu_Workshop_Wrestler_Preview : Menu_Workshop_MenuBase {

	[SerializeField]
	Text m_TitleText;

	[SerializeField]
	Text m_TitleDescription;


	WrestlerDraw_Dialog m_ScriptWrestlerDrawDialog;

	void Awake() {
		// The drawing component is added at runtime, so the prefab does not need one.
		m_ScriptWrestlerDrawDialog = gameObject.AddComponent< WrestlerDraw_Dialog >();

		m_TitleDescription.text = Menu_Workshop_TextResources.GetUIText( Menu_Workshop_TextResources.UIText.InputPublishInfo_Preview_Wrestler_Description );
	}

	void Start() {
	}

	void Update() {
		var pl = PlayerMan.GetInst().GetPlObj( 1 );
		if ( pl ) {
			// Applied again every frame, so the previewed wrestler always shows its standard form.
			pl.animator.currentFormIdx = 0;	//フォームを標準に
		}
	}

	public void ResetInfo() {
		m_TitleText.text = string.Empty;
	}

	public void SetTitle( string text ) {
		m_TitleText.text = text;
	}

	public void SetWrestler( bool flg, WrestlerID wrestler_no ) {
		m_ScriptWrestlerDrawDialog.Set_OnlineMode( false );
		m_ScriptWrestlerDrawDialog.Set( 1, wrestler_no, WrestlerDraw_Dialog.POS_TYPE.DIALOG3, 0, PlDirEnum.Right );
		// Slot 1 is placed at a fixed dialog position each time a wrestler is set.
		m_ScriptWrestlerDrawDialog.SetPosition( 1, -3.2f, -0.8f ); 
		m_ScriptWrestlerDrawDialog.Disp( 1, true );
	}

	public void EraseWrestler() {

		m_ScriptWrestlerDrawDialog.Erase( 1 );
	}

	public override void SetActive( bool isActive ) {
		if ( PlayerMan.GetInst() ) {
			var pl0 = PlayerMan.GetInst().GetPlayer_Object( 0 );
			if ( pl0 ) {
				pl0.SetActive( false == isActive );
			}
			var pl1 = PlayerMan.GetInst().GetPlayer_Object( 1 );
			if ( pl1 ) {
				pl1.SetActive( isActive );
			}
		}

		base.SetActive( isActive );
	}
}
