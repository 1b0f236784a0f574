namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;

	//!< See NewEventAsset for definition of members
	public class TriggerEvent : NewEventAsset<TriggerEventArgs>
	{
		//!< See NewEventAsset for definition of members
		[System.Serializable]
		public new class Subscribe : EventSubscriberBase<TriggerEvent, TriggerEventArgs>
		{
			//!< See EventAsset.Subscribe.operator+ for definition of member
			public static Subscribe operator +(Subscribe This, System.EventHandler<TriggerEventArgs> callback)
			{
				// The operator changes This in place and returns it, so the serialized asset and
				// filter survive `+=`.
				This.Subscribe(callback);
				return This;
			}
			
			//!< See EventAsset.Subscribe.operator- for definition of member
			public static Subscribe operator -(Subscribe This, System.EventHandler<TriggerEventArgs> callback)
			{
				This.Unsubscribe(callback);
				return This;
			}
		}
		
	}
	
	//!< Defines the event arguments needed for use with TriggerEvent
	public class TriggerEventArgs : EventArgs
	{
		//!< Trigger events can only have one collider
		public Collider collider;

		//!< Creates fully populated trigger event args
		public TriggerEventArgs(Collider inCollider)
			:base()
		{
			collider = inCollider;
		}
	}
	
} // SydeLin.EventSystem namespace
