namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;

	
	//!< See NewEventAsset for definition of members
	public class CollisionEvent : NewEventAsset<CollisionEventArgs>
	{
		//!< See NewEventAsset for definition of members
		[System.Serializable]
		public new class Subscribe : EventSubscriberBase<CollisionEvent, CollisionEventArgs> 
		{
			//!< See EventAsset.Subscribe.operator+ for definition of member
			public static Subscribe operator +(Subscribe This, System.EventHandler<CollisionEventArgs> callback)
			{
				// The operator changes This in place and returns it. This keeps `field +=
				// callback` from replacing the serialized field.
				This.Subscribe(callback);
				return This;
			}
			
			//!< See EventAsset.Subscribe.operator- for definition of member
			public static Subscribe operator -(Subscribe This, System.EventHandler<CollisionEventArgs> callback)
			{
				This.Unsubscribe(callback);
				return This;
			}
		}
	}

	
	//!< Defines the event arguments needed for use with CollisionEvent
	public class CollisionEventArgs : EventArgs
	{
		//!< Collision information of the event
		public Collision collisionInfo;
		
		//!< Creates fully populated collision event args
		public CollisionEventArgs(Collision inInfo)
			:base()
		{
			collisionInfo = inInfo;
		}
	}
	
} // SydeLin.EventSystem namespace
