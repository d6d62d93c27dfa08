/*
 * Runs an NGUI profile window that shows a wrestler's names, birthday, birthplace, body size,
 * critical move and up to four special moves, plus a 3D model in draw slot 0. Awake caches the
 * labels by child path and takes the WrestlerDraw_Dialog already on the object. The coroutines
 * fill in the text at once and place the model only after GlobalParam.WRESTLER_DRAW_WAIT. Update
 * moves the window through Seq: fade in, wait for the decide-end phase, erase the model and close
 * the parent window after 0.5 s, fade out, then clear flg_Active.
 */
using UnityEngine;
using System.Collections;

public class Menu_Workshop_Wrestler_Profile : MonoBehaviour {

	/// <summary>
	/// Stays true from Awake until the closing sequence ends, so owners can poll it to know when
	/// the window has finished.
	/// </summary>
	public bool flg_Active;
	/// <summary>
	/// Set only when UserInput sees cancel, which lets the owner tell cancel from confirm.
	/// </summary>
	public bool flg_Cancel;
	/// <summary>
	/// Picks the control icon: 0 uses L_cp, 1 to 4 use L_01 to L_04, and any other value leaves the
	/// icon unchanged.
	/// </summary>
	public int Ctrl_No;
	public int wrestler_no;
	Ngui_Lib ngui;

	// ---------------------- ウィンドウベース
	float Plane_alpha;
	GameObject Obj_Base_Plane;
	GameObject Obj_WrestlerInfo_Control;
	GameObject Obj_WrestlerInfo_ShortName;
	GameObject Obj_WrestlerInfo_Name;
	GameObject Obj_WrestlerInfo_SpSkill;
	GameObject Obj_WrestlerInfo_Skill1;
	GameObject Obj_WrestlerInfo_Skill2;
	GameObject Obj_WrestlerInfo_Skill3;
	GameObject Obj_WrestlerInfo_Skill4;
	GameObject Obj_WrestlerInfo_BirthDay;
	GameObject Obj_WrestlerInfo_BirthPlace;
	GameObject Obj_WrestlerInfo_WeightHeight;

	// 3D のドローイングクラス
	WrestlerDraw_Dialog script_WrestlerDraw_Dialog;

	/// <summary>
	/// Window phase advanced by Update; phases after 1 are compared with WND_CALLBACK_TYPE values.
	/// </summary>
	int Seq;
	/// <summary>
	/// Seconds spent in the decide-end phase before the model is erased.
	/// </summary>
	float delay;

	public void Set_Label( GameObject obj, string text ) {
		// The object must carry a UILabel.
		UILabel label = obj.GetComponent<UILabel>();
		label.text = text;
	}

	// ---------------------- オブジェクトの削除
	public void DeleteElement(){
		// 3Dオブジェクト削除
		script_WrestlerDraw_Dialog.Erase( 0 );
		// 親のウィンドウを削除
		script_WrestlerDraw_Dialog.Close_ParentWindow();
	}

	// ---------------------- プロフィール・ステータスのゲット
	// 国名
	public WRS_PROF dbWrsGetProfile( WrestlerParam p )
	{
		WRS_PROF profile = new WRS_PROF();

		profile.country = CountryDataManager.inst.GetCountryName( p.country );
		profile.height = p.height;
		profile.weight = p.weight;
		profile.year = p.birthYear;
		profile.month = p.birthMonth;
		profile.day = p.birthDay;
		profile.groupID = p.groupID;

		// A groupID above 0 indexes the saved group list to find its organization; 0 or below
		// means no group and organization 0.
		if(profile.groupID > 0)
		{
			var save_data = SaveData.GetInst();
			profile.organizationID = save_data.groupList[(int)profile.groupID].organizationID;
		}
		else
		{
			profile.organizationID = 0;
		}

		return profile;
	}

	// ---------------------- ワースラー情報をリセット
	public void Reset_WreslerInfo() {
		// ラベルのリセット
		Set_Label( Obj_WrestlerInfo_Name, string.Empty );
		Set_Label( Obj_WrestlerInfo_ShortName, string.Empty );
		Set_Label( Obj_WrestlerInfo_BirthDay, string.Empty );
		Set_Label( Obj_WrestlerInfo_BirthPlace, string.Empty );
		Set_Label( Obj_WrestlerInfo_WeightHeight, string.Empty );
		Set_Label( Obj_WrestlerInfo_SpSkill, string.Empty );
		Set_Label( Obj_WrestlerInfo_Skill1, string.Empty );
		Set_Label( Obj_WrestlerInfo_Skill2, string.Empty );
		Set_Label( Obj_WrestlerInfo_Skill3, string.Empty );
		Set_Label( Obj_WrestlerInfo_Skill4, string.Empty );

		script_WrestlerDraw_Dialog.Erase( 0 );
	}

