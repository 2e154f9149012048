/*
 * Coordinates a player's on-screen presentation: it passes face and body animation requests to the
 * display node after applying priority rules, and pairs them with sound effects, a blood splatter,
 * a cast effect and horizontal flipping. Two timers drive face changes. The custom-face timer
 * returns a timed expression to Neutral after three seconds, and the blink timer swaps neutral,
 * angry or crying faces into their blink variants. Reaction bubbles and chat messages go through
 * their own child nodes. Exported nodes are reached through null-conditional calls, so an
 * unassigned reference skips that part.
 */
using System;
using System.Linq;
using Godot;

/// <summary>
/// The root node for everything related to the player's sprite rendering.
/// </summary>
public partial class PlayerSprite : Node2D
{
	/// <summary>
	/// Each reaction maps to a sprite animation through GetReactionAnimationName.
	/// </summary>
	public enum Reaction
	{
		Exclamation,
		Question,
	}

	private const int CustomFaceAnimationDuration = 3; // Time, in seconds, to automatically return to the neutral face animation after playing a custom one

	// Some animations need to be updated from their neutral counterpart on a timer
	// Fortunately they are the same for each character model
	private static readonly PlayerFaceAnimation[] _customFaceAnimations =
	[
		PlayerFaceAnimation.ExpressBored,
		PlayerFaceAnimation.ExpressCheerful,
		PlayerFaceAnimation.ExpressCrying,
		PlayerFaceAnimation.ExpressCryingBlink,
		PlayerFaceAnimation.ExpressDying,
		PlayerFaceAnimation.ExpressHurt,
		PlayerFaceAnimation.ExpressAngry,
		PlayerFaceAnimation.ExpressAngryBlink,
		PlayerFaceAnimation.ExpressExcited,
		PlayerFaceAnimation.ExpressUnsure,
	];

	/// <summary>
	/// Animation names looked up on the reaction sprite, created once and shared by every instance.
	/// </summary>
	private static readonly StringName _reactionExclamationAnimationName = new("Exclamation");
	private static readonly StringName _reactionQuestionAnimationName = new("Question");

	private static readonly Vector2 _bloodSplatterPosition = new(3, 18);
	private static readonly Vector2 _bloodSplatterFlippedPosition = new(-3, 18);

	[Export]
	public PlayerSpriteDisplay Display;

	[Export]
	public DynamicShadow Shadow;

	[Export]
	public PlayerSpriteSoundEffects SoundEffects;

	[Export]
	public PlayerSpriteSurvivalSoundEffects SurvivalSoundEffects;

	[Export]
	private BloodSplatter _bloodSplatter;

	[Export]
	private ChatPopup _chatPopup;

	[Export]
	private Timer _customFaceTimer;

	[Export]
	private Timer _faceBlinkTimer;

	[Export]
	private AnimatedSprite2D _reactionSprite;

	[Export]
	private PlayerSpriteSurfaceSoundEffects _surfaceSoundEffects;

	/// <summary>
	/// Applies the shared shadow width once the node is ready; a missing Shadow is skipped.
	/// </summary>
	public override void _Ready() =>
		Shadow?.SetShadowWidth(PlayerDisplayHandler.ShadowWidth);

