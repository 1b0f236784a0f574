namespace SydeLin.EventSystem
{
	using System;

	//!< See NewEventAsset for definition of members
	public class DefaultEvent : NewEventAsset<EventArgs>
	{
		//!< See NewEventAsset.Raise for definition of member
		public void Raise(object sender)
		{
			// Forwards with EventArgs.Empty so callers do not build an empty args object.
			Raise(sender, EventArgs.Empty);
		}
		
		//!< See NewEventAsset for definition of members
		[System.Serializable]
		public new class Subscribe : EventSubscriberBase<DefaultEvent, EventArgs>
		{
			//!< See EventAsset.Subscribe.operator+ for definition of member
			public static Subscribe operator +(Subscribe This, System.EventHandler<EventArgs> callback)
			{
				// The operator changes This in place and returns it, so the serialized field keeps
				// its asset and filter.
				This.Subscribe(callback);
				return This;
			}
			
			//!< See EventAsset.Subscribe.operator- for definition of member
			public static Subscribe operator -(Subscribe This, System.EventHandler<EventArgs> callback)
			{
				This.Unsubscribe(callback);
				return This;
			}
		}
	}
} // SydeLin.EventSystem namespace
