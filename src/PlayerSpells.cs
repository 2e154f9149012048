/*
 * Spawns player spell nodes as children of this node, both for the local player and for remote
 * players whose casts arrive from the server. For a local cast, ProcessPlayerSpellCast works out
 * the cast position and direction, spawns the spell at once, and then sends the same identifier,
 * position and direction through the RPC handler. For a remote cast, ProcessOtherPlayerSpellCast
 * rebuilds the attributes from the identifier and level, then uses the received position and
 * direction. Both paths end in ProcessSpellCast, which picks the scene to instantiate from the
 * runtime type of the attributes object.
 */
using Godot;

//----------------------------------------------------------
// SPELL NODE LOADING - PRELOADING FOR CASTING THROUGH CODE
//----------------------------------------------------------

/*
NOTES:
- Read comments where AddChild(spell) is called.
*/

// Configures all spells that player characters can cast.
public partial class PlayerSpells : Node2D
{
    // Load spell scenes (pre-cache, all at once):
    private static readonly PackedScene _energyBallScene = ResourceLoader.Load<PackedScene>("res://entities/spells/players/mage/energy_ball/energy_ball.tscn");
    /// <summary>
    /// The mage scenes are held in static fields, so each is loaded once for the class and shared
    /// by every PlayerSpells instance. The spell scenes of the other classes are loaded by path
    /// inside ProcessSpellCast each time one is cast.
    /// </summary>
    private static readonly PackedScene _energyStrikeScene = ResourceLoader.Load<PackedScene>("res://entities/spells/players/mage/energy_strike/energy_strike.tscn");
    private static readonly PackedScene _energyStreamScene = ResourceLoader.Load<PackedScene>("res://entities/spells/players/mage/energy_stream/energy_stream.tscn");
    private static readonly PackedScene _energyVoidScene = ResourceLoader.Load<PackedScene>("res://entities/spells/players/mage/energy_void/energy_void.tscn");
    private static readonly PackedScene _energyBounceScene = ResourceLoader.Load<PackedScene>("res://entities/spells/players/mage/energy_bounce/energy_bounce.tscn");
    private static readonly PackedScene _energyShieldScene = ResourceLoader.Load<PackedScene>("res://entities/spells/players/mage/energy_shield/energy_shield.tscn");

    // Configure node to handle global processes/priorities
    public override void _Ready()
    {
        // Spell nodes become children of this node. Their z-index is counted relative to this node
        // by default, so with zero here they keep their own scene values.
        ZIndex = 0;
    }

    /// <summary>
    /// Called in Player.cs - _PhysicsProcess() - ProcessPlayerSpellCast()
    /// </summary>
    public void ProcessPlayerSpellCast(Player player, SpellIdentifier spellIdentifier, ISpellAttributes attributes)
    {
        // The position and direction are worked out once and reused for both the local spawn and
        // the RPC. This way the server gets the same values this client used, rather than values
        // recomputed later from changed player state.
        var spellGlobalPosition = player.SpellCastGlobalPosition;
        var spellDirection = GetSpellDirection(spellIdentifier, player.Orientation, player.InputX, player.InputY);
        // The spell is spawned locally before anything is sent, so the caster sees it without
        // waiting for the server. If RpcHandler is null, as in single player, the cast stays local
        // only.
        ProcessSpellCast(player, attributes, spellGlobalPosition, spellDirection);

        // -------------------------------
        // MULTIPLAYER SPELL CAST INPUT SYNC - call to send spell cast data to server:
        // -------------------------------
        Nodes.RpcHandler?.SendPlayerSpellCast(
            spellIdentifier, spellGlobalPosition, spellDirection);
    }
    
    // Other players' spell casting - process and excute after local player remote procedural call data (RPC) sync event (from server), passed from RemotePlayersHandler.cs - ProcessPlayerSpellCastSync()
    public void ProcessOtherPlayerSpellCast(OtherPlayer otherPlayer, SpellIdentifier spellIdentifier, int spellLevel, Vector2 spellGlobalPosition, Vector2 spellDirection)
    {
        // A remote cast carries only the identifier and level, so the attributes are rebuilt here
        // from local spell data, not sent over the network.
        var attributes = SpellData.GetSpellAttributes(spellIdentifier, spellLevel);
        // A null result means the identifier and level pair has no data, and the remote cast is
        // dropped without spawning anything.
        if (attributes is null) return;

        // Process spell cast:
        ProcessSpellCast(otherPlayer, attributes, spellGlobalPosition, spellDirection);
    }

