/*
 * Raises the event every time this component becomes enabled, including its first activation.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem{
    public class RaiseEventOnEnable : MonoBehaviour {
        [ObjectField(typeof(DefaultEvent))]
		public DefaultEvent _eventToRaise;
        void OnEnable(){
            _eventToRaise.Raise(this, EventArgs.Empty);
        }
    }
}
