/*
 * Draws one rank row. SetOrgInfo picks a frame sprite from the rank and the point mode, picks an
 * arrow sprite from the rank change, and fills the rank, name and point labels. Open activates the
 * row and calls Skip with the open animation name that Init registers.
 */
using UnityEngine;

public class FPM_yearEnd_frameOrg : AnimatorController {

	[SerializeField]
	UILabel _ranking;
	[SerializeField]
	UILabel _orgName;
	[SerializeField]
	UILabel _point;
	[SerializeField]
	UISprite _frame;
	// ランク変動
	[SerializeField]
	UISprite _rankArrow;

	public void SetOrgInfo(int rank, string orgName, int point, FPM_Menu_YearEnd.eRankChange change, bool mine)
	{
		// 順位
		string sprName = null;
		// A point of -1 selects the sy sprite set, where ranks above 3 use waku_05 when mine is
		// true. Otherwise the sou set is used and mine is ignored. For example, rank 5 with mine
		// and point -1 gives FPM_RANK_sy_rank_waku_05.
		if(point == -1){
			sprName = "FPM_RANK_sy_rank_waku_04";
			switch(rank){
			case 1:
				sprName = "FPM_RANK_sy_rank_waku_01";
				break;
			case 2:
				sprName = "FPM_RANK_sy_rank_waku_02";
				break;
			case 3:
				sprName = "FPM_RANK_sy_rank_waku_03";
				break;
			default:
				if(mine){
					sprName = "FPM_RANK_sy_rank_waku_05";
				}else{
					sprName = "FPM_RANK_sy_rank_waku_04";
				}
				break;
			}
		}else{
			sprName = "FPM_RANK_sou_waku_04";
			switch(rank){
			case 1:
				sprName = "FPM_RANK_sou_waku_01";
				break;
			case 2:
				sprName = "FPM_RANK_sou_waku_02";
				break;
			case 3:
				sprName = "FPM_RANK_sou_waku_03";
				break;
			default:
				sprName = "FPM_RANK_sou_waku_04";
				break;
			}
		}
		_frame.spriteName = sprName;

		// 順位変動
		sprName = null;
		switch(change){
		case FPM_Menu_YearEnd.eRankChange.up:
			sprName = "FPM_RANK_hkk_yaji_01";
			break;
		case FPM_Menu_YearEnd.eRankChange.equal:
			sprName = "FPM_RANK_hkk_yaji_03";
			break;
		case FPM_Menu_YearEnd.eRankChange.down:
			sprName = "FPM_RANK_hkk_yaji_02";
			break;
		// Any change value other than up, equal or down gets the fourth arrow sprite.
		default:
			sprName = "FPM_RANK_hkk_yaji_04";
			break;
		}
		_rankArrow.spriteName = sprName;

		// English shows "No." before the rank; every other language appends 位 after it.
		if (SaveData.GetLanguage() == Language.EN)
			_ranking.text = "No." + rank.ToString();
		else
			_ranking.text = rank.ToString() + "位";
		_orgName.text = orgName;
		// _point is optional, and prefabs without a point label skip it.
		if(_point != null){
			_point.text = point.ToString();
		}
	}

	public void Skip()
	{
		Skip(_openAnimStr, 0);
	}
	public override void Open()
	{
		base.Open();
		gameObject.SetActive(true);
		Skip();
	}

	protected override void Init()
	{
		base.Init();
		InitSetOpenAnimStr("FPM_RANK_sou_waku_anim_in");
	}

	void Start()
	{
	}
}
