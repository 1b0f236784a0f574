namespace SydeLin
{
	using UnityEngine;
	using System.Diagnostics;

	/// <summary>
	/// A helper class to statically conditionally expose UnityEditor namespace functionality.
	/// </summary>
	public static class ObjectEx
	{

		/// <summary>
		/// Editor-only hook for destroying objects outside of play. Calls are removed in published builds.
		/// </summary>
		/// <param name="objToDestroy">The object to destroy in editor.</param>
		[Conditional("UNITY_EDITOR")]
		public static void EditorDestroyImmediate(this Object objToDestroy)
		{
		}
	}
}
