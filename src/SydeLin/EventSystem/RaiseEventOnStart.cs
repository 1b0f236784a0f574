/*
 * Raises the assigned event once, from Start, before this object's first Update.
 */
using UnityEngine;
using System;
using SydeLin;
namespace SydeLin.EventSystem{
    public class RaiseEventOnStart : MonoBehaviour {
        [ObjectField(typeof(DefaultEvent))]
		public DefaultEvent _eventToRaise;
        void Start(){
            _eventToRaise.Raise(this, EventArgs.Empty);
        }
    }
}