    // Process spell cast (from either local player or remote mulitiplayer clients):
    private void ProcessSpellCast(ISpellCaster caster, ISpellAttributes attributes, Vector2 spellGlobalPosition, Vector2 spellDirection)
    {
        // Determine type and cast/add the corresponding spell node to the map:
        switch (attributes)
        {
            // Mage Spells:
            case EnergyBallAttributes attr:
                // Each case follows the same order: instantiate, AddChild, then Initialize.
                // Because AddChild comes first, the spell's _Ready runs before it receives its
                // caster and attributes, as long as this node is already in the tree. Code in
                // _Ready must therefore not depend on values set in Initialize.
                var energyBall = _energyBallScene.Instantiate<EnergyBall>();
                AddChild(energyBall);
                energyBall.Initialize(caster,attr,spellDirection,spellGlobalPosition);
                break;
            // The shield takes no direction. Its position is set after Initialize, unlike the
            // energy ball and strike, which receive the position as an Initialize argument.
            case EnergyShieldAttributes attr:
                var energyShield = _energyShieldScene.Instantiate<EnergyShield>();
                AddChild(energyShield);            // Add to Players node
                energyShield.Initialize(caster,attr);
                energyShield.SetGlobalPosition(spellGlobalPosition);    // Set position
                break;
            case EnergyStrikeAttributes attr:
                var energyStrike = _energyStrikeScene.Instantiate<EnergyStrike>();
                AddChild(energyStrike);
                energyStrike.Initialize(caster,attr,spellDirection,spellGlobalPosition);
                break;
            // This is the only mage spell whose direction can be vertical, since GetSpellDirection
            // gives it the up or down aim from the player's input.
            case EnergyBounceAttributes attr:
                var energyBounce = _energyBounceScene.Instantiate<EnergyBounce>();
                AddChild(energyBounce);             // Add to Players node
                energyBounce.Initialize(caster,attr,spellDirection);
                energyBounce.SetGlobalPosition(spellGlobalPosition);    // Set position
                break;
            // The stream gets a direction but sets its position afterwards, following the same
            // pattern as the bounce.
            case EnergyStreamAttributes attr:
                var energyStream = _energyStreamScene.Instantiate<EnergyStream>();
                AddChild(energyStream);           // Add to Players node
                energyStream.Initialize(caster,attr,spellDirection);
                energyStream.SetGlobalPosition(spellGlobalPosition);    // Set position
                break;
            // The void, like the shield, is placed with no direction at all.
            case EnergyVoidAttributes attr:
                var energyVoid = _energyVoidScene.Instantiate<EnergyVoid>();
                AddChild(energyVoid);             // Add to Players node
                energyVoid.Initialize(caster,attr);
                energyVoid.SetGlobalPosition(spellGlobalPosition);      // Set position
                break;

            // Elementalist Spells:
            case FlameSpell1Attributes attr:
                // Elementalist spells are loaded by their resource path at the moment of casting,
                // instead of from a static field as the mage scenes are.
                var flameSpell1 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/elementalist/flame/flame_spell_1/flame_spell_1.tscn"
                ).Instantiate<FlameSpell1>();
                AddChild(flameSpell1);
                flameSpell1.Initialize(caster,attr,spellDirection,spellGlobalPosition);
                break;
            // Unlike flame spell 1, this one receives its position through SetGlobalPosition after
            // Initialize, not as an Initialize argument.
            case FlameSpell2Attributes attr:
                var flameSpell2 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/elementalist/flame/flame_spell_2/flame_spell_2.tscn"
                ).Instantiate<FlameSpell2>();
                AddChild(flameSpell2);
                flameSpell2.Initialize(caster,attr,spellDirection);
                flameSpell2.SetGlobalPosition(spellGlobalPosition);
                break;
            case HydroSpell1Attributes attr:
                var hydroSpell1 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/elementalist/hydro/hydro_spell_1/hydro_spell_1.tscn"
                ).Instantiate<HydroSpell1>();
                AddChild(hydroSpell1);
                hydroSpell1.Initialize(caster,attr,spellDirection);
                hydroSpell1.SetGlobalPosition(spellGlobalPosition);
                break;
            case HydroSpell2Attributes attr:
                var hydroSpell2 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/elementalist/hydro/hydro_spell_2/hydro_spell_2.tscn"
                ).Instantiate<HydroSpell2>();
                AddChild(hydroSpell2);
                // Hydro spell 2 is initialized without a direction, so it ignores the aim computed
                // for the cast.
                hydroSpell2.Initialize(caster,attr);
                hydroSpell2.SetGlobalPosition(spellGlobalPosition);
                break;
            
            // Sorcerer Spells:
            case SolarSpell1Attributes attr:
                // Sorcerer spells follow the same pattern: load the scene by path, add the node,
                // initialize it, then set its position.
                var solarSpell1 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/sorcerer/solar/solar_spell_1/solar_spell_1.tscn"
                ).Instantiate<SolarSpell1>();
                AddChild(solarSpell1);
                solarSpell1.Initialize(caster,attr,spellDirection);
                solarSpell1.SetGlobalPosition(spellGlobalPosition);
                break;
            case SolarSpell2Attributes attr:
                var solarSpell2 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/sorcerer/solar/solar_spell_2/solar_spell_2.tscn"
                ).Instantiate<SolarSpell2>();
                AddChild(solarSpell2);
                solarSpell2.Initialize(caster,attr);
                solarSpell2.SetGlobalPosition(spellGlobalPosition);
                break;
            case LunarSpell1Attributes attr:
                var lunarSpell1 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/sorcerer/lunar/lunar_spell_1/lunar_spell_1.tscn"
                ).Instantiate<LunarSpell1>();
                AddChild(lunarSpell1);
                lunarSpell1.Initialize(caster,attr);
                lunarSpell1.SetGlobalPosition(spellGlobalPosition);
                break;
            // Lunar spell 2 takes a direction, while lunar spell 1 does not.
            case LunarSpell2Attributes attr:
                var lunarSpell2 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/sorcerer/lunar/lunar_spell_2/lunar_spell_2.tscn"
                ).Instantiate<LunarSpell2>();
                AddChild(lunarSpell2);
                lunarSpell2.Initialize(caster,attr,spellDirection);
                lunarSpell2.SetGlobalPosition(spellGlobalPosition);
                break;

            // Conjurer Spells:
            case FerroSpell1Attributes attr:
                // Conjurer spells are handled the same way as the elementalist and sorcerer
                // spells, each scene loaded by path when cast.
                var ferroSpell1 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/conjurer/ferro/ferro_spell_1/ferro_spell_1.tscn"
                ).Instantiate<FerroSpell1>();
                AddChild(ferroSpell1);
                ferroSpell1.Initialize(caster,attr,spellDirection);
                ferroSpell1.SetGlobalPosition(spellGlobalPosition);
                break;
            case FerroSpell2Attributes attr:
                var ferroSpell2 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/conjurer/ferro/ferro_spell_2/ferro_spell_2.tscn"
                ).Instantiate<FerroSpell2>();
                AddChild(ferroSpell2);
                ferroSpell2.Initialize(caster,attr);
                ferroSpell2.SetGlobalPosition(spellGlobalPosition);
                break;
            case NaturaSpell1Attributes attr:
                var naturaSpell1 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/conjurer/natura/natura_spell_1/natura_spell_1.tscn"
                ).Instantiate<NaturaSpell1>();
                AddChild(naturaSpell1);
                naturaSpell1.Initialize(caster,attr);
                naturaSpell1.SetGlobalPosition(spellGlobalPosition);
                break;
            // If the attributes match no case, the switch falls through and nothing is spawned,
            // with no error raised.
            case NaturaSpell2Attributes attr:
                var naturaSpell2 = ResourceLoader.Load<PackedScene>(
                    "res://entities/spells/players/conjurer/natura/natura_spell_2/natura_spell_2.tscn"
                ).Instantiate<NaturaSpell2>();
                AddChild(naturaSpell2);
                naturaSpell2.Initialize(caster,attr);
                naturaSpell2.SetGlobalPosition(spellGlobalPosition);
                break;
        }
    }

    // Gets spell direction from player input (for spells with rotatable casting aim):
    private static Vector2 GetSpellDirection(SpellIdentifier spellIdentifier, PlayerOrientation playerOrientation, int inputX, int inputY)
    {
        // Only EnergyBounce reads the player's input. Every other spell aims horizontally from the
        // player's orientation, and any orientation other than Left gives Right.
        if (spellIdentifier == SpellIdentifier.EnergyBounce) return GetEnergyBounceDirection(playerOrientation, inputX, inputY);
        else return playerOrientation == PlayerOrientation.Left ? Vector2.Left : Vector2.Right;
    }
    /// <summary>
    /// A vertical input takes priority over a horizontal one. For example, inputX 1 and inputY -1
    /// give Vector2.Down, while inputX 0 and inputY 2 give Vector2.Up. If both inputs are 0, it
    /// falls back to the orientation, so Left gives Vector2.Left. In Godot, Vector2.Up is (0, -1),
    /// so a positive inputY aims toward the top of the screen.
    /// </summary>
    private static Vector2 GetEnergyBounceDirection(PlayerOrientation playerOrientation, int inputX, int inputY)
    {
        // Default direction (no toggle input):
        if (inputY == 0 && inputX == 0) return playerOrientation == PlayerOrientation.Left ? Vector2.Left : Vector2.Right;

        // Up/Down direciton: (prioritize if holding toggle input for diagonal, although spell will be casted directionless)
        if (inputY != 0) return inputY > 0 ? Vector2.Up : Vector2.Down;

        // Left/right input:
        return inputX > 0 ? Vector2.Right : Vector2.Left;
    }
}
