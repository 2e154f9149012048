/*
 * Groups four required dungeon stat multipliers into a record that MemoryPack can serialize.
 */
using MemoryPack;


[MemoryPackable]
public partial record DungeonStatAdjustment
{
    public required float AttackMultiplier;
    public required float BossLifeMultiplier;
    public required float DamageReductionMultiplier;
    public required float EnemyLifeMultiplier;
}
