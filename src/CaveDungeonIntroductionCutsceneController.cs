/*
 * Plays the cave hideout guide's introduction. It switches to the boss track, pans and zooms the
 * camera onto the guide, and shows a timed chat popup above the guide's sprite. It then restores
 * the guide's icons and crossfades to the cave theme; the base Display resets the camera and UI
 * once Play returns.
 */
using System.Threading.Tasks;
using Godot;

public class CaveDungeonIntroductionCutsceneController(GameWorld gameWorld) : CutsceneController(gameWorld)
{
    private static readonly NodePath _alphaNodePath = new("modulate:a");

    private static readonly PackedScene _cutsceneLabelScene = ResourceLoader.Load<PackedScene>(
        "res://entities/cutscenes/cutscene_label/cutscene_label.tscn", cacheMode: ResourceLoader.CacheMode.Replace);
    
    private static readonly PackedScene _chatPopupScene = ResourceLoader.Load<PackedScene>(
        "res://entities/player/player_sprite/chat_popup/chat_popup.tscn", cacheMode: ResourceLoader.CacheMode.Replace);

    protected override async Task<bool> Play()
    {
        // The map may be null. Without a guide the method returns false before any music or camera
        // change.
        var guide = GameWorld.MapContainer.Map?.GetNpc(NpcIdentifier.CaveHideoutGuide);
        if (guide == null) return false;
        
        GameWorld.BackgroundMusic?.PlayTrack(BackgroundMusic.TrackName.CaveDungeonBoss);
        var guideSprite = guide.GetNodeOrNull<NpcSprite>("NpcSprite");
        guideSprite?.SetIconsVisible(false);

        // The tween runs its steps in sequence, so the zoom starts only after the pan. Awaiting
        // the pan tweener resumes at 1.5 s, and the 1.5 s zoom then plays out inside the following
        // 2-second delay.
        var playerCameraTween = GameWorld.CreateTween();
        var tweener = playerCameraTween
            .TweenProperty(GameWorld.PlayerCamera, Node2D.PropertyName.GlobalPosition.ToString(), guide.GetGlobalPosition() + 20 * Vector2.Up, 1.5f)
            .SetEase(Tween.EaseType.InOut).SetTrans(Tween.TransitionType.Expo);
        playerCameraTween
            .TweenProperty(GameWorld.PlayerCamera, Camera2D.PropertyName.Zoom.ToString(), Vector2.One * 3f, 1.5f)
            .SetEase(Tween.EaseType.InOut).SetTrans(Tween.TransitionType.Expo);
        await tweener.ToSignal(tweener, Tweener.SignalName.Finished);
        
        await Delay(2.0);

        var chatPopup = _chatPopupScene.Instantiate<ChatPopup>();
        guideSprite?.AddChild(chatPopup);
        // The offset is relative to the guide sprite, 100 up and 50 left of its origin.
        chatPopup.SetPosition(Vector2.Up * 100f + Vector2.Left * 50f);
        chatPopup.PushMessage(ChatChannel.Map, "A new explorer, eh? Come speak to me when you're ready to take on the mine.");
        guideSprite?.DisplayInteract();

        // The interact pose holds for 3.5 s and the idle pose for 1 s before the popup is freed.
        await Delay(3.5);
        guideSprite?.DisplayIdle();
        await Delay(1.0);
        chatPopup.QueueFree();
        
        // Raises the camera reset that Complete performs from the 0.25 s default to 0.5 s.
        CameraResetDuration = .5f;
        guideSprite?.SetIconsVisible();
        GameWorld.BackgroundMusic?.PlayTrack(BackgroundMusic.TrackName.CaveTheme, fadeOutDuration: 2f, fadeInDuration: 2f);
        return true;
    }
}