	/// <summary>
	/// Starts face animation playback.
	/// </summary>
	/// <param name="faceAnimation">The face animation</param>
	/// <param name="force">Whether to force animation playback even when the same animation is being played back</param>
	public void PlayFaceAnimation(PlayerFaceAnimation faceAnimation, bool force = false)
	{
		// Identical requests are ignored even with force, so forcing cannot restart the current
		// face.
		if (faceAnimation == Display?.ActiveFaceAnimation)
			return;

		// Check whether the face animation should be queued
		if (!force)
			switch (Display?.ActiveFaceAnimation)
			{
				// Only Hurt has priority over the custom animations
				case PlayerFaceAnimation.ExpressBored:
				case PlayerFaceAnimation.ExpressCheerful:
				case PlayerFaceAnimation.ExpressCrying:
				case PlayerFaceAnimation.ExpressCryingBlink:
				case PlayerFaceAnimation.ExpressDying:
				case PlayerFaceAnimation.ExpressHurt:
				case PlayerFaceAnimation.ExpressAngry:
				case PlayerFaceAnimation.ExpressAngryBlink:
				case PlayerFaceAnimation.ExpressExcited:
				case PlayerFaceAnimation.ExpressUnsure:
				case PlayerFaceAnimation.NeutralBlink:
					// While an expression, ExpressHurt or NeutralBlink is showing, a plain Neutral
					// request is dropped; listed expressions are ended by the custom-face timer
					// instead, and any other face replaces them at once.
					if (faceAnimation == PlayerFaceAnimation.Neutral)
						return;

					break;
				// While the Hurt face is active, the request is stored as QueuedFaceAnimation
				// rather than played, and a later request overwrites it.
				case PlayerFaceAnimation.Hurt:
					Display.QueuedFaceAnimation = faceAnimation;
					return;
			}

		Display?.PlayFaceAnimation(faceAnimation);

		// Only listed expressions start the three-second timer, so other faces such as Hurt never
		// revert through it.
		if (_customFaceAnimations.Contains(faceAnimation))
			_customFaceTimer?.Start(CustomFaceAnimationDuration);
	}

	/// <summary>
	/// Starts body animation playback.
	/// </summary>
	/// <param name="bodyAnimation">The body animation frames</param>
	/// <param name="isPlaying">Whether to play the animation</param>
	/// <param name="displayCastEffect">Whether to display a cast effect before starting playback</param>
	public void PlayBodyAnimation(PlayerBodyAnimation bodyAnimation, bool isPlaying = true, bool displayCastEffect = false)
	{
		// Skipped only when both the animation and its playing state match, so the same animation
		// can still be paused or resumed.
		if (bodyAnimation == Display?.ActiveBodyAnimation && Display?.AnimationIsPlaying == isPlaying)
			return;

		switch (bodyAnimation)
		{
			// Jump, Dash and Swing cannot interrupt a Hurt or Swing in progress, and Hurt cannot
			// interrupt Climb; rejected requests also skip the sound, splatter and cast effect
			// below.
			case PlayerBodyAnimation.Jump or PlayerBodyAnimation.Dash or PlayerBodyAnimation.Swing
				when Display?.ActiveBodyAnimation is PlayerBodyAnimation.Hurt or PlayerBodyAnimation.Swing:
				return;
			case PlayerBodyAnimation.Hurt when Display?.ActiveBodyAnimation is PlayerBodyAnimation.Climb:
				return;
		}

		Display?.PlayBodyAnimation(bodyAnimation, isPlaying);

		PlaySoundEffect(bodyAnimation, isPlaying);

		if (bodyAnimation == PlayerBodyAnimation.Hurt)
			_bloodSplatter?.Display();

		if (displayCastEffect)
			Display?.DisplayCastEffect();
	}

	/// <summary>
	/// Displays animations and plays sounds for damage.
	/// </summary>
	public void ProcessDamage()
	{
		// The face is requested first; if the player is climbing, the body Hurt is rejected, so
		// only the face changes and no blood is shown.
		PlayFaceAnimation(PlayerFaceAnimation.Hurt);
		PlayBodyAnimation(PlayerBodyAnimation.Hurt, true);
	}

	public void FlipSprite(bool isFlipped)
	{
		var scale = new Vector2(isFlipped ? -1 : 1, 1);

		Display?.SetScale(scale);

		// The splatter's x offset is mirrored along with the sprite, e.g. 3 becomes -3, while the
		// vertical 18 stays the same.
		_bloodSplatter?.SetPosition(isFlipped ? _bloodSplatterFlippedPosition : _bloodSplatterPosition);
	}

