/// <summary>
/// Favourite weapon of a wrestler: the row of WeaponMan.WeaponLotTbl (8 rows).
/// </summary>
public enum FavoriteWeapon
{
	None,
	Tbl_1,
	Tbl_2,
	Tbl_3,
	Tbl_4,
	Tbl_5,
	Tbl_6,
	Tbl_7,
	Num,
}
