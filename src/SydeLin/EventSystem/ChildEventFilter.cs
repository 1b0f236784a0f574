/*
 * Passes an event only when the optional sub-filter passes and the sender's GameObject lies under
 * the configured object in the transform hierarchy.
 */
namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	public class ChildEventFilter : EventFilter 
	{
		[SerializeField, ChooseType("Child Of This", typeof(GameObjectProxy))]
		protected GameObjectProxy _filterIfChildOfThis;
		
		[SerializeField, ChooseType("SubFilter Type", typeof(EventFilter))]
		protected EventFilter _eventFilter;
		
		public override bool PassesFilter(object sender, EventArgs args)
		{
			if(_eventFilter != null && _eventFilter.PassesFilter(sender, args) == false)
			{
				return false;
			}
			
			MonoBehaviour filteredObject = sender as MonoBehaviour;
			// A MonoBehaviour sender maps to its GameObject; any other sender is tried as a
			// GameObject and otherwise becomes null.
			GameObject filteredGameObject = (filteredObject) ? filteredObject.gameObject : sender as GameObject;
			
			// GameObjectProxy converts implicitly to the object it stands for.
			GameObject filteredAgainstGameObject = _filterIfChildOfThis;
			// When the sender cannot be resolved or no parent is configured, the filter passes
			// rather than blocks.
			if(filteredGameObject == null || filteredAgainstGameObject == null)
			{
				return true;
			}
			
			Transform filteredAgainst = filteredAgainstGameObject.transform;
			// IsChildOf also returns true for the same transform, so the configured object itself
			// passes.
			return filteredGameObject.transform.IsChildOf(filteredAgainst);
		}
	}
} // SydeLin.EventSystem namespace
