namespace SydeLin
{
	using UnityEngine;

	/// <summary>
	/// Names the scene it stands in.
	/// </summary>
	public class SceneRoot : MonoBehaviour
	{
		public string _sceneName;
	}
}
