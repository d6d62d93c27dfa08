/*
 * Shows the company ranking graph screen and waits for the player to confirm leaving it. Awake
 * creates the company list, a backing panel and the FPM_rankGraph_matome graph under the UI
 * camera. Update runs a small state machine. In idle it keeps the graph's highlighted row in step
 * with the list cursor and waits for the decide button. In dialog it polls a Yes/No dialog: Yes
 * moves to end, which callers read through IsEnd, and No restores idle. SetGuide must be called
 * before a decision is made, because both states call methods on the stored guide.
 */
using UnityEngine;

public class FPM_RankGraph : MonoBehaviour
{
	/// <summary>
	///  会社一覧
	/// </summary>
	private enum eObjIdx
	{
		orgList,
		graph,
		num
	}

	private enum eState
	{
		idle,
		dialog,
		end
	}

	public static FPM_RankGraph inst;

	private eState	_state;

	[SerializeField] private Dialog_OrgCooperation _orgListPrefab = null;
	private Dialog_OrgCooperation _orgList = null;

	[SerializeField] private GameObject	_dialogBackPrefab = null;
	private GameObject	_dialogBack;

	private GameObject _dialogPrefab = null;

	[SerializeField] private FPM_rankGraph_matome	_matomePrefab;
	private FPM_rankGraph_matome	_matome;

	private Transform _rootCamera;

	private Dialog_Select _dialogConfirm = null;
	private Transform _dialogCamera;
	private GameObject _dialogConfBack = null;

	private int	_rankChange = 0;

	private Guide _guide = null;


	void SetState( eState state ) {
		_state = state;
	}

	// Use this for initialization
	void Awake () {
		inst = this;

		FP_ProgressData progressData = FP_ProgressData.GetCurrent();
		_dialogCamera = GameObject.Find( "UI_DialogCamera" ).transform;
		_rootCamera = GameObject.Find( "UI_Camera" ).transform;

		// Only the prefab is loaded here; each confirmation instantiates its own copy from it.
		_dialogPrefab	= (GameObject)Resources.Load( "Interface/Prefab/Dialog_Select" , typeof(GameObject) );

		_orgList = Instantiate( _orgListPrefab , _rootCamera , false );
		_orgList.Init( Dialog_OrgCooperation.MenuType.Ranking );

		_dialogBack = Instantiate( _dialogBackPrefab , _rootCamera , false );

		_matome = Instantiate( _matomePrefab , _rootCamera , false );
		// The graph receives the whole company list and the current year, and it filters out
		// bankrupt companies itself.
		_matome.Init( progressData.orgList , progressData.date.year );
	}

	/// <summary>
	/// 確認ダイアログを作る
	/// </summary>
	/// <param name="text">Text.</param>
	public void CreateConfirmationDialog( string text )
	{
		var yesno = Instantiate( _dialogPrefab , _dialogCamera , false );
		_dialogConfirm = yesno.GetComponent<Dialog_Select>();

		// A separate backing panel, sized 980×670, sits behind the Yes/No dialog on the dialog
		// camera and is destroyed together with it.
		_dialogConfBack = (GameObject)Instantiate( Resources.Load( "Interface/OrganizationManagement/prefab/Dialog_Back" , typeof( GameObject ) ) , _dialogCamera , false );
		_dialogConfBack.GetComponent<UIWidget>().width = 980;
		_dialogConfBack.GetComponent<UIWidget>().height = 670;

		_dialogConfirm.Set_Label( text );
		int lang = (int)SaveData.GetLanguage();
		_dialogConfirm.Set_ButtonLabel( StringData.Yes[lang] , StringData.No[lang] );

		SetState( eState.dialog );
	}

	/// <summary>
	/// Guide ID 313 and an empty scroll text are the idle-state values, and they are restored the
	/// same way when the dialog is cancelled.
	/// </summary>
	public void SetGuide( Guide guide ) {
		_guide = guide;
		_guide.ChangeID( 313 );
		ScrollText.inst.SetText( string.Empty );
	}

	/// <summary>
	/// Selects the column of FP_StringData.RankingMenu_ResultDialog used for the confirmation text,
	/// so it must be a valid index there before the player decides.
	/// </summary>
	public void SetChange( int change ) {
		_rankChange = change;
	}


	public bool IsEnd() {
		return (_state == eState.end);
	}

	public void Close() {
		_matome.gameObject.SetActive( false );
		_orgList.gameObject.SetActive( false );
		_dialogBack.SetActive( false );
	}

	/// <summary>
	/// 確認ダイアログの結果を返す
	/// </summary>
	/// <returns></returns>
	int GetConfirmResult()
	{
		// Returns 0 while the dialog is still active, 1 for Yes and -1 for No. It needs a dialog
		// created by CreateConfirmationDialog.
		int result = 0;
		if( _dialogConfirm.flg_Active == false )
		{
			if( _dialogConfirm.GetResult() )
			{
				result = 1;
			}
			else
			{
				result = -1;
			}
		}
		return result;
	}

	// Use this for initialization
	void Start () {
		// Awake has already run Init on the graph, which SetDispType needs for its year range and
		// arrays, so the graph opens on the mp view.
		_matome.SetDispType( FPM_rankGraph_matome.eDispType.mp );
	}
	
	// Update is called once per frame
	void Update () {

		switch( _state ) {
			case eState.idle:
				int lang = (int)SaveData.GetLanguage();
				// The list cursor position is passed straight through as the graph's row index, so
				// the highlighted line follows the list every frame.
				_matome.SetCursorIdx( _orgList.GetCursorPos() );

				bool isDecide = false;
				if( Input.GetMouseButtonDown(0) ) {
					if( Menu_MouseInput.GetHiTObject() == _orgList.GetDialogBtn() ) {
						isDecide = true;
					}
				}
				if (_orgList.IsSelectDialogBtn() && GamePadMan.GetButtonDown(PadPort.Any, ButtonAct.Confirm)) {
					isDecide = true;
				}

				// While the dialog is open, both the list and the graph stop taking input, so the
				// left/right keys cannot change the view behind it.
				if( isDecide ) {
					Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT , Menu_SoundManager.PLAY_TYPE.ONCE , 1f );
					CreateConfirmationDialog( FP_StringData.RankingMenu_ResultDialog[lang, _rankChange ] );
					_guide.ChangeID( 1 );
					_orgList.SetSeq( Dialog_OrgCooperation.Seq.None );
					_matome.SetEnableInput( false );
					SetState( eState.dialog );
				}
				break;

			case eState.dialog:
				int result = GetConfirmResult();
				// Both outcomes destroy the dialog and its backing panel. Clearing the references
				// prevents a later poll from reading a destroyed dialog.
				if( result != 0 ) {
					if( result == 1 ) {
						SetState( eState.end );
					}
					else {
						_orgList.SetSeq( Dialog_OrgCooperation.Seq.Menu );
						_matome.SetEnableInput( true );
						SetState( eState.idle );
						_guide.ChangeID( 313 );
						ScrollText.inst.SetText( string.Empty );
					}

					Destroy( _dialogConfirm.gameObject );
					Destroy( _dialogConfBack );
					_dialogConfirm = null;
					_dialogConfBack = null;
				}
				break;
		}
	}
}
