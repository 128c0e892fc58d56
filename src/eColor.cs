/// <summary>
/// Named text colours that GameColor turns into hex codes.
/// </summary>
public enum eColor
{
    White = 0,
    Gray = 1,
    Green = 2
}
