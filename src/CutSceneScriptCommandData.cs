using UnityEngine;

/// <summary>
/// Values index CommandFuncTbl, so every command before Num needs a handler in
/// CutSceneController.Awake.
/// </summary>
public enum CutSceneScriptCommand {
	Start = 0,				//何もしない
	End,					//何もしない
	ExitMatch,				//マッチを終わらせて、勝負の顛末に飛ばすコマンド
	Wait,					//N frmの間、何もしないで待つ

	LoopStart,				//ループの始まり N回繰り返し
	LoopEnd,				//ループの終わり
	
	Jump,					//キーワードによる無条件ジャンプ

	DispMessage,			//会話メッセージと、話者の表示。
	DispMissionBrief,		//ストーリーの解説などを画面下部に表示し続ける。
	HideMissionBrief,		//ストーリーの解説を消す。

	SetPlayerController,	//プレイヤーが入力するコントローラを変える
	SetPlayerPos,			//プレイヤーの座標を、指示した座標に変更する  Z座標は適正範囲内にする
	SetTutorialPlayerHomePos,	//チュートリアルプレイヤーキャラの「ホーム」座標を変更する
	SetPlayerImmortal,		//プレイヤーの、カットシーン修了時に死ぬか／死なないかのフラグを再設定する
	SetPlayerHPSP,			//プレイヤーの状態をHP,SPで変更する。％単位

	PlayerAction,			//指示されたキーワードに基づき、プレイヤーを操作する
	WaitSkillHit,			//スキルがヒットするまで待つ
	WaitGrappleSkillHit,	//スキルがヒットするまで待つ。つかんでいたり、相手が前記のスキルを使っていれば、ジャンプ

	PlayVoice,				//選手のボイスを鳴らす
	TutorialClear,			//チュートリアルクリアを宣言する
	Num
};

public class CutSceneScriptCommandData  {

	public const int JumpDestNum = 3;

	public CutSceneScriptCommand command;
	public string label;
	/// <summary>
	/// Operand arrays have fixed sizes: three ints, two floats, two texts indexed by language, and
	/// three jump targets.
	/// </summary>
	public int[] op_Int = new int[3];
	public float[] op_Float = new float[ 2 ];
	public string[] op_Text = new string[ 2 ];
	/// <summary>
	/// Jump targets are script indices; the controller subtracts one before Exec adds it back.
	/// </summary>
	public int[] op_JumpDest = new int[ JumpDestNum ];
	public string[] destLabel = new string[ JumpDestNum ];

}
