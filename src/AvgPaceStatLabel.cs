/*
 * Shows the average pace as hours:minutes:seconds by dividing the time counter by the distance
 * counter each frame. The split treats pace as seconds, and the label shows 00:00:00 while no
 * distance has been counted.
 */
using UnityEngine;

public class AvgPaceStatLabel : MonoBehaviour 
{
    public UILabel _label;
    public StatCounter _timeStatCounter;
    public StatCounter _distanceStatCounter;

    void Update()
    {
        float time = _timeStatCounter.Value;
        float dist = _distanceStatCounter.Value;

        // Starts at zero so that a zero or negative distance gives 00:00:00 rather than a division
        // by zero.
        float pace = 0f;
        if (dist > 0f)
        {
            pace = time / dist;
        }

        // For example, time 3725 and distance 1 give pace 3725: hours 1, minutes 62 - 60 = 2,
        // seconds 3725 - 120 - 3600 = 5, so the label reads "01:02:05".
        int hours = Mathf.FloorToInt(pace / 3600f);
        int minutes = Mathf.FloorToInt(pace / 60f) - (hours * 60);
        int seconds = Mathf.FloorToInt(pace) - (minutes * 60) - (hours * 60 * 60);

        _label.text = string.Format("{0,2:00}:{1,2:00}:{2,2:00}", hours, minutes, seconds);
    }

    void Reset()
    {
        _label = this.GetComponent<UILabel>();
    }
}
