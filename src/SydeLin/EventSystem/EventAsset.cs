namespace SydeLin.EventSystem
{
	using System;
	using UnityEngine;
	
	/// <summary>
	/// Basic class that derives from ScriptableObject and provides base functionality for a C# Event System.
	/// The implementation guide is pretty simple:\n
	/// Subtype from your event type using the [Serializable] to allow you to use the nested for the event asset as a
	/// dropdown within the GUI instead of just a name. This should be written as:
	/// \code
	/// [System.Serializable]
	/// public class Subscribe : EventSubscriberBase<EventAsset, EventArgs>
	/// {   
	///		/* Operators go here. See base class example for conventions.
	/// }
	/// \endcode
	/// Derive from any behaviour that you want to host a script connection and write the public facing nested event type property,
	/// and write the subscription and unsubscription code in OnEnable and OnDisable. They should be a combination of += and -=
	/// of the proxy event with whatever callback you want to fire in the original process.
	/// \code
	/// using UnityEngine;
	/// using System;
	/// using System.Collections;
	/// using System.Collections.Generic;
	///
	/// public class MyBehaviour : MonoBehaviour 
	/// {
	/// public EventAsset.Subscribe _eventHandler;
	/// // Custom processing
	///
	/// private void OnEnable()
	/// {
	/// _eventHandler += HandleEvent;
	/// }
	/// 
	/// private void OnDisable()
	/// {
	/// _eventHandler -= HandleEvent;
	/// }
	///
	/// private void HandleEvent(object sender, System.EventArgs args)
	/// {
	/// // Custom processing
	/// }
	///
	/// }
	/// \endcode
	/// Derive from any behaviour that you want to be a source of events, e.g. triggering an event for others to respond
	/// to, and implement a callback or method that raises the event when triggered. This will automatically raise the base
	/// event, which will forward the event to subscribers with event filters.
	/// The Raise method takes senders to allow for more control over what gets an event, and event parameters should always
	/// inherit from System.EventArgs. For utility with current system, where is makes sense, try to pass the object making the
	/// event as the sender, and a subclass of System.EventArgs as the args.
	/// \code
	/// using UnityEngine;
	/// using System;
	/// using System.Collections;
	/// using System.Collections.Generic;
	///
	/// public class MyOtherBehaviour : MonoBehaviour 
	/// {
	/// public MyEvent _eventSource;
	/// 
	///	private void OnTriggerEnter(Collider other)
	///	{
	///		_eventSource.Raise(this, new MyEventArgs());
	///	}
	/// }
	/// \endcode
	/// Derive from any behaviour that you want to filter events, e.g. if the filter fails, no callbacks connected to the event
	/// will be fired.\n
	/// A filter must override PassesFilter, which determiens whether or not the filter passes.
	/// \code
	/// // Example where filter only passes to a specific object.
	/// using UnityEngine;
	/// using System;
	/// using System.Collections;
	/// using System.Collections.Generic;
	/// 
	/// public class ReferenceEventFilter : EventFilter 
	/// {
	/// public GameObject _filterOnSender;
	/// 
	/// 	public override bool PassesFilter(object sender, EventArgs args)
	/// 	{
	/// 		return sender == _filterOnSender;
	/// 	}
	/// }
	/// \endcode
	/// </summary>
	public class EventAsset : ScriptableObject
	{
		//!< Base event that all proxy events from the event source are centrally forwarded to. Allows for chaining operations onto
		//!< events outside of the event system and multiplexing of data to subscribers.
		protected System.EventHandler _baseEvent;
		
		/// <summary>
		/// A dummy class for the base event. This is the object you need to +/- operate.
		/// The simplest usage of this class is an inspector visible exposure for MonoBehaviours
		/// to subscribe themselves to listen to a game event, then the operators pass through proxy
		/// subscriptions to the base event, which forwards along to the event source object (ScriptableObject hosting)
		/// the central event assets.
		/// </summary>
		[System.Serializable]
		public class Subscribe : EventSubscriberBase<EventAsset, System.EventArgs>
		{
			/// <summary>
			/// The + operator opens a proxy to the base event with a callback so that the callback routine
			/// within a MonoBehaviour can get called when the base event is raised. Use this within an
			/// OnEnable to open a subscription to the EventAsset event source.
			/// 
			/// This is just some nice syntactic sugar to make code well formed, like:
			/// @code
			/// // Somewhere in your script
			/// public EventAsset.Subscribe _eventProxy;
			/// 
			/// // It's exposed for the Designer to do things like:
			/// _eventProxy += MyCallbackMethod;
			/// @endcode
			/// </summary>
			/// <param name="This">Self object.</param>
			/// <param name="callback">Callback for when the base event is raised.</param>
			public static Subscribe operator +(Subscribe This, EventHandler<System.EventArgs> callback)
			{
				// The same instance is returned, so the assignment in `+=` writes back the same
				// object and keeps its serialized asset and filter.
				This.Subscribe(callback);
				return This;
			}
			
			/// <summary>
			/// The - operator unsubscribes the proxy from further callbacks from the event source. Use this within
			/// an OnDisable to break a subscription to the EventAsset event source.
			/// 
			/// This is just some nice syntactic sugar to make code well formed, like:
			/// @code
			/// _eventProxy -= MyCallbackMethod;
			/// @endcode
			/// </summary>
			/// <param name="This">Self object.</param>
			/// <param name="callback">Callback for when the base event is raised.</param>
			public static Subscribe operator -(Subscribe This, EventHandler<System.EventArgs> callback)
			{
				This.Unsubscribe(callback);
				return This;
			}
		}

		//!< Generic class that describes a way to subscribe to an event and be forwarded perhaps filtered events.
		//!< Each event class must derive this class and override the operators for +/-, which are the only public methods
		//!< on it and allow you to set up the hooking in a nice tidy syntax.
		[System.Serializable]
		public abstract class EventSubscriberBase<TEvent, TArgs>
			where TEvent : EventAsset
				where TArgs : EventArgs
		{
			//!< Specifies the data asset being subscribed to.
			[SerializeField]
			protected TEvent _eventAsset;
			
			//!< Every reference to this class has a built in event filter.
			//!< This filter will forward events it passes to the callback or break cascading of events it doesn't pass the check for.
			[SerializeField,ChooseType("Filter By", typeof(EventFilter))]
			protected EventFilter _eventFilter;

			//!< Event sent to a single subscriber that has passed the event filter successfully.
			protected System.EventHandler<TArgs> _proxyEvent;
			
			protected EventSubscriberBase()
			{
			}
			
			//!< Convenience accessor for the base asset embedded within this proxy.
			public TEvent EventAsset
			{
				get
				{
					return _eventAsset;
				}
			}
			
			//!< Callback for the _baseEvent. This callback will filter the event, and pass it along to any subscribers passing the filter.
			private void FilterEventThenForward(object sender, System.EventArgs args)
			{
				TArgs filteredArgs = args as TArgs;
				// The filter gets the args after the `as` cast, so args of a different type arrive
				// as null rather than throwing.
				if(_eventFilter == null || _eventFilter.PassesFilter(sender, filteredArgs))
				{
					if(_proxyEvent != null)
					{
						// Every callback added to this subscriber receives the event after the
						// single filter check.
						_proxyEvent(sender, filteredArgs);
					}
				}
			}
			
			/*!< Opens a subscription to the base event, which forwards to the base event, and on to the callback
			  *  parameter when the event is received and passes through any event filters specified.
			  */
			public void Subscribe(System.EventHandler<TArgs> callback)
			{
				// Callbacks stack on _proxyEvent, but the asset holds only one forwarder per
				// subscriber.
				_proxyEvent += callback;
				
				// If we add it twice, it won't register the second time. Not sure if this is desired functionality or not.
				// Worried about having a debug log telling us what is not registered. Prefer to just let it fail silently.
				_eventAsset._baseEvent -= FilterEventThenForward;
				// _eventAsset must be set. Subscribing with no asset throws here.
				_eventAsset._baseEvent += FilterEventThenForward;
			}
			
			// !< Stops forwarding events through a callback from the base event.
			public void Unsubscribe(System.EventHandler<TArgs> callback)
			{
				_proxyEvent -= callback;
				// The forwarder is removed only once no callback remains on _proxyEvent.
				if(_proxyEvent == null)
				{
					_eventAsset._baseEvent -= FilterEventThenForward;
				}
			}
		}
	}
	
} // SydeLin.EventSystem namespace
