/*
 * Shows one costume bank's state: SetActive sets the number text and gives every background the
 * normal or selected sprite, remembering the selection, and SetButtonHighlight_Bank puts the
 * highlight on the first background or restores it from that remembered state.
 */
using UnityEngine;
using UnityEngine.UI;

//乱入までの各モードでのコスチュームバンク制御
public class Cos_CostumeBank : MonoBehaviour {

	[SerializeField]
	private Text text;				//バンクナンバー部に表示されるテキスト
	[SerializeField]
	private Image[] BGImage;		//選択・未選択時の背景画像格納用
	[SerializeField]
	private Sprite NormalSprite;	//未選択時に表示する画像
	[SerializeField]
	private Sprite SelectedSprite;	//選択中に表示する画像
	[SerializeField]
	private Sprite highlightSprite;	//ボタンFROMのハイライト画像

	/// <summary>
	/// Set by SetActive so that turning the highlight off brings back the right sprite.
	/// </summary>
	private bool isSelected;        //選択中かどうかを判定するフラグ

	// Use this for initialization
	void Start () {
	}

	//作って貰ったコスチュームのストーリーモード非表示
	public void StoryOff () {
		// The path is relative to this bank; if the child or its Text is missing, nothing changes.
		Transform child = transform.Find("BankNum/Button/Text");
		if (child != null) {
			Text button_text = child.GetComponent<Text>();
			if (button_text != null) {
				button_text.text="-";
			}
		}
	}

	//バンクが選択可能か．[isValid]は選択可能か，[sel]は現在選択状態かの二つのフラグを受け取る．
	public void SetActive(bool isValid, bool sel) {
		if (isValid) {
			text.text = "●";
		} else {
			text.text = "-";
		}
		
		isSelected = sel;
	
		//現在の状態に応じて，セットする画像の切り替え
		for (int i=0;i<BGImage.Length ; i++) {
			if (isSelected) {
				BGImage[i].sprite=SelectedSprite;
			}
			else {
				BGImage[i].sprite=NormalSprite;
			}
		}
	}

	//バンクボタンのハイライトの設定
	public void SetButtonHighlight_Bank(bool sw) {
		if (sw) {
			// Only the first background is highlighted; the others keep the sprite SetActive
			// chose.
			BGImage[0].sprite = highlightSprite;
		} else {
			if (isSelected) {
				BGImage[0].sprite=SelectedSprite;
			}
			else {
				BGImage[0].sprite=NormalSprite;
			}
		}
	}
}
