/*
 * Raises the event whenever a RaiseEvent message is sent to this object, for example through
 * SendMessage.
 */
using UnityEngine;
using System;
using SydeLin;
using SydeLin.EventSystem;

namespace SydeLin.EventSystem{
    public class RaiseEventOnNGUIMessage : MonoBehaviour {
        public DefaultEvent _eventToRaise;
        
        void RaiseEvent(){
            _eventToRaise.Raise(this, EventArgs.Empty);
        }
    }
}