	// ---------------------- ワースラー情報をアップデート
	public void Update_WrestlerInfoText( WrestlerID index_num, EditWrestlerData ewd)
	{
		//編集データ
		WrestlerParam wd = ewd.wrestlerParam;
		WRS_PROF profile = dbWrsGetProfile(wd); 

		string shortname = wd.nickName;
		string fullname = DataBase.GetWrestlerFullName(wd);

		// アイコン部分
		Obj_WrestlerInfo_Control.SetActive( true );
		switch ( Ctrl_No ) {
		case 0:
			ngui.changeTexture( Obj_WrestlerInfo_Control, "L_cp" );
			break;
		case 1:
			ngui.changeTexture( Obj_WrestlerInfo_Control, "L_01" );
			break;
		case 2:
			ngui.changeTexture( Obj_WrestlerInfo_Control, "L_02" );
			break;
		case 3:
			ngui.changeTexture( Obj_WrestlerInfo_Control, "L_03" );
			break;
		case 4:
			ngui.changeTexture( Obj_WrestlerInfo_Control, "L_04" );
			break;
		}


		// ラベルのアップデート
		Set_Label( Obj_WrestlerInfo_Name, fullname );
		Set_Label( Obj_WrestlerInfo_ShortName, shortname );
		string str = DataBase.GetBirthDayString(profile.year, profile.month, profile.day);
		Set_Label( Obj_WrestlerInfo_BirthDay, str );
		Set_Label( Obj_WrestlerInfo_BirthPlace, profile.country );

		string body_str =  GlobalParam.BodySize( profile.height, profile.weight );
		Set_Label( Obj_WrestlerInfo_WeightHeight, body_str );
		Set_Label( Obj_WrestlerInfo_SpSkill, DataBase.GetCriticalMoveName( index_num ) );

		// Skill labels with no matching special move are not written here, which is why
		// Update_WrestlerInfo clears them first.
		int count_num = 0;

		SkillInfo sk_info = new SkillInfo();

		// Walks the first 91 skill slots. Slots marked None are skipped, and critical moves are
		// left out because the critical move name comes from the database above. Special moves
		// fill Skill1 to Skill4 in slot order; with special moves in five slots, the first four
		// are shown and the fifth is counted but not displayed.
		for(int i = 0;i < 91; ++i)
		{
			SkillID sk_id = SkillID.Empty;
			sk_id = wd.skillSlot[i];

			if(wd.skillAttr[i] == SkillSlotAttr.None)
				continue;	//Skill未設定

			sk_info = SkillInfoManager.inst.GetSkillInfo(sk_id);
			switch(wd.skillAttr[i])
			{
			case SkillSlotAttr.SpecialMove:
				// 使用技の名称をラベルにセット
				switch ( count_num ) {
				case 0:
					// The skill name array is indexed by the numeric value of the language
					// setting.
					Set_Label( Obj_WrestlerInfo_Skill1, sk_info.skillName[(int)SaveData.inst.optionSettings.language] );
					break;
				case 1:
					Set_Label( Obj_WrestlerInfo_Skill2, sk_info.skillName[(int)SaveData.inst.optionSettings.language] );
					break;
				case 2:
					Set_Label( Obj_WrestlerInfo_Skill3,sk_info.skillName[(int)SaveData.inst.optionSettings.language] );
					break;
				case 3:
					Set_Label( Obj_WrestlerInfo_Skill4, sk_info.skillName[(int)SaveData.inst.optionSettings.language] );
					break;
				}
				count_num++;
				break;

			case SkillSlotAttr.CriticalMove:
				//フィニッシュ用は何もしない。
				break;
			}
		}
	}

