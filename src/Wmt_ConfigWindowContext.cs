/*
 * Holds the config window's open flag and a Config struct of preview and playback settings, which
 * is filled with defaults at construction.
 */
using UnityEngine;

/// <summary>
/// コンフィグウィンドウのコンテキストクラス.
/// </summary>
public class Wmt_ConfigWindowContext
{
	public bool active;			/* ウィンドウの表示状態 */

	public Config config;		/* コンフィグ情報 */

	public Wmt_ConfigWindowContext()
	{
		active = false;
		// config is a struct field, so this call sets its defaults in place. Without it, every
		// number would be zero and bankTexSex would be null.
		config.Initialize();
	}

	public struct Config
	{
		public int numLoop;						/* ループ回数 */
		public int fallTime;					/* 落ちるまでの時間 */
		public int repeatWait;					/* 繰り返し再生待ち時間	*/
		public int viewPosH;					/* 視野距離の値 */
		public int viewPosV;					/* 視野高さの値 */
		public int ringPosX;					/* リングの位置 X */
		public int ringPosY;					/* リングの位置 Y */
		public bool gridOn;						/* グリッド表示のオンオフ */
		public int gridSize;					/* グリッドのサイズ */
		public bool shadowOn;					/* シャドーの表示オンオフ */
		public Wmt_ConfigWindowDefine.RingDraw ringDraw;	/* リング陣の表示設定 */
		public int zoom;						/* ズーム */
		public Wmt_PreviewSex[] bankTexSex;		/* 性別 */
		public int wepon;						/* 武器 */
		public bool partsMark;					/* パーツ表示フラグ */
		public bool selectWrestler;				/* 選択レスラー表示 */
		public bool flagFram;					/* GIF連番ファイル */
		public bool atkRang;					/* 攻撃範囲表示 */
		public bool sePlay;						/* SE再生 */
		public bool ringLine;					/* ポールの表示オンオフ */

		/* 初期化 */
		public void Initialize()
		{
			// Wmt_CommandList uses numLoop as a bank's loop count when its fall timing is 0, and
			// fallTime otherwise.
			numLoop			= 1;
			fallTime		= 0;
			repeatWait		= 0;
			viewPosH		= 0;
			viewPosV		= 0;
			ringPosX		= 0;
			ringPosY		= 0;
			gridOn			= false;
			gridSize		= 0;
			shadowOn		= false;
			ringDraw		= Wmt_ConfigWindowDefine.RingDraw.ALL;
			zoom			= 100;
			// Holds one sex entry per preview bank, four in all, each defaulting to Male.
			bankTexSex		= new Wmt_PreviewSex[4];

			for(int ii = 0; ii < 4; ii++)
			{
				bankTexSex[ii] = Wmt_PreviewSex.Male;
			}

			wepon			= 0;
			partsMark		= true;
			selectWrestler	= true;
			flagFram		= false;
			atkRang			= false;
			sePlay			= true;
			ringLine		= false;
		}
	}
}
