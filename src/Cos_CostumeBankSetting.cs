/*
 * Holds the bank views behind a static handle, blanks the labels of banks 1 to 3 at Awake in story
 * mode, and on Refresh copies each bank's validity and selection from the shared context into its
 * view.
 */
using UnityEngine;

public class Cos_CostumeBankSetting : MonoBehaviour {

	public static Cos_CostumeBankSetting inst;  //Cos_CostumeBankSettingのインスタンスが格納されている変数
	public Cos_CostumeBank[] bank;				//全5バンク分の「Cos_CostumeBank」インスタンスへの参照用配列
	private AudioSource audioSource;			//AudioSource再生用の変数

	void Awake () {
		inst = this;								//インスタンスの格納

		if( GlobalParam.IsStoryMode() ) {			//ストーリーモードかを判定
																							//ストーリーモードの場合のみ初めに実行される処理
			for(int i = 1; i < 4; i++) {							//バンク0,4をのぞくバンク1,2,3に対して
				bank[i].StoryOff();										//ストーリー専用コスチュームの表示を「-」にする
			}
		}
	}

	void Start () {
		audioSource = GetComponent<AudioSource>();	//SEを再生するAudioSourceのインスタンスを取得
	}

	
	//バンクの状態を更新
	public void Refresh () {
		Cos_GlobalContext context = Cos_Main.Context;										//グローバル変数の保持構造体のインスタンス
		
		//バンクの種類(0~3)ごとに、バックアップデータの存在を確認し、バンク内容を更新
		for (int i=0;i<4;i++) {
			// If context.bank.number is 2, only bank 2 gets the selected background.
			bank[i].SetActive(context.bank.valid[i], i == context.bank.number);
		}
	}
	
	
	//エラー音を再生するメソッド
	public void PlayErrorSound () {
		audioSource.Play();						//エラー音を再生 
	}
}
