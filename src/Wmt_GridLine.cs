/*
 * Builds a grid of 62 line renderers under a parent placed toward the ring camera: two centre
 * axes, plus 15 lines on each side of them in both directions. Start clones the base object for
 * every line and lays out the axes. Because spacing starts at zero there, the other 60 lines sit
 * on the axes until SetLineSpace runs. SetLineSpace takes a grid size, scales and clamps it, and
 * hands it to SetLines, which repositions those 60 lines. SetGridActive shows or hides the whole
 * grid according to the config setting.
 */
using UnityEngine;

public class Wmt_GridLine : MonoBehaviour
{
	/// <summary>
	/// The count is 62: two centre lines plus four groups of 15. SetLines relies on this layout,
	/// starting at index 2.
	/// </summary>
	private const int						lineNum = 62;
	// 領域の範囲
	private const float						top = 10.0f;
	private const float						Bottom = -10.0f;
	private const float						Right = 10.0f;
	private const float						Left = -10.0f;

	[SerializeField]
	private Transform						mRingCam;
	[SerializeField]
	private GameObject						mBase;
	[SerializeField]
	private Material						mCenterGrid;
	[SerializeField]
	private Material						mGrid;		
	[SerializeField]
	private GameObject						mParent;
	private GameObject[]					mLines;

	public static Wmt_GridLine				inst = null;

	// スタート
	void Start()
	{
		inst = this;
		mLines = new GameObject[lineNum];
		LineRenderer rend;
		// リング位置とリングカメラから作る行列
		Vector3 ringPos = Ring.inst.gameObject.transform.localPosition;
		Vector3 ringCamPos = mRingCam.localPosition;
		// The parent's local position becomes the unit direction from the ring to the camera
		// multiplied by 5, and it takes the camera's local rotation.
		Vector3 dir = Vector3.Normalize( ringCamPos - ringPos );
		Vector3 localPos = new Vector3( 5.0f, 5.0f, 5.0f );
		localPos = new Vector3( dir.x * localPos.x, dir.y * localPos.y, dir.z * localPos.z );
		mParent.transform.localPosition = localPos;
		mParent.transform.localRotation = mRingCam.transform.localRotation;

		for( int i = 0; i < lineNum; i++ )
		{
			// base(C#のLineRenderer)をコピー
			mLines[i] = GameObject.Instantiate( mBase );
			mLines[i].transform.SetParent( mParent.transform );

			// 名前設定
			mLines[ i ].name = i.ToString();

			// ローカル座標系設定
			mLines[i].transform.localPosition = Vector3.zero;
			mLines[i].transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			mLines[i].transform.localRotation = new Quaternion( 0.0f, 0.0f, 0.0f, 0.0f ); // 回転は無し
			mLines[i].layer = LayerMask.NameToLayer( "Ring" );

			rend = mLines[i].GetComponent<LineRenderer>();
			// Each line sits at the parent's origin with unit scale, so these positions are
			// effectively in the parent's space.
			rend.useWorldSpace = false; // ローカル座標系使えよ！
			rend.startWidth = 0.02f;
			rend.endWidth = 0.02f;
			rend.positionCount = 2;
			rend.material = mGrid;
		}

		// With zero spacing, every offset line below is placed exactly on a centre axis.
		float space = 0.0f;
		int lineCnt = 0;
		// Index 0 is the vertical axis and index 1 the horizontal one. Both span -10 to 10 and use
		// the centre material.
		rend = mLines[0 + lineCnt++].GetComponent<LineRenderer>();
		rend.SetPosition( 0, new Vector3( 0.0f, Bottom, 0.0f ) );
		rend.SetPosition( 1, new Vector3( 0.0f, top, 0.0f ) );
		rend.material = mCenterGrid;

		rend = mLines[0 + lineCnt++].GetComponent<LineRenderer>();
		rend.SetPosition( 0, new Vector3(  Left, 0.0f, 0.0f ) );
		rend.SetPosition( 1, new Vector3(  Right, 0.0f, 0.0f ) );
		rend.material = mCenterGrid;

		// The order of the groups is: 2 to 16 vertical lines on the right, 17 to 31 on the left,
		// 32 to 46 horizontal lines above, and 47 to 61 below.
		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  i * space, Bottom, 0.0f ) );
			rend.SetPosition( 1, new Vector3(  i * space, top, 0.0f ) );
		}
		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  i * -1  * space, Bottom, 0.0f ) );
			rend.SetPosition( 1, new Vector3(  i * -1  * space, top, 0.0f ) );
		}

		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  Left, i * space, 0.0f ) );
			rend.SetPosition( 1, new Vector3(  Right, i * space, 0.0f ) );
		}
		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  Left, i * -1 * space , 0.0f ) );
			rend.SetPosition( 1, new Vector3(  Right, i * -1 * space, 0.0f ) );
		}

	}

	/// <summary>
	/// グリッド表示設定
	/// </summary>
	public void SetGridActive()
	{
		// ウィンドウコンテキスト取得
		Wmt_ConfigWindowContext context = Wmt_ConfigWindowSetting.context;

		// グリッド表示情報取得
		bool gridOn = context.config.gridOn;

		// グリッド表示設定
		mParent.SetActive( gridOn );
	}

	/// <summary>
	/// 横、縦のグリッドの間隔を変更
	/// </summary>
	public void SetLineSpace()
	{
		// This reads the grid size from the config context and applies it.
		float gridSize = Wmt_ConfigWindowSetting.context.config.gridSize;
		SetLineSpace( gridSize );
	}

	/// <summary>
	/// 横、縦のグリッドの間隔を変更（外部参照用）
	/// </summary>
	public void SetLineSpace( float value )
	{
		// 値を0.02倍に変換
		value *= 0.02f;

		// 最小値と最大値で固定
		if( value < 0.0f )
		{
			// The scaled value is clamped to the range 0 to 2. For example, a size of 50 gives a
			// spacing of 1.0, and 150 gives 3.0, which is clamped to 2. At spacing 2, the
			// fifteenth line sits at 30, outside the ±10 length of the lines.
			value = 0.0f;
		}
		else if( value > 2.0f )
		{
			value = 2.0f;
		}

		// グリッド変更
		SetLines( value );
	}

	/// <summary>
	///　グリッドを変動させる（内部用）
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetLines( float value )
	{
		// It starts after the two centre lines and follows the same group order as Start, so only
		// the offset lines move.
		int lineCnt = 2;
		LineRenderer rend;
		float space = value;
		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  i * space, Bottom, 0.0f ) );
			rend.SetPosition( 1, new Vector3(  i * space, top, 0.0f ) );
		}
		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  i * -1 * space, Bottom, 0.0f ) );
			rend.SetPosition( 1, new Vector3(  i * -1 * space, top, 0.0f ) );
		}

		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  Left, i * space, 0.0f ) );
			rend.SetPosition( 1, new Vector3(  Right, i * space, 0.0f ) );
		}
		for( int i = 1; i <= 15; i++ )
		{
			rend = mLines[ lineCnt++ ].GetComponent<LineRenderer>();
			rend.SetPosition( 0, new Vector3(  Left, i * -1 * space , 0.0f ) );
			rend.SetPosition( 1, new Vector3(  Right, i * -1 * space, 0.0f ) );
		}
	}
}
