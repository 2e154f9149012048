/*
 * Describes the cave mine dungeon: target level 15, its entrance map, and four enemy-clearing
 * stages, each tied to one map and a table of enemy kinds with counts.
 */
using System.Collections.Generic;

internal class CaveMineConfiguration : DungeonConfiguration
{
    public override int TargetLevel => 15;

    public override MapIdentifier EntranceMapIdentifier => MapIdentifier.CaveMineEntrance;

    /// <summary>
    /// Each read builds a new list and new stages, so changes to one result never reach later
    /// reads.
    /// </summary>
    public override List<DungeonStage> Stages => new()
    {
        new ClearEnemiesStage(MapIdentifier.CaveMine1, false, new()
        {
            { EnemyIdentifier.Rat, 15 }
        }),
        new ClearEnemiesStage(MapIdentifier.CaveMine2, false, new()
        {
            { EnemyIdentifier.Scorpion, 20 }
        }),
        new ClearEnemiesStage(MapIdentifier.CaveMine3, false, new()
        {
            { EnemyIdentifier.Olm, 10 }
        }),
        new ClearEnemiesStage(MapIdentifier.CaveMine4, false, new()
        {
            { EnemyIdentifier.Spider, 1 }
        })
    };
}
