/*
 * A zone asset whose discovered flag persists in PlayerPrefs. Visit sets that flag first, then
 * raises each visit event and passes the zone itself.
 */
using UnityEngine;
using SydeLin.EventSystem;

public class Zone : ScriptableObject
{
    [SerializeField]
    protected string _playerPrefsKey;
    [SerializeField]
    protected DefaultEvent[] _raiseEventsOnVisit;
    [SerializeField]
    protected DefaultEvent _EventsOnList;
    [SerializeField]
    protected string _zoneName = "Zone Name";

    public string ZoneName
    {
        get { return _zoneName; }
    }
    public bool IsDiscovered {
        get {
            // A missing key reads as 0, so a zone that was never visited is undiscovered. Zones
            // that share a _playerPrefsKey share one flag.
            return PlayerPrefs.GetInt("Zone_Discovered_" + _playerPrefsKey, 0) != 0;
        }
        protected set { PlayerPrefs.SetInt("Zone_Discovered_" + _playerPrefsKey, (value) ? 1 : 0); }
    }

    public void Visit()
    {
        IsDiscovered = true;
        for (int i = 0; i < _raiseEventsOnVisit.Length; i++)
        {
            _raiseEventsOnVisit[i].Raise(this);
        }
    }

    public DefaultEvent EventsOnList {
        get {
            return _EventsOnList; }
    }
}
