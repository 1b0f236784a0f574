/*
 * Passes events whose sender is the configured GameObject or a MonoBehaviour on it; with none
 * configured, every event passes.
 */
namespace SydeLin.EventSystem
{
	using UnityEngine;
	using System;
	
	public class RefEventFilter : EventFilter 
	{
		[SerializeField]
		protected GameObject _filterOnSender;
		
		public override bool PassesFilter(object sender, EventArgs args)
		{
			MonoBehaviour filteredObject = sender as MonoBehaviour;
			GameObject filteredGameObject = (filteredObject) ? filteredObject.gameObject : sender as GameObject;
			return (_filterOnSender == null || filteredGameObject == _filterOnSender);
		}
	}
} // SydeLin.EventSystem namespace
