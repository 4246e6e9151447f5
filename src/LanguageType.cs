/// <summary>
/// Languages numbered from zero; Num_Of_LangType ends the list at 7, which equals the language
/// count.
/// </summary>
public enum LanguageType
{
	Chinese_h = 0,	// Traditionnal
	Chinese_s,		// Simplified
	English,
	French,
	German,
	Japanese,
	Korean,
	Num_Of_LangType
}
