/*
 * Moves a sting along Direction each physics frame and frees it after a fixed duration.
 */
using Godot;

public partial class ScorpionSting : AnimatedSprite2D
{
    [Export] 
    private AudioStreamPlayer2D _audioStreamPlayer;

    private double _elapsedTime;
    public Vector2 Direction;

    public override void _Ready()
    {
        _audioStreamPlayer?.SetBus(General.SoundEffectsBusName);
        // Direction is read only here, so it must be set before the node enters the tree.
        SetFlipH(Direction == Vector2.Left);
    }

    public override void _PhysicsProcess(double delta)
    {
        Translate(EnemyData.ScorpionStingSpeed * (float)delta * Direction);

        _elapsedTime += delta;

        if (_elapsedTime > EnemyData.ScorpionStingDuration)
            QueueFree();
    }
}