	// ---------------------- ワースラー３Ｄモデルをアップデート
	private void Update_WrestlerInfoModel( WrestlerID index_num, EditWrestlerData ewd, Vector2 pos) {

		// 3Dオブジェクトを表示
		script_WrestlerDraw_Dialog.Draw( true );
		script_WrestlerDraw_Dialog.Set_OnlineMode( false );
		// 各キャラクターをセット
		script_WrestlerDraw_Dialog.Set( 0, index_num, WrestlerDraw_Dialog.POS_TYPE.DIALOG3, 0, PlDirEnum.Right );
		// Places slot 0 at pos, the position handed to the coroutines.
		script_WrestlerDraw_Dialog.SetPosition( 0, pos.x, pos.y );
	}

	//最初のワースラー表示課外
	public IEnumerator Update_WrestlerInfo( WrestlerID index, EditWrestlerData ewd, Vector2 pos) {

		// Clears every label and the slot 0 model first, so a null entry, or one with fewer
		// special moves, leaves no old text behind.
		Reset_WreslerInfo();
		if(ewd == null)
		{
			//ワースラー未選択
			Obj_WrestlerInfo_Control.SetActive( false );
			//3Dオブジェクトを非表示
			script_WrestlerDraw_Dialog.Draw( false );
			// Ends the coroutine with only the cleared labels showing.
			yield break;
		}

		// The UI numbers wrestlers from 1, so UI entry 1 becomes WrestlerID 0 for the database and
		// drawing calls.
		WrestlerID index_num = index - 1;	//UI上1から始まる。

		Update_WrestlerInfoText(index_num, ewd);

		// 要求が早い場合、落ちるので少し遅らせる
		yield return new WaitForSeconds( GlobalParam.WRESTLER_DRAW_WAIT );

		Update_WrestlerInfoModel(index_num, ewd, pos);
		
	}


	public IEnumerator Update_EditWrestlerProfile( int edit_no, Vector2 pos ) {

		// edit_no indexes the saved edit slots; the slot's editWrestlerID is used without the
		// 1-based offset that Update_WrestlerInfo applies.
		EditWrestlerData ed = SaveData.inst.editWrestlerData[edit_no];
		WrestlerID data_num = ed.editWrestlerID;

		//ベースキャラクター
		EditWrestlerData base_edit_data = SaveData.GetInst().GetEditWrestlerData(data_num);
		// With no saved data for that ID, the coroutine ends and leaves the display as it was.
		if(base_edit_data == null)
			yield break;

		//編集キャラクター
		EditWrestlerData edit_data = base_edit_data.Clone();

		// Text and model use the clone rather than the saved data object.
		Update_WrestlerInfoText(data_num, edit_data);

		// 要求が早い場合、落ちるので少し遅らせる
		yield return new WaitForSeconds( GlobalParam.WRESTLER_DRAW_WAIT );

		Update_WrestlerInfoModel(data_num, edit_data, pos);
	}


	// ---------------------------------- Unity event log
	void Awake( ) {
		flg_Active = true;
		// Every path below must exist under this object; otherwise Find returns null and Awake
		// throws.
		Obj_Base_Plane = transform.Find( "BasePlane" ).gameObject;

		//profile
		Obj_WrestlerInfo_Control = transform.Find( "BasePlane/Plane_CharacterInfo/ControlType" ).gameObject;
		Obj_WrestlerInfo_Name = transform.Find( "BasePlane/Plane_CharacterInfo/Wrestler_Name" ).gameObject;
		Obj_WrestlerInfo_ShortName = transform.Find( "BasePlane/Plane_CharacterInfo/Wrestler_ShortName" ).gameObject;
		Obj_WrestlerInfo_BirthPlace = transform.Find( "BasePlane/Plane_CharacterInfo/Label_BirthPlace" ).gameObject;
		Obj_WrestlerInfo_BirthDay = transform.Find( "BasePlane/Plane_CharacterInfo/Label_BirthDay" ).gameObject;
		Obj_WrestlerInfo_WeightHeight = transform.Find( "BasePlane/Plane_CharacterInfo/Label_HeightWeight" ).gameObject;
		Obj_WrestlerInfo_SpSkill = transform.Find( "BasePlane/Plane_CharacterInfo/SkillSp_Label" ).gameObject;
		Obj_WrestlerInfo_Skill1 = transform.Find( "BasePlane/Plane_CharacterInfo/Skill1_Label" ).gameObject;
		Obj_WrestlerInfo_Skill2 = transform.Find( "BasePlane/Plane_CharacterInfo/Skill2_Label" ).gameObject;
		Obj_WrestlerInfo_Skill3 = transform.Find( "BasePlane/Plane_CharacterInfo/Skill3_Label" ).gameObject;
		Obj_WrestlerInfo_Skill4 = transform.Find( "BasePlane/Plane_CharacterInfo/Skill4_Label" ).gameObject;

		// 3d オブジェクトにアクセスするためにクラスを取得
		script_WrestlerDraw_Dialog = gameObject.GetComponent< WrestlerDraw_Dialog >();

		//ngui のスクリプトにアクセス
		ngui = Menu_ResourceManager.Get_Ngui();

		// English keeps the prefab's window texture; any other language switches to
		// c_window_Wrestler_j.
		if ( SaveData.inst.optionSettings.language == Language.EN ) {
			return;
		}
		GameObject plane = transform.Find( "BasePlane/Plane_CharacterInfo" ).gameObject;
		ngui.changeTexture( plane, "c_window_Wrestler_j" );
	}

