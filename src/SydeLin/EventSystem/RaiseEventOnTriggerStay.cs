/*
 * Raises the event on the first OnTriggerStay call and then stays silent until any collider exits;
 * with several colliders overlapping, one exit rearms it.
 */
using UnityEngine;

namespace SydeLin.EventSystem{
    public class RaiseEventOnTriggerStay : MonoBehaviour {
        public TriggerEvent _eventToRaise;
        private bool runOnce;

        void OnTriggerStay(Collider otherCollider){
            if(!runOnce){
                _eventToRaise.Raise(this, new TriggerEventArgs(otherCollider));
                runOnce=true;
            }
        }
        void OnTriggerExit(Collider otherCollider){ // reset
            if(runOnce){
                runOnce=false;
            }
        }
    }
}
