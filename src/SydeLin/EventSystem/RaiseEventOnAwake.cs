/*
 * Raises the assigned event once, from Awake, when this object is first initialized.
 */
using UnityEngine;
using System;
using SydeLin;

namespace SydeLin.EventSystem {
	public class RaiseEventOnAwake : MonoBehaviour {
		[ObjectField(typeof(DefaultEvent))] public DefaultEvent _eventToRaise;
		void Awake () {
			_eventToRaise.Raise(this, EventArgs.Empty);
		}
	}
}
