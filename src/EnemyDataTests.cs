/*
 * Tests that EnemyData packs a horizontal-flip flag, an animation, an enemy identifier, a status
 * affliction and a phase into one int, and that each decoder gets its own field back. Every
 * single-field test calls a private helper that fixes the other four fields, encodes them, decodes
 * only the field being tested and compares the result. The combination tests change all fields
 * together, so a decoder that reads a neighbouring field's bits would fail. The last test does not
 * call EnemyData; it checks that a bit layout written out in the test has no overlapping fields.
 */
using Godot;

public sealed partial class EnemyDataTests : Node {
    /// <summary>
    /// Full roundtrip: one encode, then all five decoders read the same int, so each decoder must
    /// pull out only its own field while the other four are also present.
    /// </summary>
    [Test]
    public void TestEncodeDecode_Roundtrip_ShouldPreserveValues() {
        // Arrange
        bool isFlippedH = true;
        EnemyAnimation animation = EnemyAnimation.AttackOne;
        EnemyIdentifier enemyIdentifier = EnemyIdentifier.Skunk;
        StatusAffliction statusAffliction = StatusAffliction.Curse;
        Phase phase = Phase.One;
        
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        
        // Decode
        bool decodedIsFlippedH = EnemyData.GetDecodedEnemyIsFlippedH(encodedValue);
        EnemyAnimation decodedAnimation = EnemyData.GetDecodedEnemyAnimation(encodedValue);
        EnemyIdentifier decodedEnemyIdentifier = EnemyData.GetDecodedEnemyIdentifier(encodedValue);
        StatusAffliction decodedStatusAffliction = EnemyData.GetDecodedEnemyStatus(encodedValue);
        Phase decodedPhase = EnemyData.GetDecodedPhase(encodedValue);
        
        // Assert
        Assert.Equal(isFlippedH, decodedIsFlippedH, "IsFlippedH value was not preserved");
        // Each field gets its own assertion and message, so a failure names the field whose bits
        // were lost.
        Assert.Equal(animation, decodedAnimation, "Animation value was not preserved");
        Assert.Equal(enemyIdentifier, decodedEnemyIdentifier, "EnemyIdentifier value was not preserved");
        Assert.Equal(statusAffliction, decodedStatusAffliction, "StatusAffliction value was not preserved");
        Assert.Equal(phase, decodedPhase, "Phase value was not preserved");
    }
    
    /// <summary>
    /// Both flag values are run because a decoder that always returned the same bool would still
    /// pass a test with only one of them.
    /// </summary>
    [Test]
    public void TestEncodeDecode_IsFlippedH_ShouldPreserveValue() {
        // Test with true
        TestIsFlippedHValue(true);
        
        // Test with false
        TestIsFlippedHValue(false);
    }
    
    /// <summary>
    /// The other four fields are fixed here, so any bits they set are the same in the true and
    /// false runs and only the flag bit differs.
    /// </summary>
    private void TestIsFlippedHValue(bool isFlippedH) {
        // Arrange - Set fixed values for other parameters
        EnemyAnimation animation = EnemyAnimation.Idle;
        EnemyIdentifier enemyIdentifier = EnemyIdentifier.BabyDeer;
        StatusAffliction statusAffliction = StatusAffliction.Jolt;
        Phase phase = Phase.One;
        
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        // Only the flag is decoded; the fixed fields are not checked in this helper.
        bool decodedIsFlippedH = EnemyData.GetDecodedEnemyIsFlippedH(encodedValue);
        
        // Assert
        Assert.Equal(isFlippedH, decodedIsFlippedH, $"IsFlippedH value {isFlippedH} was not preserved");
    }
    
    /// <summary>
    /// A sample of four animations, not every member of EnemyAnimation; values outside this sample
    /// are covered only if another test uses them.
    /// </summary>
    [Test]
    public void TestEncodeDecode_Animation_ShouldPreserveValue() {
        // Test a sample of animation values
        TestAnimationValue(EnemyAnimation.Idle);
        TestAnimationValue(EnemyAnimation.Walk);
        TestAnimationValue(EnemyAnimation.AttackOne);
        TestAnimationValue(EnemyAnimation.Death);
    }
    
    /// <summary>
    /// Same pattern as the flag helper: the flip flag, identifier, status and phase stay fixed, and
    /// only the animation changes between calls.
    /// </summary>
    private void TestAnimationValue(EnemyAnimation animation) {
        // Arrange - Set fixed values for other parameters
        bool isFlippedH = false;
        EnemyIdentifier enemyIdentifier = EnemyIdentifier.Rat;
        StatusAffliction statusAffliction = StatusAffliction.Freeze;
        Phase phase = Phase.One;
        
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        EnemyAnimation decodedAnimation = EnemyData.GetDecodedEnemyAnimation(encodedValue);
        
        // Assert
        Assert.Equal(animation, decodedAnimation, $"Animation value {animation} was not preserved");
    }
    
