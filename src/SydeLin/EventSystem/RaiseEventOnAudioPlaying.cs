/*
 * Each time this component is enabled, raises the event only if the assigned AudioSource is
 * already playing then.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem{
    /// <summary>
    /// 是否正在播放？
    /// </summary>
    public class RaiseEventOnAudioPlaying : MonoBehaviour {
        [ObjectField(typeof(DefaultEvent))]
        public DefaultEvent _eventToRaise;
        public AudioSource _audioToPlaying;
        void OnEnable(){
            if(_audioToPlaying.isPlaying)_eventToRaise.Raise(this, EventArgs.Empty);
        }
    }
}
