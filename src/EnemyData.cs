/*
 * Holds static per-enemy lookup data keyed by EnemyIdentifier: sprite frame resources, collision
 * shapes, movement behavior, boss status and attack timing constants. GetEncodedEnemyValues packs
 * one enemy's state into a single int, and the GetDecoded methods read it back field by field.
 * EnemyBitShift gives where each field starts and EnemyBitMask gives its width. Animation enums
 * map to StringName instances that are created once when the class loads. Collision shapes are
 * generated on first request and kept in a static cache that every caller shares, while behaviors
 * are built fresh on each call.
 */
using Godot;
using Convert = System.Convert;

/// <summary>
/// Movement settings for one enemy kind, as returned by GetBehavior; any object initializer must
/// set the required fields, while the jump fields stay 0 unless set.
/// </summary>
public class EnemyBehavior
{
	public required float MonitoringAreaRadius;
	public required bool ShouldMonitorPlayers;
	/// <summary>
	/// GetBehavior sets the two jump fields only for Toad, BabyDeer and Deer.
	/// </summary>
	public float JumpDelay = 0;
	public float JumpVelocity = 0;
	public required EnemyMovementType MovementType;
}

public static class EnemyData
{
	/// <summary>
	/// Paired duration and speed values for enemy attack effects; the skunk gas cloud has only a
	/// duration.
	/// </summary>
	public const float SkunkGasCloudDuration = 5;
	public const float FoxSlashDuration = 3;
	public const float FoxSlashSpeed = 100;
	public const float ScorpionStingDuration = 1.5f;
	public const float ScorpionStingSpeed = 150;
	public const float SpiderWebDuration = 1.75f;
	public const float SpiderWebSpeed = 250;

    /// <summary>
    /// Six launch velocities with x spread symmetrically from -200 to 200 and a shared y of -500,
    /// which points upward in Godot 2D, where y grows downward.
    /// </summary>
    public static readonly List<Vector2> SpiderCrystalVelocities =
    [
		new Vector2(-200, -500),
		new Vector2(-125, -500),
		new Vector2(-50, -500),
		new Vector2(50, -500),
		new Vector2(125, -500),
		new Vector2(200, -500)
    ];
    
	/// <summary>
	/// Created once, so GetAnimationName returns the same StringName instance on every call instead
	/// of building a new one.
	/// </summary>
	private static readonly StringName _attackOneAnimationName = new StringName("AttackOne");
	private static readonly StringName _attackTwoAnimationName = new StringName("AttackTwo");
    private static readonly StringName _attackThreeAnimationName = new StringName("AttackThree");
    private static readonly StringName _attackFourAnimationName = new StringName("AttackFour");
    private static readonly StringName _deathAnimationName = new StringName("Death");
    private static readonly StringName _defendAnimationName = new StringName("Defend");
    private static readonly StringName _fallAnimationName = new StringName("Fall");
	private static readonly StringName _flyAnimationName = new StringName("Fly");
    private static readonly StringName _hurtAnimationName = new StringName("Hurt");
    private static readonly StringName _idleAnimationName = new StringName("Idle");
    private static readonly StringName _jumpAnimationName = new StringName("Jump");
    private static readonly StringName _landAnimationName = new StringName("Land");
    private static readonly StringName _petAnimationName = new StringName("Pet");
    private static readonly StringName _undefendAnimationName = new StringName("Undefend");
	private static readonly StringName _walkAnimationName = new StringName("Walk");

	/// <summary>
	/// Width of each packed field after shifting: 1 bit for the flip flag, 4 bits for animation (0
	/// to 15), 8 for identifier (0 to 255), 4 for status affliction and 3 for phase (0 to 7).
	/// </summary>
	public enum EnemyBitMask
	{
		IsFlippedH = 0b1,
		Animation = 0b1111,
		Identifier = 0b1111_1111,
		StatusAffliction = 0b1111,
		Phase = 0b111
	}

