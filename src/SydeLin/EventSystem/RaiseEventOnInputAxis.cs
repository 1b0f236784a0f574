/*
 * Raises the event on every frame the axis magnitude exceeds the dead zone; e.g. with 0.2, values
 * -0.5 or 0.3 raise it.
 */
using UnityEngine;
using System;

namespace SydeLin.EventSystem{
    public class RaiseEventOnInputAxis : MonoBehaviour {
        public DefaultEvent _eventToRaise;
        public string _axisName;
        public float _deadZone;
        void Update(){
            float axis=Input.GetAxis(_axisName);
            if(Mathf.Abs(axis)>_deadZone){
                _eventToRaise.Raise(this, EventArgs.Empty);
            }
        }
    }
}
