/*
 * Raises the event on one mouse phase over this object's collider, chosen by _buttonEvent: press,
 * release, or release over the same collider it was pressed on; the other two callbacks return
 * without raising.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem{
    /// <summary>
    /// 滑鼠單擊（按下 or 放開）行為。
    /// </summary>
    public class RaiseEventOnClick : MonoBehaviour {
        public DefaultEvent _eventToRaise=null;
        public ClickEvent _buttonEvent=ClickEvent.OnDown;
        public enum ClickEvent{OnDown, OnUp, OnUpAsButton};
        void OnMouseDown(){
            if(_buttonEvent==ClickEvent.OnDown){
                _eventToRaise.Raise(this, EventArgs.Empty);
            }
        }
        void OnMouseUp(){
            if(_buttonEvent==ClickEvent.OnUp){
                _eventToRaise.Raise(this, EventArgs.Empty);
            }
        }
        void OnMouseUpAsButton(){
            if(_buttonEvent==ClickEvent.OnUpAsButton){
                _eventToRaise.Raise(this, EventArgs.Empty);
            }
        }
    }
}
