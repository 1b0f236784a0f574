/*
 * Converts between GPS coordinates and world space by scaling x and y by 10 and leaving z alone.
 * It also gives an object's position in GPS terms and measures the ground distance between two GPS
 * points. The GPS vectors hold longitude in x and latitude in y.
 */
using UnityEngine;

public class GPSTransform : MonoBehaviour 
{
    [SerializeField] private Vector3 _SavedCoordinate;
    
    private static Vector3 GPSToWorldScale = new Vector3(10f, 10f, 1f);
    private static Vector3 WorldToGPSScale = new Vector3(0.1f, 0.1f, 1f);
    
    public static Vector3 WorldToGPS(Vector3 inWorldPosition)
    {
        return Vector3.Scale(inWorldPosition, WorldToGPSScale);
    }

    /// <summary>
    /// This overload scales the three values in place through ref parameters instead of returning a
    /// vector.
    /// </summary>
    public static void WorldToGPS(ref double X, ref double Y, ref double Z)
    {
        X = X * WorldToGPSScale.x;
        Y = Y * WorldToGPSScale.y;
        Z = Z * WorldToGPSScale.z;
    }


    public static Vector3 GPSToWorld(Vector3 inGPSPosition)
    {
        return Vector3.Scale(inGPSPosition, GPSToWorldScale);
    }

    public static Vector3 GPSToWorld(double X, double Y, double Z)
    {
        // The doubles are narrowed to float before scaling.
        return Vector3.Scale(new Vector3((float)X, (float)Y, (float)Z), GPSToWorldScale);
    }

    public Vector3 GpsPosition
    {
        get { return WorldToGPS(this.transform.position); }
        // For example, setting (-123.11, 49.27, 0) places the object at (-1231.1, 492.7, 0).
        set { this.transform.position = GPSToWorld(value); }
    }


    public static float DistToMeters(Vector3 gpsPos1, Vector3 gpsPos2)
    {
        // side note: convert to meters
        float lon1 = gpsPos1.x;
        float lat1 = gpsPos1.y;
        float lon2 = gpsPos2.x;
        float lat2 = gpsPos2.y;

        // Haversine formula on a sphere of radius 6378.137 km, then converted to meters. For
        // example, a latitude change of 0.001 degrees gives 6378.137 × 0.00001745 ≈ 0.1113 km, or
        // about 111 m.
        float dLat = (lat2 - lat1) * Mathf.Deg2Rad;
        float dLon = (lon2 - lon1) * Mathf.Deg2Rad;
        float a = Mathf.Pow(Mathf.Sin(dLat / 2), 2) + Mathf.Cos(lat1 * Mathf.Deg2Rad) * Mathf.Cos(lat2 * Mathf.Deg2Rad) * Mathf.Pow(Mathf.Sin(dLon / 2), 2);
        float c = 2 * Mathf.Atan2(Mathf.Sqrt(a), Mathf.Sqrt(1 - a));
        float d = 6378.137f * c;
        return d * 1000;
    }
}
