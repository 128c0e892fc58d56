/// <summary>
/// Game language, as the language attribute of setup.xml gives it (0 simplified Chinese, 1
/// traditional Chinese).
/// </summary>
public enum e_type_language
{
    ZH_Hans = 0,
    ZH_Hant = 1,
    English = 2
}
