using System.Collections.Generic;
using Godot;

/// <summary>
/// Small helpers shared by unrelated parts of the game.
/// </summary>
public static class Utilities
{
	private static readonly Random _random = new();

	/// <summary>
	/// A random value from min (inclusive) to max (exclusive).
	/// </summary>
	public static double GetRandomDouble(double min, double max) => min + _random.NextDouble() * (max - min);

	/// <summary>
	/// The bit positions that a packed field starting at startPosition takes when it must hold
	/// values up to maxValue: one position per bit of maxValue.
	/// </summary>
	public static int[] GetBitPositions(int startPosition, int maxValue)
	{
		int bitCount = 0;
		for (int value = maxValue; value > 0; value >>= 1) bitCount++;

		int[] positions = new int[bitCount];
		for (int i = 0; i < bitCount; i++) positions[i] = startPosition + i;

		return positions;
	}

	/// <summary>
	/// Moves the null entries to the end of the list, keeping the order of the others.
	/// </summary>
	public static void SortNullsToEnd<T>(List<T> list) where T : class
	{
		List<T> items = list.FindAll(item => item != null);
		int count = list.Count;
		list.Clear();
		list.AddRange(items);
		while (list.Count < count) list.Add(null);
	}

	/// <summary>
	/// The length in seconds of one run of an animation: its frames' relative durations over its
	/// speed in frames per second.
	/// </summary>
	public static double GetAnimationDuration(SpriteFrames spriteFrames, StringName animation)
	{
		if (spriteFrames == null || !spriteFrames.HasAnimation(animation)) return 0;

		double speed = spriteFrames.GetAnimationSpeed(animation);
		if (speed <= 0) return 0;

		double frames = 0;
		for (int i = 0; i < spriteFrames.GetFrameCount(animation); i++) frames += spriteFrames.GetFrameDuration(animation, i);

		return frames / speed;
	}

	public static T GetRandomElement<T>(this IList<T> list) => list[_random.Next(list.Count)];
}
