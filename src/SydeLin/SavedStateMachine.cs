/*
 * Persists a StateMachine's active state as an index into a stored child list. It saves on each
 * state change and restores the state on enable.
 */
namespace SydeLin
{
	using UnityEngine;
	using System.Collections.Generic;

	/// <summary>
	/// State machine that saves its active state in player prefs whenever the state is set,
	/// and restores it when enabled.
	/// </summary>
	public class SavedStateMachine : StateMachine 
	{
		[SerializeField]
		protected string _playerPrefsKey;

		[SerializeField]
		protected List<GameObject> _serializedChildList;

		protected override void OnEnable()
		{
			if(string.IsNullOrEmpty(_playerPrefsKey) == false)
			{
				// -1 marks that nothing is saved; an index outside the list, such as after the
				// list shrinks, keeps the serialized active state.
				int serializedValue = PlayerPrefs.GetInt(_playerPrefsKey, -1);
				if( serializedValue >= 0 && serializedValue < _serializedChildList.Count)
				{
					_activeState = _serializedChildList[serializedValue];
				}
			}

			// The restore must come first, because base.OnEnable applies _activeState through
			// SetState, which also writes it back.
			base.OnEnable();
		}

		public override void SetState(GameObject targetState)
		{
			base.SetState(targetState);

			// A null state, or one missing from the list, is saved as -1, which restore then
			// ignores.
			int indexToSerialize = _serializedChildList.IndexOf(_activeState);
			PlayerPrefs.SetInt(_playerPrefsKey, indexToSerialize);
		}

		[ContextMenu("Rebuild Serialization Table")]
		public void RebuildSerializationTable()
		{
			Debug.Log("Rebuilding Serialization Table for " + gameObject.name);
			// The list is rebuilt in child order, so reordering children afterwards changes what
			// saved indices mean.
			_serializedChildList = new List<GameObject>(transform.GetChildCount());
			for(int ii = 0; ii < transform.GetChildCount(); ++ii)
			{
				_serializedChildList.Add(transform.GetChild(ii).gameObject);
			}
		}
	}
}
