/*
 * Shows a chest or snowman sprite, plays its opening animation and sound, and reports an opening
 * by the parent spawn marker's name. Open sets the chest opened locally before sending the
 * request, while SetOpened plays the effects without sending anything. Close plays the animation
 * backwards.
 */
using Godot;

public partial class ChestSprite : AnimatedSprite2D
{
    private static readonly StringName _defaultAnimationName = new StringName("default");
    
    [Export] private StaticShadow _staticShadow;
    [Export] private AudioStreamPlayer2D _audioStreamPlayer;
    private ChestSpawnMarker _chestSpawnMarker;
    private bool _opened;

    public override void _EnterTree()
    {
        _chestSpawnMarker = GetParent<ChestSpawnMarker>();
        _audioStreamPlayer?.SetBus(General.SoundEffectsBusName);
    }

    public void SetSprite(ChestSpawnMarker.ChestSpriteType type)
    {
        var spriteFrames = type == ChestSpawnMarker.ChestSpriteType.Snowman
            ? GD.Load<SpriteFrames>("res://assets/chests/snowman.tres")
            : GD.Load<SpriteFrames>("res://assets/chests/chest.tres");

        SpriteFrames = spriteFrames;
        // Frame 0 of the default animation fits the shadow to the sprite, and a missing texture
        // hides the shadow.
        var texture = spriteFrames.GetFrameTexture(_defaultAnimationName, 0);

        if (texture == null) _staticShadow?.Hide();
        else _staticShadow?.AdjustToSprite(texture);
    }

    public void Open()
    {
        // A chest that is already open, or has no spawn marker to name, sends no request.
        if (_opened || _chestSpawnMarker == null) return;
        
        SetOpened();
        Nodes.RpcHandler?.SendPlayerChestOpenRequest(_chestSpawnMarker.Name);
    }

    public void SetOpened()
    {
        _opened = true;
        Play();
        _audioStreamPlayer?.Play();
    }

    public void Close()
    {
        if (!_opened) return;
        
        _opened = false;
        PlayBackwards();
    }
}
