// フォーム番号コンテキスト
public class Wmt_FormNumberContext
{
	/// <summary>
	/// The clipboard buffer is allocated once with 20 parts, so each copy or cut fills it in place.
	/// </summary>
	private FormData	mCopy;
	/// <summary>
	/// This stays false until the first copy or cut, and paste does nothing while it is false.
	/// </summary>
	private bool		mCopyValid;
	/// <summary>
	/// FormIdx is written by SetNumber and by digit steps, and no range check is applied here.
	/// </summary>
	private int			mFormIdx;

	public Wmt_FormNumberContext()
	{
		// 初期化
		mCopy = new FormData();
		mCopy.partsNum = 0;
		mCopy.formPartsList = new FormPartsData[20];
		for( int i = 0; i < 20; i++ )
		{
			mCopy.formPartsList[ i ] = new FormPartsData();
			mCopy.formPartsList[ i ].texKind = PartsTexEnum.Unknown;
		}
		mCopyValid = false;
		mFormIdx = 0;
	}

	/// <summary>
	/// コピーデータ
	/// </summary>
	public FormData Copy
	{
		get
		{
			return mCopy;
		}
	}

	/// <summary>
	/// コピーが有効かどうか
	/// </summary>
	public bool CopyValid
	{
		get
		{
			return mCopyValid;
		}
		set
		{
			mCopyValid = value;
		}
	}

	/// <summary>
	/// フォームインデックス
	/// </summary>
	public int FormIdx
	{
		get
		{
			return mFormIdx;
		}
		set
		{
			mFormIdx = value;
		}
	}
}
