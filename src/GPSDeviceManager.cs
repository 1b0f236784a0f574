/*
 * Starts the device location service and copies the latest latitude, longitude and accuracy into
 * public fields each frame. Start only begins the service if the user has enabled location. A
 * coroutine then polls until the service is running or has failed. The static gpsRunning flag
 * stops a second start, and StopGPS or quitting shuts the service down.
 */
using UnityEngine;
using System.Collections;

public class GPSDeviceManager : MonoBehaviour
{
    /// <summary>
    /// Static, so one flag is shared by every instance.
    /// </summary>
    public static bool gpsRunning = false;
    public Vector2 globalPos;
    public Vector2 gpsStrength;

    // The amount of accuracy for the GPS
    public float gpsAccuracy = 100.0f;

    // The distance a player needs to move in meters for update.
    public float gpsUpdateDistance = 10.0f;

    public Vector2 Initloc = new Vector2(0.0f, 0.0f);
    
    void Start()
    {
        // The components are swapped: Initloc.x becomes globalPos.y, which Update later fills with
        // latitude. Initloc therefore holds latitude in x and longitude in y. In the editor this
        // starting value is never replaced.
        globalPos = new Vector2(Initloc.y, Initloc.x);

        if (!Input.location.isEnabledByUser)
        {
            return;
		}

        StartGPS();
    }

    void Update()
    {
        if (Input.location.status == LocationServiceStatus.Failed)
        {
            Debug.Log("Failed");
        }
        else if (Input.location.status == LocationServiceStatus.Running)
        {
            // globalPos keeps longitude in x and latitude in y.
            globalPos.y = Input.location.lastData.latitude;
            globalPos.x = Input.location.lastData.longitude;

            gpsStrength = new Vector2(Input.location.lastData.horizontalAccuracy, Input.location.lastData.verticalAccuracy);
        }
    }

    IEnumerator ActivateGPS()
    {
        // Set before the service is confirmed. It is cleared only when the service fails, so after
        // a timeout it stays true and StartGPS will not retry.
        gpsRunning = true;

        Input.location.Start(gpsAccuracy, gpsUpdateDistance);

        if (Input.location.status == LocationServiceStatus.Running)
        {
            Debug.Log("**** LocationService Running");
        }

        // Wait until service initializes
        float duration = 0f; 
        // Polls every 0.1 seconds for up to 20 seconds, which is about 200 checks.
        while (duration < 20.0f)
        {
            if (Input.location.status == LocationServiceStatus.Running
                || Input.location.status == LocationServiceStatus.Failed) break;

            yield return new WaitForSeconds(0.1f);
            duration += 0.1f;
		}

        if (duration >= 20.0f)
        {
            Debug.Log("**** LocationService Timed out");
        }

        if (Input.location.status == LocationServiceStatus.Failed)
        {
            Debug.Log("**** User declined LocationService?");
            gpsRunning = false;
        }
    }

    public void StartGPS()
    {
        // In the editor the service is never started, so the location fields keep their starting
        // values.
        if (Application.isEditor) return;
        if (!gpsRunning) StartCoroutine(ActivateGPS());
    }

    public void StopGPS()
    {
        Input.location.Stop();
        gpsRunning = false;
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
        Input.location.Stop();
    }

}