	/// <summary>
	/// Bit offset of each field: flip at bit 0, animation in bits 1 to 4, identifier in bits 5 to
	/// 12, status affliction in bits 13 to 16 and phase in bits 17 to 19, so the fields don't
	/// overlap and 20 bits are used in total.
	/// </summary>
	public enum EnemyBitShift
	{
		Animation = 1,
		Identifier = 5,
		StatusAffliction = 13,
		Phase = 17
	}

	/// <summary>
	/// Filled lazily by GetCollisionShape, which stores only non-null shapes and hands each stored
	/// shape object to every caller that asks for that identifier.
	/// </summary>
	private static readonly Dictionary<EnemyIdentifier, Shape2D> _collisionShapes = [];

	/// <summary>
	/// Loads the resource from its path on each call; an identifier without a case returns null.
	/// </summary>
	public static SpriteFrames GetSpriteFramesByIdentifier(EnemyIdentifier enemyIdentifier) =>
		enemyIdentifier switch
		{
			EnemyIdentifier.Boar => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/boar/boar.tres"),
			EnemyIdentifier.Toad => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/toad/toad.tres"),
			EnemyIdentifier.Fox => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/fox/fox.tres"),
			EnemyIdentifier.WhiteFox => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/white_fox/white_fox.tres"),
			EnemyIdentifier.Skunk => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/skunk/skunk.tres"),
			EnemyIdentifier.Snail => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/snail/snail.tres"),
			EnemyIdentifier.BabySnail => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/baby_snail/baby_snail.tres"),
			EnemyIdentifier.Deer => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/deer/deer.tres"),
			EnemyIdentifier.BabyDeer => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/baby_deer/baby_deer.tres"),
			EnemyIdentifier.Bat => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/bat/bat.tres"),
			EnemyIdentifier.Rat => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/rat/rat.tres"),
			EnemyIdentifier.Scorpion => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/scorpion/scorpion.tres"),
			EnemyIdentifier.Olm => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/olm/olm.tres"),
			EnemyIdentifier.BabySpider => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/baby_spider/baby_spider.tres"),
			EnemyIdentifier.Spider => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/spider/spider.tres"),
			EnemyIdentifier.GrandBoar => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/grand_boar/grand_boar.tres"),
			EnemyIdentifier.Hare => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/hare/hare.tres"),
			EnemyIdentifier.Owl => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/owl/owl.tres"),
			EnemyIdentifier.Eagle => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/eagle/eagle.tres"),
			EnemyIdentifier.Wolf => ResourceLoader.Load<SpriteFrames>("res://common/assets/enemies/wolf/wolf.tres"),
			_ => null
		};

	/// <summary>
	/// Any value not listed, including one outside the enum's named members, falls back to the Idle
	/// name.
	/// </summary>
	public static StringName GetAnimationName(EnemyAnimation enemyAnimation) =>
		enemyAnimation switch
		{
			EnemyAnimation.AttackOne => _attackOneAnimationName,
			EnemyAnimation.AttackTwo => _attackTwoAnimationName,
			EnemyAnimation.AttackThree => _attackThreeAnimationName,
			EnemyAnimation.AttackFour => _attackFourAnimationName,
			EnemyAnimation.Death => _deathAnimationName,
			EnemyAnimation.Defend => _defendAnimationName,
			EnemyAnimation.Fall => _fallAnimationName,
			EnemyAnimation.Fly => _flyAnimationName,
			EnemyAnimation.Hurt => _hurtAnimationName,
            EnemyAnimation.Idle => _idleAnimationName,
			EnemyAnimation.Jump => _jumpAnimationName,
			EnemyAnimation.Land => _landAnimationName,
			EnemyAnimation.Pet => _petAnimationName,
			EnemyAnimation.Undefend => _undefendAnimationName,
			EnemyAnimation.Walk => _walkAnimationName,
			_ => _idleAnimationName
		};

