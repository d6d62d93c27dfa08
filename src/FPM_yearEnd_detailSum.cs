/*
 * A summary panel for the six-panel grid. It builds a fixed set of rank rows spaced cOffsetY apart
 * under _orgNull and titles the panel with the ranking item name. It also overrides ChangeState
 * with an empty body.
 */
using UnityEngine;

public class FPM_yearEnd_detailSum : FPM_yearEnd_frameSum {

	// 初期オフセット
	const float cOffsetY = 34.5f;

	// サマリータイトル
	[SerializeField]
	UILabel _sumTitleLabel;

	/// <summary>
	///ランキング情報の表示初期設定
	/// </summary>
	/// <param name="dispNum">表示数</param>
	/// <param name="dispType">ランキングの項目</param>
	public void InitSetDispInfo(int dispNum, Ranking dispType)
	{
		// 順位情報分の確保
		_orgArray = new FPM_yearEnd_frameOrg[dispNum];
		int i;
		for(i = 0; i < dispNum; i++){
			_orgArray[i] = Instantiate(_orgPrefab, _orgNull, false);
			Vector3 pos = _orgArray[i].transform.localPosition;
			// Row i sits 34.5*i below the prefab's own position; for example, row 5 is 172.5
			// lower.
			pos.y -= cOffsetY * i;
			_orgArray[i].transform.localPosition = pos;
		}

		int _language = (int)SaveData.GetLanguage();
		_sumTitleLabel.text = FP_StringData.Ranking_ItemName[_language, (int)dispType];
	}

	public override void ChangeState()
	{
	}

	void Awake ()
	{
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
