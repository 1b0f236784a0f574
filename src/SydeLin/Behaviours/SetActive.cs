/*
 * Once enabled, waits _delay seconds, can send a message to another object, and then sets the
 * target object's active state.
 */
namespace SydeLin.Behaviours
{
	using UnityEngine;
	
	
	public class SetActive : MonoBehaviour
	{		
		public GameObject _targetGameObject;
		public float _delay = 0f;
		public bool _sendMessageOnDelayEnd = false;
		public GameObject _sendMessageTarget;
		public string _sendMessageText;
		public bool _setActive = true;
		
		private void OnEnable()
		{
			// Invoke finds the method by its name string, so renaming DisableObject breaks this
			// call.
			Invoke("DisableObject", _delay);
		}

		private void DisableObject()
		{
			if(_sendMessageOnDelayEnd)
			{
				_sendMessageTarget.SendMessage(_sendMessageText);
			}
			_targetGameObject.SetActive(_setActive);
		}
		
		/// <summary>
		/// Unity runs Reset when the component is added or reset in the editor; this defaults the
		/// target to this object.
		/// </summary>
		private void Reset()
		{
			if( _targetGameObject == null)
			{
				_targetGameObject = this.gameObject;
			}
		}
	}
}
