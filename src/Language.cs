/// <summary>
/// Display language. The value is the row index of every [language, entry] string table
/// (Japanese rows first), and it is saved with the option settings.
/// </summary>
public enum Language
{
	JP,
	EN,
}
