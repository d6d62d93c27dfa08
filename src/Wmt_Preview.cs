/*
 * Runs four preview banks of a form editor, plus a fifth set of scene objects that draws an attack
 * range. Start looks up each bank's FormObj and Shadow objects under "Preview/i", builds a
 * FormRenderer per bank, and caches the data component and the camera; the other methods depend on
 * that setup. The SetForm overloads load a form's parts into a bank's renderer, place its shadow
 * and reapply colours, and RefreshForm replays SetForm from what mForm stored. Update handles
 * mouse input on the current bank: left click cycles through overlapping parts, left drag
 * box-selects, and right click starts a move that a left click commits or a right click cancels.
 * The results go to Wmt_PartsList, and mSelPartsIdx is the selection shared by all these paths and
 * by the marker display.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
public class Wmt_Preview : MonoBehaviour {

	//------------------------------------------------//
	//　プロパティ
	//------------------------------------------------//

	public static Wmt_Preview inst;

	// プレビュー(アニメーションバンク)数
	public const int Max = 4;

	/// <summary>
	/// These three inspector colours are multiplied into a bank's colour by SetFlagFrameColor:
	/// AflagColor for StrikingAtkCheck, DflagColor for AttackCheck and BflagColor for SuicideCheck.
	/// </summary>
	[SerializeField] Color DflagColor;
	[SerializeField] Color BflagColor;
	[SerializeField] Color AflagColor;

	//------------------------------------------------//
	//　メンバ
	//------------------------------------------------//

	// 選択レスラーの色
	Color mDefaultColor = new Color(1, 1, 1, 1);

	//　表示データ
	public FormRenderParam[]	mForm = new FormRenderParam[4];

	// 選択しているパーツ
	List<int>	mSelPartsIdx = new List<int>();

	// フォームレンダラー
	FormRenderer				mAtkRngForm;
	
	// ドラッグ開始位置
	Vector3						mDragStartPos = new Vector3();

	// 移動できるかのフラグ
	bool						mMoving = false;

	// 選択したパーツが移動できる状態かの移動開始位置
	List<Vector3>				mMoveStartPos = new List<Vector3>();
	
	// 移動できる状態かの移動開始位置
	Vector3						mMoveStartMousePos = new Vector3();
	
	//　ドラッグのフラグ
	bool						mDrag = false;
	
	// 今押しているのかのフラグ
	// 　⇒　リストにも選択されたアニメはあったけど、移動したときに選択できるように
	bool						mSelecting = false;
	
	// クリックした回数
	// 　⇒　一番近いパーツしかクリックで選択できないため回数分クリックするとそこにあるパーツが変わるように
	//			切り捨てになるのでクリック回数を保存しているフラグがあると今のクリック回数を常にわかるようにしたい
	int							mClickCnt = 0;
	
	// 影
	GameObject[]				mShadow;

	// 攻撃範囲描画
	GameObject[]				mAtkRng;

	// データ管理スクリプト
	Wmt_Data					mData;

	// レンダラー用のカメラ
	Camera						mFormCamera;


	//------------------------------------------------//
	//　メソッド
	//------------------------------------------------//

	//　初期化
	void Start()
	{
		// Other classes reach this component through the static field; if several instances exist,
		// the last Start to run wins.
		inst = this ;
		
		// Indices into mShadow and mForm are bank numbers 0 to 3.
		mShadow = new GameObject[4];

		// Bank i's objects are found by the paths "Preview/i/FormObj" and "Preview/i/Shadow", so
		// the scene hierarchy must use these names.
		for(int i=0; i<4; i++) {
			mForm[i] = new FormRenderParam();
			FormRenderParam p = mForm[i];
			
			// 名前取得と読み込み
			GameObject obj = GameObject.Find("Preview/"+i+"/FormObj");
			p.formRen = new FormRenderer(null, obj);
			
			// 初期化
			p.info = new FormDispInfo();
			
			// テクスチャ読み込みはとりあえず「ジョン・スミス」で
			CostumeData cos = PresetWrestlerDataMan.inst.GetPresetCostumeData(WrestlerID.JohnSmith, 0);
			// Every bank starts with costume 0 of the same preset wrestler; SetSex reloads that
			// same costume.
			p.formRen.InitTexture(cos, null);

			// スプライト初期化
			p.formRen.InitSprite(false);
			p.formRen.playerLayerLocation = LayerEnum.BackRope;

			// 固定値
			p.formRen.ringPri = SpecialPriProcessEnum.Type3;

			// マーカー描画
			p.formRen.AddMarker();
			// The marker is created hidden; RefreshMarkerActive shows it only for selected parts.
			p.formRen.SetMarkerActive( false ) ;

			// 影情報取得
			obj = GameObject.Find("Preview/"+i+"/Shadow");
			mShadow[i] = obj;
		}
		// Starts with only bank 0's colliders enabled, so part picking begins on bank 0.
		SetActiveCollider( 0 ) ;

		// トリガーの初期化
		EventTrigger trigger = this.gameObject.AddComponent<EventTrigger>();

		// トリガーの設定
		EventTrigger.Entry entry = new EventTrigger.Entry();
		// PointerDown on this GameObject is routed to OnPointerDown, which clears the selection
		// when a left click misses the selected form.
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback.AddListener((e) => OnPointerDown (e));
		trigger.triggers.Add(entry);


		GameObject data = GameObject.Find("Data");
		// mData resolves form indices to FormData for SetForm and SetAtkRngForm.
		mData = ( Wmt_Data )data.GetComponent( typeof( Wmt_Data ) ) ;

		// Every ray and screen-to-world conversion in this class uses this camera, and Update
		// turns each form to face it.
		mFormCamera = GameObject.Find("Camera_BackAudienceSeats").GetComponent<Camera>();

		// 攻撃範囲
		GameObject atkRngObj = GameObject.Find("Preview/4/FormObj/1");
		// The attack range has its own renderer on the "Preview/4" hierarchy, separate from the
		// four banks.
		mAtkRngForm = new FormRenderer(null, atkRngObj);

		// テクスチャ読み込みとりあえず「ジョン・スミス」で
		CostumeData atkRngCos = PresetWrestlerDataMan.inst.GetPresetCostumeData( WrestlerID.JohnSmith, 0);
		mAtkRngForm.InitTexture(atkRngCos, null);

		// スプライト初期化
		mAtkRngForm.InitSprite( false );

		// SetAtkRngForm reads these slots by position: 0 and 1 are the form parent and child, 2
		// and 3 are the shadow parent and child.
		mAtkRng = new GameObject[4];
		mAtkRng[0] = GameObject.Find("Preview/4/FormObj");
		mAtkRng[1] = GameObject.Find("Preview/4/FormObj/1");
		mAtkRng[2] = GameObject.Find("Preview/4/Shadow");
		mAtkRng[3] = GameObject.Find("Preview/4/Shadow/1");

	}
	
	// ウィンドウの選択状態をウィンドウ側から受け取る
	public void OnPartsSelect( int index, bool active ) {
		// Keeps the list free of duplicates: adding a present index or removing an absent one
		// changes nothing. Markers are not updated here.
		if( active ) {
			if( !mSelPartsIdx.Contains( index ) ) {
				mSelPartsIdx.Add( index ) ;
			}
		} else {
			if( mSelPartsIdx.Contains( index ) ) {
				mSelPartsIdx.Remove( index ) ;
			}
		}
	}
	
	public void RefreshMarkerActive() {
		// Only the current bank's markers are touched; the other banks keep their marker state.
		int bank = Wmt_AnimBankSetting.context.bank.number;
		
		FormRenderParam p = mForm[bank] ;
		// Hides every marker of the bank first, so parts that are no longer selected lose their
		// marker even when the menu option is off.
		p.formRen.SetMarkerActive( false ) ;
		// マーカー表示を無効にしている場合　⇒　ここで抜ける
		if( !Wmt_WindouwsMenuSetting.Context.menu.partsMark ) {
			return ;
		}
		
		for(int i = 0; i < mSelPartsIdx.Count; i++) {
			p.formRen.SetMarkerActive( mSelPartsIdx[i], true ) ;
		}		
	}

	// プレビュー情報のフォームインデックスを取得
	public int GetFormDispInfoIndex( int bank )
	{
		// Returns the position in the animation's formDispList given to SetForm, whereas
		// GetFormIndex returns the FormData index stored in that entry. If
		// ad.formDispList[3].formIdx is 120 after SetForm(bank, ad, a, 3), this returns 3 and
		// GetFormIndex returns 120.
		FormRenderParam p = mForm[bank];
		if( p.info == null ) {
			return -1;
		}

		return p.formIdx;
	}
	
	// プレビュー情報のフォームインデックスを取得
	public int GetFormIndex( int bank )
	{
		FormRenderParam p = mForm[bank];
		if( p.info == null ) {
			return	-1;
		}
		
		return	p.info.formIdx;
	}
	
	// プレビュー情報取得
	public FormDispInfo GetFormDispInfo( int bank ) {
		FormRenderParam p = mForm[bank] ;
		// とりあえず参照渡しに対応するため新規でもたせる
		FormDispInfo info = new FormDispInfo() ;
		info.formIdx = p.info.formIdx ;
		info.centerPos = p.info.centerPos ;
		info.formOfsPos = p.info.formOfsPos ;
		info.formPri = p.info.formPri ;
		info.flags = ( p.info.flags) ;
		return	info;
	}
	
	public int GetFormAnimIdx( int bank ) {
		// This is the value given to the four-argument SetForm; the two-argument overload leaves
		// it unchanged.
		return	mForm[bank].anim_idx;
	}

	// プレビューを削除する　⇒　非アクティブにしてるだけ
	public void DestroyPraview(int bank)
	{
		// Only the shadow is hidden; the form object stays active.
		SetActiveShadow(bank, false);
	}
	
	// プレビュー設定
	public void SetForm( int bank, WrestlerAnmData ad, int anim_idx, int form_idx ) {
		// 引数チェック
		if( ad == null ) {
			// Returns before anything is stored, so the bank keeps its earlier data. RefreshForm
			// and SetSex pass the stored anmData and end here while it is null.
			return;
		}
		
		// form_idx must be a valid index into formDispList.
		FormDispInfo info = ad.formDispList[form_idx];
		
		FormRenderParam p = mForm[bank];
		p.anmData	= ad;

		// 変更ボタンの実装に使用していて数字を動かした際に記録していた数字が動かないように
		// じゃあアニメーションコンボボックスのプロパティを作成してアニメーション変更したときに番号もってくるようにしようかと
		p.anim_idx	= anim_idx;
		
		// プレビュー情報へのポインタを直接持たせる  
		p.info      = info;
		// The list position is stored so RefreshForm and SetSex can replay this call.
		p.formIdx   = form_idx ;
		
		// データから実際に使用するデータを取得
		FormData fd = mData.GetFormData( info.formIdx ) ;
		
		// 無効な場合は抜ける
		if( fd == null 
		 || fd.partsNum == 0 ) {
			// The renderer is not updated on this path, so it keeps showing what it last drew.
			SetActiveShadow(bank, false);
			return;
		}

		// センター位置取得
		Vector2 center = ad.CalcAbsoluteCenterPos( form_idx ) ;
		float scale = 1.0f ;
		// The shadow below is placed from the animation's center, multiplied by 0.01 with Y
		// flipped: a center of (150, 40) gives (1.5, -0.4, 0).
		p.formRen.SetForm( fd.formPartsList, info.formOfsPos, info.formPri, scale, 0,anim_idx, info.flags );

		// フォームにタグをつける
		p.formRen.SetTag( "PreviewFormObj" + bank ) ;

		// 影座標設定
		mShadow[bank].transform.position = new Vector3(
			center.x * 0.01f,
			-center.y * 0.01f,
			0);

		// 初期化
		Color[] col = new Color[]{
			mDefaultColor,
			mDefaultColor,
			mDefaultColor,
			mDefaultColor};
		// All entries are mDefaultColor, so this resets the bank to white. Selection dimming then
		// covers only the other banks, and flag tints are applied last. A flagged bank's tint
		// comes from the undimmed colour, so the tint replaces its dimming.
		p.formRen.SetColor(col[bank]);

		SetSelectWrestlerColor(col);
		SetFlagFrameColor(col);
	}
	
	/// <summary>
	/// Shows a raw FormData with zero offset, priority 0 and no flags. Only a fresh info carrying
	/// formIdx is stored; anmData, anim_idx and formIdx keep their earlier values, so RefreshForm
	/// later goes back to the animation-based form.
	/// </summary>
	public void SetForm( int bank, int form_idx ) {

		// プレビュー情報作る
		FormRenderParam p = mForm[bank];
		p.info = new FormDispInfo();
		p.info.formIdx = form_idx;
		
		// データから実際に使用するデータを取得
		FormData fd = mData.GetFormData( form_idx ) ;
		
		// 無効な場合は抜ける
		if( fd == null 
		 || fd.partsNum == 0 ) {
			SetActiveShadow( bank, false );
			return;
		}
		
		float scale = 1.0f ;
		// Unlike the other overload, the shadow here is placed at the world origin rather than
		// from a center.
		p.formRen.SetForm( fd.formPartsList, Vector2.zero, 0, scale, 0, 0, 0 );

		// フォームにタグをつける
		p.formRen.SetTag( "PreviewFormObj" + bank ) ;
		
		// 影座標設定
		mShadow[bank].transform.position = Vector3.zero;
		
		// 初期化
		Color[] col = new Color[]{
			mDefaultColor,
			mDefaultColor,
			mDefaultColor,
			mDefaultColor};
		p.formRen.SetColor(col[bank]);
		
		SetSelectWrestlerColor(col);
		SetFlagFrameColor(col);
	}
	
	// 選択レスラーの色をつける
	public void SetSelectWrestlerColor(Color[] col) {
		// 設定が有効じゃない場合は処理しないで抜ける
		bool selectWrestler = Wmt_WindouwsMenuSetting.Context.menu.selectWrestler;
		// With the option off, no bank is dimmed and each keeps its last colour.
		if( selectWrestler == false ) {
			return	;
		}
		
		int bank = Wmt_AnimBankSetting.context.bank.number;
		// Each bank except the current one gets half its RGB with alpha reset to 1, so white
		// becomes (0.5, 0.5, 0.5, 1). The current bank keeps the colour its caller set.
		for(int i = 0; i < 4; i++) {
			if( i == bank ) {
				continue;
			}
			
			Color c = col[i];
			c = new Color(c.r * 0.5f, c.g * 0.5f, c.b * 0.5f);
			mForm[i].formRen.SetColor(c);
		}
	}
	
	// フラグ枠色をつける
	public void SetFlagFrameColor(Color[] col) {
		// 設定が有効じゃない場合は処理しないで抜ける
		bool flagFrame = Wmt_WindouwsMenuSetting.Context.menu.flagFram;
		if( flagFrame == false ) {
			return	;
		}
		
		// The checks run in order and each match calls SetColor, so when several flags are set the
		// last one wins: SuicideCheck beats AttackCheck, which beats StrikingAtkCheck. Banks with
		// a null info, or with none of these flags, are left unchanged.
		for(int i = 0; i < 4; i++) {
			FormRenderParam p = mForm[i];
			FormDispInfo info = p.info;
			if(info == null) {
				continue;
			}
			
			// 打撃攻撃フラグ
			if( (info.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck) != 0 ) {
				Color c = col[i];
				c *= AflagColor;
				
				p.formRen.SetColor(c);
			}
			
			// 投げ攻撃フラグ
			if( (info.flags & FormDispInfo.FormDispFlags.AttackCheck) != 0 ) {
				Color c = col[i];
				c *= DflagColor;
				
				p.formRen.SetColor(c);
			}
			
			// 白のフラグ
			if( (info.flags & FormDispInfo.FormDispFlags.SuicideCheck) != 0 ) {
				Color c = col[i];
				c *= BflagColor;
				p.formRen.SetColor(c);
			}
		}
	}
	
	//　再設定
	public void	RefreshForm(int bank) {
		FormRenderParam p = mForm[bank];
		// Rebuilds the bank from the anmData, anim_idx and formIdx stored by the last
		// four-argument SetForm.
		SetForm(bank, p.anmData, p.anim_idx, p.formIdx);
	}
	
	public void RefreshForm() {
		// Applies the same rebuild to all four banks.
		for(int i = 0; i < 4; i++) {
			FormRenderParam p = mForm[i];
			SetForm(i, p.anmData, p.anim_idx, p.formIdx);
		}
	}

	//　アクティブ状態設定
	public void SetActiveBank( int bank, bool isActive) {
		// The shadow's visibility comes from the config shadowOn setting, not from isActive.
		GameObject child = GameObject.Find("Preview/"+bank+"/FormObj");
		child.SetActive(isActive);
		
		// 影はコンフィグの設定に応じて表示非表示を決定する
		SetActiveShadow(bank, Wmt_ConfigWindowSetting.context.config.shadowOn);
	}

	//　アクティブ状態設定
	public void SetActiveShadow( int bank, bool isActive) {
		GameObject child = GameObject.Find("Preview/"+bank+"/Shadow");
		child.SetActive(isActive);
	}
	
	// コライダーのアクティブ設定（.SetActiveでは無効に出来ないため）
	public void SetActiveCollider(int bank) {
		// Disables colliders through Collider2D.enabled on every bank except the given one, so
		// part picking only reaches that bank.
		for(int i = 0; i < 4; i++) {
			GameObject fObj = GameObject.Find("Preview/"+i+"/FormObj");
			Collider2D[] colls = fObj.GetComponentsInChildren<Collider2D>();
			for(int j = 0; j < colls.Length; j++) {
				colls[j].enabled = (i == bank);
			}
		}
	}
	
	// 男女性別を設定
	// 引数：性別
	public void SetSex( int bank, Wmt_PreviewSex sex) 
	{
		FormRenderParam p = mForm[bank];
		
		// ジョン・スミスにしたため固定で振り分け
		CostumeData cos = PresetWrestlerDataMan.inst.GetPresetCostumeData(WrestlerID.JohnSmith, 0);
		// Both branches load the same costume; the sprites and geometry are then rebuilt from the
		// stored animation state.
		if( sex == Wmt_PreviewSex.Male ) {
			p.formRen.InitTexture(cos, null);
		} else if( sex == Wmt_PreviewSex.Female ) {
			p.formRen.InitTexture(cos, null);
		}
		
		// スプライト初期化
		p.formRen.InitSprite(false);
		
		SetForm( bank, p.anmData, p.anim_idx, p.formIdx );
	}
	
	// 武器の種類を設定する
	public void SetWeaponType( WeaponEnum type ) {
		// After rebuilding every bank, colliders are enabled for the bank that GetSelectAnimNo
		// names.
		for(int i = 0; i < 4; i++) {
			RefreshForm(i);
		}
		SetActiveCollider(Wmt_AnimBankSetting.context.GetSelectAnimNo());
	}




	

	//　選択しているパーツ検索
	void	OnPointerDown(BaseEventData eventData)
	{
		// イベント情報
		PointerEventData pointer = eventData as PointerEventData ;

		// ポインターが左クリックだったら
		if( pointer.button == PointerEventData.InputButton.Left ) {
			// マウスの位置
			Ray		ray = mFormCamera.ScreenPointToRay( Input.mousePosition ) ;
			
			// レイを飛ばして
			RaycastHit hit ;
			// Form objects carry the tag "PreviewFormObj" plus their bank, set in SetForm, so a
			// hit on another bank or on an untagged object counts as a miss.
			bool	hitFlag = Physics.Raycast( ray, out hit ) ;

			// 選択中のフォームにヒットしていなかったら
			if( hitFlag == false || hit.transform.tag != "PreviewFormObj" + Wmt_AnimBankSetting.context.GetSelectAnimNo() ) {
				// On a miss, the selection is cleared, the markers are hidden, the parts list is
				// told, and mSelecting drops.
				mSelPartsIdx.Clear();
				RefreshMarkerActive() ;
				Wmt_PartsList.inst.OnDeselect() ;
				// パーツを選択しているフラグを下す
				mSelecting = false ;
			}
		}
	}

	// パーツを選択しているフラグを返す
	public bool GetPartsSelecting() {
		// パーツを選択しているフラグを返す
		return mSelecting ;
	}

	// パーツを選択しているフラグを設定する
	public void SetPartsSelecting( bool flag )
	{
		// パーツを選択しているフラグを設定する
		mSelecting = flag ;
	}
	
	//　アトリビュート範囲をセットする
	public void SetAtkRng( FormDispInfo Info )
	{
		Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
		// With the option off, nothing is drawn and a range that is already shown is left as it
		// was.
		if( context.menu.AtkRang == false ) {
			return ;
		}

		// バンク番号取得
		int bankNo = Wmt_AnimBankSetting.context.bank.number ;
		
		// 再生中でない場合は選択中のフォームで設定
		if( Wmt_CommandList.context.playing[bankNo] == false ) {
			// Passing null makes SetAtkRngForm use the form picked in the animation list
			// (selectMin); during playback, the caller's Info is used.
			SetAtkRngForm( null )  ;
		
			return ;
		}

		// 今のアトリビュート設定
		SetAtkRngForm( Info ) ;
	}


	void	SetAtkRngForm( FormDispInfo info )
	{
		// フット比較時のみSelectMinとSelectMaxを分けているため
		Wmt_AnimListContext animlistcontext = Wmt_AnimList.Context ;
		SkillData sd = new SkillData() ;
		//　技選択
		sd = mData.GetWazaData() ;

		// 引数で外部指定拒否していてアニメIDしか渡してないため追加
		// アニメ取得
		int animno = Wmt_AnimBankSetting.context.GetSelectAnimNo();
		// The selected animation number indexes the skill's anmData directly.
		WrestlerAnmData anim = sd.anmData[animno];


		FormDispInfo animInfo = null;
		// 他クラスから変える場合の対応（のちのち移動位置変更による判定に使えるように）
		if( info != null ) {
			animInfo	= info ;
		// 既存のみの場合
		} else {
			animInfo = anim.formDispList[ animlistcontext.selectMin ];
		}

		// 今のフォームで攻撃判定がない場合は描画しない
		if( animInfo != null
		 && ( animInfo.flags & FormDispInfo.FormDispFlags.StrikingAtkCheck ) != 0 ) {
			// The parent is turned to face the camera, as Update does for the bank forms.
			mAtkRngForm.parentObj.transform.rotation = mFormCamera.transform.rotation;

			//--　専用配列を作りたいため「WazaData」の「atkformList」を利用してないため直接参照で指定
			// いったん本日リリース予定の技は「テコンドー」のみのため番号で指定
			FormData fd ;
			//　今のだと常に327（テコンドー）
			fd = mData.GetFormData( 327 ) ;
			// Returns without hiding anything already drawn.
			if( fd == null 
			 || fd.partsNum == 0 ) {
				return ;
			}
			
			// フォームに関する各種
			FormPartsData[] fpd = fd.formPartsList;
			FormDispInfo.FormDispFlags flags = ( animInfo.flags ) ;
			float scale = 1.0f;
			
			// ジオメトリの生成
			mAtkRngForm.SetForm( fpd, Vector2.zero, 0, scale, animInfo.formPri, 0, flags );

			//--　座標とか
			//　アトリビュートの座標
			//　ポジション計算は同カメラにひっついてるやつに依存してるため固定　
			float aRngX = anim.atkColPos.x	;
			float aRngY = anim.atkColPos.y	;
			
			// 判定のサイズ
			float aRngW = anim.atkColSize.x ;
			float aRngH = anim.atkColSize.y ;
			float aRngA			= (float)anim.atkColAng;
			// Attack positions are divided by 48, so atkColPos (96, 48) puts the child at (2, 0,
			// -1); the data's Y maps to world -Z.
			float posScale		= 1f / 48f;
			
			// ジオメトリ描画でも使用するためとり、窯
			GameObject atkParObj = mAtkRng[0];
			GameObject atkChiObj = mAtkRng[1] ;
			
			// 親
			atkParObj.transform.localRotation = new Quaternion(0, 0, 0, 1);
			// Before any angle is applied, the parent is reset and the child faces the camera.
			atkChiObj.transform.localRotation = mFormCamera.transform.rotation;

			// 判定座標設定　y上下x前後
			atkChiObj.transform.position = new Vector3(
				aRngX * posScale,
				0f,
				-(aRngY * posScale));
			
			// Only positive angles rotate. The parent turns about Y after the child's world
			// position is set, so the child swings around the parent's pivot, and the child's
			// counter-rotation keeps it facing the camera.
			if( aRngA > 0 ) {
				atkParObj.transform.localRotation = Quaternion.AngleAxis(aRngA , new Vector3(0.0f , 1.0f, 0.0f));
				atkChiObj.transform.localRotation = Quaternion.AngleAxis(-aRngA , new Vector3(0.0f , 1.0f, 0.0f)) * mFormCamera.transform.rotation;
			}
			
			atkParObj = mAtkRng[2] ;
			atkChiObj = mAtkRng[3] ;

			// 親
			atkParObj.SetActive(true);
			// Resets the shadow parent so the child's world position below starts from no
			// rotation.
			atkParObj.transform.localPosition = Vector3.zero;
			atkParObj.transform.localRotation = new Quaternion(0, 0, 0, 1);
			
			// 影座標設定
			atkChiObj.transform.position = new Vector3( (animInfo.centerPos.x * 0.01f) + (aRngX * posScale),
														(-animInfo.centerPos.y * 0.01f),
														-(aRngY * posScale));
			// Attack sizes are divided by 24, so atkColSize (48, 24) scales the shadow to (2, 1,
			// 1).
			float scAtk = 1f / 24f;
			atkChiObj.transform.localScale = new Vector3( aRngW * scAtk, aRngH * scAtk, 1f );
			
			// 判定位置に合わせて回転する
			if( aRngA > 0 ) {
				// As with the form, rotating the parent after positioning swings the shadow around
				// the parent's pivot.
				atkParObj.transform.localRotation = Quaternion.AngleAxis(aRngA , new Vector3(0.0f , 1.0f, 0.0f));
			}
		} else {
			// 親
			GameObject atkChiObj = mAtkRng[2] ;
			// Only the shadow parent is hidden here; the attack form objects keep their state.
			atkChiObj.SetActive( false ) ;
		}
	}
	
	void Update()
	{
		// Every bank is turned to face the camera each frame, even while editing is blocked.
		for(int i = 0; i < 4; i++) {
			mForm[i].formRen.parentObj.transform.rotation = mFormCamera.transform.rotation;
		}
		
		int bankNo = Wmt_AnimBankSetting.context.bank.number ;
		
		// Playのチェックしてる場合は何もしない
		if( Wmt_CommandList.context.playing[bankNo] ) {
			return ;
		}
		
		// アニメーションがブロックされてたら
		if( Wmt_FileBankList.Context.blocker ) {
			return ;
		}

		// All editing below applies only to the current bank.
		FormRenderParam p = mForm[bankNo];

		// 判定追加：選択中
		if( Input.GetMouseButtonDown(0) ) {
			// Z is zeroed so move deltas stay in the XY plane.
			Vector3 pos = mFormCamera.ScreenToWorldPoint(Input.mousePosition);
			pos.z = 0;
			if(mMoving) {
				//　移動中は決定
				for(int i = 0; i < mSelPartsIdx.Count; i++) {
					Vector3 dtPos = pos - mMoveStartMousePos;
					dtPos.y *= -1;
					// Each selected part gets the same mouse delta: world units with Y negated,
					// times 100 (200/2). A 0.03 unit move right becomes (3, 0). As in the drag
					// path, Flip_H and Flip_V are applied here.
					if( ( p.info.flags & FormDispInfo.FormDispFlags.Flip_H ) != 0 ) {
						dtPos.x *= -1 ;
					}
					if( ( p.info.flags & FormDispInfo.FormDispFlags.Flip_V ) != 0 ) {
						dtPos.y *= -1 ;
					}
					Wmt_PartsList.inst.OnPartsMoveDecide(mSelPartsIdx[i], new Vector2(dtPos.x,dtPos.y)*200.0f/2.0f );
				}

				// A left click during a move only commits it and does not select anything.
				mMoving = false;
				//　クリックで反応しないサイズのパーツを押しっぱなしになって、
				//　そのパーツ以外にマウスを移動しても移動する　×
				return;
			}

			//　レイを飛ばして選択しているパーツを検出
			Ray		ray = mFormCamera.ScreenPointToRay( Input.mousePosition ) ;
			RaycastHit[] rhit = Physics.RaycastAll(ray);
			// Keeps hits on the current bank only. mClickCnt indexes this filtered array, so
			// repeated clicks step through overlapping parts in the order RaycastAll returned
			// them.
			rhit = rhit.Where(x => x.transform.tag == "PreviewFormObj"+bankNo).ToArray();
			// Takes the point along the ray at the ray origin's distance from the world origin;
			// the box cast during a drag measures from here.
			mDragStartPos = ray.GetPoint( ( ray.origin- Vector3.zero ).magnitude ) ;
			
			if( rhit.Length > 0 ) {
				mSelecting = true ;
				
				// クリックした回数がレイに引っかかったオブジェクトの個数を超えていたら
				// リセットして「一番奥」　⇒　一番近くが0か分からんので「一番」をやめる
				if( mClickCnt >= rhit.Length ) {
					mClickCnt = 0;
				}
				
				// 一番近いオブジェクト設定
				GameObject obj = rhit[mClickCnt++].transform.gameObject;				
				
				int index = p.formRen.GetPartsObjIdx(obj);
				if( index == -1 ) {
					// When the hit object is not a known part, the counter has already advanced
					// and the selection is left unchanged.
					return;
				}
				
				// Replaces the selection with one part; markers are not refreshed on this path.
				mSelPartsIdx.Clear();
				mSelPartsIdx.Add( index );
				Wmt_PartsList.inst.OnItemSelect( index );
			}

			//　右クリック移動（選択中）
		} else if( Input.GetMouseButtonDown(1) ) {
			//　2019/01/07　ドラッグで移動中に発生させないように
			if( mDrag ) {
				// Right clicks are ignored while a left drag is in progress.
				return ;
			}
			if(mMoving) {
				//　移動中キャンセル
				for(int i = 0; i < mSelPartsIdx.Count; i++) {
					GameObject obj = p.formRen.GetPartsObj(mSelPartsIdx[i]);
					// This restores the position stored when the move began. It
					// uses mMoveStartPos, which lines up with mSelPartsIdx only if the selection
					// has not changed since the move began.
					obj.transform.position = mMoveStartPos[i];
					Wmt_PartsList.inst.OnPartsMoveCancel(mSelPartsIdx[i]);
				}

				// After the cancel, each part has been restored and the parts list informed.
				mMoving = false;

			} else {
				// mSelecting is set even when the ray hits nothing.
				mSelecting = true ;
				Vector3 pos = mFormCamera.ScreenToWorldPoint(Input.mousePosition);
				pos.z = 0;

				//　一番近くのパーツを検出
				Ray		ray = mFormCamera.ScreenPointToRay( Input.mousePosition ) ;
				RaycastHit hit ;
				bool	hitFlag = Physics.Raycast( ray, out hit ) ;

				// なにかにヒットしていたら
				if( hitFlag && hit.transform.tag == "PreviewFormObj"+bankNo ) {
					// オブジェクトの名称からどのパーツかを検索しリストにIndex値として格納する
					GameObject obj = hit.transform.gameObject;
					
					int index = p.formRen.GetPartsObjIdx(obj);
					// Clicking a part that is already selected keeps the whole selection, so a
					// group can be moved together; clicking any other part replaces the selection.
					if( index != -1 && mSelPartsIdx.Contains(index) == false ) {
						// クリックしたパーツが見つかったら既存の選択解除
						mSelPartsIdx.Clear();
						mSelPartsIdx.Add( index ) ;
					}
					
					if( mSelPartsIdx.Count > 0 ) {
						// 移動中にする
						mMoving = true;
						// 現在のパーツの位置を格納
						mMoveStartPos.Clear();
						// Start positions are stored in the same order as mSelPartsIdx, which the
						// cancel path depends on.
						for(int i = 0; i < mSelPartsIdx.Count; i++) {
							GameObject o = p.formRen.GetPartsObj(mSelPartsIdx[i]);
							mMoveStartPos.Add(o.transform.position);
							Wmt_PartsList.inst.OnPartsMoveStart(mSelPartsIdx[i]);
						}
						// 現在のマウス位置を格納
						mMoveStartMousePos = pos;

						Wmt_PartsList.inst.OnItemSelect( mSelPartsIdx ) ;
						RefreshMarkerActive() ;
					}
				}
			}

		// 判定追加：ドラッグ中
		} else if( Input.GetMouseButton(0) ) {
			// レイを飛ばしてなんてやってるとたまにマウスアップすると同時に
			// なにも選択していない状態になることがあったたぶんレベルが深くなるから
			// ドラッグのフラグを作ってそれで判定を行うように
			if( mDrag ) {
				// ドラッグ設定の誤判定防止　⇒　移動している場合が一応高さセット中に行われてるかもしれない
				if( Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0
				 || Input.GetAxisRaw("L_XAxis_1") != 0 || Input.GetAxisRaw("L_YAxis_1") != 0 ) {
					// レイを飛ばす　+ 飛ばしたレイの取得
					Ray ray = mFormCamera.ScreenPointToRay( Input.mousePosition ) ;
					// 最後の中心位置からの位置が
					//　取得した値に対して０のため０にした場合の差に修正する
					float llen = ray.origin.magnitude ;
					// 交点位置を取得
					Vector3 rayPos = ray.GetPoint( llen ) ;
					// BOXキャストでドラッグ範囲を見れるように
					Vector3 cPos = mDragStartPos + ( rayPos - mDragStartPos ) / 2.0f ;
					// The box spans from the drag start to the current ray point, with half
					// extents equal to half of each absolute difference. A start of (0, 0, 0) and
					// a current point of (2, 1, 0) give a center of (1, 0.5, 0) and half extents
					// of (1, 0.5, 0).
					Vector3 sPos = new Vector3(Mathf.Abs(rayPos.x - mDragStartPos.x) / 2.0f,
												Mathf.Abs(rayPos.y - mDragStartPos.y) / 2.0f,
												Mathf.Abs(rayPos.z - mDragStartPos.z) / 2.0f) ;
					// レイを飛ばして
					RaycastHit[] hit = Physics.BoxCastAll( cPos, sPos, ray.direction ) ;
					hit = hit.Where(x => x.transform.tag == "PreviewFormObj"+bankNo).ToArray();


					// なにかにヒットしていたら
					if( hit.Length > 0 ) {
						// ドラッグとはいってるがクリックでは空になり、掴まないと選択できない仕様になった（非フォーカス問題より）
						// 選択解除
						mSelPartsIdx.Clear();
						
						// 2019/01/07　初期化したらヒットしたもの全部食ってたのを表示分に修正
						for(int i = 0; i < hit.Length; i++) {

							// The drag box replaces the selection with every distinct part it hits
							// on the current bank.
							if( hit[i].collider ) {
								GameObject obj = hit[i].transform.gameObject;
								
								int index = p.formRen.GetPartsObjIdx(obj);
								if( index == -1 ) {
									continue;
								}
								
								// 選択に存在しなかったら入れる　⇒　なにもチェックしてないと重複分入ってた
								if( mSelPartsIdx.Contains( index ) == false ) {
									mSelPartsIdx.Add( index ) ;
								}
							}
						}
						
						Wmt_PartsList.inst.OnItemSelect( mSelPartsIdx ) ;
						RefreshMarkerActive() ;
					}
				}
			} else if( Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0
					|| Input.GetAxisRaw("L_XAxis_1") != 0 || Input.GetAxisRaw("L_YAxis_1") != 0  ) {
				mDrag = true ;
			}
			
		} else if( Input.GetMouseButtonUp(0) ) {
			// ドラッグ解除
			mDrag = false ;
		} else if(mMoving) {
			//　右クリックドラッグ判定
			Vector3 pos = mFormCamera.ScreenToWorldPoint(Input.mousePosition);
			// While a move is active and no left-button event occurs, the parts follow the mouse
			// through Wmt_PartsList instead of being moved here directly.
			pos.z = 0;
			for(int i = 0; i < mSelPartsIdx.Count; i++) {
				// The delta is measured from the move's start each frame, so OnPartsMove receives
				// the total offset, not a per-frame step. It is scaled by 100 like the commit
				// path.
				Vector3 dtPos = pos - mMoveStartMousePos;
				dtPos.y *= -1;
				//　反転してたら修正
				if( ( p.info.flags & FormDispInfo.FormDispFlags.Flip_H ) != 0 ) {
					dtPos.x *= -1 ;
				}
				if( ( p.info.flags & FormDispInfo.FormDispFlags.Flip_V ) != 0 ) {
					dtPos.y *= -1 ;
				}
				
				//　ドラッグ時に移動したぶんだけ移動
				Wmt_PartsList.inst.OnPartsMove( mSelPartsIdx[i], new Vector2(dtPos.x,dtPos.y)*200.0f/2.0f );
			}
		}
	}
}
