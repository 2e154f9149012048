using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Godot;

/// <summary>
/// Fights and travel in the world: attacks and spells on the map's enemies, spells learnt and
/// levelled, dying and respawning, portals and the house teleport, dungeons, spirits.
/// </summary>
public sealed partial class CombatTests : JobTest
{
    private const string Notifier = "GameWorld/UserInterface/NotifierMessages";

    [Test]
    public IEnumerator TestBasicAttack()
    {
        yield return NewArmedPlayer("Fighter");
        var player = Node<Player>("GameWorld/Player");

        // Up to the first enemy of the map (they stand at its enemy spawn marker, from x = 390).
        yield return WalkRightTo(350);
        Do("press basic_attack");
        yield return Until(() => Node<DamageNumbers>("GameWorld/DamageNumbers").FindChild<DamageNumber>() != null, "a damage number shows over the enemy");
        yield return Until(() => player.StatHandler.Level == 2, "the killed enemy's experience raises the level", 20);
        Do("release basic_attack");
        yield return Until(() => player.State == PlayerState.Active, "the swing ends");
    }

    [Test]
    public IEnumerator TestLearnAndCastSpells()
    {
        yield return NewArmedPlayer("Caster");
        var player = Node<Player>("GameWorld/Player");
        var name = player.PlayerName;

        // Three kills, one enemy after the other, bring level 3: two spells to learn, four points.
        var kills = 0;
        void Killed(EnemyIdentifier enemy, int count) => kills = count;
        Events.EnemyKillTrackerEntryUpdated += Killed;
        for (var enemy = 0; enemy < 3; enemy++)
        {
            yield return WalkRightTo(350 + 60 * enemy);
            Do("press basic_attack");
            yield return Until(() => kills == enemy + 1, "the enemy is killed", 20);
            Do("release basic_attack");
            yield return Until(() => player.State == PlayerState.Active, "the swing ends");
        }

        Events.EnemyKillTrackerEntryUpdated -= Killed;

        Assert.Equal(3, player.StatHandler.Level);

        // Back out of the enemies' touch before they return (a hit breaks a spell's charge), facing
        // them again, still within the spells' reach.
        Do("press move_left");
        yield return Until(() => player.GlobalPosition.X <= 120, "the player walks back");
        Do("release move_left");
        yield return WalkRightTo(150);

        // The spells page offers the first spell alone, then the others; each learnt spell is
        // bound to the bar and levelled with a point.
        Do("click GameWorld/UserInterface/Shortcuts/SpellsShortcut");
        yield return LearnSpell("Energy Ball", SpellIdentifier.EnergyBall, 1);
        yield return LearnSpell("Energy Strike", SpellIdentifier.EnergyStrike, 2);
        Do("click GameWorld/UserInterface/Shortcuts/SpellsShortcut");

        // Energy Ball pays its mana and hits the next enemy, once the killed ones are back.
        var numbers = Node<DamageNumbers>("GameWorld/DamageNumbers");
        yield return Until(() => Node<Enemies>("GameWorld/Enemies").EnemyUniqueIdentifiers.Count == 3, "the enemies are back", 20);
        yield return Until(() => numbers.GetChildCount() == 0, "the attack's damage numbers are gone");
        var mana = int.Parse(Text("GameWorld/UserInterface/PlayerStatBars/ManaLabel"));
        Do("press spell_1");
        Do("release spell_1");
        yield return Until(() => Text("GameWorld/UserInterface/PlayerStatBars/ManaLabel") == $"{mana - 3}", "the spell's mana is paid");
        yield return Until(() => numbers.GetChildCount() > 0, "the spell hits the enemy");

        // Energy Strike goes into the cooldown the server gives it, and can't be cast again meanwhile.
        yield return Until(() => player.State == PlayerState.Active, "the cast ends");
        Do("press spell_2");
        Do("release spell_2");
        const string strikeSlot = "GameWorld/UserInterface/SpellBar/SpellBarSlot2";
        yield return Until(() => Shown(strikeSlot + "/CooldownLabel") && int.TryParse(Text(strikeSlot + "/CooldownLabel"), out var seconds) && seconds is > 0 and <= 8, "the cooldown counts down");
        yield return Until(() => player.State == PlayerState.Active, "the cast ends");
        Do("press spell_2");
        Do("release spell_2");
        yield return Until(() => Text(Notifier).Contains("Spell is on cooldown"), "the spell in cooldown is refused");

        // A cast's end leaves the next charge alone: the house teleport charges and takes the player home.
        Do("click GameWorld/UserInterface/Shortcuts/HouseShortcut");
        yield return Until(() => Node<GameWorld>("GameWorld").MapIdentifier == MapIdentifier.PlayerHouse && !Shown("SceneController"), "the player is home", 20);

        // The bar keeps the spells for this character.
        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        Assert.Equal(SpellIdentifier.EnergyBall, Node<SpellBarSlot>("GameWorld/UserInterface/SpellBar/SpellBarSlot1").SpellIdentifier);
        Assert.Equal(SpellIdentifier.EnergyStrike, Node<SpellBarSlot>(strikeSlot).SpellIdentifier);
    }

