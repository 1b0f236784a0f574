/*
 * Sets the chosen GameObject's active state to a fixed value whenever the subscribed event fires
 * while this behaviour is enabled.
 */
namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	public class HandleEventByGameObjectActivate : MonoBehaviourEx 
	{
		public EventAsset.Subscribe _eventHandler;
		public GameObject _gameObjectToChange;
		public bool _setActive = true;
		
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
			// If the target is this object itself, deactivating it runs OnDisable, which ends the
			// subscription.
			_gameObjectToChange.SetActive(_setActive);
		}
	} // HandleEventByGameObjectActivate
} // SydeLin.EventSystem namespace
