using UnityEngine;

/// <summary>
/// Equipment slot. Allows the user to drag items in and out of it.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment the item is handed back unchanged, so a dropped item is not lost.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
