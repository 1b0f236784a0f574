using UnityEngine;

/// <summary>
/// Holds the upper bound that TranslateOnAxisScroll reads each frame.
/// </summary>
public class HandleEventByScrollDrag : MonoBehaviour
{
    public float _minY;
}
