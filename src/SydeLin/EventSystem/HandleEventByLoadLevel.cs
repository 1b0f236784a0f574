/*
 * Loads a named scene when the subscribed event fires; the additive and async flags choose one of
 * four Application load calls.
 */
namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	public class HandleEventByLoadLevel : MonoBehaviourEx 
	{
		public EventAsset.Subscribe _eventHandler;
		public string _levelName;
		public bool _additive;
		public bool _async;
		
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
			// Additive loading keeps the current scene's objects and adds the new ones; otherwise
			// the current scene is replaced.
			if(_additive)
			{
				if(_async)
				{
					Application.LoadLevelAdditiveAsync(_levelName);
				}
				else
				{
					Application.LoadLevelAdditive(_levelName);
				}
			}
			else
			{
				if(_async)
				{
					// The returned async operation is discarded, so nothing here waits for the
					// load or tracks its progress.
					Application.LoadLevelAsync(_levelName);
				}
				else
				{
					Application.LoadLevel(_levelName);
				}
			}
			
		}
	} // HandleEventByLoadLevel
} // SydeLin.EventSystem namespace
