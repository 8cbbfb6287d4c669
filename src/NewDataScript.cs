using UnityEngine;

/// <summary>
/// Adds a create entry to the Assets menu; each asset keeps its own editable colour lists.
/// </summary>
[CreateAssetMenu(fileName = "LanbetiaData", menuName = "LanbetiaData/LanbetiaData", order = 1)]

/// <summary>
/// This script is to save truck color variations
/// </summary>
public class NewDataScript : ScriptableObject
{
    [SerializeField]
    public System.Collections.Generic.List<Color> truckColors = new System.Collections.Generic.List<Color>();
    [SerializeField]
    public System.Collections.Generic.List<Color> buttonColors = new System.Collections.Generic.List<Color>();
}
