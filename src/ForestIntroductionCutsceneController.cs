/*
 * Plays the forest base camp guide's introduction. It fades out the music for a cutscene ambience
 * track and flies three ever larger shouted labels across the cutscene layer while the camera
 * shakes. It then pans and zooms onto the guide for a chat popup before restoring icons and audio.
 * Each label has its own sequential tween; only the move step is awaited, so a label's fade and
 * freeing run on in the background and labels overlap on screen.
 */
using System.Threading.Tasks;
using Godot;

public class ForestIntroductionCutsceneController(GameWorld gameWorld) : CutsceneController(gameWorld)
{
    private static readonly NodePath _alphaNodePath = new("modulate:a");

    private static readonly PackedScene _cutsceneLabelScene = ResourceLoader.Load<PackedScene>(
        "res://entities/cutscenes/cutscene_label/cutscene_label.tscn", cacheMode: ResourceLoader.CacheMode.Replace);
    
    private static readonly PackedScene _chatPopupScene = ResourceLoader.Load<PackedScene>(
        "res://entities/player/player_sprite/chat_popup/chat_popup.tscn", cacheMode: ResourceLoader.CacheMode.Replace);

    protected override async Task<bool> Play()
    {
        var guide = GameWorld.MapContainer.Map?.GetNpc(NpcIdentifier.ForestBaseCampGuide);
        // Without a guide the method returns false before any audio is touched.
        if (guide == null) return false;
        
        // The music fades out over 2 s here, and RestoreAudio at the end fades it back in.
        GameWorld.BackgroundMusic?.FadeOutCurrentTrack(2f);
        GameWorld.AmbientAudioPlayer?.PlayCutsceneTrack(Cutscene.ForestGuideIntroduction);
        
        var guideSprite = guide.GetNodeOrNull<NpcSprite>("NpcSprite");
        guideSprite?.SetIconsVisible(false);
        await Delay(1.5);

        var floatingLabelOne = _cutsceneLabelScene.Instantiate<Label>();
        floatingLabelOne.SetText("Hey!");
        floatingLabelOne.SetScale(Vector2.One * 1.5f);
        GameWorld.CutsceneLayer.AddChild(floatingLabelOne);
        // Centring is applied after AddChild, so the label is placed within the cutscene layer.
        floatingLabelOne.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.Center);
        var labelOneTween = GameWorld.CreateTween();
        // Moves 150 left and 30 down over 2.5 s. Because the tween is sequential, the fade waits 2
        // s after the move and ends at 5 s. Label one is therefore still visible when label two
        // appears at 3.5 s (2.5 s move plus the 1 s delay).
        var labelOneTweener = labelOneTween
            .TweenProperty(floatingLabelOne, Node2D.PropertyName.GlobalPosition.ToString(), floatingLabelOne.GlobalPosition + Vector2.Left * 150 + Vector2.Down * 30, 2.5);
        labelOneTween
            .TweenProperty(floatingLabelOne, _alphaNodePath, 0, 0.5)
            .SetDelay(2.0);
        // Freeing is tied to the whole tween, while the move step is the step awaited next.
        labelOneTween.Finished += () => floatingLabelOne.QueueFree();
        await labelOneTweener.ToSignal(labelOneTweener, Tweener.SignalName.Finished);
        await Delay(1.0);
        
