/*
 * Passes events whose sender resolves to a GameObject with the configured tag; an empty tag lets
 * everything through.
 */
namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	public class TagEventFilter : EventFilter 
	{
		[SerializeField]
		protected string _filterOnTag;
		
		public override bool PassesFilter(object sender, EventArgs args)
		{
			MonoBehaviour filteredObject = sender as MonoBehaviour;
			GameObject filteredGameObject = (filteredObject) ? filteredObject.gameObject : sender as GameObject;
			// The tag is compared by exact string equality, and unresolvable senders fail once a
			// tag is set.
			return string.IsNullOrEmpty(_filterOnTag) || (filteredGameObject != null && filteredGameObject.tag == _filterOnTag);
		}
	}
} // SydeLin.EventSystem namespace
