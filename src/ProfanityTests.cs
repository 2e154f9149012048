/*
 * Checks Profanity: a listed word is found inside a longer token, a masked word becomes asterisks
 * of the same length, and clean text comes back unchanged.
 */
using Godot;

/// <summary>
/// Unit tests for Profanity utility class.
/// </summary>
public sealed partial class ProfanityTests : Node
{
    [Test]
    public void TestHasProfanity()
    {
        Assert.IsTrue(Profanity.HasProfanity("fucka"));
    }

    [Test]
    public void TestRemoveProfanities()
    {
        Assert.Equal(new string('*', 6), Profanity.RemoveProfanities("whores"));
        Assert.Equal("this is a test", Profanity.RemoveProfanities("this is a test"));
        Assert.Equal($"this is a {new string('*', 7)} test", Profanity.RemoveProfanities("this is a fucking test"));
    }
}
