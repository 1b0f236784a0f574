/*
 * Sets the chosen component's enabled flag to a fixed value each time the subscribed event fires
 * while this behaviour is enabled.
 */
namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	public class HandleEventByBehaviourEnable : MonoBehaviourEx 
	{
		public EventAsset.Subscribe _eventHandler;
		public Behaviour _componentToChange;
		public bool _setEnable = true;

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
			// The flag is set, not toggled, so repeated events leave the same result.
			_componentToChange.enabled = _setEnable;
		}
	} // HandleEventByBehaviourEnable
} // SydeLin.EventSystem namespace
