using UnityEngine;

/// <summary>
/// Visits like a Zone. gpsCoord holds x as latitude and y as longitude.
/// </summary>
public class Landmark : Zone
{
    public Vector2 gpsCoord;
}
