/*
 * Shows the edited form index as one letter and five digits, lets the user step each digit by
 * clicking, and offers copy, cut, paste and delete of that form's data through a right-click menu,
 * Ctrl shortcuts, the Delete key and pad buttons. Start registers the static instance, creates the
 * shared context, and attaches pointer-down handlers to the six digit texts and the label button.
 * A digit click passes two actions to the command manager: one applies the step, and the other
 * restores the index captured before it. Both actions refresh the preview and the parts list. Copy
 * fills the context's reusable buffer, paste stores a fresh copy at the current index, and cut and
 * delete clear the stored form in place.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Wmt_FormNumber : MonoBehaviour
{
	private static Wmt_FormNumber			mInst = null;
	private static Wmt_FormNumberContext	mContext = null;

	private GameObject						mText;
	private List<Text>						mNumber;

	private Wmt_FormNumberContextMenu		mMenu;
	private GameObject						mBlocker;
	/// <summary>
	/// This covers one letter slot plus five digits, so Start needs at least six Text children
	/// under Number/Number.
	/// </summary>
	private readonly int					FormNumberDigitMax = 6;

	private Wmt_Data						mData = null;

	/// <summary>
	/// インスタンス
	/// </summary>
	public static Wmt_FormNumber Instance
	{
		get
		{
			return mInst;
		}
	}

	/// <summary>
	/// コンテキスト
	/// </summary>
	public static Wmt_FormNumberContext Context
	{
		get
		{
			return mContext;
		}
	}

	void Start()
	{
		mInst = this;
		mContext = new Wmt_FormNumberContext();
		// SetNumber treats element 0 as the letter and elements 1 to 5 as digits from highest to
		// lowest, so the child order has to match that layout.
		mNumber = new List<Text>( transform.Find( "Number/Number" ).GetComponentsInChildren<Text>() );
		mText = transform.Find( "Text/Button" ).gameObject;
		for( int i = 0; i < FormNumberDigitMax; i++ )
		{
			// Every digit shares OnPointerDown, which tells the digits apart by the name of the
			// object the pointer hit.
			EventTrigger num_event = mNumber[i].gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry num_entry = new EventTrigger.Entry();
			num_entry.eventID = EventTriggerType.PointerDown;
			num_entry.callback.AddListener( OnPointerDown );
			num_event.triggers.Add( num_entry );
		}

		// The menu's buttons call the same handlers as the keyboard and pad shortcuts.
		mMenu = transform.parent.Find( "ContextMenu" ).GetComponent<Wmt_FormNumberContextMenu>();
		mMenu.Initialize(
			new UnityEngine.Events.UnityAction( OnCopy ),
			new UnityEngine.Events.UnityAction( OnCut ),
			new UnityEngine.Events.UnityAction( OnPaste ),
			new UnityEngine.Events.UnityAction( OnDelete )
		);
		// The blocker is shown and hidden together with the menu, and clicking it closes the menu.
		mBlocker = transform.parent.Find( "Blocker" ).gameObject;
		mBlocker.GetComponent<Button>().onClick.AddListener( OnBlockerClick );

		// テキストの右クリックを取る
		EventTrigger evt = mText.AddComponent<EventTrigger>();
		// The label button also routes to OnPointerDown. Its name, "Button", is what sends right
		// clicks to the context menu instead of stepping a digit.
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback.AddListener( OnPointerDown );
		evt.triggers.Add( entry );

		// Dataを格納
		mData = GameObject.Find( "Data" ).GetComponent<Wmt_Data>();
	}

	// 更新
	void Update() 
	{
		// テキストにフォーカスが当ってるとき
		if( EventSystem.current.currentSelectedGameObject == mText )
		{
			// コントロールキーが押されているかの判定
			if( Input.GetKey( KeyCode.LeftControl ) || Input.GetKey( KeyCode.RightControl ) )
			{
				// コピー
				if( Input.GetKeyDown( KeyCode.C ) )
				{
					// Shortcuts work only while the label button is the EventSystem's selected
					// object. With Ctrl held, C, X and V are checked in that order, so only one of
					// them runs per frame.
					OnCopy();
				}
				// カット
				else if( Input.GetKeyDown( KeyCode.X ) )
				{
					OnCut();
				}
				// ペースト
				else if( Input.GetKeyDown( KeyCode.V ) )
				{
					OnPaste();
				}
			}
			// デリートキーの場合
			else if(Input.GetKeyDown( KeyCode.Delete ) )
			{
				// フォームを削除
				OnDelete();
			}

			// Pad X copies on release and Y pastes on press, and both are checked whether or not
			// Ctrl is held.
			if( GamePadMan.GetButtonUp( PadPort.Any, ButtonAct.XButton ) )
			{
				OnCopy();
			}
			if( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.YButton ) )
			{
				OnPaste();
			}
		}
	}

	/// <summary>
	/// フォーム番号を設定
	/// </summary>
	/// <param name="number">Number.</param>
	public void SetNumber( int number )
	{
		// The context index is updated first, so calling this alone also changes which form copy,
		// cut, paste and delete act on.
		mContext.FormIdx = number;

		string[] alphabetList = { string.Empty, "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };

		// アルファベットをいれる
		mNumber[0].text = alphabetList[ number / 100000 ];

		// 数字をいれる
		mNumber[1].text = ( ( number % 100000 ) / 10000 ).ToString();
		// Each digit takes the remainder below 100000 and peels off one decimal place. For
		// example, 123456 gives the letter A and then the digits 2, 3, 4, 5 and 6.
		mNumber[2].text = ( ( number % 100000 ) % 10000 / 1000 ).ToString();
		mNumber[3].text = ( ( number % 100000 ) % 10000 % 1000 / 100 ).ToString();
		mNumber[4].text = ( ( number % 100000 ) % 10000 % 1000 % 100 / 10 ).ToString();
		mNumber[5].text = ( ( number % 100000 ) % 10000 % 1000 % 100 % 10 ).ToString();
	}

	/// <summary>
	/// コンテキストメニューアクティブ
	/// </summary>
	public void OnContextMenuActive( bool isActive )
	{
		// アクティブしようとしている場合は表示位置を設定
		if( isActive )
		{
			// The mouse position is converted into the parent's local space, then shifted right by
			// half the menu's width and down by half its height.
			RectTransform menuRt = (RectTransform)mMenu.transform;
			RectTransform base_rt = transform.parent.GetComponent<RectTransform>();
			Vector2 pos = Vector2.zero;
			RectTransformUtility.ScreenPointToLocalPointInRectangle( base_rt, Input.mousePosition, Camera.main, out pos );
			pos += new Vector2( menuRt.sizeDelta.x / 2.0f, -menuRt.sizeDelta.y / 2.0f );
			menuRt.localPosition = pos;

			// アクティブ化
			mMenu.SetButtonActive( true, true, Context.CopyValid, true );
		}

		// The menu and the blocker toggle together. When opening, paste was enabled above only if
		// CopyValid is set, while copy, cut and delete are always enabled.
		mMenu.gameObject.SetActive( isActive );
		mBlocker.SetActive( isActive );
	}

	/// <summary>
	/// ブロッカークリック時
	/// </summary>
	private void OnBlockerClick()
	{
		OnContextMenuActive( false );
	}

	/// <summary>
	/// 数字クリック
	/// </summary>
	private void OnPointerDown( BaseEventData eventData )
	{
		// A hit object named "Button" is the label; any other name is treated as a digit.
		PointerEventData pointer = eventData as PointerEventData;
		PointerEventData.InputButton btn = pointer.button;

		GameObject obj = pointer.pointerCurrentRaycast.gameObject;
		string name = obj.name;

		// 数字が押された場合
		if( name != "Button" )
		{
			// The index is captured before the command runs so that the undo action can restore
			// it.
			int form_idx = Context.FormIdx;
			Wmt_CommandManager.inst.Do(
				new Wmt_Command(
				()=>
				{
					// A left click adds one step and a right click subtracts one. Any other button
					// gives 0, but the clamping and refresh below still run.
					int value = 0;
					if( btn == PointerEventData.InputButton.Left )
					{
						value = 1;
					}
					else if( btn == PointerEventData.InputButton.Right )
					{
						value = -1;
					}

					// Names "5" down to "0" map to place values 100000 down to 1, and "5" steps
					// the letter.
					if( name == "5" )
					{
						Context.FormIdx = Context.FormIdx + ( value * 100000 );
					}
					else if( name == "4" )
					{
						Context.FormIdx = Context.FormIdx + ( value * 10000 );
					}
					else if( name == "3" )
					{
						Context.FormIdx = Context.FormIdx + ( value * 1000 );
					}
					else if( name == "2" )
					{
						Context.FormIdx = Context.FormIdx + ( value * 100 );
					}
					else if( name == "1" )
					{
						Context.FormIdx = Context.FormIdx + ( value * 10 );
					}
					else if( name == "0" )
					{
						Context.FormIdx = Context.FormIdx + ( value );
					}

					// 作業範囲を取得
					Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
					// The command reads the work area count each time it runs, so the upper cap
					// follows the current menu setting.
					int workAreaNum = context.menu.workareanum;
					// 下5桁が39999を超えていたらフォーム番号を繰り上げる
					if( Context.FormIdx % 100000 > 39999 )
					{
						Context.FormIdx = ( ( Context.FormIdx / 100000 ) + 1 ) * 100000;
					}

					// 現在の作業範囲以上になっていたら
					if( Context.FormIdx >= ( workAreaNum * 100000 ) + 39999 )
					{
						Context.FormIdx = ( workAreaNum * 100000 ) + 39999;
					}

					// 0以下になっていたら
					if( Context.FormIdx < 0 )
					{
						Context.FormIdx = 0;
					}

					// フォーム番号表示更新
					SetNumber( Context.FormIdx );

					// プレビュー更新
					Wmt_Preview.inst.SetForm( Wmt_AnimBankSetting.context.bank.number, Context.FormIdx );

					// アイテム情報を更新
					Wmt_PartsList.inst.SetForm( Context.FormIdx );
				},
				()=>
				{
					// SetNumber already writes form_idx into the context, so the last assignment
					// leaves the same value and is simply the final step of the restore.
					SetNumber( form_idx );
					Wmt_Preview.inst.SetForm( Wmt_AnimBankSetting.context.bank.number, form_idx );
					Wmt_PartsList.inst.SetForm( form_idx );
					Context.FormIdx = form_idx;
				}
			) );
		}
		// テキストが押された場合
		else
		{
			// A left click on the label does nothing here; only a right click opens the menu.
			if( btn == PointerEventData.InputButton.Right )
			{
				OnContextMenuActive( true );
			}
		}
	}

	/// <summary>
	/// コピー
	/// </summary>
	void OnCopy()
	{
		// メニューの表示をOFFにする
		OnContextMenuActive( false );

		// データをコピーする
		CopyToolFormData( mData.GetFormData( Context.FormIdx ), Context.Copy );

		// データがコピーされている状態にする
		Context.CopyValid = true;
	}

	/// <summary>
	/// カット
	/// </summary>
	void OnCut()
	{
		// メニューを非表示にする
		OnContextMenuActive( false );

		// Cut copies the form into the buffer before clearing it, because the clear works on the
		// store's own object in place.
		FormData form_data = mData.GetFormData( Context.FormIdx );

		// データをコピーする
		CopyToolFormData( form_data, Context.Copy );

		// データがコピーされている状態にする
		Context.CopyValid = true;

		// データをクリアする
		ClearToolFormData( form_data );

		// 画面表示をリフレッシュ
		Wmt_Preview.inst.RefreshForm( Wmt_AnimBankSetting.context.bank.number );

		// アイテム情報を更新
		Wmt_PartsList.inst.SetForm( Context.FormIdx );
	}

	/// <summary>
	/// ペースト
	/// </summary>
	void OnPaste()
	{
		// メニューを非表示にする
		OnContextMenuActive( false );

		// コピーされていなければ何もしない
		if( !Context.CopyValid ) return;

		// 別インスタンスを作る
		FormData src = Context.Copy;
		// A new object is made so the stored form does not share the buffer, which keeps the
		// buffer intact for later pastes.
		FormData dst = NewToolFormData();

		// データをペーストする
		CopyToolFormData( src, dst );
		// This replaces whatever object was stored at the current index.
		mData.SetFormData( Context.FormIdx, dst );

		// 画面表示をリフレッシュ
		Wmt_Preview.inst.RefreshForm( Wmt_AnimBankSetting.context.bank.number );

		// アイテム情報を更新
		Wmt_PartsList.inst.SetForm( Context.FormIdx );
	}

	/// <summary>
	/// デリート
	/// </summary>
	void OnDelete()
	{
		// メニューを非表示にする
		OnContextMenuActive( false );

		// Delete clears the stored form in place and leaves the copy buffer and CopyValid
		// untouched.
		FormData form_data = mData.GetFormData( Context.FormIdx );
		
		// データをクリアする
		ClearToolFormData( form_data );

		// 画面表示をリフレッシュ
		Wmt_Preview.inst.RefreshForm( Wmt_AnimBankSetting.context.bank.number );

		// アイテム情報を更新
		Wmt_PartsList.inst.SetForm( Context.FormIdx );
	}

	/// <summary>
	/// フォームデータツールフォームデータコピー
	/// </summary>
	void CopyToolFormData( FormData src, FormData dst )
	{
		// Parts present in src are copied and the rest up to 20 are cleared. For example, a source
		// with 12 parts copies 0 to 11 and clears 12 to 19. This requires dst to hold at least 20
		// parts and at least as many as src.
		dst.partsNum = src.partsNum;
		int i = 0;
		for( i = 0; i < src.formPartsList.Length; i++ )
		{
			CopyToolFormPartsData( src.formPartsList[ i ], dst.formPartsList[ i ] );
		}
		for( ; i < 20; i++ )
		{
			ClearToolFormPartsData( dst.formPartsList[ i ] );
		}
	}

	/// <summary>
	/// フォームパーツデータツールフォームパーツデータコピー
	/// </summary>
	void CopyToolFormPartsData( FormPartsData src, FormPartsData dst )
	{
		dst.texKind = src.texKind;
		dst.cellIdx = src.cellIdx;
		dst.flags = src.flags;
		dst.brightness = src.brightness;
		dst.pri = src.pri;
		dst.ang = src.ang;
		// These copy element by element into dst's existing arrays, so those arrays must be at
		// least as long as the source arrays.
		src.pos.CopyTo( dst.pos, 0 );
		src.scale.CopyTo( dst.scale, 0 );
	}

	/// <summary>
	/// フォームデータを新規作成
	/// </summary>
	FormData NewToolFormData()
	{
		FormData data = new FormData();
		data.partsNum = 0;
		// It allocates 20 parts to match the count that CopyToolFormData fills and clears.
		data.formPartsList = new FormPartsData[ 20 ];
		for( int i = 0; i < 20; i++ )
		{
			FormPartsData part_data = data.formPartsList[ i ] = new FormPartsData();
			part_data.texKind = PartsTexEnum.Unknown;
		}
		return data;
	}

	/// <summary>
	/// ツールフォームデータ削除
	/// </summary>
	void ClearToolFormData( FormData data )
	{
		// The part count is reset, and null entries are skipped, so a partly filled list can still
		// be cleared.
		data.partsNum = 0;
		for( int i = 0; i < data.formPartsList.Length; i++ )
		{
			// NULLなら
			if( data.formPartsList[ i ] == null ) continue;

			ClearToolFormPartsData( data.formPartsList[ i ] );
		}
	}

	/// <summary>
	/// ツールフォームパーツデータ削除
	/// </summary>
	void ClearToolFormPartsData( FormPartsData data )
	{
		data.texKind = PartsTexEnum.Unknown;
		data.cellIdx = 0;
		data.flags = 0;
		data.brightness = 0;
		data.pri = 0;
		data.ang = 0.0f;
		// Five position and scale entries are reset, to zero and 1, so each part's arrays must
		// have at least five slots.
		for( int i = 0; i < 5; i++ )
		{
			data.pos[ i ] = Vector2.zero;
			data.scale[ i ] = 1.0f;
		}
	}
}
