/*
 * Destroys the configured object, which may be any Unity object such as a component or an asset
 * reference, when the subscribed event fires.
 */
namespace SydeLin.EventSystem
{
    using System;
    using UnityEngine;

    public class HandleEventByDestroyObject : MonoBehaviourEx
    {
        public EventAsset.Subscribe _eventHandler;
        public UnityEngine.Object _targetObject;

        private void OnEnable()
        {
            _eventHandler += HandleEvent;
        }

        private void OnDisable()
        {
            _eventHandler -= HandleEvent;
        }

        private void HandleEvent(object sender, System.EventArgs e)
        {
            // Unity's null check also treats an object whose destruction has taken effect as null,
            // so later events skip it.
            if (_targetObject != null)
            {
                Destroy(_targetObject, Mathf.Epsilon);
            }
        }
    } // HandleEventByDestroyObject

} // SydeLin.EventSystem namespace
