/*
 * Base class for event filters; the default PassesFilter lets every event through until a subclass
 * overrides it.
 */
namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	public abstract class EventFilter : MonoBehaviourData
	{
		public virtual bool PassesFilter(object sender, EventArgs args)
		{
			return true;
		}
	}

} // SydeLin.EventSystem namespace
