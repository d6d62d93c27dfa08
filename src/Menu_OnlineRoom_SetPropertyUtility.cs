/// <summary>
/// Each setter overwrites the referenced field only when the new value differs, and returns whether
/// it changed. SetColor compares all four channels exactly, and the struct setters use Equals.
/// SetClass treats two nulls as equal and otherwise calls Equals on the current value, so a null
/// current value with a non-null new one counts as a change.
/// </summary>
internal static class Menu_OnlineRoom_SetPropertyUtility
{
	public static bool SetColor(ref UnityEngine.Color currentValue, UnityEngine.Color newValue)
	{
		if (currentValue.r == newValue.r && currentValue.g == newValue.g && currentValue.b == newValue.b && currentValue.a == newValue.a)
		{
			return false;
		}
		currentValue = newValue;
		return true;
	}

	public static bool SetEquatableStruct<T>(ref T currentValue, T newValue) where T : System.IEquatable<T>
	{
		if (currentValue.Equals(newValue))
		{
			return false;
		}
		currentValue = newValue;
		return true;
	}

	public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
	{
		if (currentValue.Equals(newValue))
		{
			return false;
		}
		currentValue = newValue;
		return true;
	}

	public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
	{
		if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
		{
			return false;
		}
		currentValue = newValue;
		return true;
	}
}