        var floatingLabelTwo = _cutsceneLabelScene.Instantiate<Label>();
        floatingLabelTwo.SetText("Hey!!");
        floatingLabelTwo.SetScale(Vector2.One * 2f);
        GameWorld.CutsceneLayer.AddChild(floatingLabelTwo);
        floatingLabelTwo.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.Center);
        // Starts 50 below centre so it does not sit on top of the first label.
        floatingLabelTwo.SetPosition(floatingLabelTwo.GetPosition() + Vector2.Down * 50);
        var labelTwoTween = GameWorld.CreateTween();
        var labelTwoTweener = labelTwoTween
            .TweenProperty(floatingLabelTwo, Node2D.PropertyName.GlobalPosition.ToString(), floatingLabelTwo.GlobalPosition + Vector2.Left * 200 + Vector2.Up * 30, 2.5);
        labelTwoTween
            .TweenProperty(floatingLabelTwo, _alphaNodePath, 0, 0.5)
            .SetDelay(2.0);
        labelTwoTween.Finished += () => floatingLabelTwo.QueueFree();
        // The shake is started, not awaited, so it plays during the label's 2.5 s move.
        GameWorld.PlayerCamera.Shake(250, 0.3f);
        await labelTwoTweener.ToSignal(labelTwoTweener, Tweener.SignalName.Finished);
        await Delay(0.5);

        var floatingLabelThree = _cutsceneLabelScene.Instantiate<Label>();
        floatingLabelThree.SetText("HEEEEEY!!!");
        floatingLabelThree.SetScale(Vector2.One * 3f);
        GameWorld.CutsceneLayer.AddChild(floatingLabelThree);
        floatingLabelThree.SetAnchorsAndOffsetsPreset(Control.LayoutPreset.Center);
        floatingLabelThree.SetPosition(floatingLabelThree.GetPosition() + Vector2.Up * 100);
        var labelThreeTween = GameWorld.CreateTween();
        // The move takes 2 s and the fade follows 1.5 s later. The camera pan starts right after
        // the move, with no extra delay.
        var labelThreeTweener = labelThreeTween
            .TweenProperty(floatingLabelThree, Node2D.PropertyName.GlobalPosition.ToString(), floatingLabelThree.GlobalPosition + Vector2.Left * 300 + Vector2.Down * 60, 2);
        labelThreeTween
            .TweenProperty(floatingLabelThree, _alphaNodePath, 0, 0.5)
            .SetDelay(1.5);
        labelThreeTween.Finished += () => floatingLabelThree.QueueFree();
        GameWorld.PlayerCamera.Shake(500f, 1.5f);
        await labelThreeTweener.ToSignal(labelThreeTweener, Tweener.SignalName.Finished);

        var playerCameraTween = GameWorld.CreateTween();
        // The pan takes 1 s, then the zoom waits 0.8 s and runs for 0.3 s, ending 2.1 s in. The
        // await resumes at 1 s, so the popup appears at 2 s, just before the zoom ends.
        var tweener = playerCameraTween
            .TweenProperty(GameWorld.PlayerCamera, Node2D.PropertyName.GlobalPosition.ToString(), guide.GetGlobalPosition() + 20 * Vector2.Up, 1f)
            .SetEase(Tween.EaseType.InOut).SetTrans(Tween.TransitionType.Expo);
        playerCameraTween
            .TweenProperty(GameWorld.PlayerCamera, Camera2D.PropertyName.Zoom.ToString(), Vector2.One * 3f, 0.3f)
            .SetEase(Tween.EaseType.InOut).SetTrans(Tween.TransitionType.Expo).SetDelay(.8f);
        await tweener.ToSignal(tweener, Tweener.SignalName.Finished);
        
        await Delay(1.0);
        
        var chatPopup = _chatPopupScene.Instantiate<ChatPopup>();
        guideSprite?.AddChild(chatPopup);
        // Placed 80 up and 50 left of the guide sprite's origin, 20 lower than in the cave
        // cutscene.
        chatPopup.SetPosition(Vector2.Up * 80f + Vector2.Left * 50f);
        chatPopup.PushMessage(ChatChannel.Map, "You! Yes you! Get over here!");
        guideSprite?.DisplayInteract();
        
        await Delay(3.5);
        guideSprite?.DisplayIdle();
        await Delay(1.0);
        chatPopup.QueueFree();
        
        // Complete resets the camera over 0.5 s instead of 0.25 s.
        CameraResetDuration = .5f;
        guideSprite?.SetIconsVisible();
        // Fades the music back in over 5 s and replays the map ambience, undoing the switch to the
        // cutscene track.
        RestoreAudio();
        return true;
    }
}
