/*
 * Keeps one GameObject for the current platform and destroys the other listed objects when this
 * behaviour wakes. The first pair whose platform matches picks the object. If no pair matches, the
 * fallback object is kept instead; otherwise the fallback is destroyed unless it is the chosen
 * object.
 */
namespace SydeLin
{
	using UnityEngine;
	
	public class CrossPlatformGameObject : MonoBehaviour 
	{	
		[System.Serializable]
		private class PlatformGameObjectPair
		{
			public BuildType buildType = BuildType.Any;
			public RuntimePlatform platform = Application.platform;
			public GameObject gameObject;
			
			public bool IsValidOnThisBuild( RuntimePlatform runtimePlatform)
			{
				return runtimePlatform == platform;
			}
		}
		
		private enum BuildType
		{
			Any,
			Full,
			Demo,
			Sponsor
		};
		
		private enum DeterminePlatformMethod
		{
			Runtime,
			TargetPlatform
		};
		
		[SerializeField]
		private GameObject defaultOnMissingMatch;
		
		[SerializeField]
		private DeterminePlatformMethod methodToDeterminePlatform = DeterminePlatformMethod.Runtime;
		
		[SerializeField]
		private PlatformGameObjectPair[] platformToGameObject;

		private void Awake()
		{
			HandlePlatformByDestroy();
		}
		
		public void HandlePlatformByDestroy()
		{
			RuntimePlatform runtimePlatform = GetRuntimePlatform();
			GameObject gameObjectToUse = null;
			for(int ii = 0; ii < platformToGameObject.Length; ++ii)
			{
				PlatformGameObjectPair pair = platformToGameObject[ii];
				if(pair.IsValidOnThisBuild(runtimePlatform))
				{
					// A second matching pair that names the same object is accepted; only a
					// different object logs the error, and the first match is kept.
					if( gameObjectToUse == null || gameObjectToUse == pair.gameObject)
					{
						gameObjectToUse = pair.gameObject;
					}
					else
					{
						Debug.LogError(GetType().ToString() + " had multiple valid Platform GameObjects. " +
						               "Can only have one per behaviour", this);
					}
				}
			}
			
			// Example: pairs Android to A and IPhonePlayer to B, fallback D, running on Android: A
			// is kept, and D and B are destroyed.
			if(gameObjectToUse == null)
			{
				gameObjectToUse = defaultOnMissingMatch;
			}
			else if(gameObjectToUse != defaultOnMissingMatch)
			{
				Destroy(defaultOnMissingMatch, Mathf.Epsilon);
			}
			
			// Every listed object except the chosen one is destroyed, whether or not its pair
			// matched.
			for( int ii = 0; ii < platformToGameObject.Length; ++ii)
			{
				PlatformGameObjectPair pair = platformToGameObject[ii];
				if( gameObjectToUse != pair.gameObject)
				{
					Destroy(pair.gameObject, Mathf.Epsilon);
				}
			}
		}
		
		private RuntimePlatform GetRuntimePlatform()
		{
			if(methodToDeterminePlatform == DeterminePlatformMethod.Runtime)
			{
				return Application.platform;
			}
			
			// With TargetPlatform, the result is Android whatever device is running.
			return RuntimePlatform.Android;
		}
	} // CrossPlatformGameObject
} // SydeLin namespace
