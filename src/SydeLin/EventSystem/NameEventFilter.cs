/*
 * Passes events whose sender resolves to a GameObject with exactly the configured name; an empty
 * name lets everything through.
 */
namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	public class NameEventFilter : EventFilter 
	{
		[SerializeField]
		protected string _filterOnName;
		
		public override bool PassesFilter(object sender, EventArgs args)
		{
			MonoBehaviour filteredObject = sender as MonoBehaviour;
			GameObject filteredGameObject = (filteredObject) ? filteredObject.gameObject : sender as GameObject;
			// Senders that are neither MonoBehaviours nor GameObjects resolve to null and fail
			// once a name is set.
			return string.IsNullOrEmpty(_filterOnName) || (filteredGameObject != null && filteredGameObject.name == _filterOnName);
		}
	}
} // SydeLin.EventSystem namespace
