/*
 * Writes the stat counter's value into the label each frame as hours:minutes:seconds, treating the
 * value as seconds.
 */
using UnityEngine;

public class TimeStatLabel : MonoBehaviour 
{
    public UILabel _label;
    public StatCounter _statCounter;

    void Update()
    {
        float val = _statCounter.Value;

        // For example, 3725 gives hours 1, minutes 62 - 60 = 2, seconds 5, which reads "01:02:05".
        // Hours above 99 print with more digits.
        int hours = Mathf.FloorToInt(val / 3600f);
        int minutes = Mathf.FloorToInt(val / 60f) - (hours * 60);
        int seconds = Mathf.FloorToInt(val) - (minutes * 60) - (hours * 60 * 60);

        _label.text = string.Format("{0,2:00}:{1,2:00}:{2,2:00}", hours, minutes, seconds);
    }

    void Reset()
    {
        _label = this.GetComponent<UILabel>();
    }
}