    [Test]
    public void TestEveryClassSpellHasAttributes()
    {
        foreach (var characterClass in System.Enum.GetValues<CharacterClass>())
            foreach (var spell in SpellData.GetClassSpells(characterClass))
                Assert.IsNotNull(SpellData.GetSpellAttributes(spell, 1), $"{spell} of {characterClass} has no attributes");
    }

    /// <summary>Learns a spell on the open spells page and levels it once; it lands in a slot of the bar.</summary>
    private IEnumerator LearnSpell(string name, SpellIdentifier spell, int slot)
    {
        var entry = "GameWorld/UserInterface/BookPanel/StatsPage/SpellsPanel/SpellContainer/" + SpellEntry(name).Name;
        yield return Until(() => Shown(entry + "/LockButton"), $"{name} can be learnt");
        Do($"click {entry}/LockButton");
        yield return Until(() => Node<SpellBarSlot>($"GameWorld/UserInterface/SpellBar/SpellBarSlot{slot}").SpellIdentifier == spell, $"{name} is bound to the bar");
        yield return Until(() => Shown(entry + "/SpellLevelIncrementButton") && !Node<BaseButton>(entry + "/SpellLevelIncrementButton").Disabled, $"{name} can be levelled");
        Do($"click {entry}/SpellLevelIncrementButton");
        yield return Until(() => Node<Player>("GameWorld/Player").SpellHandler.SpellLevels[spell] == 1, $"{name} is at level 1");
    }

    private SpellEntry SpellEntry(string name) =>
        Node<Node>("GameWorld/UserInterface/BookPanel/StatsPage/SpellsPanel/SpellContainer").GetChildren().OfType<SpellEntry>()
            .First(entry => entry.GetNode<Label>("NameLabel").Text == name);

    [Test]
    public IEnumerator TestDieAndRespawn()
    {
        yield return NewPlayerInWorld(NewName("Victim"));
        var player = Node<Player>("GameWorld/Player");

        // Into the enemies, who hurt whoever touches them.
        yield return WalkRightTo(390);
        yield return Until(() => Node<DamageNumbers>("GameWorld/DamageNumbers").FindChild<DamageNumber>() != null, "the player's damage shows");
        yield return Until(() => player.State == PlayerState.Dead, "the player dies");
        yield return Until(() => Shown("GameWorld/UserInterface/RespawnPanel"), "the respawn panel shows");
        Assert.Equal("0", Text("GameWorld/UserInterface/PlayerStatBars/LifeLabel"));

        Do("click GameWorld/UserInterface/RespawnPanel/RespawnButton");
        yield return Until(() => Shown("SceneController"), "the loading screen shows");
        yield return Until(() => player.State == PlayerState.Active && !Shown("SceneController"), "the player is back after the loading screen");
        Assert.Equal("32", Text("GameWorld/UserInterface/PlayerStatBars/LifeLabel"));
        Assert.IsTrue(player.GlobalPosition.X > 1000, "the player is not at the base camp's spawn marker");
    }

