/*
 * While enabled, answers each raise of the subscribed event by calling the named method on the
 * target object by message.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem{
    public class HandleEventBySendMessage : MonoBehaviourEx {
        public EventAsset.Subscribe _eventHandler=null;
        public GameObject _targetGameObject=null;
        public string _targetFunction=null;
        public bool _broadcast=false;
        void OnEnable(){
            _eventHandler+=HandleEvent;
        }
        void OnDisable(){
            _eventHandler-=HandleEvent;
        }
        void HandleEvent(object sender, EventArgs args){
            // BroadcastMessage reaches the target and all its children, SendMessage only the
            // target's own components; DontRequireReceiver suppresses the error when no component
            // has the method.
            if(_broadcast){
                _targetGameObject.BroadcastMessage(_targetFunction, SendMessageOptions.DontRequireReceiver);
            }else{
                _targetGameObject.SendMessage(_targetFunction, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
