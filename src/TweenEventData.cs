using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parameter strings of a model's animation events, by name: a clip event passes the name and
/// FXPlayer asks for the comma-separated parameter. eventNames[i] goes with parameters[i].
/// </summary>
public class TweenEventData : MonoBehaviour
{
    public List<string> eventNames = new List<string>();
    public List<string> parameters = new List<string>();

    /// <summary>
    /// Parameter stored under the name iData, or null when there is none.
    /// </summary>
    public string GetParameter(string iData)
    {
        int index = eventNames.IndexOf(iData);
        if (index < 0 || index >= parameters.Count)
        {
            return null;
        }
        return parameters[index];
    }
}
