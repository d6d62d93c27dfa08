/*
 * Creates one board instance from the prefab under board_parent on Awake and exposes it through
 * GetBoardObj. SetTitle switches the title texture between the two title variants, picked by the
 * next flag; language 0 selects the textures without the _e suffix.
 */
using UnityEngine;

public class FPM_Broadcast_title : MonoBehaviour 
{
	[SerializeField]
	FPM_Broadcast_boad 			board_prefab = null;

	[SerializeField]
	Transform					board_parent = null;

	[SerializeField]
	GameObject					_title_obj = null;

	FPM_Broadcast_boad			board_obj = null;

	void Awake	()	{	Init();	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Init()
	{
		// オブジェクトの生成
		if(board_prefab != null)
		{
			// Passing false keeps the prefab's local transform under the parent; with no prefab
			// assigned, GetBoardObj returns null.
			board_obj = Object.Instantiate (board_prefab, board_parent, false) as FPM_Broadcast_boad;
		}
	}

	public FPM_Broadcast_boad GetBoardObj()
	{
		return board_obj;
	}

	public void SetTitle( int language, bool next)
	{
		if(next == false){
			if( language == 0){
				Ngui_Lib.ChangeTexture( _title_obj, "FPM_broadcast_title01");
			}else{
				Ngui_Lib.ChangeTexture( _title_obj, "FPM_broadcast_title01_e");
			}
		}else{
			if( language == 0){
				Ngui_Lib.ChangeTexture( _title_obj, "FPM_broadcast_title02");
			}else{
				Ngui_Lib.ChangeTexture( _title_obj, "FPM_broadcast_title02_e");
			}
		}
	}

}
