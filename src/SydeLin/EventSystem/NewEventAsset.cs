namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	//!< Base class for a C# event. Takes a templated parameter for convenient event arguments typing.
	//!< Potentially, anyone could pass a non-matching argument to the event, but one of the filters should catch it.
	public class NewEventAsset<TArgs> : EventAsset
		where TArgs : EventArgs
	{
		//!< Log on the Raise method being called
		[SerializeField]
		protected bool _logOnEvent = false;
		//!< Break on the Raise method being called
		[SerializeField]
		protected bool _breakOnEvent = false;
		
		//!< Raises the underlying earent, copies down the event, which will not allow the subscribers to modify the event.
		public void Raise(object sender, TArgs args)
		{
			if(_logOnEvent)
			{
				Debug.Log(ToString() + " Event Raised By: " + sender + ". Arguments:" + args, this);
			}
			
			if(_breakOnEvent)
			{
				// Debug.Break pauses the editor after the current frame, so the event still
				// reaches its subscribers first.
				Debug.Break();
			}
			
			if(_baseEvent != null)
			{
				// Subscribers run synchronously on the raising thread, in the order they were
				// added.
				_baseEvent(sender, args);
			}
		}
	}
} // SydeLin.EventSystem namespace
