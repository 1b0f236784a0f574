/*
 * Holds game state shared across scenes. Coins and Health are stored in PlayerPrefs, so they
 * persist between sessions and default to 0. Run charge and the current zone and landmark live
 * only in static fields. Setting the current zone or landmark calls Visit only when the value
 * changes to a non-null object. The static constructor keeps the screen awake and creates an empty
 * landmark for the UI to read.
 */
using UnityEngine;

public static class GameManager
{
    public static int Coins
    {
        get { return PlayerPrefs.GetInt("Coins", 0); }
        set { PlayerPrefs.SetInt("Coins", value); }
    }

    public static float Health
    {
        get { return PlayerPrefs.GetFloat("Health", 0f); }
        set { PlayerPrefs.SetFloat("Health", value); }
    }

    public static float MaxRunCharge = 3F;
    
    private static float _runCharge;
    public static float RunCharge
    {
        get { return _runCharge; }
        set { 
            // Only the upper bound is enforced: a value of 5 is stored as 3, but negative values
            // are kept as they are.
            if (value > MaxRunCharge)
            {
                value = MaxRunCharge;
            }
            _runCharge = value; 
        }
    }

    private static Zone _currentZone;
    public static Zone CurrentZone
    {
        get { return _currentZone; }
        set { 
            // Assigning the same zone again does not visit it again. Setting null and then the
            // same zone calls Visit a second time.
            if (_currentZone == value) return;
            
            _currentZone = value; 
            if (_currentZone != null) _currentZone.Visit();
        }
    }

    /// <summary>
    /// Unlike CurrentZone, this only stores the value and triggers no visit.
    /// </summary>
    private static Zone _currentZoneList;
    public static Zone CurrentZoneList
    {
        get { return _currentZoneList; }
        set
        {
            if (_currentZoneList == value) return;

            _currentZoneList = value;
        }
    }

    

    private static Landmark _currentLandmark;
    public static Landmark CurrentLandmark
    {
        get { return _currentLandmark; }
        set
        {
            if (_currentLandmark == value) return;

            _currentLandmark = value;
            if (_currentLandmark != null) _currentLandmark.Visit();
        }
    }

    private static Landmark _currentLandmarkList;
    public static Landmark CurrentLandmarkList
    {
        get { return _currentLandmarkList; }
        set
        {
            if (_currentLandmarkList == value) return;

            _currentLandmarkList = value;
        }
    }

    public static Landmark CurrentUILandmark;

    static GameManager()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Gives CurrentUILandmark an instance from the start, so map screens can read its
        // coordinates before any landmark is picked.
        CurrentUILandmark = ScriptableObject.CreateInstance<Landmark>();

    }
}
