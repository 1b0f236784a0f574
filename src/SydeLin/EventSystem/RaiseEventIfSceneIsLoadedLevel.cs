/*
 * At Start, raises the event if the scene root's name matches the loaded level name, ignoring
 * case.
 */
using UnityEngine;
using SydeLin;
namespace SydeLin.EventSystem {
	public class RaiseEventIfSceneIsLoadedLevel : MonoBehaviour {
		[ObjectField(typeof(DefaultEvent))] public DefaultEvent _eventToRaise;
		public SceneRoot _sceneToCheck;
		void Start () {
			if(_sceneToCheck._sceneName.ToLower()==Application.loadedLevelName.ToLower()){
				_eventToRaise.Raise(this);
			}
		}
	}
}
