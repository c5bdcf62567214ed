/// <summary>
/// Language numbers as stored in Localization.activeLanguage.
/// </summary>
public class Language
{
	public const int ENGLISH = 0;
	public const int FRENCH = 1;
	public const int SPANISH = 2;
}
