/*
 * Alternates the chosen component's enabled flag on each subscribed event, starting from the
 * serialized _setEnable value.
 */
namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	public class HandleEventByBehaviourEnableTog : MonoBehaviourEx 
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
			_componentToChange.enabled = _setEnable;
			// Flipping the field makes the next event apply the opposite value; for example, true
			// gives true, false, true over three events.
			_setEnable = !_setEnable;
		}
	} // HandleEventByBehaviourEnableTog
} // SydeLin.EventSystem namespace
