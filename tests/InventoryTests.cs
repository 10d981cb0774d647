/*
 * Opens the inventory scene, clicks slots by name, and checks the item labels and the model clones
 * hung under each attachment point. Clicks move items in sequence: the first takes the item from a
 * slot, and the next puts it in another slot and picks up whatever was there. One test runs the
 * game in-process through Host so it can compare Transform objects.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>NGUI's inventory example (jobs 38 to 41).</summary>
public class InventoryTests : Player
{
    [Fact]
    public void StartEquipsTheListedItemsAndWarnsOfAnUnknownOne()
    {
        // The start warns about item ID 9 (o[1]) and equips the rest: a sword and armor, with the
        // shield point empty.
        string[] o = Play("open InventoryScene", "show");
        Assert.Contains("Warning: Can't resolve the item ID of 9", o[1]);
        Assert.Contains("WeaponPoint\n    Sword(Clone)\n  ShieldPoint\n  BodyPoint\n    Armor(Clone)\n", o[2]);
        Assert.Contains("WeaponSlot\n  label \"Sword\"", o[2]);
    }

    [Fact]
    public void RandomItemButtonEquipsAnItemOfTheDatabase()
    {
        // Moving the sword and armor into storage leaves no clone at o[6]. The random button then
        // equips exactly one clone, named after one of the four database items.
        string[] o = Play("open InventoryScene", "click WeaponSlot", "click StorageSlot2", "click BodySlot", "click StorageSlot3", "show", "click RandomItemButton", "show");
        Assert.DoesNotContain("(Clone)", o[6]);
        Match equipped = Regex.Match(o[8], "Point\n    (\\w+)\\(Clone\\)");
        Assert.Single(Regex.Matches(o[8], "Clone"));
        Assert.Contains(equipped.Groups[1].Value, new[] { "Sword", "Shield", "Armor", "Axe" });
    }

    /// <summary>Run in the test's own process, to see that the model is the same object.</summary>
    [Fact]
    public void AttachingTheSameModelKeepsItAndEmptyingTheSlotRemovesIt()
    {
        // With no separate process or folder here, saved values are cleared by hand before
        // booting.
        PlayerPrefs.DeleteAll();
        Host.Boot();
        Host.Run("open InventoryScene");
        Transform point = Host.Find("WeaponPoint").transform;
        // The sword's Transform is held so identity can be checked, which printed text cannot
        // show.
        Transform sword = point.GetChild(0);
        Host.Run("click StorageSlot1");
        Host.Run("click WeaponSlot");
        Assert.Same(sword, point.GetChild(0));
        Host.Run("click StorageSlot1");
        Host.Run("click WeaponSlot");
        Assert.Equal(0, point.childCount);
    }

    [Fact]
    public void StorageAndEquipmentSlotsSwapTheirItems()
    {
        string[] o = Play("open InventoryScene", "click StorageSlot0", "click WeaponSlot", "show", "click StorageSlot0", "show");
        Assert.Contains("WeaponPoint\n    Axe(Clone)", o[4]);
        Assert.Contains("StorageSlot0\n  label \"\"", o[4]);
        Assert.Contains("WeaponSlot\n  label \"Axe\"", o[4]);
        Assert.Contains("StorageSlot0\n  label \"Sword\"", o[6]);
    }
}
