/*
 * Deletes every saved PlayerPrefs key and value whenever the subscribed event asset is raised
 * while this component is enabled.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem{
    public class HandleEventByResetPlayerPrefs : MonoBehaviourEx {
        public EventAsset.Subscribe _eventHandler=null;
        
        void OnEnable(){
            _eventHandler+=HandleEvent;
        }
        void OnDisable(){
            _eventHandler-=HandleEvent;
        }
        void HandleEvent(object sender, EventArgs e){
            PlayerPrefs.DeleteAll();
        }
    }
}
