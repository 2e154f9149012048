/*
 * Drives the book panel's inventory and the item, equipment, cosmetics and enhancement panels with
 * drags, clicks and key presses, then waits until the shown slots or stats carry the server's
 * answer. Slots are made at run time, so paths are built by child index (Slot) and an item is read
 * from the private _item field of InventorySlot by reflection (ItemIn). The tests count on a new
 * character's starting items at fixed slots: life potions at consumables 0, camp fires at 2, the
 * staff, cloth headwear and leather helmet at equipment 0 to 2, the straw hat at cosmetics 0.
 * Where several answers are due, temporary event handlers count them and are removed in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Godot;

/// <summary>
/// Items, part 1: the book panel's inventory (swap, merge, sort, destroy), the item bar, the
/// equipment and cosmetics panels and enhancement, driven as the user drives them.
/// </summary>
public sealed partial class ItemTests : JobTest
{
    private const string UserInterface = "GameWorld/UserInterface";
    private const string Book = UserInterface + "/BookPanel";
    private const string Consumables = Book + "/InventoryPage/ConsumablesInventory/ConsumablesSlotContainer";
    private const string Equipment = Book + "/InventoryPage/EquipmentInventory/EquipmentSlotContainer";
    private const string Cosmetics = Book + "/InventoryPage/CosmeticsInventory/CosmeticsSlotContainer";
    private const string Miscellaneous = Book + "/InventoryPage/MiscellaneousInventory/MiscellaneousSlotContainer";
    private const string Stats = Book + "/StatsPage/StatsPanel";
    private const string Enhancement = UserInterface + "/EquipmentEnhancementPanel";

    [Test]
    public IEnumerator TestSwapAndMergeSlots()
    {
        yield return NewPlayerInWorld(NewName("Swapper"));
        yield return OpenBook();
        var answers = 0;
        // Each handler counts one slot-change event, for either category.
        PlayerConsumablesInventorySlotsChangedEventHandler counted = _ => answers++;
        PlayerMiscellaneousInventorySlotsChangedEventHandler countedToo = _ => answers++;
        Events.PlayerConsumablesInventorySlotsChanged += counted;
        Events.PlayerMiscellaneousInventorySlotsChanged += countedToo;
        try
        {
            // The camp fires swap with the life potions; the second stack of stones merges into the first.
            Do($"drag {Slot(Consumables, 2)} {Slot(Consumables, 0)}");
            Do($"drag {Slot(Miscellaneous, 3)} {Slot(Miscellaneous, 2)}");
            // Four events in all are awaited for the two drops before any slot is read.
            yield return Until(() => answers == 4, "the server answers both drops");
        }
        finally
        {
            // Removing the handlers in finally keeps them off the events even when the wait fails.
            Events.PlayerConsumablesInventorySlotsChanged -= counted;
            Events.PlayerMiscellaneousInventorySlotsChanged -= countedToo;
        }

        Assert.Equal(ItemIdentifier.PortableCampfire, ItemIn(Consumables, 0)?.Identifier);
        Assert.Equal(ItemIdentifier.SmallLifePotion, ItemIn(Consumables, 2)?.Identifier);
        // The merged stack shows the sum of both, 10, and the emptied slot shows nothing.
        Assert.Equal("10", Text($"{Slot(Miscellaneous, 2)}/ItemQuantity"));
        Assert.IsNull(ItemIn(Miscellaneous, 3), "the merged stack's slot is not empty");
    }

    [Test]
    public IEnumerator TestSortInventory()
    {
        yield return NewPlayerInWorld(NewName("Sorter"));
        yield return OpenBook();
        // Moving the first item to slot 9 leaves a gap that the sort has to close.
        Do($"drag {Slot(Consumables, 0)} {Slot(Consumables, 9)}");
        Do($"click {Book}/SortInventoryTab");

        // The client only moves empty slots to the end; the server orders by item.
        yield return Until(() => ItemIn(Miscellaneous, 0)?.Identifier == ItemIdentifier.Cloth, "the server's sorted inventories show");
        // After sorting, the miscellaneous items run Cloth, Stone, then Log at slot 3.
        Assert.Equal(ItemIdentifier.Stone, ItemIn(Miscellaneous, 1)?.Identifier);
        Assert.Equal(ItemIdentifier.Log, ItemIn(Miscellaneous, 3)?.Identifier);
        Assert.Equal(ItemIdentifier.SmallLifePotion, ItemIn(Consumables, 0)?.Identifier);
        // Slot 9 is empty again, so the moved potions went back to the front.
        Assert.IsNull(ItemIn(Consumables, 9), "an empty slot is left between items");
    }

    [Test]
    public IEnumerator TestDestroyItems()
    {
        yield return NewPlayerInWorld(NewName("Destroyer"));
        yield return OpenBook();
        var currency = Currency();

        // Part of a stack: the refund range follows the quantity.
        Do($"click {Slot(Consumables, 2)} right");
        // A right click opens the destroy panel named after the item.
        Assert.Equal("Destroy Portable Campfire?", Text($"{UserInterface}/DestroyItemPanel/DestroyLabel"));
        Do($"type {UserInterface}/DestroyItemPanel/QuantityInput 1");
        // The refund range is shown for the typed quantity, here 1.
        Assert.Equal("1 ~ 3", Text($"{UserInterface}/DestroyItemPanel/CurrencyRange"));
        Do($"click {UserInterface}/DestroyItemPanel/ConfirmButton");
        yield return Until(() => Currency() != currency, "the refund arrives");
        Assert.IsTrue(Currency() - currency is >= 1 and <= 3, $"a refund of {Currency() - currency} for one camp fire");
        // One of the stack is destroyed and one is left, so it held two.
        Assert.Equal("1", Text($"{Slot(Consumables, 2)}/ItemQuantity"));

        // A unique item: the leather helmet.
        currency = Currency();
        Do($"click {Slot(Equipment, 2)} right");
        // No quantity is typed for a unique item; the whole item goes.
        Assert.Equal("50 ~ 100", Text($"{UserInterface}/DestroyItemPanel/CurrencyRange"));
        Do($"click {UserInterface}/DestroyItemPanel/ConfirmButton");
        yield return Until(() => Currency() != currency, "the refund arrives");
        Assert.IsTrue(Currency() - currency is >= 50 and <= 100, $"a refund of {Currency() - currency} for the helmet");
        Assert.IsNull(ItemIn(Equipment, 2), "the helmet is still there");

        // The first staff cannot be destroyed: the client says so and opens nothing.
        Do($"click {Slot(Equipment, 0)} right");
        Assert.IsTrue(Text($"{UserInterface}/NotifierMessages").Contains("This item cannot be destroyed"), "no message for the staff");
        // The label still holds the helmet's text, which shows that no destroy panel was set up
        // for the staff.
        Assert.Equal("Destroy Leather Helmet?", Text($"{UserInterface}/DestroyItemPanel/DestroyLabel"));
    }

    [Test]
    public IEnumerator TestItemBar()
    {
        var name = NewName("Barkeeper");
        yield return NewPlayerInWorld(name);
        yield return OpenBook();
        // The fragment is the one that fits the cloth headwear at equipment 1.
        var fragment = FragmentSlotFor(Equipped(1));
        Do($"drag {Slot(Consumables, fragment)} {UserInterface}/ItemBar/ItemBarSlot1");
        Do($"drag {Slot(Equipment, 1)} {UserInterface}/ItemBar/ItemBarSlot2");
        // The bar slot mirrors the inventory stack's quantity.
        Assert.Equal(Text($"{Slot(Consumables, fragment)}/ItemQuantity"), Text($"{UserInterface}/ItemBar/ItemBarSlot1/QuantityLabel"));

        var settings = new ConfigFile();
        settings.Load("user://settings.cfg");
        var section = $"item_bar_{Global.CharacterId}";
        // The bar's first slot is saved as item_slot_0 in this character's section, as
        // colon-separated numbers; the headwear's entry also carries its UniqueIdentifier, so that
        // exact piece is found again.
        Assert.Equal($"{(int)ItemIn(Consumables, fragment).Identifier}:0", (string)settings.GetValue(section, "item_slot_0", ""));
        Assert.Equal($"{(int)ItemIdentifier.BasicClothHeadwear}:2:{Equipped(1).UniqueIdentifier}", (string)settings.GetValue(section, "item_slot_1", ""));

        // Once the character enters again, the second slot's key wears that headwear; a click on the
        // first opens the enhancement panel.
        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        // The key of the second bar slot equips the headwear, whose defense of 5 then shows.
        Do("press item_bar_slot_2");
        Do("release item_bar_slot_2");
        yield return Until(() => Text($"{Stats}/DefenseStatRow/StatValue") == "5", "the headwear's defense shows");
        Do($"click {UserInterface}/ItemBar/ItemBarSlot1");
        // Checked without waiting: a click on a fragment in the bar opens the panel at once.
        Assert.IsTrue(Shown(Enhancement), "the enhancement panel is not shown");
    }

    [Test]
    public IEnumerator TestEquipAndUnequip()
    {
        yield return NewPlayerInWorld(NewName("Wearer"));
        yield return OpenBook();
        Do("press toggle_equipment_panel");
        // The equipment panel is opened for its weapon slot, used further down.
        Do("release toggle_equipment_panel");

        // The helmet needs level 10.
        Do($"click {Slot(Equipment, 2)} double");
        // A double click on the helmet shows the notice instead of equipping it.
        Assert.IsTrue(Text($"{UserInterface}/NotifierMessages").Contains("Requirements not met"), "no message for the helmet");

        Do($"click {Slot(Equipment, 0)} double");
        Do($"click {Slot(Equipment, 1)} double");
        // The staff gives attack 3 and the headwear defense 5.
        yield return Until(() => Text($"{Stats}/AttackStatRow/StatValue") == "3" && Text($"{Stats}/DefenseStatRow/StatValue") == "5", "the staff's and headwear's stats show");
        Assert.IsNull(ItemIn(Equipment, 0), "the staff is still in the inventory");

        // Taking off the staff from its slot leaves the headwear on.
        Do($"click {UserInterface}/EquipmentPanel/EquipmentSlotsContainer/WeaponSlot right");
        // Right-clicking the weapon slot takes the staff off; attack falls to 0 while defense
        // stays 5.
        yield return Until(() => Text($"{Stats}/AttackStatRow/StatValue") == "0", "the attack goes back");
        Assert.Equal("5", Text($"{Stats}/DefenseStatRow/StatValue"));
        // The staff returns to its own slot, 0.
        Assert.Equal(ItemIdentifier.BasicStaff, ItemIn(Equipment, 0)?.Identifier);
        Assert.IsTrue(Node<Player>("GameWorld/Player").EquipmentHandler.HasSlotEquipped(EquipmentSlotType.Headwear), "the headwear came off");
    }

    [Test]
    public IEnumerator TestWearCosmetics()
    {
        yield return NewPlayerInWorld(NewName("Dresser"));
        yield return OpenBook();
        Do("press toggle_cosmetics_panel");
        Do("release toggle_cosmetics_panel");
        yield return Until(() => Shown($"{UserInterface}/CosmeticsPanel"), "the cosmetics panel shows");
        // The client wears and takes off at once; the server's answer (another cosmetics message
        // may come first) says the same.
        ItemIdentifier? Worn() => Node<Player>("GameWorld/Player").CosmeticHandler.GetEquippedIdentifier(CosmeticSlotType.Headwear);
        // The count guards each wait: a state that already matches would otherwise pass before the
        // server has answered.
        var answers = 0;
        PlayerCosmeticsChangedEventHandler counted = _ => answers++;
        Events.PlayerCosmeticsChanged += counted;
        try
        {
            Do($"click {Slot(Cosmetics, 0)} double");
            // The server's slot message follows its cosmetics message, maybe a frame later.
            yield return Until(() => answers >= 1 && Worn() == ItemIdentifier.StrawHat && ItemIn(Cosmetics, 0) == null, "the server answers the straw hat, out of the inventory");

            Do($"click {UserInterface}/CosmeticsPanel/CosmeticsSlotsContainer/HeadwearSlot right");
            // The hat leaves the headwear slot and comes back to cosmetics slot 0.
            yield return Until(() => answers >= 2 && Worn() == null && ItemIn(Cosmetics, 0)?.Identifier == ItemIdentifier.StrawHat, "the server answers taking it off, back in the inventory");

            // A drop on the panel's headwear slot wears it again.
            Do($"drag {Slot(Cosmetics, 0)} {UserInterface}/CosmeticsPanel/CosmeticsSlotsContainer/HeadwearSlot");
            yield return Until(() => answers >= 3 && Worn() == ItemIdentifier.StrawHat, "the server answers the drop");
        }
        finally
        {
            Events.PlayerCosmeticsChanged -= counted;
        }
    }

    [Test]
    public IEnumerator TestOthersSeeWhatIsWorn()
    {
        yield return NewPlayerInWorld(NewName("Onlooker"));
        using var other = new OtherClient();
        var otherName = NewName("Model");
        yield return other.EnterWorld(otherName);
        // The other client opens its book and waits half a second before its slot containers are
        // read.
        other.Do("press toggle_book_panel");
        other.Do("release toggle_book_panel");
        other.Do("wait 0.5");
        yield return other.Look(Equipment);
        // Look prints the container's tree into Screen, and OtherSlot takes its child names: child
        // 1 of equipment is the cloth headwear, child 0 of cosmetics the straw hat.
        var headwear = OtherSlot(other.Screen, 1);
        yield return other.Look(Cosmetics);
        var strawHat = OtherSlot(other.Screen, 0);
        other.Do($"click {Equipment}/{headwear} double");
        other.Do($"click {Cosmetics}/{strawHat} double");

        // Model finds the other player by its PlayerName text and gives its sprite display, or
        // null while it is not shown.
        PlayerSpriteDisplay Model() => Node<OtherPlayers>("GameWorld/OtherPlayers")?.GetChildren().OfType<OtherPlayer>()
            .FirstOrDefault(o => o.FindChild<PlayerName>()?.Text == otherName)?.Sprite?.Display;
        // The longer limit, 20, leaves time for the other player to appear as well as to wear the
        // headwear.
        yield return Until(() => Model()?.EquipmentHeadwearIdentifier == ItemIdentifier.BasicClothHeadwear, "the other player is seen wearing the headwear", 20);
        // Model is not checked for null here, since the wait above already found it.
        yield return Until(() => Model().CosmeticHeadwearData.ItemIdentifier == ItemIdentifier.StrawHat, "the other player is seen wearing the straw hat");
    }

    [Test]
    public IEnumerator TestEnhanceFromInventory()
    {
        yield return NewPlayerInWorld(NewName("Smith"));
        yield return OpenBook();
        var fragment = FragmentSlotFor(Equipped(1));
        // The quantity is kept as text to compare with the label after the drop.
        var fragments = Text($"{Slot(Consumables, fragment)}/ItemQuantity");

        // A life fragment never fits a staff (no life slot): the client refuses the drop.
        Do($"drag {Slot(Consumables, 3)} {Slot(Equipment, 0)}");
        // The fitting fragment goes to the cloth headwear at equipment 1; its stack label changing
        // marks the server's answer.
        Do($"drag {Slot(Consumables, fragment)} {Slot(Equipment, 1)}");
        yield return Until(() => Text($"{Slot(Consumables, fragment)}/ItemQuantity") != fragments, "the fragment is used");
        yield return Until(() => Equipped(1).Slots[0].Grade == EnhancementGrade.F, "the headwear's slot is raised");
        // The staff's first slot stays at grade None.
        Assert.Equal(EnhancementGrade.None, Equipped(0).Slots[0].Grade);
        // Exactly one fragment is used: a stack of N shows N - 1.
        Assert.Equal(int.Parse(fragments) - 1, int.Parse(Text($"{Slot(Consumables, fragment)}/ItemQuantity")));
    }

    [Test]
    public IEnumerator TestEnhanceFromPanel()
    {
        yield return NewPlayerInWorld(NewName("Enchanter"));
        yield return OpenBook();
        var fragment = FragmentSlotFor(Equipped(1));
        Do($"click {Slot(Equipment, 1)} double");
        // The headwear is worn first, so the enhancement below works on equipped gear.
        yield return Until(() => Text($"{Stats}/DefenseStatRow/StatValue") == "5", "the headwear is worn");

        // Using a fragment opens the panel (and the equipment panel); the worn headwear goes in.
        Do($"click {Slot(Consumables, fragment)} double");
        Assert.IsTrue(Shown(Enhancement) && Shown($"{UserInterface}/EquipmentPanel"), "the panels are not shown");
        // The worn headwear is dragged from the equipment panel into the enhancement slot.
        Do($"drag {UserInterface}/EquipmentPanel/EquipmentSlotsContainer/HeadwearSlot {Enhancement}/EnhancementSlot");
        Do($"click {Enhancement}/EnhanceButton");
        var worn = Node<Player>("GameWorld/Player").EquipmentHandler;
        // The worn item is read from the private _equipment field of PlayerEquipmentHandler by
        // reflection.
        EnhancementSlot Raised() => ((Dictionary<EquipmentSlotType, EquipmentItem>)typeof(PlayerEquipmentHandler)
            .GetField("_equipment", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(worn))[EquipmentSlotType.Headwear].Slots[0];
        yield return Until(() => Raised().Grade == EnhancementGrade.F, "the worn headwear's slot is raised");

        var value = (int)Raised().Value;
        // The raised slot's attribute decides which stat changes: life and mana show 32 plus the
        // slot's value, wisdom and dexterity the value alone; any other attribute is taken to be
        // willpower.
        var (label, shown) = Raised().Attribute switch
        {
            StatModifier.MaxLifeFixed => ("LifeValueLabel", 32 + value),
            StatModifier.MaxManaFixed => ("ManaValueLabel", 32 + value),
            StatModifier.WisdomFixed => ("WisdomStatRow/StatValue", value),
            StatModifier.DexterityFixed => ("DexterityStatRow/StatValue", value),
            _ => ("WillpowerStatRow/StatValue", value),
        };
        yield return Until(() => Text($"{Stats}/{label}") == shown.ToString(), $"the stats show {label} {shown}");

        // The panel opened again starts without the last equipment: Enhance sends nothing.
        var sent = 0;
        PlayerEquipmentEnhancementAppliedEventHandler counted = (_, _, _, _) => sent++;
        Events.PlayerEquipmentEnhancementApplied += counted;
        Do($"click {Slot(Consumables, fragment)} double");
        Do($"click {Enhancement}/EnhanceButton");
        // The handler is removed right after the click; nothing yields in between, so the count
        // holds only this press.
        Events.PlayerEquipmentEnhancementApplied -= counted;
        Assert.Equal(0, sent);
    }

    /// <summary>Another item dropped on a full stack swaps with it; only a merge into the full stack is refused.</summary>
    [Test]
    public void TestFullStackSwapsWithOtherItem()
    {
        var inventory = new PlayerInventoryHandler();
        // The 999 logs are the full stack; the stone and the 3 logs are the items dropped onto it.
        inventory.SetMiscellaneous([new MiscellaneousItem(ItemIdentifier.Log, false, 999), new MiscellaneousItem(ItemIdentifier.Stone, false, 5), new MiscellaneousItem(ItemIdentifier.Log, false, 3)]);
        var changed = new List<MiscellaneousInventoryModifiedSlot>();
        PlayerMiscellaneousInventorySlotsChangedEventHandler seen = slots => changed.AddRange(slots);
        Events.PlayerMiscellaneousInventorySlotsChanged += seen;
        // The merge of the 3 logs into the full stack is refused, so no slot changes are reported.
        inventory.SwapItems(InventoryCategory.Miscellaneous, 0, 2);
        var afterMerge = changed.Count;
        // Stone and the full logs are different items and swap, reported as two changed slots.
        inventory.SwapItems(InventoryCategory.Miscellaneous, 0, 1);
        Events.PlayerMiscellaneousInventorySlotsChanged -= seen;

        Assert.Equal(0, afterMerge);
        Assert.Equal(ItemIdentifier.Stone, changed.Single(s => s.SlotIndex == 0).MiscellaneousItem.Identifier);
        Assert.Equal(ItemIdentifier.Log, changed.Single(s => s.SlotIndex == 1).MiscellaneousItem.Identifier);
    }

    /// <summary>An item from storage fills only an empty inventory slot of its own category.</summary>
    [Test]
    public void TestStorageDropOnlyInItsCategory()
    {
        var fromStorage = new ItemDragData(DragSource.Storage, ItemData.GenerateItem(ItemIdentifier.SmallLifePotion, 3), 0);
        var equipmentSlot = new InventorySlot { InventoryCategory = InventoryCategory.Equipment };
        var consumablesSlot = new InventorySlot { InventoryCategory = InventoryCategory.Consumables };
        // _CanDropData is called directly, with no drag in progress.
        Assert.IsFalse(equipmentSlot._CanDropData(Vector2.Zero, fromStorage), "a potion is taken into an equipment slot");
        Assert.IsTrue(consumablesSlot._CanDropData(Vector2.Zero, fromStorage), "a potion is refused by a consumables slot");
    }

    private IEnumerator OpenBook()
    {
        Do("press toggle_book_panel");
        Do("release toggle_book_panel");
        // The wait lasts until slot 0 holds an item, since the slots fill only when the items
        // arrive.
        yield return Until(() => Shown(Consumables) && ItemIn(Consumables, 0) != null, "the inventory shows");
    }

    /// <summary>The path of an inventory slot (its nodes are made at run time).</summary>
    private string Slot(string container, int index) => $"{container}/{Node<Node>(container).GetChild(index).Name}";

    /// <summary>The item an inventory slot shows.</summary>
    private Item ItemIn(string container, int index) =>
        (Item)typeof(InventorySlot).GetField("_item", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(Node<Node>(container).GetChild(index));

    /// <summary>
    /// Casts the slot's item to equipment; an empty slot gives null.
    /// </summary>
    private EquipmentItem Equipped(int index) => (EquipmentItem)ItemIn(Equipment, index);

    /// <summary>The consumables slot of the fragment that fits the equipment's first enhancement slot.</summary>
    private int FragmentSlotFor(EquipmentItem equipment) =>
        Enumerable.Range(0, 10).First(i => ItemIn(Consumables, i) is { } item && EquipmentData.IsValidEnhancement(item.Identifier, equipment.Slots));

    /// <summary>
    /// The currency label is parsed with thousands separators in the current culture, so "1,250"
    /// gives 1250 where the comma groups thousands.
    /// </summary>
    private int Currency() =>
        int.Parse(Text($"{Book}/InventoryPage/PlayerCurrencyDisplay/CurrencyValueLabel"), NumberStyles.AllowThousands, CultureInfo.CurrentCulture);

    /// <summary>The name of an inventory slot in another client's printed tree of a slot container.</summary>
    private static string OtherSlot(string screen, int index) =>
        screen.Split('\n').Where(line => line.StartsWith("  ") && !line.StartsWith("   ")).Select(line => line.Trim().Split(' ')[0]).ElementAt(index);
}
