using Godot;

/// <summary>
/// A magic tree that reports players leaving the map.
/// </summary>
[GlobalClass]
public partial class MagicTree : Sprite2D, IPlayerMonitoring
{
    /// <summary>
    /// Passes the callback on as an event; does nothing when no handler is attached.
    /// </summary>
    public void OnPlayerLeftMap(long playerId)
    {
        PlayerLeftMap?.Invoke(playerId);
    }

    #region Signals
    public delegate void PlayerLeftMapEventHandler(long playerId);
    public event PlayerLeftMapEventHandler PlayerLeftMap;
    #endregion
}
