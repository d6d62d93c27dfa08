/*
 * Keeps an in-memory list of user paint textures. Regist builds an entry holding a texture kind
 * and a file name, then appends it to dataList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserPaintDataRefInfo
{
	private RefObjTypeEnum	type;
	private int	costumeID;
}

public class UserPaintDataInfo
{
	public PaintTool.EditTexKindEnum		dataKind;
	public string							fileName;
	public List<UserPaintDataRefInfo>		refList;
}

public class UserPaintDataList : MonoBehaviour
{
	private List<UserPaintDataInfo>		dataList = new List<UserPaintDataInfo>();

	private void Awake()
	{
	}

	//==================================================
	// データ登録
	//
	private void Regist( PaintTool.EditTexKindEnum kind, string fn )
	{
		// refList is never assigned here, so it stays null.
		UserPaintDataInfo	uinfo = new UserPaintDataInfo();
		uinfo.dataKind = kind;
		uinfo.fileName = fn;

		dataList.Add( uinfo );

		return;
	}
	//==================================================
}
