using UnityEngine;

/// <summary>
/// Storage slot. Allows the user to drag items in and out of it.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage the item returns to the caller unchanged, and the slot always reads as
		// empty.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
