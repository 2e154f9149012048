/*
 * Drives the on-screen sprite of another player. It forwards face and body animation changes to
 * the display and skips repeats, shows blood when the hurt animation begins, mirrors the sprite
 * and moves the blood when flipped, and pushes chat messages to a popup. A left click on the
 * clickable area requests that player's profile. Each missing exported reference is skipped
 * through null-conditional calls.
 */
using Godot;

public partial class OtherPlayerSprite : Node2D
{
    private static readonly Vector2 _bloodSplatterPosition = new Vector2(3, 18);
    /// <summary>
    /// The x offset is negated so the splatter stays with the mirrored sprite.
    /// </summary>
    private static readonly Vector2 _bloodSplatterFlippedPosition = new Vector2(
        -3,
        18
    );

    [Export]
    private BloodSplatter _bloodSplatter;

    [Export]
    private ChatPopup _chatPopup;

    [Export]
    private Control _clickableArea;

    [Export]
    private OtherPlayer _player;

    [Export]
    public PlayerSpriteDisplay Display;

    [Export]
    public DynamicShadow Shadow;

    public override void _Ready()
    {
        _clickableArea?.SetZIndex((int)EntityZIndex.OtherPlayerClickableArea);
        Shadow?.SetShadowWidth(PlayerDisplayHandler.ShadowWidth);
    }

    public void PlayFaceAnimation(PlayerFaceAnimation faceAnimation)
    {
        // Don't play the same animation over again
        if (faceAnimation == Display?.ActiveFaceAnimation)
            return;

        Display?.PlayFaceAnimation(faceAnimation);
    }

    public void PlayBodyAnimation(
        PlayerBodyAnimation bodyAnimation,
        bool isPlaying
    )
    {
        // Don't play the same animation over again
        if (
            bodyAnimation == Display?.ActiveBodyAnimation
            && Display?.AnimationIsPlaying == isPlaying
        )
            return;

        Display?.PlayBodyAnimation(bodyAnimation, isPlaying);

        // If we're hurting, show blood on the sprite
        if (bodyAnimation == PlayerBodyAnimation.Hurt)
            _bloodSplatter?.Display();
    }

    public void FlipSprite(bool isFlipped)
    {
        // An x scale of -1 mirrors the sprite horizontally, and y stays 1.
        var flippedVector = new Vector2(isFlipped ? -1.0f : 1.0f, 1);

        Display?.SetScale(flippedVector);
        _bloodSplatter?.SetPosition(
            isFlipped ? _bloodSplatterFlippedPosition : _bloodSplatterPosition
        );
    }

    public void DisplayChatMessage(ChatChannel channel, string message)
    {
        _chatPopup?.PushMessage(channel, message);
    }

    void OnClickableAreaGuiInput(InputEvent inputEvent)
    {
        // Only a left-button press triggers a request, not the release, and only when a player is
        // assigned.
        if (
            inputEvent is InputEventMouseButton mouseButton
            && mouseButton.ButtonIndex == MouseButton.Left
            && mouseButton.IsPressed()
            && _player != null
        )
        {
            Nodes.RpcHandler?.SendPlayerProfileRequest(_player.PlayerId);
        }
    }
}
