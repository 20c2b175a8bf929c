using UnityEngine;

/// <summary>
/// Example script showing how to attach objects to a specific attachment point.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

    private GameObject mPrefab;
    private GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to the equipment as a child (for example a weapon).
	/// Makes sure that the same prefab isn't created more than once.
	/// Destroys the current instance if it exists, then creates a new instance if the prefab is not null.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps the existing child and returns it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// Destroy takes effect at the end of the frame, so the old child is still present for
			// the rest of this frame.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				var t = transform;
                mChild = GameObject.Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				var ct = mChild.transform;
				// Parenting after instantiating, then resetting the local transform, places the
				// child exactly on this point at unit scale.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
        return mChild;
	}
}
