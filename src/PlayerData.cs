/*
 * Holds the player's fixed tuning values and small lookups: base and per-level life and mana,
 * attack and casting offsets, standing and crouching collision boxes, and maps from face and body
 * animation enums to Godot StringNames. All members are static. The StringNames are created once
 * in static fields, so each lookup returns the same instance instead of converting a string per
 * call. Mirrored vectors are built by negating one constant, so left and right stay symmetric.
 * Every method is a pure computation except GetPlayerCollisionShape, which allocates a new shape
 * each call.
 */
using Godot;

public static class PlayerData
{
	public const int BaseLife = 32;
	public const int BaseMana = 32;
	
	public const int BasicAttackRange = 50;
	/// <summary>
	/// The unflipped attack origin uses x -20; the flipped origin negates this constant to x +20,
	/// and both share y -25.
	/// </summary>
	public const int BasicAttackHorizontalOffset = -20;	
	public static readonly Vector2 BasicAttackPosition = new(BasicAttackHorizontalOffset, -25);
	public static readonly Vector2 BasicAttackFlippedPosition = new(-BasicAttackHorizontalOffset, -25);
	/// <summary>
	/// Unflipped target lies 50 to the right on the same y, and the flipped one negates
	/// BasicAttackRange to lie 50 to the left.
	/// </summary>
	public static readonly Vector2 BasicAttackTargetPosition = new(BasicAttackRange, 0);
	public static readonly Vector2 BasicAttackFlippedTargetPosition = new(-BasicAttackRange, 0);
	
	public const int ClassAdvancementMinimumLevel = 20;
	/// <summary>
	/// Godot's 2D y axis grows downward, so negative values such as this and DefaultJump point
	/// upward when used as vertical velocity.
	/// </summary>
	public const int ClimbingSpeed = -75;
	public const int DefaultJump = -375;
	public const int DefaultLifeRecoveryPercent = 5;
	public const int DefaultManaRecoveryPercent = 5;
	public const int DefaultRecoveryFrequency = 10;
	public const int DefaultSpeed = 100;
	public const float SpeedAdjustment = 0.95f;
	/// <summary>
	/// Crouched box is 42 tall centred at y -21, so its bottom edge sits at 0. The standing box is
	/// 50 tall centred at -25, so its bottom is also at 0, which keeps the feet level when the box
	/// is swapped.
	/// </summary>
	private static readonly Vector2 _crouchedCollisionPosition = new(0, -21);
	private static readonly Vector2 _crouchedCollisionSize = new(20, 42);
	public const int PlayerCollisionOffsetY = -25;	
	private static readonly Vector2 _uncrouchedCollisionPosition = new(0, -25);
	private static readonly Vector2 _uncrouchedCollisionSize = new(20, 50);
	public const int DamageInvincibilityDuration = 2;
	
	/// <summary>
	/// The two casting offsets mirror each other in x (-28 and 28) and share y 2; GetCastingOffset
	/// selects between them.
	/// </summary>
	private static readonly Vector2 _leftFacingCastingOffset = new(-28, 2);
	private static readonly Vector2 _rightFacingCastingOffset = new(28, 2);
	
	public const int LevelLifeIncrement = 8;
	public const int LevelManaIncrement = 8;
	public const int LevelSpellsIncrement = 3;
	
	/// <summary>
	/// Linear growth with no clamping: level 10 with 12 equipped life gives 32 + 10*8 + 12 = 124,
	/// and negative inputs lower the result.
	/// </summary>
	public static int ComputeMaxLife(int level, int equippedLife)
	{
		return BaseLife + (level * LevelLifeIncrement) + equippedLife;
	}
	
	/// <summary>
	/// Same formula as ComputeMaxLife with the mana constants: level 0 with nothing equipped gives
	/// 32.
	/// </summary>
	public static int ComputeMaxMana(int level, int equippedMana)
	{
		return BaseMana + (level * LevelManaIncrement) + equippedMana;
	}
	
	/// <summary>
	/// Any orientation other than Right gets the left-facing offset (-28, 2).
	/// </summary>
	public static Vector2 GetCastingOffset(PlayerOrientation playerOrientation)
	{
		return playerOrientation == PlayerOrientation.Right ? _rightFacingCastingOffset : _leftFacingCastingOffset;
	}
	
	private static readonly StringName _faceCastAnimationName = "Cast";
	private static readonly StringName _faceChargeAnimationName = "Charge";
	private static readonly StringName _faceDeathAnimationName = "Death";
	private static readonly StringName _faceExpressAngryAnimationName = "ExpressAngry";
	private static readonly StringName _faceExpressAngryBlinkAnimationName = "ExpressAngryBlink";
	private static readonly StringName _faceExpressBoredAnimationName = "ExpressBored";
	private static readonly StringName _faceExpressCheerfulAnimationName = "ExpressCheerful";
	private static readonly StringName _faceExpressCryingAnimationName = "ExpressCrying";
	private static readonly StringName _faceExpressCryingBlinkAnimationName = "ExpressCryingBlink";
	private static readonly StringName _faceExpressDyingAnimationName = "ExpressDying";
	private static readonly StringName _faceExpressExcitedAnimationName = "ExpressExcited";
	private static readonly StringName _faceExpressHurtAnimationName = "ExpressHurt";
	private static readonly StringName _faceExpressUnsureAnimationName = "ExpressUnsure";
	private static readonly StringName _faceHurtAnimationName = "Hurt";
	private static readonly StringName _faceNeutralAnimationName = "Neutral";
	private static readonly StringName _faceNeutralBlinkAnimationName = "NeutralBlink";
	private static readonly StringName _faceSwingAnimationName = "Swing";
	
