/*
 * Manages a panel of fourteen form bank slots, each storing a form index, and a separate preview
 * that renders the selected slot's form. Start must run before anything else, because it creates
 * the static context exposed through Context, the renderer, and all button and background
 * references. Clicking a slot goes through OnBankClicked, which either selects it and calls
 * ShowPreview and then SetForm, or deselects it and hides the preview. Copy stores the form index
 * of the animation list's current frame into the selected slot, and paste assigns the slot's index
 * to that frame's display info and then refreshes the other editor panels. Ctrl+C/V and pad X/Y
 * trigger copy and paste while the preview is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Wmt_FormBankSetting : MonoBehaviour 
{
	// 参照先
	public static Wmt_FormBankSetting inst;

	// インスペクタ
	[SerializeField]
	private GameObject	formBankPreview;
	[SerializeField]
	private Color		color;

	// フォーム描画用
	private FormRenderer	mRenderer;
	private GameObject		mFormParent;

	// UI
	private Button			mCopyBtn;
	private Button			mPasteBtn;
	private Text			mFormNo;
	private Image[]			mBankBGImage;
	/// <summary>
	/// Slot indices are used for mBankBGImage and for the context's formNo array, so this count has
	/// to match BankMax and the number of LayoutGroup children named 1 to 14.
	/// </summary>
	private const int		mBankNum = 14;

	[SerializeField]
	private Sprite			mSelectSprite;	// 赤の背景
	[SerializeField]
	private Sprite			mNormalSprite;	// 黒の背景

	// コンポーネント参照
	Wmt_Data				mData;

	// コンテキスト
	private static Wmt_FormBankContext	mFormBankContext;

	// スタート
	private void Start()
	{
		// コンテキスト作成
		mFormBankContext = new Wmt_FormBankContext();
		// The instance is published only after the context exists, so other code that reads
		// Context through inst does not see null.
		inst = this;

		// フォーム描画用初期化
		mFormParent = GameObject.Find( "FormBankPreview" );
		mRenderer = new FormRenderer( null, mFormParent );

		// The preset costume is used only to set up the renderer's textures; the bank previews
		// then draw with those textures.
		CostumeData costume = PresetWrestlerDataMan.inst.GetPresetCostumeData( WrestlerID.JohnSmith, 0 );
		mRenderer.InitTexture( costume, (MonoBehaviour)null );
		mRenderer.InitSprite( false );

		// 自分のボタンをコピーしておく
		mCopyBtn = transform.Find( "Preview/BG/CopyBase/Copy" ).GetComponent<Button>();
		mPasteBtn = transform.Find( "Preview/BG/PasteBase/Paste" ).GetComponent<Button>();
		mFormNo = transform.Find( "Preview/BG/FormNo/Text" ).GetComponent<Text>();

		// コンポーネント参照
		mData = GameObject.Find( "Data" ).GetComponent<Wmt_Data>();

		// 背景参照
		mBankBGImage = new Image[ mBankNum ];
		for( int i = 0; i < mBankNum; i++ )
		{
			// Slot i's background sits under the child named i+1, so slot 0 maps to object "1";
			// OnBankClicked reverses this by subtracting one from the parsed name.
			mBankBGImage[ i ] = transform.Find( "LayoutGroup/" + ( i + 1 ) + "/BG" ).GetComponent<Image>();
			mBankBGImage[ i ].sprite = mNormalSprite;
		}
		// 初期化
		InitializeInfo();
	}


	// フォーム設定
	public void SetForm( int bankNo, int form_idx, Vector2 offset, int anim_idx )
	{
		// The index is recorded before it is validated, so an empty or missing form is still
		// stored in the slot.
		Context.bank.formNo[ bankNo ] = form_idx;

		// フォーム文字を編集
		FormData form_data = mData.GetFormData( form_idx );
		// When the form is missing or has no parts, the label is cleared and the method returns
		// before the renderer is updated.
		if( form_data == null || form_data.partsNum == 0 )
		{
			mFormNo.text = string.Empty;
			return;
		}

		string[] alphabetList = { string.Empty, "A", "B", "C", "D", "E", "F", "G", "H", "I", "J"};

		// アルファベットをいれる
		string letter = alphabetList[ form_idx / 100000 ] + ( form_idx - ( ( form_idx / 100000 ) * 100000 ) ).ToString( "00000" );
		mFormNo.text = letter;

		FormPartsData[] partsList = form_data.formPartsList;
		float scale = 1.0f;

		// フォームのパーツ設定
		mRenderer.SetForm( partsList, offset, 
						   0, 
						   scale, 
						   0, 
						   anim_idx, 
						   0 );

		// フォームのレイヤー設定
		mRenderer.SetPartsLayer( null, "FormBankPreview" );

		// フォームのカラーを設定
		mRenderer.SetColor( color );
	}

	// フォームバンクがクリックされた時
	public void OnBankClicked( GameObject bankObject )
	{
		Wmt_FormBankContext context = Context;

		// 選択したバンクのオブジェクト名を取得
		GameObject btn_obj = bankObject.transform.parent.gameObject;
		// The slot number comes from the clicked object's parent name minus one, so that name must
		// parse as an integer.
		int number = int.Parse( btn_obj.name ) - 1;

		// 現在のフォームバンク番号とクリックされたフォームバンクの番号が異なっている場合
		if( context.bank.number != number )
		{
			// プレビューを表示
			ShowPreview( number );

			// フォームバンクのテキストの色を黒にする
			SetFormBankColBlack( context.bank.number );

			// フォームバンク番号を保存
			context.bank.number = number;

			// フォームバンクのテキストの色を赤にする
			SetFormBankColRed( number );
		}
		// 現在のフォームバンク番号とクリックされたフォームバンクの番号が同じの場合
		else
		{
			// プレビューを非表示
			HidePreview();

			// フォームバンク番号を解除
			context.bank.number = -1;

			// フォームバンクのテキストの色を黒にする
			SetFormBankColBlack( number );
		}
	}

	// フォーム編集バンクのフォームを表示
	public void ShowPreview( int bank )
	{
		// フォームバンクのフォーム番号を取得
		int form = Context.bank.formNo[ bank ];

		// 空欄じゃないなら
		SetButtonActive( true, form != -1 );

		// The preview is marked visible both on screen and in the context. SetForm then draws the
		// bank form using the offset and animation index of the frame selected in the animation
		// list.
		formBankPreview.SetActive( true );
		Context.bank.active = true;

		// 現在のアニメーションデータ取得
		WrestlerAnmData anmData = Wmt_AnimList.inst.GetCurrentAnmData();

		// 選択しているアニメーション番号取得
		int idx = Wmt_AnimList.Context.selectMin;

		// フォームデータ取得
		FormDispInfo dispInfo = anmData.formDispList[ idx ];

		// フォーム設定
		SetForm( bank, form, dispInfo.formOfsPos, idx );

		// フォームの親オブジェクトアクティブ
		mFormParent.SetActive( true );
	}

	// フォーム編集バンクのフォームを非表示
	public void HidePreview()
	{
		// Start reaches this through InitializeInfo, so the panel and its render parent both begin
		// hidden.
		formBankPreview.SetActive( false );
		Context.bank.active = false;

		// フォームの親オブジェクト非アクティブ
		mFormParent.SetActive( false );
	}

	// フォームバンクのテキストを黒にする
	public void SetFormBankColBlack( int formNo )
	{
		// The range check turns a call with -1 (no selection, as on the first click) into a no-op.
		if( formNo >= 0 && formNo < mBankNum )
		{
			mBankBGImage[ formNo ].sprite = mNormalSprite;
		}
	}

	// フォームバンクのテキストを赤にする
	public void SetFormBankColRed( int formNo )
	{
		if( formNo >=0 && formNo < mBankNum )
		{
			mBankBGImage[ formNo ].sprite = mSelectSprite;
		}
	}

	// 初期化
	public void InitializeInfo()
	{
		// プレビューを非表示
		HidePreview();
	}

	public static Wmt_FormBankContext Context
	{
		get
		{
			// This stays null until some instance's Start runs; it is static, so every instance
			// shares it.
			return mFormBankContext;
		}
	}

	// コンテキストメニューのコピーを押したら
	public void OnClickCopy()
	{
		// どのバンクも選ばれていなかったら抜ける
		if( Context.bank.number == -1 ) return;

		// ボタンが押せない（フォームが割り当てられていない）なら抜ける
		if( !mCopyBtn.interactable ) return;

		// 現在のアニメーションデータ取得
		WrestlerAnmData anmData = Wmt_AnimList.inst.GetCurrentAnmData();

		// 選択しているアニメーション番号取得
		int idx = Wmt_AnimList.Context.selectMin;

		// フォームデータ取得
		FormDispInfo dispInfo = anmData.formDispList[ idx ];

		// フォームバンク番号取得
		int bank = Context.bank.number;

		// 現在表示中のフォームにフォームバンクの番号を更新して保存
		Context.bank.formNo[ bank ] = dispInfo.formIdx;

		// フォーム設定
		SetForm( bank, dispInfo.formIdx, dispInfo.formOfsPos, idx );

		// コピー、ペーストボタンを活性化
		SetButtonActive( true, Context.bank.formNo[ bank ] != -1 );
	}

	// コンテキストメニューのペーストを押した時
	public void OnClickPaste()
	{
		// どのバンクも選ばれていなかったら抜ける
		if( Context.bank.number == -1 ) return;

		// ボタンが押せない（bankが空で貼り付けても表示がないから）なら抜ける
		if( !mPasteBtn.interactable ) return;

		// 現在のアニメーションデータ取得
		WrestlerAnmData anmData = Wmt_AnimList.inst.GetCurrentAnmData();

		// 選択しているアニメーション番号取得
		int idx = Wmt_AnimList.Context.selectMin;

		// アニメーション番号取得
		int anim = Wmt_AnimBankSetting.context.GetSelectAnimNo();

		// フォームデータ取得
		FormDispInfo dispInfo = anmData.formDispList[ idx ];

		// フォームバンク番号取得
		int bank = Context.bank.number;

		// 現在表示中のフォームをフォームバンクのフォームに設定
		dispInfo.formIdx = Context.bank.formNo[ bank ];

		// フォーム編集画面を更新
		Wmt_AnimList.inst.SetAnmData();

		// フォーム番号を更新
		Wmt_FormNumber.Instance.SetNumber( dispInfo.formIdx );

		// アイテム情報を更新
		Wmt_PartsList.inst.SetForm( dispInfo.formIdx );

		// プレビューの表示をリフレッシュ
		Wmt_Preview.inst.SetForm( Wmt_AnimBankSetting.context.bank.number, anmData, anim, idx );
	}

	// コピー、ペーストを非活性・活性
	private void SetButtonActive( bool copy, bool paste  )
	{
		// Every caller here passes true for copy, and paste follows whether the slot holds a form.
		// OnClickCopy and OnClickPaste return early when their button is not interactable, so
		// these flags also gate the keyboard and pad shortcuts.
		mCopyBtn.interactable = copy;
		mPasteBtn.interactable = paste;

		// Only the alpha of each label changes: 1 when the button is enabled and 0.5 when it is
		// disabled, with RGB kept.
		Text text = mCopyBtn.GetComponentInChildren<Text>();
		text.color = new Color( text.color.r, text.color.g, text.color.b, mCopyBtn.interactable ? 1.0f : 0.5f );
		text = mPasteBtn.GetComponentInChildren<Text>();
		text.color = new Color( text.color.r, text.color.g, text.color.b, mPasteBtn.interactable ? 1.0f : 0.5f );
	}

	// Update is called once per frame
	void Update () 
	{
		// プレビューが表示中なら
		if( formBankPreview.activeInHierarchy )
		{
			// Ctrlが押されているか判定
			if( Input.GetKey( KeyCode.LeftControl ) || Input.GetKey( KeyCode.RightControl ) )
			{
				// If C and V go down in the same frame while Ctrl is held, only copy runs.
				if( Input.GetKeyDown( KeyCode.C ) )
				{
					OnClickCopy();
				}
				else if( Input.GetKeyDown( KeyCode.V ) )
				{
					OnClickPaste();
				}
			}

			// These pad checks run whether or not Ctrl is held: X copies on release and Y pastes
			// on press.
			if( GamePadMan.GetButtonUp( PadPort.Any, ButtonAct.XButton ) )
			{
				OnClickCopy();
			}
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.YButton ) )
			{
				OnClickPaste();
			}
		}
	}
}
