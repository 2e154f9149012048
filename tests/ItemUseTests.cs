using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Godot;

/// <summary>
/// Items in the world and in use: drops and chests, consumables, the storage chest, crafting and
/// merchants, each from a new character in the forest base camp (whose chest stands at x = 300;
/// the drops of earlier tests may still lie there).
/// </summary>
public sealed partial class ItemUseTests : JobTest
{
    private const string Ui = "GameWorld/UserInterface/";
    private const string BookConsumables = Ui + "BookPanel/InventoryPage/ConsumablesInventory/ConsumablesSlotContainer";
    private const string StorageConsumables = Ui + "StoragePanel/ConsumablesInventory/ConsumablesSlotContainer";
    private const string Storage = Ui + "StoragePanel/SlotContainer";
    private const float ChestX = 300;

    private PlayerInventoryHandler Inventory => Node<Player>("GameWorld/Player").InventoryHandler;

    private int Drops => Node<ItemDrops>("GameWorld/ItemDrops").GetChildCount();

    /// <summary>The identifiers of the drops lying on the map, as the client keeps them.</summary>
    private IEnumerable<ulong> DropIdentifiers =>
        ((Dictionary<ulong, ItemDrop>)typeof(ItemDrops).GetField("_itemDrops", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(Node<ItemDrops>("GameWorld/ItemDrops"))).Keys;

    private string Messages => Text(Ui + "NotifierMessages");

    [Test]
    public IEnumerator TestPickUpDrops()
    {
        yield return NewPlayerInWorld(NewName("Finder"));
        yield return OpenChest();
        yield return Until(() => Drops >= 6, "the chest's drops lie around it");

        // Walking over the drops picks them up, one unit each.
        yield return WalkTo(345);
        yield return WalkTo(255);
        yield return Until(() => Drops == 0, "every drop is picked up");
        Assert.IsTrue(Inventory.GetItemQuantity(ItemIdentifier.RagePotion, InventoryCategory.Consumables) >= 1, "no rage potion was picked up");
        Assert.IsTrue(Inventory.GetItemQuantity(ItemIdentifier.SmallLifePotion, InventoryCategory.Consumables) > 10, "no small life potion was picked up");
    }

    [Test]
    public IEnumerator TestOpenChest()
    {
        yield return NewPlayerInWorld(NewName("Opener"));
        var chest = Node<Map>("GameWorld/MapContainer/Map").FindChild<ChestSprite>();
        var opened = typeof(ChestSprite).GetField("_opened", BindingFlags.Instance | BindingFlags.NonPublic)!;
        // The chest's drops are counted each frame as they come: earlier tests' drops lie there
        // too, and the player soon picks up those that touch him.
        var known = DropIdentifiers.ToHashSet();
        var given = 0;
        int Given() => given += DropIdentifiers.Count(known.Add);

        yield return OpenChest();
        yield return Until(() => Given() >= 6, "the opened chest gives its drops");
        var first = given;

        // An open chest gives nothing more until the player's chests are refreshed, which closes it.
        yield return OpenChest();
        yield return Until(() => Given() > first || !(bool)opened.GetValue(chest)!, "the chest is refreshed");
        Assert.Equal(first, given, "the open chest gave more drops");
        yield return OpenChest();
        yield return Until(() => Given() >= first + 6, "the refreshed chest gives its drops again");
    }

    [Test]
    public IEnumerator TestUseConsumables()
    {
        yield return NewPlayerInWorld(NewName("Drinker"));
        yield return OpenChest();
        yield return WalkTo(345);
        yield return Until(() => Inventory.GetItemQuantity(ItemIdentifier.RagePotion, InventoryCategory.Consumables) > 0
                                 && Inventory.GetItemQuantity(ItemIdentifier.ForestExperiencePotion, InventoryCategory.Consumables) > 0, "the potions are picked up");
        Do($"click {Ui}Shortcuts/InventoryShortcut");

        // Potions with lasting effects show on the buff bar: the stat potion as a buff too.
        Do($"click {SlotWith(BookConsumables, ItemIdentifier.RagePotion)} double");
        Do($"click {SlotWith(BookConsumables, ItemIdentifier.ForestExperiencePotion)} double");
        yield return Until(() => Shown(Ui + "BuffDisplayBar/ActivePotionDisplay") && Shown(Ui + "BuffDisplayBar/ExperiencePotionDisplay")
                                 && Node<Node>(Ui + "BuffDisplayBar/BuffContainer/buff_AttackFixed") != null, "the potions show on the buff bar");

        // A life potion at full life is drunk, and life stays at its maximum.
        var lifePotion = SlotWith(BookConsumables, ItemIdentifier.SmallLifePotion);
        var left = int.Parse(Text(lifePotion + "/ItemQuantity")) - 1;
        Do($"click {lifePotion} double");
        yield return Until(() => Text(lifePotion + "/ItemQuantity") == left.ToString(), "a life potion is used");
        yield return Wait(1.5);
        Assert.Equal("32", Text(Ui + "PlayerStatBars/LifeLabel"));

        // The camp fire is placed; while it burns another one is refused.
        var campFire = SlotWith(BookConsumables, ItemIdentifier.PortableCampfire);
        Do($"click {campFire} double");
        yield return Until(() => Node<Node>("GameWorld/AreaEffects").GetChildCount() == 1, "the camp fire burns");
        Do($"click {campFire} double");
        yield return Until(() => Messages.Contains("Effect already active"), "a second camp fire is refused");
        Assert.Equal("1", Text(campFire + "/ItemQuantity"));
    }

    [Test]
    public IEnumerator TestUseStorageChest()
    {
        yield return NewPlayerInWorld(NewName("Keeper"));
        Do("click GameWorld/MapContainer/Map/Npc_ForestBaseCampStorageChest/NpcSprite/ClickableArea");
        var potions = Child(StorageConsumables, 0);
        (string first, string second) = (Child(Storage, 0), Child(Storage, 1));

        // A stack asks how many to deposit.
        Do($"drag {potions} {first}");
        Do($"type {Ui}MoveItemPanel/QuantityInput 4");
        Do($"click {Ui}MoveItemPanel/ConfirmButton");
        yield return Until(() => Text(first + "/ItemQuantity") == "4" && Text(potions + "/ItemQuantity") == "6", "four potions are deposited");

        Do($"drag {first} {second}");
        yield return Until(() => Text(second + "/ItemQuantity") == "4" && !Shown(first + "/ItemSymbol"), "the stored potions move to the next slot");

        Do($"click {second} double");
        Do($"click {Ui}MoveItemPanel/ConfirmButton");
        yield return Until(() => Text(potions + "/ItemQuantity") == "10" && !Shown(second + "/ItemSymbol"), "the potions are withdrawn");
    }

    [Test]
    public IEnumerator TestCraftItems()
    {
        yield return NewPlayerInWorld(NewName("Crafter"));
        yield return Buy(NpcIdentifier.ForestBaseCampMerchant, "Light Crate Crafting Recipe", "Basic Staff Crafting Recipe");
        Do($"click {Ui}MerchantPanel/ExitTab");
        Do($"click {Ui}Shortcuts/CraftingShortcut");

        // Two crates need six logs; one needs three, and costs nothing.
        Do($"click {Child(Ui + "CraftingPanel/OtherRecipeContainer", 0)}");
        Do($"click {Ui}CraftingPanel/IncrementQuantityButton");
        Do($"click {Ui}CraftingPanel/CraftButton");
        yield return Until(() => Messages.Contains("Not enough material"), "two crates want more logs");
        Do($"click {Ui}CraftingPanel/DecrementQuantityButton");
        Do($"click {Ui}CraftingPanel/CraftButton");
        yield return Until(() => Inventory.GetItemQuantity(ItemIdentifier.LightCrate, InventoryCategory.Cosmetics) == 1, "a crate is crafted");
        Assert.Equal(2, Inventory.GetItemQuantity(ItemIdentifier.Log, InventoryCategory.Miscellaneous));

        // A staff costs two logs and 100 Spirit Essence.
        yield return Until(() => !Node<Button>(Ui + "CraftingPanel/CraftButton").Disabled, "crafting is possible again");
        Do($"click {Child(Ui + "CraftingPanel/EquipmentRecipeContainer", 0)}");
        Do($"click {Ui}CraftingPanel/CraftButton");
        yield return Until(() => Inventory.GetItemQuantity(ItemIdentifier.BasicStaff, InventoryCategory.Equipment) == 2, "a staff is crafted");
        Assert.Equal(0, Inventory.GetItemQuantity(ItemIdentifier.Log, InventoryCategory.Miscellaneous));
        yield return Until(() => Inventory.Currency == 0, "the staff's price is paid");
    }

    [Test]
    public IEnumerator TestBuyFromMerchants()
    {
        yield return NewPlayerInWorld(NewName("Buyer"));
        yield return Buy(NpcIdentifier.ForestBaseCampMerchant, "Small Life Potion (10)");
        yield return Until(() => Inventory.GetItemQuantity(ItemIdentifier.SmallLifePotion, InventoryCategory.Consumables) == 20 && Inventory.Currency == 200,
            "ten potions are bought for 300");
        Assert.IsTrue(Messages.Contains("+10 Small Life Potion"), Messages);

        Do($"click {MerchantItem("Small Life Potion (10)")}/BuyButton");
        yield return Until(() => Messages.Contains("Not enough Spirit Essence"), "the next bundle is too dear");
        Do($"click {Ui}MerchantPanel/ExitTab");
        yield return Wait(0.1);

        // Cosmetics cost premium currency, which is never granted.
        Do("click GameWorld/MapContainer/Map/Npc_ForestBaseCampCosmeticsMerchant/NpcSprite/ClickableArea");
        Do($"click {Ui}DialogPanel/MerchantButton");
        var cosmetic = Child(Ui + "MerchantPanel/InventoryContainer", 0);
        Assert.IsTrue(Shown(cosmetic + "/PremiumCurrencySymbol"), "a cosmetic is priced in premium currency");
        Do($"click {cosmetic}/BuyButton");
        yield return Until(() => Messages.Contains("Not enough Crystalline Spirit Essence"), "the premium purchase is refused");
        Assert.Equal(0, Inventory.PremiumCurrency);
    }

    /// <summary>What a client that skipped its own checks would ask is refused by the server, with the reason shown.</summary>
    [Test]
    public IEnumerator TestServerRefusals()
    {
        yield return NewPlayerInWorld(NewName("Cheater"));
        var stock = MerchantHandler.MerchantItems;
        var hat = stock[NpcIdentifier.ForestBaseCampCosmeticsMerchant][MerchantInventoryCategory.Headwear][0].ItemIdentifier;
        Nodes.RpcHandler.SendPlayerMerchantPurchaseRequest(NpcIdentifier.ForestBaseCampCosmeticsMerchant, MerchantInventoryCategory.Headwear, hat, 0, 1, CosmeticColor.None);
        yield return Until(() => Messages.Contains("Not enough Crystalline Spirit Essence"), "a premium purchase stays unpaid");
        Nodes.RpcHandler.SendPlayerMerchantPurchaseRequest(NpcIdentifier.ForestBaseCampMerchant, MerchantInventoryCategory.General, ItemIdentifier.SmallManaPotion, 0, 1, CosmeticColor.None);
        yield return Until(() => Messages.Contains("Invalid item"), "an index of another item is refused");

        // Withdrawing onto a slot of another item finds no room.
        Nodes.RpcHandler.SendPlayerStorageItemAdded(0, InventoryCategory.Consumables, 0, 4);
        Nodes.RpcHandler.SendPlayerStorageItemRemoved(0, 4, 2);
        yield return Until(() => Messages.Contains("Consumables inventory is full"), "the withdrawal is refused");

        // A camp fire on cooldown is not used up.
        Nodes.RpcHandler.SendPlayerItemConsumed(ItemIdentifier.PortableCampfire, null);
        Nodes.RpcHandler.SendPlayerItemConsumed(ItemIdentifier.PortableCampfire, null);
        yield return Wait(1);
        Assert.Equal(1, Inventory.GetItemQuantity(ItemIdentifier.PortableCampfire, InventoryCategory.Consumables));
        Assert.Equal(0, Inventory.GetItemQuantity(hat, InventoryCategory.Cosmetics));
        Assert.Equal(500, Inventory.Currency);
    }

    private string Child(string path, int index) => PathOf(Node<Node>(path).GetChild(index));

    private static string PathOf(Node node) => node.GetParent() == null ? $"/{node.Name}" : $"{PathOf(node.GetParent())}/{node.Name}";

    /// <summary>The inventory slot whose icon is the item's.</summary>
    private string SlotWith(string grid, ItemIdentifier item) => Node<Node>(grid).GetChildren().OfType<InventorySlot>()
        .FirstOrDefault(slot => slot.GetNode<TextureRect>("ItemSymbol") is { Visible: true } symbol && symbol.Texture == ItemDisplayHandler.GetItemIcon(item)) is { } slot ? PathOf(slot) : throw new Exception($"no slot holds {item}");

    private string MerchantItem(string name) => Node<Node>(Ui + "MerchantPanel/InventoryContainer").GetChildren()
        .First(item => item.GetNode<Label>("ItemNameLabel").Text == name) is var item ? PathOf(item) : null;

    /// <summary>Opens a merchant from its NPC and buys one of each named item.</summary>
    private IEnumerator Buy(NpcIdentifier merchant, params string[] names)
    {
        Do($"click GameWorld/MapContainer/Map/Npc_{merchant}/NpcSprite/ClickableArea");
        Do($"click {Ui}DialogPanel/MerchantButton");
        foreach (var name in names)
        {
            var spent = Inventory.Currency;
            Do($"click {MerchantItem(name)}/BuyButton");
            yield return Until(() => Inventory.Currency < spent, $"{name} is bought");
        }
    }

    /// <summary>Walks to the chest and interacts with it.</summary>
    private IEnumerator OpenChest()
    {
        yield return WalkTo(ChestX);
        Do("press interact");
        Do("release interact");
    }

    /// <summary>Walks until the player stands about at x.</summary>
    private IEnumerator WalkTo(float x)
    {
        var player = Node<Player>("GameWorld/Player");
        if (Math.Abs(player.GlobalPosition.X - x) < 8) yield break;

        var action = player.GlobalPosition.X < x ? "move_right" : "move_left";
        var right = action == "move_right";
        Do($"press {action}");
        yield return Until(() => right ? player.GlobalPosition.X >= x - 6 : player.GlobalPosition.X <= x + 6, $"the player reaches x = {x}");
        Do($"release {action}");
        yield return Wait(0.3);
    }
}
