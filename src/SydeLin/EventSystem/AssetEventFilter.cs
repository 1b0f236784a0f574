namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;

	//!< Filters an event by whether or not to forward it based on the identity of the sender
	public class AssetEventFilter : EventFilter 
	{
		//!< Object that sent the event.
		[SerializeField]
		protected ScriptableObject _filterOnSender;
		
		//!< PassesFilter implementation that filters based on identity/reference of the sender.
		public override bool PassesFilter(object sender, EventArgs args)
		{
			// An unset filter passes every sender. A set filter passes only that exact asset
			// reference.
			return _filterOnSender == null || sender == _filterOnSender;
		}
	}
} // SydeLin.EventSystem namespace
