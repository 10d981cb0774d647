using UnityEngine;

/// <summary>
/// Simple script showing how to equip specific items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of items that will be equipped at Start().
	/// </summary>
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			var eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			const int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];

				var b = InvDatabase.FindByID(id);
				if (b != null)
				{
					var item = new InvGameItem(id, b);
					// Random.Range with ints excludes the upper bound, so quality runs from 0 to
					// 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(b.minItemLevel, b.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Removes only this component, after one pass, even when itemIDs is empty.
		Destroy(this);
	}
}
