/*
 * Switches a StateMachine to a configured state object whenever the subscribed event fires while
 * this behaviour is enabled.
 */
namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	public class HandleEventByChangeState : MonoBehaviourEx 
	{
		public EventAsset.Subscribe _eventHandler;
		public StateMachine _stateMachineToChange;
		public GameObject _newState;
		
		private void OnEnable()
		{
			_eventHandler += HandleEvent;
		}
		
		private void OnDisable()
		{
			_eventHandler -= HandleEvent;
		}
		
		private void HandleEvent(object sender, System.EventArgs args)
		{
			_stateMachineToChange.SetState(_newState);
		}

        /// <summary>
        /// base.Reset keeps the base class's editor defaults; GetComponent then picks the machine
        /// on this GameObject, or null if there is none.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            _stateMachineToChange = GetComponent<StateMachine>();
        }
	}
} // SydeLin.EventSystem namespace
