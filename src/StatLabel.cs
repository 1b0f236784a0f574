/*
 * Writes the stat counter's value into the label each frame, using a numeric format string.
 */
using UnityEngine;

public class StatLabel : MonoBehaviour 
{
    public UILabel _label;
    public StatCounter _statCounter;
    public string _format;

    void Update()
    {
        _label.text = _statCounter.Value.ToString(_format);
    }

    void Reset()
    {
        _label = this.GetComponent<UILabel>();
        // The default format shows whole numbers, so 12.6 appears as "13".
        _format = "#0.";
    }
}
