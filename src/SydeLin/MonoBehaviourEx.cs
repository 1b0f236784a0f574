/*
 * Behaviour base that makes Reset virtual, so subclasses can extend editor defaults and call
 * base.Reset.
 */
namespace SydeLin
{
	using UnityEngine;
	
	public class MonoBehaviourEx : MonoBehaviour 
	{

		protected virtual void Reset()
		{
		}
	}
}
