/*
 * While enabled, subscribes to an event asset; each raise sets the default clip's speed and then
 * toggles the animation, starting it if stopped and stopping it if playing.
 */
using UnityEngine;
using System;
using SydeLin;
namespace SydeLin.EventSystem{
    public class HandleEventByPlayAnimation : MonoBehaviourEx {
        public EventAsset.Subscribe _eventHandler=null;
        public Animation _animationToPlay=null;
        public float _demoSpeed=1;
        void OnEnable(){
            _eventHandler+=PlayAnimation;
        }
        void OnDisable(){
            _eventHandler-=PlayAnimation;
        }
        void PlayAnimation(object sender, EventArgs emptyArgs){
            _animationToPlay[_animationToPlay.clip.name].speed= _demoSpeed;
            if(!_animationToPlay.isPlaying){
                _animationToPlay.Play();
            }else{
                _animationToPlay.Stop();
            }
        }
        /// <summary>
        /// Reset defaults the target to this object's own Animation component.
        /// </summary>
        protected override void Reset (){
            base.Reset ();
            _animationToPlay=animation;
        }
    }
}
