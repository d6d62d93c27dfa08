using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class Cos_NameSetting : MonoBehaviour {

	public Text wrestlerName;						//選手名表示部テキスト

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//選手名表示部に現在の選手名を設定
	public void Initialize(){
		// The name is copied once, so later changes appear only after calling this again.
		wrestlerName.text = Cos_CoseditSetting.wrestlerName;
	}
}
