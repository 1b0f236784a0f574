namespace SydeLin
{
	using UnityEngine;
	
	[HideInNormalInspector]
	// Used so we can filter out behaviours that don't do anything when attached
	public abstract class MonoBehaviourData : MonoBehaviour 
	{
	}
}