    [Test]
    public IEnumerator TestTravelIntoDungeon()
    {
        var name = NewName("Traveller");
        yield return NewPlayerInWorld(name);
        var player = Node<Player>("GameWorld/Player");
        var world = Node<GameWorld>("GameWorld");

        // The house shortcut charges the teleport, then the loading screen takes the player home,
        // to the house's exit.
        Do("click GameWorld/UserInterface/Shortcuts/HouseShortcut");
        yield return Until(() => player.State == PlayerState.ChargingAction, "the teleport charges");
        yield return Until(() => Shown("SceneController"), "the loading screen shows");
        yield return Until(() => Text("GameWorld/UserInterface/MapLabel").Contains(name) && !Shown("SceneController"), "the player is home");

        // Home already: the teleport is refused, and the loading screen goes.
        Do("click GameWorld/UserInterface/Shortcuts/HouseShortcut");
        yield return Until(() => Text(Notifier).Contains("Invalid teleport"), "the teleport home from home is refused", 20);
        yield return Until(() => !Shown("SceneController") && player.State == PlayerState.Active, "the loading screen goes");

        // The next portal along stands on another map: the loading screen comes and goes.
        Do("press move_left");
        yield return Until(() => Shown("SceneController"), "the other map's portal is tried");
        Do("release move_left");
        yield return Until(() => !Shown("SceneController") && player.CurrentFocusState == Player.FocusState.None, "the portal is refused");
        Assert.Equal(MapIdentifier.PlayerHouse, world.MapIdentifier);

        // Out through the house's exit to the hub, past the exit's own portal there (refused), into
        // the hub's cave portal, to the cave's base map.
        yield return WalkThroughPortal("move_right", MapIdentifier.Hub);
        Do("press move_left");
        yield return Until(() => player.CurrentFocusState == Player.FocusState.Portal && player.GlobalPosition.X < world.MapContainer.Map.GetPortalPosition(PortalIdentifier.HubCave)!.Value.X + 24, "the hub's cave portal is entered");
        Do("release move_left");
        yield return Until(() => world.MapIdentifier == MapIdentifier.DeepCaveHideout && !Shown("SceneController"), "the player is in the cave's base map");

        // Arrived at the map's way on: entered by interacting, then on past the next map.
        Do("press interact");
        Do("release interact");
        yield return Until(() => world.MapIdentifier == MapIdentifier.ColdCaveInterior && !Shown("SceneController"), "the player is on the next map");
        yield return WalkThroughPortal("move_right", MapIdentifier.CaveMineEntrance);

        // The dungeon's entrance activates it; hardcore mode is switched on before the first stage.
        const string panel = "GameWorld/UserInterface/DungeonProgressPanel";
        yield return Until(() => Shown(panel) && Text(panel + "/HardcoreModeButton") == "Regular", "the dungeon is activated in regular mode");
        Assert.Equal("Attack: 1x", Text(panel + "/AttackMultiplierLabel"));
        Do($"click {panel}/HardcoreModeButton");
        yield return Until(() => Text(panel + "/HardcoreModeButton") == "Hardcore", "hardcore mode is on");
        Assert.Equal("Attack: 1.5x", Text(panel + "/AttackMultiplierLabel"));

        // The first stage: its enemies to clear, and its way on shut until then.
        yield return WalkThroughPortal("move_right", MapIdentifier.CaveMine1);
        yield return Until(() => Text(panel + "/StageNumberLabel") == "Stage 1" && Node<Button>(panel + "/HardcoreModeButton").Disabled, "the first stage is entered");
        Do("press interact");
        Do("release interact");
        yield return Until(() => Shown("SceneController"), "the stage's way on is tried");
        yield return Until(() => !Shown("SceneController") && player.CurrentFocusState == Player.FocusState.None, "the way on is shut");
        Assert.Equal(MapIdentifier.CaveMine1, world.MapIdentifier);
    }

    private IEnumerator WalkThroughPortal(string direction, MapIdentifier map)
    {
        var world = Node<GameWorld>("GameWorld");
        Do($"press {direction}");
        yield return Until(() => Shown("SceneController"), $"a portal to {map} is entered");
        Do($"release {direction}");
        yield return Until(() => world.MapIdentifier == map && !Shown("SceneController"), $"the player arrives in {map}");
    }

    [Test]
    public IEnumerator TestSummonSpirit()
    {
        using var other = new OtherClient();
        yield return Together(NewArmedPlayer("Tamer"), other.EnterWorld(NewName("Onlooker")));
        // The kill is awaited in the bestiary, not by the level: an earlier player's damage on the
        // enemy takes its share of the experience.
        const string preview = "GameWorld/UserInterface/BookPanel/BestiaryPage/EnemyPreviewContainer/Snail";
        yield return WalkRightTo(350);
        Do("press basic_attack");
        yield return Until(() => Text(preview + "/KillCountLabel") == "1 slain", "an enemy is killed", 20);
        Do("release basic_attack");

        // The first kill adds the enemy to the bestiary with no spirit to summon; it drops the
        // enemy's spirit, and picking that up frees it in the bestiary, which summons it; the
        // other player sees it follow.
        yield return Until(() => Text(Notifier).Contains("Sluggy added to bestiary"), "the enemy is added to the bestiary");
        Assert.IsTrue(Node<Button>(preview + "/SummonButton").Disabled, "a spirit not picked up can be summoned");
        yield return WalkRightTo(400);
        yield return Until(() => !Node<Button>(preview + "/SummonButton").Disabled, "the spirit is picked up");
        Do("click GameWorld/UserInterface/Shortcuts/InventoryShortcut");
        Do("click GameWorld/UserInterface/BookPanel/BestiaryTab");
        yield return Until(() => Shown(preview + "/SummonButton"), "the bestiary shows the slain enemy");
        Assert.Equal("Sluggy", Text(preview + "/NameLabel"));
        Do($"click {preview}/SummonButton");
        var spirits = Node<EnemySpirits>("GameWorld/EnemySpirits");
        yield return Until(() => spirits.PlayerSpiritIdentifier == EnemyIdentifier.Snail && Text(preview + "/SummonButton") == "Unsummon", "the spirit is summoned");
        yield return UntilOther(other, "GameWorld/EnemySpirits", screen => screen.Split("(EnemySpirit)").Length == 3, "the other player sees the spirit");
        Assert.IsTrue(Node<Button>("GameWorld/UserInterface/BookPanel/BestiaryPage/EnemyPreviewContainer/Toad/SummonButton").Disabled, "a spirit change frees an undiscovered enemy's spirit");

        Do($"click {preview}/SummonButton");
        yield return Until(() => spirits.PlayerSpiritIdentifier == EnemyIdentifier.None, "the spirit is sent away");
    }

