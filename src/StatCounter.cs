using UnityEngine;

/// <summary>
/// Holds a raw number that the stat labels read; no unit here.
/// </summary>
public class StatCounter : MonoBehaviour 
{
    public float Value;
}