	/// <summary>
	/// Fields are combined by addition rather than OR, so each value must fit its mask width or it
	/// carries into the next field. Example: flipped true, animation 3, identifier 2, status 0,
	/// phase 1 gives 1 + 6 + 64 + 0 + 131072 = 131143.
	/// </summary>
	public static int GetEncodedEnemyValues(bool isFlippedH, EnemyAnimation animation, 
											EnemyIdentifier enemyIdentifier, StatusAffliction statusAffliction,
											Phase phase) =>
		Convert.ToInt32(isFlippedH) +
		((int)animation << (int)EnemyBitShift.Animation) +
		((int)enemyIdentifier << (int)EnemyBitShift.Identifier) +
		((int)statusAffliction << (int)EnemyBitShift.StatusAffliction) +
		((int)phase << (int)EnemyBitShift.Phase);

	/// <summary>
	/// Shifts the field down to bit 0 and masks off higher fields; with 131143, shifting by 1 gives
	/// 65571, and 65571 &amp; 15 is 3, the animation value packed there.
	/// </summary>
	public static EnemyAnimation GetDecodedEnemyAnimation(int encodedState) =>
		(EnemyAnimation)((encodedState >> (int)EnemyBitShift.Animation) &
						 (int)EnemyBitMask.Animation);

	/// <summary>
	/// Only bit 0 is kept, so the result is true exactly when that bit is 1.
	/// </summary>
	public static bool GetDecodedEnemyIsFlippedH(int encodedState) =>
		Convert.ToBoolean(encodedState & (int)EnemyBitMask.IsFlippedH);

	/// <summary>
	/// With 131143, shifting by 5 gives 4098, and masking with 255 leaves 2.
	/// </summary>
	public static EnemyIdentifier GetDecodedEnemyIdentifier(int encodedState) =>
		(EnemyIdentifier)((encodedState >> (int)EnemyBitShift.Identifier) &
						  (int)EnemyBitMask.Identifier);

	public static StatusAffliction GetDecodedEnemyStatus(int encodedState) =>
		(StatusAffliction)((encodedState >> (int)EnemyBitShift.StatusAffliction) &
						   (int)EnemyBitMask.StatusAffliction);

	/// <summary>
	/// With 131143, shifting by 17 gives 1 and the 3-bit mask leaves 1; any bits above 19 are
	/// discarded.
	/// </summary>
	public static Phase GetDecodedPhase(int encodedState) =>
		(Phase)((encodedState >> (int)EnemyBitShift.Phase) & (int)EnemyBitMask.Phase);

	/// <summary>
	/// Returns the cached shape when one is present, otherwise generates it once and caches it. An
	/// identifier with no shape returns null and runs GenerateCollisionShape again on each such
	/// call.
	/// </summary>
	public static Shape2D GetCollisionShape(EnemyIdentifier enemyIdentifier)
	{
		if (_collisionShapes.TryGetValue(enemyIdentifier, out var shape))
			return shape;
		
		var newShape = GenerateCollisionShape(enemyIdentifier);
		if (newShape is null) return null;

		// Add would throw on a duplicate key, but this point is reached only after TryGetValue
		// missed the key in the same call.
		_collisionShapes.Add(enemyIdentifier, newShape);

		return newShape;
	}