    [Test]
    public IEnumerator TestHouseInvite()
    {
        using var other = new OtherClient();
        var guest = NewName("Guest");
        yield return Together(NewPlayerInWorld(NewName("Host")), other.EnterWorld(guest));
        bool GuestSeen() => Node<OtherPlayers>("GameWorld/OtherPlayers").GetChildren().OfType<OtherPlayer>().Any(o => o.FindChild<PlayerName>()?.Text == guest);
        yield return Until(GuestSeen, "the guest shows");

        // Both go home, each to a house of its own.
        Do("click GameWorld/UserInterface/Shortcuts/HouseShortcut");
        other.Do("click GameWorld/UserInterface/Shortcuts/HouseShortcut");
        yield return Until(() => Node<GameWorld>("GameWorld").MapIdentifier == MapIdentifier.PlayerHouse && !Shown("SceneController"), "the host is home", 20);
        yield return UntilOther(other, "GameWorld/UserInterface/MapLabel", screen => screen.Contains(guest), "the guest is home");
        Assert.IsFalse(GuestSeen(), "the guest at home shows in the host's house");

        // The guest speaks in the world channel; the host opens the guest's profile from the chat
        // and invites the guest, who accepts and comes in.
        other.Do("type GameWorld/UserInterface/ChatBox/MessageInput hello");
        other.Do("submit GameWorld/UserInterface/ChatBox/MessageInput");
        yield return Until(() => Text("GameWorld/UserInterface/ChatBox/WorldMessages").Contains("hello"), "the guest's message shows");
        Do("click GameWorld/UserInterface/ChatBox/WorldMessages");
        yield return Until(() => Shown("GameWorld/UserInterface/PlayerProfile") && Text("GameWorld/UserInterface/PlayerProfile/NameLabel") == guest, "the guest's profile shows");
        Do("click GameWorld/UserInterface/PlayerProfile/HouseInviteButton");
        yield return Until(() => Text(Notifier).Contains($"{guest} received your house invitation"), "the invitation is received");

        yield return UntilOther(other, "GameWorld/UserInterface/PopupMessage", screen => screen.Contains("invited you to their house"), "the guest sees the invitation");
        other.Do("click GameWorld/UserInterface/PopupMessage/InviteSection/AcceptStamp");
        yield return Until(() => Text(Notifier).Contains($"{guest} accepted your house invitation"), "the invitation is accepted");
        yield return Until(GuestSeen, "the guest comes in", 20);
        yield return Wait(1);
        Assert.IsTrue(GuestSeen(), "the guest left the house at once");
        yield return UntilOther(other, "GameWorld/UserInterface/PopupMessage", screen => screen.StartsWith("PopupMessage (PopupMessage) [hidden]"), "the guest's invitation closes");
    }

