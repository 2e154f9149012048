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

    private List<EquipmentItem> _equipmentInventory = [];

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
    public IEnumerator TestLearnAndCastSpell()
    {
        yield return NewArmedPlayer("Caster");
        var name = Node<Player>("GameWorld/Player").PlayerName;
        yield return WalkRightTo(350);
        Do("press basic_attack");
        yield return Until(() => Node<Player>("GameWorld/Player").StatHandler.Level == 2, "a kill brings level 2 and its spell point", 20);
        Do("release basic_attack");

        // The spells page of the book offers the first spell; it is learnt, bound to the spell
        // bar, and levelled with the point.
        Do("click GameWorld/UserInterface/Shortcuts/SpellsShortcut");
        var entry = "GameWorld/UserInterface/BookPanel/StatsPage/SpellsPanel/SpellContainer/" + SpellEntry("Energy Ball").Name;
        yield return Until(() => Shown(entry + "/LockButton"), "Energy Ball can be learnt");
        Do($"click {entry}/LockButton");
        yield return Until(() => Node<SpellBarSlot>("GameWorld/UserInterface/SpellBar/SpellBarSlot1").SpellIdentifier == SpellIdentifier.EnergyBall, "the spell is bound to the bar");
        yield return Until(() => Shown(entry + "/SpellLevelIncrementButton"), "the spell can be levelled");
        Do($"click {entry}/LevelIncrementButton");
        yield return Until(() => Node<Player>("GameWorld/Player").SpellHandler.SpellLevels[SpellIdentifier.EnergyBall] == 1, "the spell is at level 1");
        Do("click GameWorld/UserInterface/Shortcuts/SpellsShortcut");

        // Cast at the next enemy: mana is paid and the enemy is hit.
        var numbers = Node<DamageNumbers>("GameWorld/DamageNumbers");
        yield return Until(() => numbers.GetChildCount() == 0, "the attack's damage numbers are gone");
        var mana = int.Parse(Text("GameWorld/UserInterface/PlayerStatBars/ManaLabel"));
        Do("press spell_1");
        Do("release spell_1");
        yield return Until(() => Text("GameWorld/UserInterface/PlayerStatBars/ManaLabel") == $"{mana - 3}", "the spell's mana is paid");
        yield return Until(() => numbers.GetChildCount() > 0, "the spell hits the enemy");

        // The bar keeps the spell for this character.
        yield return ToSignIn();
        yield return SignIn($"{name.ToLowerInvariant()}@test.example");
        yield return EnterWorld(name);
        Assert.Equal(SpellIdentifier.EnergyBall, Node<SpellBarSlot>("GameWorld/UserInterface/SpellBar/SpellBarSlot1").SpellIdentifier);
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
        yield return WalkRightTo(350);
        Do("press basic_attack");
        yield return Until(() => Node<Player>("GameWorld/Player").StatHandler.Level == 2, "an enemy is killed", 20);
        Do("release basic_attack");

        // The kill frees the enemy's spirit in the bestiary, which summons it; the other player
        // sees it follow.
        const string preview = "GameWorld/UserInterface/BookPanel/BestiaryPage/EnemyPreviewContainer/Snail";
        Do("click GameWorld/UserInterface/Shortcuts/InventoryShortcut");
        Do("click GameWorld/UserInterface/BookPanel/BestiaryTab");
        yield return Until(() => Shown(preview + "/SummonButton") && Text(preview + "/KillCountLabel") == "1 slain", "the bestiary shows the slain enemy");
        Do($"click {preview}/SummonButton");
        var spirits = Node<EnemySpirits>("GameWorld/EnemySpirits");
        yield return Until(() => spirits.PlayerSpiritIdentifier == EnemyIdentifier.Snail && Text(preview + "/SummonButton") == "Unsummon", "the spirit is summoned");
        yield return UntilOther(other, "GameWorld/EnemySpirits", screen => screen.Split("(EnemySpirit)").Length == 3, "the other player sees the spirit");

        Do($"click {preview}/SummonButton");
        yield return Until(() => spirits.PlayerSpiritIdentifier == EnemyIdentifier.None, "the spirit is sent away");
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

    /// <summary>A new player, who swings with no weapon first (and is told), then equips the starting staff.</summary>
    private IEnumerator NewArmedPlayer(string prefix)
    {
        Events.PlayerEquipmentInventoryChanged += OnEquipmentInventoryChanged;
        yield return NewPlayerInWorld(NewName(prefix));
        Events.PlayerEquipmentInventoryChanged -= OnEquipmentInventoryChanged;

        Do("press basic_attack");
        Do("release basic_attack");
        yield return Until(() => Text(Notifier).Contains("No weapon equipped"), "the swing without a weapon is refused");

        // What a double-click on the staff in the inventory raises (the inventory page's slots are
        // not part of these jobs).
        var staff = _equipmentInventory.FindIndex(item => item?.Identifier == ItemIdentifier.BasicStaff);
        Events.InvokeInventoryItemSelected(staff, _equipmentInventory[staff]);
        yield return Until(() => Node<Player>("GameWorld/Player").EquipmentHandler.HasSlotEquipped(EquipmentSlotType.Weapon), "the staff is equipped");
    }

    private void OnEquipmentInventoryChanged(List<EquipmentItem> inventory) => _equipmentInventory = inventory;

    private IEnumerator WalkRightTo(float x)
    {
        var player = Node<Player>("GameWorld/Player");
        Do("press move_right");
        yield return Until(() => player.GlobalPosition.X >= x, $"the player walks to x = {x}");
        Do("release move_right");
    }
}