	/// <summary>
	/// Builds a new EnemyBehavior on every call, so each caller gets its own instance. Hare and
	/// Wolf have no case here and take the default: no player monitoring, radius 0 and grounded
	/// movement.
	/// </summary>
	public static EnemyBehavior GetBehavior(EnemyIdentifier enemyIdentifier) =>
		enemyIdentifier switch
		{
			EnemyIdentifier.BabySnail or 
			EnemyIdentifier.Snail or 
			EnemyIdentifier.BabySpider => new EnemyBehavior 
			{ 
				MonitoringAreaRadius = 0,
				MovementType = EnemyMovementType.Grounded,
				ShouldMonitorPlayers = false
			},
			
			EnemyIdentifier.Toad => new EnemyBehavior
			{
				JumpDelay = 2.75f,
				JumpVelocity = -525,
				MonitoringAreaRadius = 300,
				MovementType = EnemyMovementType.JumpOnly,
				ShouldMonitorPlayers = true
			},
			
			EnemyIdentifier.Skunk or 
			EnemyIdentifier.Fox or 
			EnemyIdentifier.WhiteFox or 
			EnemyIdentifier.Boar or 
			EnemyIdentifier.Rat or 
			EnemyIdentifier.Scorpion or 
			EnemyIdentifier.Olm => new EnemyBehavior
			{
				MonitoringAreaRadius = 300,
				MovementType = EnemyMovementType.Grounded,
				ShouldMonitorPlayers = true
			},

			EnemyIdentifier.BabyDeer or 
			EnemyIdentifier.Deer => new EnemyBehavior
			{
				JumpDelay = 1,
				JumpVelocity = -350,
				MonitoringAreaRadius = 300,
				MovementType = EnemyMovementType.GroundedWithJump,
				ShouldMonitorPlayers = true
			},

			EnemyIdentifier.Bat or
			EnemyIdentifier.Owl or
			EnemyIdentifier.Eagle => new EnemyBehavior
			{
				MonitoringAreaRadius = 300,
				MovementType = EnemyMovementType.Flying,
				ShouldMonitorPlayers = true
			},

			EnemyIdentifier.Spider or
            EnemyIdentifier.GrandBoar => new EnemyBehavior
			{
				MonitoringAreaRadius = 500,
                MovementType = EnemyMovementType.Grounded,
                ShouldMonitorPlayers = true
            },

			_ => new EnemyBehavior
			{
                MonitoringAreaRadius = 0,
                MovementType = EnemyMovementType.Grounded,
                ShouldMonitorPlayers = false
            }
		};

	/// <summary>
	/// Covers the same 20 identifiers that have sprite resources above; for any other identifier
	/// the default returns null, which GetCollisionShape then does not cache.
	/// </summary>
	private static
	Shape2D GenerateCollisionShape(EnemyIdentifier enemyIdentifier) =>
		enemyIdentifier switch
		{
			EnemyIdentifier.BabySnail => new CircleShape2D { Radius = 9.5f },
			EnemyIdentifier.Snail => new CircleShape2D { Radius = 15 },
			EnemyIdentifier.Toad => new RectangleShape2D { Size = new Vector2(30, 30) },
			EnemyIdentifier.Skunk => new RectangleShape2D { Size = new Vector2(50, 32) },
			EnemyIdentifier.Fox or EnemyIdentifier.WhiteFox => new CircleShape2D { Radius = 26 },
			EnemyIdentifier.BabyDeer => new RectangleShape2D { Size = new Vector2(31, 48) },
			EnemyIdentifier.Deer => new RectangleShape2D { Size = new Vector2(43, 78) },
			EnemyIdentifier.Boar => new CircleShape2D { Radius = 22 },
			EnemyIdentifier.Bat => new CircleShape2D { Radius = 16.5f },
			EnemyIdentifier.Rat => new CircleShape2D { Radius = 18 }, 
			EnemyIdentifier.Scorpion => new CircleShape2D { Radius = 22 },
            EnemyIdentifier.Olm => new CircleShape2D { Radius = 38 },
			EnemyIdentifier.BabySpider => new CircleShape2D { Radius = 13 }, 
			EnemyIdentifier.Spider => new CircleShape2D { Radius = 50 },
			EnemyIdentifier.GrandBoar => new RectangleShape2D { Size = new Vector2(99, 60) },
			EnemyIdentifier.Hare => new CircleShape2D { Radius = 16 },
			EnemyIdentifier.Owl => new CircleShape2D { Radius = 20 },
			EnemyIdentifier.Eagle => new CircleShape2D { Radius = 32 },
			EnemyIdentifier.Wolf => new CircleShape2D { Radius = 36 },
			_ => null
		};

	/// <summary>
	/// Only GrandBoar and Hare count as bosses; every other identifier returns false.
	/// </summary>
	public static bool IsBoss(EnemyIdentifier enemyIdentifier) =>
		enemyIdentifier is
			EnemyIdentifier.GrandBoar or EnemyIdentifier.Hare;
}
