/*
 * Holds a replaceable FormPartsData list exposed through Copy, which starts empty rather than
 * null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// List用サブコンテキストクラス
/// </summary>
public class Wmt_PartsListContext
{
	private List<FormPartsData> mCopy;

	public Wmt_PartsListContext()
	{
		mCopy = new List<FormPartsData>();
	}

	public List<FormPartsData> Copy
	{
		get { return mCopy; }
		set { mCopy = value; }
	}
}
