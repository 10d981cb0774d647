using UnityEngine;

/// <summary>
/// Simple script showing how to equip an item by clicking on the button. The item used is a random weapon.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var items = InvDatabase.list[0].items;
		// Random.Range(0, 0) returns 0, which would index past the end of an empty list.
		if (items.Count == 0) return;

		const int maxQuality = 12;
		int index = Random.Range(0, items.Count);
		var b = items[index];
		// The list index doubles as the item ID.
		var item = new InvGameItem(index, b);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(b.minItemLevel, b.maxItemLevel);
		equipment.Equip(item);
	}
}
