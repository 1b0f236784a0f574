using UnityEngine;

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to the attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the existing child and does not instantiate it
		// again.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform etc = mChild.transform;
				// After parenting, the local values are reset so the child sits exactly on the
				// attachment point at unit scale.
				etc.parent = t;
				etc.localPosition = Vector3.zero;
				etc.localRotation = Quaternion.identity;
				etc.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