	/// <summary>
	/// Raised only through OnBasicAttackCompleted; with no subscribers nothing happens.
	/// </summary>
	public event BasicAttackCompletedEventHandler BasicAttackCompleted;

	public void OnBasicAttackCompleted() =>
		BasicAttackCompleted?.Invoke();

	public void DisplayChatMessage(ChatChannel channel, string message) =>
		_chatPopup?.PushMessage(channel, message);

	private void PlaySoundEffect(PlayerBodyAnimation bodyAnimation, bool isPlaying)
	{
		// Stopping playback silences the surface sound regardless of which animation was passed.
		if (!isPlaying)
			_surfaceSoundEffects?.StopEffect();
		else
			switch (bodyAnimation)
			{
				case PlayerBodyAnimation.Climb:
					_surfaceSoundEffects?.PlayEffect(PlayerSpriteSurfaceSoundEffects.EffectName.Climb);
					break;
				case PlayerBodyAnimation.Run:
					_surfaceSoundEffects?.PlayEffect(PlayerSpriteSurfaceSoundEffects.EffectName.Run);
					break;
				// Land plays through the general effects player and does not stop the surface
				// sound, unlike the default branch.
				case PlayerBodyAnimation.Land:
					SoundEffects?.PlayEffect(PlayerSpriteSoundEffects.EffectName.Land);
					break;
				default:
					_surfaceSoundEffects?.StopEffect();
					break;
			}
	}

	public void DisplayReaction(Reaction? reaction = null)
	{
		if (reaction is null)
			_reactionSprite?.Hide();
		else
		{
			var reactionAnimationName = GetReactionAnimationName(reaction.Value);

			// Values with no mapped name, such as an out-of-range cast integer, hide the sprite.
			if (reactionAnimationName == null)
				_reactionSprite?.Hide();
			else
			{
				_reactionSprite?.Play(reactionAnimationName);
				_reactionSprite?.Show();
			}
		}
	}

	private void OnFaceBlinkTimerTimeout()
	{

		// Faces outside these three families are left unchanged, but the timer is still
		// rescheduled.
		switch (Display?.ActiveFaceAnimation)
		{
			case PlayerFaceAnimation.Neutral or PlayerFaceAnimation.NeutralBlink:
				Display?.PlayFaceAnimation(PlayerFaceAnimation.NeutralBlink);

				break;
			case PlayerFaceAnimation.ExpressAngry or PlayerFaceAnimation.ExpressAngryBlink:
				Display?.PlayFaceAnimation(PlayerFaceAnimation.ExpressAngryBlink);

				break;
			case PlayerFaceAnimation.ExpressCrying or PlayerFaceAnimation.ExpressCryingBlink:
				Display?.PlayFaceAnimation(PlayerFaceAnimation.ExpressCryingBlink);

				break;
		}

		// Next(1, 7) excludes its upper bound, so the next blink comes after 1 to 6 whole seconds.
		_faceBlinkTimer?.Start(Random.Shared.Next(1, 7));
	}

	private void OnCustomFaceTimerTimeout()
	{
		// Reverts only if a listed expression is still showing, so a face changed in the meantime
		// is kept; the call goes straight to the display and bypasses the priority rules of
		// PlayFaceAnimation.
		if (Display?.ActiveFaceAnimation != null && _customFaceAnimations.Contains(Display.ActiveFaceAnimation))
			Display.PlayFaceAnimation(PlayerFaceAnimation.Neutral);
	}

	/// <summary>
	/// Returns null for any value outside the two named cases, which DisplayReaction treats as a
	/// request to hide.
	/// </summary>
	private static StringName GetReactionAnimationName(Reaction reaction) =>
		reaction switch
		{
			Reaction.Exclamation => _reactionExclamationAnimationName,
			Reaction.Question => _reactionQuestionAnimationName,
			_ => null,
		};
}
