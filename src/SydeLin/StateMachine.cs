/*
 * Treats its direct children as states and keeps only the chosen one active.
 */
namespace SydeLin
{
	using UnityEngine;
	
	public class StateMachine : MonoBehaviour
	{		
		public GameObject _activeState;

		protected virtual void OnEnable()
		{
			// Enabling reapplies the stored state, so the children match it even if they were
			// toggled while this was disabled.
			SetState(_activeState);
		}

		public virtual void SetState(GameObject targetState)
		{
			// The child check runs only in debug builds and only logs an error; the switch happens
			// anyway.
			if(Debug.isDebugBuild && IsValidState(targetState) == false)
			{
				Debug.LogError("Incorrect use of SetState. Input parameter must be a child of the State Machine", this);
			}

			// Every direct child is deactivated first, so a null target leaves none active.
			foreach(Transform childTransform in transform)
			{
				childTransform.gameObject.SetActive(false);
			}
			_activeState = targetState;
			if( targetState != null)
			{
				targetState.SetActive(true);
			}
		}

		public bool IsValidState(GameObject targetState)
		{
			// Null counts as a valid state, meaning no child is active.
			bool matchedState = targetState == null;
			foreach(Transform childTransform in transform)
			{
				matchedState = matchedState || childTransform.gameObject == targetState;
			}
			return matchedState;
		}
	}
}
