/// <summary>
/// Serializable referee records. RefereeParam holds the match-rule timings, walk speed and voice,
/// and RefereeData wraps it with IDs, an appearance and a save version.
/// </summary>
[System.Serializable]
public class RefereeParam{
	public RefereeParam(){
	}
	
	public RefereeParam( int dt, int fall_c, int foul_c, int speed, int out_c, int rumble_time, int inter, RefereeVoiceTypeEnum vo, string nm ){
		name = nm;
		downTime = dt;
		fallCount = fall_c;
		foulCount = foul_c;
		walkSpeed = speed;
		outCount = out_c;
		rumbleTime = rumble_time;
		interfereTime = inter;
		voiceType = vo;
	}
	
	/// <summary>
	/// Passes every field through the constructor, with name last to match its parameter order.
	/// </summary>
	public RefereeParam Clone(){
		return new RefereeParam(
			downTime, fallCount, foulCount, walkSpeed, outCount,  rumbleTime, interfereTime, voiceType, name
		);
	}
	
	public string name;		//レフェリーの名前
	public int downTime;	//ダウンに要する時間
	public int fallCount;	//ビームにタッチするまで
	public int foulCount;	//反則を認めるまでの時間
	public int walkSpeed;	//関係者や審判が歩くスピード
	public int outCount;	//アウトのカウントまでに五秒づつかかるかどうか
	public int rumbleTime;	//ラウンプルのない試合で何カウントで終了するのか
	public int interfereTime;	//介入可能になるまでの時間
	public RefereeVoiceTypeEnum voiceType;	//音声設定
}


[System.Serializable]
public class RefereeData  {
	public int ver;	// jセーブデータ／jオリジナル団体データ　両用

	public RefereeID editRefereeID;		//エディットレフェリーのインデックス、ここの値がないと作業したデータなのかわからない
	public int referee_id;
	public RefereeParam Prm = new RefereeParam();
	public WrestlerAppearanceData appearanceData = new WrestlerAppearanceData();
	public RefereeData() {
		// Starts at the version listed for the EditReferee chunk in SaveData.ChunkDataVerList.
		ver = SaveData.ChunkDataVerList[(int)SaveDataChunkKind.EditReferee];
	}
}
