/*
 * Keeps at most one spawned copy of a prefab under this transform for a given equipment slot,
 * returning the current child from Attach.
 */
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
		// Passing the prefab already attached returns the existing child untouched; passing null
		// destroys the current child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform childTransform = mChild.transform;
				// The local pose is reset after parenting so the child sits exactly on the
				// attachment point.
				childTransform.parent = t;
				childTransform.localPosition = Vector3.zero;
				childTransform.localRotation = Quaternion.identity;
				childTransform.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
