/*
 * Plays the assigned AudioSource each time the subscribed event asset is raised while this
 * component is enabled; Reset defaults the source to this object's audio component.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem{
    public class HandleEventByPlayAudio : MonoBehaviourEx {
        public EventAsset.Subscribe _eventHandler=null;
        public AudioSource _audioToPlay=null;
        void OnEnable(){
            _eventHandler+=PlayAudio;
        }
        void OnDisable(){
            _eventHandler-=PlayAudio;
        }
        void PlayAudio(object sender, EventArgs emptyArgs){
            _audioToPlay.Play();
        }
        protected override void Reset (){
            base.Reset ();
            _audioToPlay=audio;
        }
    }
}