    /// <summary>
    /// Only one identifier is exercised here; the combination tests add Snail, Toad and Spider.
    /// </summary>
    [Test]
    public void TestEncodeDecode_EnemyIdentifier_ShouldPreserveValue() {
        // Test a sample of enemy identifiers
        TestEnemyIdentifierValue(EnemyIdentifier.Skunk);
    }
    
    /// <summary>
    /// The fixed status here is Poison, unlike the other helpers, so the identifier is decoded next
    /// to a different status value.
    /// </summary>
    private void TestEnemyIdentifierValue(EnemyIdentifier enemyIdentifier) {
        // Arrange - Set fixed values for other parameters
        bool isFlippedH = false;
        EnemyAnimation animation = EnemyAnimation.Idle;
        StatusAffliction statusAffliction = StatusAffliction.Poison;
        Phase phase = Phase.One;
        
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        EnemyIdentifier decodedEnemyIdentifier = EnemyData.GetDecodedEnemyIdentifier(encodedValue);
        
        // Assert
        Assert.Equal(enemyIdentifier, decodedEnemyIdentifier, $"EnemyIdentifier value {enemyIdentifier} was not preserved");
    }
    
    /// <summary>
    /// Three affliction values are decoded one at a time, each with the same fixed flag, animation,
    /// identifier and phase.
    /// </summary>
    [Test]
    public void TestEncodeDecode_StatusAffliction_ShouldPreserveValue() {
        // Test a sample of status affliction values
        TestStatusAfflictionValue(StatusAffliction.Jolt);
        TestStatusAfflictionValue(StatusAffliction.Freeze);
        TestStatusAfflictionValue(StatusAffliction.Burn);
    }
    
    /// <summary>
    /// WhiteFox is the fixed identifier for both this helper and the phase helper.
    /// </summary>
    private void TestStatusAfflictionValue(StatusAffliction statusAffliction) {
        // Arrange - Set fixed values for other parameters
        bool isFlippedH = false;
        EnemyAnimation animation = EnemyAnimation.Idle;
        EnemyIdentifier enemyIdentifier = EnemyIdentifier.WhiteFox;
        Phase phase = Phase.One;
        
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        StatusAffliction decodedStatusAffliction = EnemyData.GetDecodedEnemyStatus(encodedValue);
        
        // Assert
        Assert.Equal(statusAffliction, decodedStatusAffliction, $"StatusAffliction value {statusAffliction} was not preserved");
    }
    
    /// <summary>
    /// Phase.One and Phase.Four are the two distinct phases passed here.
    /// </summary>
    [Test]
    public void TestEncodeDecode_Phase_ShouldPreserveValue() {
        // Test a sample of phase values
        TestPhaseValue(Phase.One);
        TestPhaseValue(Phase.Four);
        TestPhaseValue(Phase.One);
    }
    
    /// <summary>
    /// The status is fixed to None here, while the other helpers use a real affliction.
    /// </summary>
    private void TestPhaseValue(Phase phase) {
        // Arrange - Set fixed values for other parameters
        bool isFlippedH = false;
        EnemyAnimation animation = EnemyAnimation.Idle;
        EnemyIdentifier enemyIdentifier = EnemyIdentifier.WhiteFox;
        StatusAffliction statusAffliction = StatusAffliction.None;
        
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        Phase decodedPhase = EnemyData.GetDecodedPhase(encodedValue);
        
        // Assert
        Assert.Equal(phase, decodedPhase, $"Phase value {phase} was not preserved");
    }
    
    /// <summary>
    /// Each call changes every field at once, and the third mixes Phase.Two with a set flip flag
    /// and no affliction, so a decoder with a wrong mask or shift would return a neighbour's value.
    /// </summary>
    [Test]
    public void TestEncodeDecode_CombinationValues_ShouldBeIndependent() {
        // Test different combinations of values
        TestCombination(true, EnemyAnimation.Idle, EnemyIdentifier.Snail, StatusAffliction.Freeze, Phase.One);
        TestCombination(false, EnemyAnimation.Walk, EnemyIdentifier.Toad, StatusAffliction.Poison, Phase.One);
        TestCombination(true, EnemyAnimation.AttackOne, EnemyIdentifier.Spider, StatusAffliction.None, Phase.Two);
    }
    
