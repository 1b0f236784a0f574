using System;
using UnityEngine;
namespace SydeLin{
	/// <summary>
	/// game object proxy.
	/// </summary>
	[Serializable]
	public abstract class GameObjectProxy : MonoBehaviourData{
		/// <summary>
		/// Subclasses decide how the target is found. The lookup runs on every conversion.
		/// </summary>
		protected abstract GameObject GetObject();
	    /// <summary>
	    /// Lets a proxy be passed wherever a GameObject is expected.
	    /// </summary>
	    public static implicit operator GameObject(GameObjectProxy This){
	        return This.GetObject();
	    }
	}
	/// <summary>
	/// refGameObject, easy to setup in the Inspector.
	/// </summary>
	[Serializable]
	public class RefGameObjectProxy : GameObjectProxy{
		[SerializeField]
		protected GameObject _refGameObj;
		protected override GameObject GetObject ()
		{
			return _refGameObj;
		}
	}
	/// <summary>
	/// Slow find GameObject.
	/// </summary>
	[Serializable]
	public class SlowFindGameObjectProxy : GameObjectProxy{
		[SerializeField]
		protected string _findName;
		protected override GameObject GetObject ()
		{
			// GameObject.Find searches by name on every call and finds only active objects.
			return GameObject.Find(_findName);
		}
	}
}
