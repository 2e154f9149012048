/*
 * Spawns enemy attack effects on request: ProcessEnemyAttack maps an EnemyAttack value to one of
 * the preloaded scenes, instantiates it, places it at the given position and hands directional
 * attacks their direction. Most effects become children of this node. The toad tongue is attached
 * to the enemy that uses it, which is found through the Enemies node cached in _Ready.
 */
using Godot;

public partial class EnemyAttacks : Node2D
{
    /// <summary>
    /// The scenes are loaded once, when the node is constructed. CacheMode.Reuse returns an already
    /// cached resource instead of reloading it, so each attack only pays for instantiation.
    /// </summary>
    private readonly PackedScene _foxSlashScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/fox/fox_slash/fox_slash.tscn", null, ResourceLoader.CacheMode.Reuse);
    private readonly PackedScene _whiteFoxSlashScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/white_fox/white_fox_slash.tscn", null, ResourceLoader.CacheMode.Reuse);
    private readonly PackedScene _scorpionStingScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/scorpion/scorpion_sting/scorpion_sting.tscn", null, ResourceLoader.CacheMode.Reuse);
    private readonly PackedScene _skunkGasCloudScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/skunk/skunk_gas_cloud/skunk_gas_cloud.tscn", null, ResourceLoader.CacheMode.Reuse);
    private readonly PackedScene _spiderCrystalsScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/spider/spider_crystals/spider_crystals.tscn", null, ResourceLoader.CacheMode.Reuse);
    private readonly PackedScene _spiderWebScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/spider/spider_web/spider_web.tscn", null, ResourceLoader.CacheMode.Reuse);
    private readonly PackedScene _toadTongueScene =
        ResourceLoader.Load<PackedScene>("res://entities/spells/enemies/toad/toad_tongue/toad_tongue.tscn", null, ResourceLoader.CacheMode.Reuse);
    
    private Enemies _enemies = default!;

    public override void _Ready()
    {
        ZIndex = 0;
        _enemies = GetNode<Enemies>(NodePaths.Enemies);
    }

    /// <summary>
    /// Enum values not listed in the switch spawn nothing. Only the toad tongue case reads
    /// enemyUniqueIdentifier, and that case ignores spellPosition and spellDirection.
    /// </summary>
    public void ProcessEnemyAttack(EnemyAttack enemyAttack, Vector2 spellPosition, Vector2 spellDirection, ulong? enemyUniqueIdentifier)
    {
        switch (enemyAttack)
        {
            case EnemyAttack.SkunkGasCloud:
                var skunkCloud = _skunkGasCloudScene.Instantiate<SkunkGasCloud>();
                skunkCloud.GlobalPosition = spellPosition;
                AddChild(skunkCloud);
                break;
            case EnemyAttack.FoxSlash:
                var foxSlash = _foxSlashScene.Instantiate<FoxSlash>();
                foxSlash.GlobalPosition = spellPosition;
                foxSlash.Direction = spellDirection;
                AddChild(foxSlash);
                break;
            case EnemyAttack.WhiteFoxSlash:
                // The white fox slash has its own scene but uses the same FoxSlash type, so it is
                // set up exactly like the regular slash.
                var whiteFoxSlash = _whiteFoxSlashScene.Instantiate<FoxSlash>();
                whiteFoxSlash.GlobalPosition = spellPosition;
                whiteFoxSlash.Direction = spellDirection;
                AddChild(whiteFoxSlash);
                break;
            case EnemyAttack.ScorpionSting:
                var scorpionSting = _scorpionStingScene.Instantiate<ScorpionSting>();
                scorpionSting.GlobalPosition = spellPosition;
                scorpionSting.Direction = spellDirection;
                AddChild(scorpionSting);
                break;
            // The spider crystals, like the gas cloud, get a position only and no direction.
            case EnemyAttack.SpiderCrystals:
                var spiderCrystals = _spiderCrystalsScene.Instantiate<SpiderCrystals>();
                spiderCrystals.GlobalPosition = spellPosition;
                AddChild(spiderCrystals);
                break;
            case EnemyAttack.SpiderWeb:
                var spiderWeb = _spiderWebScene.Instantiate<SpiderWeb>();
                spiderWeb.GlobalPosition = spellPosition;
                // The slash and sting take a Direction property, but the web receives its
                // direction through SetDirection.
                spiderWeb.SetDirection(spellDirection);
                AddChild(spiderWeb);
                break;
            case EnemyAttack.ToadTongue:
                // A tongue is dropped silently if it has no owner: either the identifier is
                // missing or it matches no enemy that Enemies can still find.
                if (!enemyUniqueIdentifier.HasValue)
                {
                    return;
                }

                var enemy = _enemies?.GetEnemyById(enemyUniqueIdentifier.Value);
                if (enemy == null)
                {
                    return;
                }
                var toadTongue = _toadTongueScene.Instantiate<ToadTongue>();
                // The tongue is parented to the enemy rather than to this node, so it moves with
                // the toad and is freed along with it.
                enemy.AddChild(toadTongue);
                break;
        }
    }
}
