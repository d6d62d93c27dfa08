using UnityEngine;


/// <summary>
/// コマンドリストのコンテキストクラス.
/// </summary>
public class Wmt_CommandListContext
{
	/// <summary>
	/// Playback flags per bank slot 0..3, copied from Wmt_CommandList for other components to read.
	/// </summary>
	public bool[] playing;	/* 再生中フラグ */


	public Wmt_CommandListContext()
	{
		Initialize();
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize()
	{
		// Four entries, matching the four bank slots.
		playing = new bool[4];

		for(int ii = 0; ii < 4; ii++)
		{
			playing[ii] = false;
		}
	}
}
