/*
 * Scripts the player's first arrival. After a 2-second pause it swaps the music for a cutscene
 * ambience track and zooms the camera to 3x. It then walks the player left and right through
 * ExternalInput and shows an unsure face with a question reaction for 2 s before restoring audio.
 */
using System.Threading.Tasks;
using Godot;

public class GameWorldEntryCutsceneController(GameWorld gameWorld) : CutsceneController(gameWorld)
{
	protected override async Task Play()
	{
		await Delay(2.0);
		GameWorld.BackgroundMusic?.FadeOutCurrentTrack(2f);
		GameWorld.AmbientAudioPlayer?.PlayCutsceneTrack(Cutscene.GameWorldEntry);
		
		var tweener = GameWorld
			.CreateTween()
			.TweenProperty(GameWorld.PlayerCamera, Camera2D.PropertyName.Zoom.ToString(), new Vector2(3f, 3f), .5f)
			.SetEase(Tween.EaseType.InOut).SetTrans(Tween.TransitionType.Quad);
		await tweener.ToSignal(tweener, Tweener.SignalName.Finished);

		await Delay(1.0f);

		// Zero pauses movement between the scripted steps; null at the end clears the override.
		GameWorld.Player.ExternalInput = Vector2.Left;
		await Delay(.8f);
		GameWorld.Player.ExternalInput = Vector2.Zero;

		await Delay(1.0f);

		GameWorld.Player.ExternalInput = Vector2.Right;
		await Delay(1.3f);
		GameWorld.Player.ExternalInput = Vector2.Zero;

		await Delay(1.0f);

		GameWorld.Player.ExternalInput = null;
		GameWorld.Player.Sprite?.PlayFaceAnimation(PlayerFaceAnimation.ExpressUnsure, true);
		GameWorld.Player.Sprite?.DisplayReaction(PlayerSprite.Reaction.Question);

		await Delay(2.0f);
		GameWorld.Player.Sprite?.PlayFaceAnimation(PlayerFaceAnimation.Neutral, true);
		GameWorld.Player.Sprite?.DisplayReaction();
		
		await Delay(1.0f);
		RestoreAudio();
	}
}