    /// <summary>
    /// The parameters follow the encoder's argument order, so the values in each call map straight
    /// onto GetEncodedEnemyValues.
    /// </summary>
    private void TestCombination(
        bool isFlippedH, 
        EnemyAnimation animation, 
        EnemyIdentifier enemyIdentifier, 
        StatusAffliction statusAffliction, 
        Phase phase
    ) {
        // Act
        int encodedValue = EnemyData.GetEncodedEnemyValues(isFlippedH, animation, enemyIdentifier, statusAffliction, phase);
        
        // Decode
        bool decodedIsFlippedH = EnemyData.GetDecodedEnemyIsFlippedH(encodedValue);
        EnemyAnimation decodedAnimation = EnemyData.GetDecodedEnemyAnimation(encodedValue);
        EnemyIdentifier decodedEnemyIdentifier = EnemyData.GetDecodedEnemyIdentifier(encodedValue);
        StatusAffliction decodedStatusAffliction = EnemyData.GetDecodedEnemyStatus(encodedValue);
        Phase decodedPhase = EnemyData.GetDecodedPhase(encodedValue);
        
        // Assert
        Assert.Equal(isFlippedH, decodedIsFlippedH, $"IsFlippedH value {isFlippedH} was not preserved in combination test");
        Assert.Equal(animation, decodedAnimation, $"Animation value {animation} was not preserved in combination test");
        Assert.Equal(enemyIdentifier, decodedEnemyIdentifier, $"EnemyIdentifier value {enemyIdentifier} was not preserved in combination test");
        Assert.Equal(statusAffliction, decodedStatusAffliction, $"StatusAffliction value {statusAffliction} was not preserved in combination test");
        Assert.Equal(phase, decodedPhase, $"Phase value {phase} was not preserved in combination test");
    }
    
    /// <summary>
    /// Only the bit ranges declared below are checked; they are typed in here, not read from
    /// EnemyData, so this test and the encoder's layout must be kept in step by hand.
    /// </summary>
    [Test]
    public void TestBitPositions_ShouldNotInterfere() {
        // Test that bit positions for different fields don't interfere with each other
        // by using maximum possible values for all fields
        
        // Get bit positions
        int[] isFlippedHBits = Utilities.GetBitPositions(0, 1); // 1 bit at position 0
        // The second argument is the field's largest value, as the trailing comments show: 15
        // needs 4 bits, so with a start of 1 the animation covers bits 1 to 4 and the next field
        // can start at 5.
        int[] animationBits = Utilities.GetBitPositions(
            1, 
            15 // 4 bits (0-15)
        );
        // Starting at 5 with 8 bits for values up to 255 ends at bit 12, which is why the status
        // starts at 13.
        int[] identifierBits = Utilities.GetBitPositions(
            5, 
            255 // 8 bits (0-255)
        );
        // 13 plus 4 bits gives bits 13 to 16, so the phase starts at 17.
        int[] statusBits = Utilities.GetBitPositions(
            13, 
            15 // 4 bits (0-15)
        );
        // 3 bits from 17 cover bits 17 to 19, so all five fields fit in the low 20 bits of the
        // int.
        int[] phaseBits = Utilities.GetBitPositions(
            17, 
            7 // 3 bits (0-7)
        );
        
        // Assert no overlap between bit sets
        Assert.NoOverlap(isFlippedHBits, animationBits, "IsFlippedH bits overlap with Animation bits");
        // Every pair of the five fields is checked once: four pairs with the flag, three with the
        // animation, two with the identifier and one between status and phase, ten in all.
        Assert.NoOverlap(isFlippedHBits, identifierBits, "IsFlippedH bits overlap with Identifier bits");
        Assert.NoOverlap(isFlippedHBits, statusBits, "IsFlippedH bits overlap with StatusAffliction bits");
        Assert.NoOverlap(isFlippedHBits, phaseBits, "IsFlippedH bits overlap with Phase bits");
        
        // Animation against each later field; its pair with the flag was already checked above.
        Assert.NoOverlap(animationBits, identifierBits, "Animation bits overlap with Identifier bits");
        Assert.NoOverlap(animationBits, statusBits, "Animation bits overlap with StatusAffliction bits");
        Assert.NoOverlap(animationBits, phaseBits, "Animation bits overlap with Phase bits");
        
        // The identifier is the widest field, so a start that is off by one here would overlap the
        // status bits.
        Assert.NoOverlap(identifierBits, statusBits, "Identifier bits overlap with StatusAffliction bits");
        Assert.NoOverlap(identifierBits, phaseBits, "Identifier bits overlap with Phase bits");
        
        // The last pair; together with the checks above it covers every pair of fields.
        Assert.NoOverlap(statusBits, phaseBits, "StatusAffliction bits overlap with Phase bits");
    }
}