	// Use this for initialization
	void Start ( ) {
		ngui = Menu_ResourceManager.Get_Ngui();
	}

	/// <summary>
	/// When flg is false the window fades in: alpha grows by 10 per second and reaches 1 in about
	/// 0.1 s from 0. When flg is true it fades out: alpha is scaled by 0.8 each frame and snaps to
	/// 0 once below 0.02, which from 1 takes 18 frames (0.8^18 ≈ 0.018). Returns true on the frame
	/// the fade finishes.
	/// </summary>
	bool Update_AlphaAnim( bool flg ) {
		bool res = false;
		if ( flg == false ) {
			Plane_alpha += Time.deltaTime * 10;
			if ( Plane_alpha > 1.0f ) {
				res = true;
				Plane_alpha = 1.0f;
			}
		} else {
			Plane_alpha *= 0.8f;
			if ( Plane_alpha < 0.02f ) {
				res = true;
				Plane_alpha = 0.0f;
			}
		}
		Ngui_Lib.change_color_alpha( Obj_Base_Plane, Plane_alpha );

		return res;
	}

	/// <summary>
	/// Confirm is checked first, so pressing both buttons in the same frame counts as confirm and
	/// leaves flg_Cancel unset.
	/// </summary>
	bool UserInput() {
		bool ret = false;

		//ボタンを押されたら終了
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Confirm ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			ret = true;
			return true;
		}
		//ボタンを押されたら終了
		if ( GamePadMan.GetButtonDown( PadPort.Any, ButtonAct.Cancel ) ) {
			Menu_SoundManager.Play_SE( Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1 );
			flg_Cancel = true;
			ret = true;
			return true;
		}

		return ret;
	}

	// Update is called once per frame
	void Update ( ) {

		// Phase 0 fades in and phase 1 advances at once; the input-check phase never advances Seq
		// by itself.
		switch ( Seq ) {
		case 0:
			if ( Update_AlphaAnim( false ) == true ) {
				Seq++;
			}
			break;
		case 1: // ウィンドウ生成
			Seq++;
			break;
		case (int)WND_CALLBACK_TYPE.WND_USERCHECK_INIT:  // ユーザーからの入力チェック
			break;
		case (int)WND_CALLBACK_TYPE.WND_USERCHECK_DECIDE_END:  // ユーザーからの入力チェック完了
			// Waits 0.5 s, then erases the slot 0 model and closes the parent window before the
			// fade-out.
			delay += Time.deltaTime;
			if ( delay > 0.5f ) {
				DeleteElement();
				Seq++;
			}
			break;
		case (int)WND_CALLBACK_TYPE.WND_USERCHECK_DECIDE_END + 1:  // ユーザーからの入力チェック完了
			if ( Update_AlphaAnim( true ) == true ) {
				Seq++;
			}
			break;
		case (int)WND_CALLBACK_TYPE.WND_USERCHECK_DECIDE_END + 2:  // ユーザーからの入力チェック完了
			// After the fade-out, flg_Active goes false and a full garbage collection is forced;
			// the last phase does nothing.
			flg_Active = false;
			System.GC.Collect();
			Seq++;
			break;
		case (int)WND_CALLBACK_TYPE.WND_USERCHECK_DECIDE_END + 3:  // ユーザーからの入力チェック完了
			break;
		}
	}
}
