using UnityEngine;

/// <summary>
/// Object parameter of an animation clip event: the event data, the object it was added for and
/// the combo index.
/// </summary>
public class EventParameter : ScriptableObject
{
    public AnimationEventData eventData;
    public GameObject gameobject;
    public int intParameter;
}