    [Test]
    public IEnumerator TestPlaceFurniture()
    {
        yield return NewPlayerInWorld(NewName("Decorator"));
        var inventory = Node<Player>("GameWorld/Player").InventoryHandler;
        bool HasBench() => inventory.HasItem(InventoryCategory.Cosmetics, ItemIdentifier.RusticWoodBench);
        var stock = MerchantHandler.MerchantItems[NpcIdentifier.ForestBaseCampFurnitureMerchant][MerchantInventoryCategory.Furniture];
        Nodes.RpcHandler.SendPlayerMerchantPurchaseRequest(NpcIdentifier.ForestBaseCampFurnitureMerchant, MerchantInventoryCategory.Furniture, ItemIdentifier.RusticWoodBench, stock.FindIndex(item => item.ItemIdentifier == ItemIdentifier.RusticWoodBench), 1, CosmeticColor.None);
        yield return Until(HasBench, "the bench is bought");
        Do("click GameWorld/UserInterface/Shortcuts/HouseShortcut");
        yield return Until(() => Node<House>("GameWorld/MapContainer/Map/House") != null && !Shown("SceneController"), "the player is home in the house", 20);

        // Picked in the book (after the straw hat), the bench follows the mouse: the wall does not
        // take it, the ground does.
        Do("click GameWorld/UserInterface/Shortcuts/InventoryShortcut");
        const string cosmetics = "GameWorld/UserInterface/BookPanel/InventoryPage/CosmeticsInventory/CosmeticsSlotContainer";
        Do($"click {cosmetics}/{Node<Node>(cosmetics).GetChild(1).Name} double");
        Do("click GameWorld/UserInterface/Shortcuts/InventoryShortcut");
        var house = Node<House>("GameWorld/MapContainer/Map/House");
        Do("click GameWorld/MapContainer/Map/House/Wall");
        yield return Wait(1);
        Assert.IsNull(house.FindChild<PlacedFurnitureItem>(), "the bench was put on the wall");
        Do("click GameWorld/MapContainer/Map/House/Ground");
        yield return Until(() => house.FindChild<PlacedFurnitureItem>() != null && !HasBench(), "the bench stands on the ground");

        // A right click takes it back into the inventory.
        Do($"click GameWorld/MapContainer/Map/House/{house.FindChild<PlacedFurnitureItem>().Name}/ClickableArea right");
        yield return Until(() => house.FindChild<PlacedFurnitureItem>() == null && HasBench(), "the bench is taken back");
    }

    /// <summary>Looks at the other client's screen under a path until it passes a check.</summary>
    private static IEnumerator UntilOther(OtherClient other, string path, System.Func<string, bool> check, string what)
    {
        for (var look = 0; ; look++)
        {
            yield return other.Look(path);
            if (check(other.Screen)) yield break;
            if (look == 30) throw new System.Exception($"timed out waiting until {what}:\n{other.Screen}");
            yield return Wait(0.5);
        }
    }

    /// <summary>Runs flows side by side, a step of each a frame.</summary>
    private static IEnumerator Together(params IEnumerator[] flows)
    {
        var stacks = flows.Select(flow => new Stack<IEnumerator>([flow])).ToList();
        while (stacks.Any(stack => stack.Count > 0))
        {
            foreach (var stack in stacks.Where(stack => stack.Count > 0))
                if (!stack.Peek().MoveNext()) stack.Pop();
                else if (stack.Peek().Current is IEnumerator nested) stack.Push(nested);

            yield return null;
        }
    }

    [Test]
    public void TestClimbingAfterJumpDown()
    {
        // A jump down turns the platforms' layer (11) off for a moment; climbing then must keep it
        // off, with the ground's layer (1), and leaving the climb turns both back on.
        var player = new Player();
        player.SetCollisionMaskValue(11, false);
        player.State = PlayerState.Climbing;
        Assert.Equal(0u, player.CollisionMask & 0b10000000001u, "climbing turned a layer on");
        player.State = PlayerState.Active;
        Assert.Equal(0b10000000001u, player.CollisionMask & 0b10000000001u, "leaving the climb left a layer off");
        player.Free();
    }

    /// <summary>A new player, who swings with no weapon first (and is told), then equips the starting staff.</summary>
    private IEnumerator NewArmedPlayer(string prefix)
    {
        yield return NewPlayerInWorld(NewName(prefix));
        Do("press basic_attack");
        Do("release basic_attack");
        yield return Until(() => Text(Notifier).Contains("No weapon equipped"), "the swing without a weapon is refused");

        // A double-click on the staff, first in the book's equipment inventory, equips it.
        Do("click GameWorld/UserInterface/Shortcuts/InventoryShortcut");
        const string equipment = "GameWorld/UserInterface/BookPanel/InventoryPage/EquipmentInventory/EquipmentSlotContainer";
        Do($"click {equipment}/{Node<Node>(equipment).GetChild(0).Name} double");
        yield return Until(() => Node<Player>("GameWorld/Player").EquipmentHandler.HasSlotEquipped(EquipmentSlotType.Weapon), "the staff is equipped");
        Do("click GameWorld/UserInterface/Shortcuts/InventoryShortcut");
    }

    private IEnumerator WalkRightTo(float x)
    {
        var player = Node<Player>("GameWorld/Player");
        Do("press move_right");
        yield return Until(() => player.GlobalPosition.X >= x, $"the player walks to x = {x}");
        Do("release move_right");
    }
}
