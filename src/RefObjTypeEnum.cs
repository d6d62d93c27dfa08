/// <summary>
/// Kind of object that refers to a user paint data file (UserPaintDataRefInfo).
/// </summary>
public enum RefObjTypeEnum
{
}
