using UnityEngine;

/// <summary>
/// Items equipped on Inventory Equipment script get instantiated at a specified attachment point.
/// </summary>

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
		// Attaching the current prefab again keeps the existing child. A null prefab only removes
		// it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = GameObject.Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform tc = mChild.transform;
				tc.parent = t;
				// Parenting keeps the world placement, so the local values are reset to put the
				// child exactly on the point.
				tc.localPosition = Vector3.zero;
				tc.localRotation = Quaternion.identity;
				tc.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
