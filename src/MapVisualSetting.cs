using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene settings of a battle map.
/// </summary>
public class MapVisualSetting : MonoBehaviour
{
    /// <summary>
    /// Asset IDs of the map's background music; one is picked at random.
    /// </summary>
    public List<int> BGMList = new List<int>();
}
