/*
 * Holds private references from this partial Godot node to other game components; this part of the
 * class neither assigns nor reads them.
 */
using Godot;
using System.Text.Json;

public partial class RpcHandler : Node
{
    /// <summary>
    /// Each field starts as null until something assigns it.
    /// </summary>
    private AreaEffects _areaEffects;
    private EnemyAttacks _enemyAttacks;
    private EnemySpirits _enemySpirits;
    private GameWorld _gameWorld;
    private ItemDrops _itemDrops;
    private OtherPlayers _otherPlayers;
    private Player _player;
    private SoundEffectPlayer _soundEffectPlayer;
    private UserInterface _userInterface;
    private WorldStateProcessor _worldStateProcessor;
}
