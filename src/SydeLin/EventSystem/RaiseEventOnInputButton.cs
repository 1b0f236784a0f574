/*
 * Each frame, checks the named button and raises the event per _buttonEventType: WhileDown on
 * every frame it is held, OnDown only on the press frame, OnUp only on the release frame.
 */
using UnityEngine;

namespace SydeLin.EventSystem{
    /// <summary>
    /// 監聽按鈕輸入的事件。
    /// </summary>
    public class RaiseEventOnInputButton : MonoBehaviour {
        public DefaultEvent _eventToRaise;
        public enum ButtonEventType{
            OnDown,
            OnUp,
            WhileDown
        };
        public string _buttonName;
        public ButtonEventType _buttonEventType;
        void Update(){
            switch(_buttonEventType){
                case ButtonEventType.WhileDown:
                    // This and the other cases pass only the sender, so Raise's event arguments
                    // are left to its own default.
                    if(Input.GetButton(_buttonName))_eventToRaise.Raise(this);
                    break;
                case ButtonEventType.OnDown:
                    if(Input.GetButtonDown(_buttonName))_eventToRaise.Raise(this);
                    break;
                case ButtonEventType.OnUp:
                    if(Input.GetButtonUp(_buttonName))_eventToRaise.Raise(this);
                    break;
            }
        }
    }
}
