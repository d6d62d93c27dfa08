/*
 * Fills a ranking panel with up to five top entries and a sixth row for the player's own
 * organization, taken as org_id 0. Entries with equal points share the rank text of the entry
 * above. Set_Ranking needs the six rows found by Awake, and it must fill rows from top to bottom,
 * because Rank_Name copies the label of the row above it.
 */
using UnityEngine;

//ランキング情報、ボタンクラス
public class Button_Rank : MonoBehaviour {
	/// <summary>
	/// Five ranking rows plus the player row at index 5.
	/// </summary>
	const int BUTTON_MAX = (5+1);

	GameObject			obj_title;
	GameObject[]		obj_button;

	void Awake()
	{
		obj_title = transform.Find("BasePlane/title").gameObject;

		obj_button = new GameObject[BUTTON_MAX];
		for(int i=0;i<BUTTON_MAX;i++){
			obj_button[i] = transform.Find("BasePlane/ranking/"+i).gameObject;
		}
	}

	public void Set_Ranking(string title,System.Collections.Generic.List<OrganizationManagement_Ranking.Rank_Data> rank){

		FP_ProgressData personal = FP_ProgressData.GetCurrent();

		//ランキングタイトル
		Ngui_Lib.setText(obj_title.transform.Find("label").gameObject,title);
		
		// Rows are filled from the top down, so row i-1 already holds its rank text when Rank_Name
		// reads it for a tie.
		for(int i=0;i<5;i++){
			//ランキングの件数が足りない場合
			if(i>=rank.Count){
				// Rows beyond the entry count are hidden; they are shown again when a later call
				// fills them.
				obj_button[i].SetActive(false);
			}else{
				obj_button[i].SetActive(true);
				Ngui_Lib.setText(obj_button[i].transform.Find("obj_rank/label").gameObject,Rank_Name(i,rank));
				// orgList is indexed directly by org_id, and entry 0 is used below as the player's
				// organization.
				Ngui_Lib.setText(obj_button[i].transform.Find("obj_name/label").gameObject,personal.orgList[rank[i].org_id].name[1]);
			}
		}

		//自分プレイヤーの順位
		Ngui_Lib.setText(obj_button[5].transform.Find("obj_rank/label").gameObject,Get_PlayerRank(rank));
		Ngui_Lib.setText(obj_button[5].transform.Find("obj_name/label").gameObject,personal.orgList[0].name[1]);
	}

	/// <summary>
	/// Language 0 gets the 位 suffix; others get English ordinals, e.g. 2 gives "2nd" and 4 gives
	/// "4th".
	/// </summary>
	private string Get_Rank(int rank){

		if((int)SaveData.inst.optionSettings.language==0){
			return rank+"位";
		}else{
			if(rank==1){
				return rank+"st";
			}else if(rank==2){
				return rank+"nd";
			}else if(rank==3){
				return rank+"rd";
			}else{
				return rank+"th";
			}
		}
	}

	/// <summary>
	/// Ties copy the rank above, e.g. points 90, 80, 80, 70 give 1st, 2nd, 2nd, 4th.
	/// </summary>
	private string Rank_Name(int num,System.Collections.Generic.List<OrganizationManagement_Ranking.Rank_Data> rank_list){
		if(num==0){
			return Get_Rank(num+1);
		}else{
			//ひとつ前の順位と点数が同じだったら、前の順位文字列を返す
			if(rank_list[num-1].point==rank_list[num].point){

				UILabel label = obj_button[(num-1)].transform.Find("obj_rank/label").gameObject.GetComponent<UILabel>();
				return label.text;

			}else{
				return Get_Rank(num+1);
			}
		}
	}

	/// <summary>
	/// Walks the list, tracking the rank of each point group until it reaches org_id 0. For points
	/// A 90, B 80 and the player 80, B sets "2nd" and the player ties with B, so the result is
	/// "2nd". An empty list or a player in first place gives 1st.
	/// </summary>
	private string Get_PlayerRank(System.Collections.Generic.List<OrganizationManagement_Ranking.Rank_Data> rank_list){

		//デフォルトで一位に設定
		string rank = Get_Rank(1);

		for(int i=0;i<rank_list.Count;i++){
			//プレイヤーだった場合
			if(rank_list[i].org_id == 0){

				//自分が一番上のランカーだったら(タイプの一位なら)
				if(i==0){
					break;
				}else{
					//ひとつ前のランカーと点数が同じだったら
					if(rank_list[i-1].point==rank_list[i].point){

						break;					
					}
				}
				rank = Get_Rank(i+1);
				break;
			}else{
				//一番上のランカーは飛ばす
				if(i==0){continue;}
				//ひとつ前のランカーと点数が違ったら、順位下げ
				if(rank_list[i-1].point!=rank_list[i].point){
					rank = Get_Rank(i+1);
				}
			}
		}

		return rank;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
