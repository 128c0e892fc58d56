// Stand-in for NGUI's UILabel (UI library): a text widget.
/// <summary>
/// A widget showing text; null text reads back as empty. With supportEncoding, color markup in
/// the text is interpreted when drawn.
/// </summary>
public class UILabel : UIWidget
{
    public bool supportEncoding = true;

    [UnityEngine.SerializeField]
    private string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}