	/// <summary>
	/// Maps each listed enum value to its cached name; any unlisted value falls back to Neutral
	/// instead of throwing.
	/// </summary>
	public static StringName GetFaceAnimationName(PlayerFaceAnimation faceAnimation)
	{
		return faceAnimation switch
		{
			PlayerFaceAnimation.Cast => _faceCastAnimationName,
			PlayerFaceAnimation.Charge => _faceChargeAnimationName,
			PlayerFaceAnimation.Death => _faceDeathAnimationName,
			PlayerFaceAnimation.ExpressAngry => _faceExpressAngryAnimationName,
			PlayerFaceAnimation.ExpressAngryBlink => _faceExpressAngryBlinkAnimationName,
			PlayerFaceAnimation.ExpressBored => _faceExpressBoredAnimationName,
			PlayerFaceAnimation.ExpressCheerful => _faceExpressCheerfulAnimationName,
			PlayerFaceAnimation.ExpressCrying => _faceExpressCryingAnimationName,
			PlayerFaceAnimation.ExpressCryingBlink => _faceExpressCryingBlinkAnimationName,
			PlayerFaceAnimation.ExpressDying => _faceExpressDyingAnimationName,
			PlayerFaceAnimation.ExpressExcited => _faceExpressExcitedAnimationName,
			PlayerFaceAnimation.ExpressHurt => _faceExpressHurtAnimationName,
			PlayerFaceAnimation.ExpressUnsure => _faceExpressUnsureAnimationName,
			PlayerFaceAnimation.Hurt => _faceHurtAnimationName,
			PlayerFaceAnimation.Neutral => _faceNeutralAnimationName,
			PlayerFaceAnimation.NeutralBlink => _faceNeutralBlinkAnimationName,
			PlayerFaceAnimation.Swing => _faceSwingAnimationName,
			_ => _faceNeutralAnimationName
		};
	}
	
	private static readonly StringName _bodyCastAnimationName = "Cast";
	private static readonly StringName _bodyChargeAnimationName = "Charge";
	private static readonly StringName _bodyClimbAnimationName = "Climb";
	private static readonly StringName _bodyCrouchAnimationName = "Crouch";
	private static readonly StringName _bodyDeathAnimationName = "Death";
	private static readonly StringName _bodyHurtAnimationName = "Hurt";
	private static readonly StringName _bodyIdleAnimationName = "Idle";
	private static readonly StringName _bodyJumpAnimationName = "Jump";
	private static readonly StringName _bodyLandAnimationName = "Land";
	private static readonly StringName _bodyRunAnimationName = "Run";
	private static readonly StringName _bodySwimAnimationName = "Swim";
	private static readonly StringName _bodySwingAnimationName = "Swing";
	
	/// <summary>
	/// Same pattern for the body, with unlisted values falling back to Idle. Climb, Crouch, Idle,
	/// Jump, Land, Run and Swim exist only here, while the Express and Neutral names exist only for
	/// the face.
	/// </summary>
	public static StringName GetBodyAnimationName(PlayerBodyAnimation bodyAnimation)
	{
		return bodyAnimation switch
		{
			PlayerBodyAnimation.Cast => _bodyCastAnimationName,
			PlayerBodyAnimation.Charge => _bodyChargeAnimationName,
			PlayerBodyAnimation.Climb => _bodyClimbAnimationName,
			PlayerBodyAnimation.Crouch => _bodyCrouchAnimationName,
			PlayerBodyAnimation.Death => _bodyDeathAnimationName,
			PlayerBodyAnimation.Hurt => _bodyHurtAnimationName,
			PlayerBodyAnimation.Idle => _bodyIdleAnimationName,
			PlayerBodyAnimation.Jump => _bodyJumpAnimationName,
			PlayerBodyAnimation.Land => _bodyLandAnimationName,
			PlayerBodyAnimation.Run => _bodyRunAnimationName,
			PlayerBodyAnimation.Swim => _bodySwimAnimationName,
			PlayerBodyAnimation.Swing => _bodySwingAnimationName,
			_ => _bodyIdleAnimationName
		};
	}
		
	/// <summary>
	/// Creates a new RectangleShape2D on each call, so callers never share a shape. Pair it with
	/// GetPlayerCollisionPosition using the same flag so that size and centre match.
	/// </summary>
	public static RectangleShape2D GetPlayerCollisionShape(bool isCrouching)
	{
		var shape = new RectangleShape2D();
		shape.SetSize(isCrouching ? _crouchedCollisionSize : _uncrouchedCollisionSize);
		return shape;
	}
	
	/// <summary>
	/// Returns the centre that fits the matching box size: (0, -21) when crouching and (0, -25)
	/// when standing.
	/// </summary>
	public static Vector2 GetPlayerCollisionPosition(bool isCrouching)
	{
		return isCrouching ? _crouchedCollisionPosition : _uncrouchedCollisionPosition;
	}
	
	/// <summary>
	/// Only Teleport has a charge duration, 3; every other action returns 0.
	/// </summary>
	public static float GetActionChargeDuration(PlayerAction playerAction)
	{
		return playerAction switch
		{
			PlayerAction.Teleport => 3,
			_ => 0
		};
	}
}
