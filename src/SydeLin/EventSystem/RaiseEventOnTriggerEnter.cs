/*
 * Each time a collider enters this trigger, raises the event with that collider wrapped in
 * TriggerEventArgs.
 */
using UnityEngine;

namespace SydeLin.EventSystem{
    public class RaiseEventOnTriggerEnter : MonoBehaviour {
        public TriggerEvent _eventToRaise;
        void OnTriggerEnter(Collider otherCollider){
            _eventToRaise.Raise(this, new TriggerEventArgs(otherCollider));
        }
    }
}
