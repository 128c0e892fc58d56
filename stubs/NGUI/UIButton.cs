// Stand-in for NGUI's UIButtonColor and UIButton (UI library): a clickable widget with click delegates.
using System.Collections.Generic;

/// <summary>Base of buttons (its color transitions are not drawn).</summary>
public class UIButtonColor : UIWidgetContainer
{
}

/// <summary>A button; a click (the OnClick message) runs onClick while the button is enabled.</summary>
public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private void OnClick()
    {
        if (enabled)
            EventDelegate.Execute(onClick);
    }
}
