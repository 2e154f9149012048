/*
 * Casts the ray each physics frame until it hits something, then stores the hit's Y, stops casting
 * and starts the timer; on timeout, a droplet child is spawned aimed at that height.
 */
using System;
using Godot;
using Godot.Collections;

public partial class WaterDropletSpawner : RayCast2D {
  private static readonly PackedScene _dropletScene =
    ResourceLoader.Load<PackedScene>("res://entities/environment/water_droplet_spawner/water_droplet/water_droplet.tscn");

  private float? _targetGlobalPositionY;

  [Export]
  private Timer _timer;

  public override void _PhysicsProcess(double delta) {
    ForceUpdateTransform();
    ForceRaycastUpdate();

    if (!IsColliding()) return;

    _targetGlobalPositionY = GetCollisionPoint().Y;

    SetPhysicsProcess(false);
    // The upper bound of NextInt64 is exclusive, so the wait is 3 to 10 seconds; with no timer
    // assigned, no droplet spawns.
    _timer?.Start(Random.Shared.NextInt64(3, 11));
  }

  private void OnTimerTimeout() {
    if (!_targetGlobalPositionY.HasValue) return;

    WaterDroplet droplet = _dropletScene.Instantiate<WaterDroplet>();
    droplet.SetTargetGlobalPositionY(_targetGlobalPositionY.Value);
    AddChild(droplet);
  }
}
