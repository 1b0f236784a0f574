/*
 * Reports a game start to analytics each time the subscribed event fires while this behaviour is
 * enabled. PlaytomicImpl.BeginGame sends only on its first call, so later events do nothing.
 */
namespace SydeLin.Analytics
{
	using System;
	using SydeLin.EventSystem;
	
	public class HandleEventByAnalyticsBeginGame : MonoBehaviourEx 
	{
		[UnityEngine.SerializeField]
		protected EventAsset.Subscribe _eventHandler;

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
			PlaytomicImpl.BeginGame();
		}
	} // HandleEventByAnalyticsBeginGame

} // SydeLin.Analytics
