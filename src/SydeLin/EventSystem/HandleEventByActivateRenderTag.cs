/*
 * On each subscribed event, enables or disables the renderer of every active object that carries
 * the configured tag.
 */
namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	public class HandleEventByActivateRenderTag : MonoBehaviourEx 
	{
		public EventAsset.Subscribe _eventHandler;
		private GameObject[] _gameObjectsToChange;
		public string _TagName;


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

			// The tag search runs again on every event, so objects tagged later are included;
			// Unity throws if the tag is not defined.
			_gameObjectsToChange = GameObject.FindGameObjectsWithTag(_TagName);

			foreach(GameObject go in _gameObjectsToChange)
			{
				// Every object found must have a renderer, or this line throws.
				go.renderer.enabled = _setActive;
			}
		}
	} // HandleEventByActivateRenderTag
} // SydeLin.EventSystem namespace
