// Stand-in for NGUI's UIBasicSprite, UISprite and UITexture (UI library): image widgets with a fill amount.
using UnityEngine;

/// <summary>An image widget; fillAmount (0..1) is how much of it is drawn.</summary>
public abstract class UIBasicSprite : UIWidget
{
    [SerializeField]
    private float mFillAmount = 1f;

    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

/// <summary>A sprite from an atlas, chosen by name.</summary>
public class UISprite : UIBasicSprite
{
    public string spriteName = "";
}

/// <summary>A widget showing a whole texture.</summary>
public class UITexture : UIBasicSprite
{
}
