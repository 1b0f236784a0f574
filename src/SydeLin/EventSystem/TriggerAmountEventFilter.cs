/*
 * Blocks the first N events that pass the optional sub-filter and passes every one after them.
 */
namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	public class TriggerAmountEventFilter : EventFilter 
	{
		[SerializeField, ChooseType("SubFilter", typeof(EventFilter))]
		protected EventFilter _eventFilter;
		
		[SerializeField]
		protected int _numBeforeFilterPasses;
		
		public override bool PassesFilter(object sender, EventArgs args)
		{
			if(_eventFilter != null && _eventFilter.PassesFilter(sender, args) == false)
			{
				return false;
			}
			
			// The serialized field itself counts down and keeps falling; with 2, events leave 1,
			// 0, -1, so the third passes first.
			--_numBeforeFilterPasses;
			return (_numBeforeFilterPasses < 0);
		}
	}
} // SydeLin.EventSystem namespace
