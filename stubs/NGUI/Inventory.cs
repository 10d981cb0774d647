// Stand-in for NGUI's inventory example, which EquipItems, EquipRandomItem, InvAttachmentPoint,
// UIEquipmentSlot and UIStorageSlot build on: a small replacement written from their calls.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot
    {
        None,
        Weapon,
        Shield,
        Body
    }

    public int id;
    public string name;
    public Slot slot;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
    /// <summary>The model shown when the item is equipped.</summary>
    public GameObject attachment;
}

public class InvGameItem
{
    public enum Quality
    {
        Ruined,
        Worn,
        Plain,
        Common,
        Solid,
        Fine,
        Good,
        Great,
        Rare,
        Superb,
        Heroic,
        Mythic
    }

    public int id;
    public Quality quality;
    public int itemLevel;
    public InvBaseItem baseItem;

    public InvGameItem (int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }
}

public class InvDatabase : MonoBehaviour
{
    /// <summary>The databases in the scene.</summary>
    public static List<InvDatabase> list = new List<InvDatabase>();
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable ()
    {
        list.Add(this);
    }

    void OnDisable ()
    {
        list.Remove(this);
    }

    public static InvBaseItem FindByID (int id)
    {
        foreach (InvDatabase database in list)
        {
            InvBaseItem item = database.items.Find(i => i.id == id);
            if (item != null) return item;
        }
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip (InvGameItem item)
    {
        return Replace(item.baseItem.slot, item);
    }

    /// <summary>Stores the item, shows its model at the slot's attachment points and returns the item it displaced.</summary>
    public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
    {
        InvGameItem previous = GetItem(slot);
        mItems[slot] = item;
        foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
        {
            if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
        }
        return previous;
    }

    public InvGameItem GetItem (InvBaseItem.Slot slot)
    {
        InvGameItem item;
        mItems.TryGetValue(slot, out item);
        return item;
    }
}

public class UIItemStorage : MonoBehaviour
{
    public int maxItemCount = 8;
    readonly Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

    public InvGameItem GetItem (int slot)
    {
        InvGameItem item;
        mItems.TryGetValue(slot, out item);
        return item;
    }

    /// <summary>Returns the displaced item; an item for a slot past maxItemCount comes back.</summary>
    public InvGameItem Replace (int slot, InvGameItem item)
    {
        if (slot >= maxItemCount) return item;
        InvGameItem previous = GetItem(slot);
        mItems[slot] = item;
        return previous;
    }
}

public abstract class UIItemSlot : MonoBehaviour
{
    public UILabel label;
    /// <summary>The item picked up, and not yet put down.</summary>
    static InvGameItem mDraggedItem;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace (InvGameItem item);

    void Update ()
    {
        label.text = observedItem != null ? observedItem.baseItem.name : "";
    }

    /// <summary>Picks the slot's item up, or puts the item held down there and picks up what the slot held.</summary>
    void OnClick ()
    {
        if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
        else if (observedItem != null) mDraggedItem = Replace(null);
    }
}
