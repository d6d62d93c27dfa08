using UnityEngine;

public class FPM_Sponsor_Title : MonoBehaviour
{
	[SerializeField]
	private FPM_Sponsor_Board board_prefab;

	[SerializeField]
	private Transform board_parent;

	[SerializeField]
	private GameObject _title_obj;

	FPM_Sponsor_Board board_obj;

	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Init()
	{
		// With no prefab assigned, board_obj stays null and GetBoardData returns null.
		if(board_prefab != null) {
			board_obj = GameObject.Instantiate<FPM_Sponsor_Board>(board_prefab, board_parent, false);	

		}
	}

	/// <summary>
	/// タイトルを変更する
	/// </summary>
	/// <param name="main">If set to <c>true</c> main.</param>
	public void SetTitle(int language, bool main)
	{
		if(main) {
			// Only JA gets the Japanese title; every other language gets the _e sprite, unlike the
			// EN check used elsewhere.
			if(language == (int)Language.JP) {
				Ngui_Lib.ChangeTexture(_title_obj, "FPM_sponsor_title_main");
			} else {
				Ngui_Lib.ChangeTexture(_title_obj, "FPM_sponsor_title_main_e");
			}
		} else {
			if(language == (int)Language.JP) {
				Ngui_Lib.ChangeTexture(_title_obj, "FPM_sponsor_title_sub");
			} else {
				Ngui_Lib.ChangeTexture(_title_obj, "FPM_sponsor_title_sub_e");
			}
		}
	}


	/// <summary>
	/// ドラッグ判定用のオブジェクトを返す
	/// </summary>
	/// <returns>The collider object.</returns>
	public GameObject GetColliderObject()
	{
		// This reads from the instance made in Init, and returns null if the prefab is unset.
		return board_obj != null ? board_obj.GetColliderObject() : null;
	}

	/// <summary>
	/// ボードのデータを返す
	/// </summary>
	/// <returns>The board data.</returns>
	public FPM_Sponsor_Board GetBoardData()
	{
		return board_obj;
	}
}
