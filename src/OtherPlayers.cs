/*
 * Tracks the nodes for remote players by peer id. SpawnNewPlayer makes one node per new id and
 * skips the local peer and ids it already has. DespawnPlayer frees one node, and loading a new map
 * frees every child and empties the lookup.
 */
using System.Collections.Generic;
using Godot;

[GlobalClass]
public partial class OtherPlayers : Node2D
{
    private readonly PackedScene _otherPlayerScene = ResourceLoader.Load<PackedScene>("res://entities/other_player/other_player.tscn", null, ResourceLoader.CacheMode.Reuse);
    /// <summary>
    /// Entries are removed whenever this class frees their node, so GetPlayer does not return nodes
    /// freed here.
    /// </summary>
    private readonly Dictionary<long, OtherPlayer> _playerLookup = [];

    public override void _Ready()
    {
        SetZIndex(0);

        Events.NewMapLoaded += OnNewMapLoaded;
    }

    public override void _ExitTree()
    {
        Events.NewMapLoaded -= OnNewMapLoaded;
    }

    public void SpawnNewPlayer(PlayerDisplayData displayData)
    {
        if (Multiplayer.GetUniqueId() == displayData.PlayerId || _playerLookup.ContainsKey(displayData.PlayerId))
            return;

        var otherPlayer = _otherPlayerScene.Instantiate<OtherPlayer>();
        AddChild(otherPlayer);
        // Runs after AddChild, so the node is already in the tree when its data is applied.
        otherPlayer.InitializePlayerData(displayData);
        _playerLookup[displayData.PlayerId] = otherPlayer;
    }

    public OtherPlayer GetPlayer(long playerId) => _playerLookup.GetValueOrDefault(playerId);

    public void DespawnPlayer(long playerId)
    {
        GetPlayer(playerId)?.QueueFree();
        _playerLookup.Remove(playerId);
    }

    private void OnNewMapLoaded(Map map)
    {
        int childCount = GetChildCount();
        for (int i = 0; i < childCount; i++)
        {
            GetChild<OtherPlayer>(i).QueueFree();
        }

        _playerLookup.Clear();
    }
}
