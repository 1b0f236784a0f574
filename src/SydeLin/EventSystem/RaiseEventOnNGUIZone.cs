/*
 * Awake replaces the event to raise with the current zone list's event; each RaiseEvent message
 * then raises the clear event first and that event second.
 */
using UnityEngine;
using System;
using SydeLin;
using SydeLin.EventSystem;

namespace SydeLin.EventSystem{
    public class RaiseEventOnNGUIZone : MonoBehaviour {
        public DefaultEvent _eventToRaise;
        public DefaultEvent _eventToClear;
        void Awake(){
            _eventToRaise=GameManager.CurrentZoneList.EventsOnList;
        }
        void RaiseEvent(){
            _eventToClear.Raise(this, EventArgs.Empty);
            _eventToRaise.Raise(this, EventArgs.Empty);
        }
    }
}
