using System;
using System.Runtime.CompilerServices;
using Godot;

/// <summary>
/// Represents a hover flower that moves along a path with animation and synchronization capabilities.
/// </summary>
[ScriptPath("res://entities/environment/moving_platforms/hover_flower/HoverFlower.cs")]
public partial class HoverFlower : PathFollow2D, ISynchronizable
{
  [Export]
  private AnimatedSprite2D _animatedSprite;
  private int _direction = 1;
  private int _speed;
  private bool _flipped;
  private static readonly StringName _leftAnimationName = "Left";
  private static readonly StringName _leftToRightAnimationName = "LeftToRight";
  private static readonly StringName _rightAnimationName = "Right";
  private static readonly StringName _rightToLeftAnimationName = "RightToLeft";
  private StringName _currentAnimationName;

  #region Interface Implementations

  /// <summary>
  /// Synchronizes the object's position and animation based on the time
  /// that has passed since this object was instantiated.
  /// </summary>
  /// <param name="time">Elapsed time in MICROseconds since this object was originally instantiated</param>
  public void Synchronize(long time)
  {
    var curve = GetParent<Path2D>().GetCurve();
    if (curve.GetPointCount() < 2)
    {
      return; // Don't do it if the curve is not long enough
    }
    // Facing is flipped when the curve's first point lies right of its second point.
    _flipped = curve.GetPointPosition(0).X > curve.GetPointPosition(1).X;

    var totalPathLength = curve.GetBakedLength();
    // A zero length would make the modulo and the division below meaningless.
    if (totalPathLength == 0)
    {
      return; // Avoid floating point exceptions
    }

    // Integer division turns microseconds into whole seconds, so the sub-second part is dropped
    // before scaling by speed.
    var computedDisplacement = _speed * (time / 1000000);
    // Even completed passes run forward and odd ones back. For example, with length 100, speed 50
    // and 3,000,000 µs, the displacement is 150, which is one full pass, so the direction is -1
    // and Progress is 100 - 50 = 50.
    _direction = Math.Floor((double)(computedDisplacement / totalPathLength)) % 2 == 0 ? 1 : -1;
    _flipped ^= _direction == -1;
    // Case A: Direction is positive 1
    if (_direction == 1)
    {
      Progress = computedDisplacement % totalPathLength;
    }
    else // Case B: Direction is negative 1
    {
      Progress = totalPathLength - (computedDisplacement % totalPathLength);
    }

    _currentAnimationName = _flipped ? _leftAnimationName : _rightAnimationName;
    _animatedSprite?.Play(_currentAnimationName, 1, false);
  }

  #endregion

  #region Lifecycle Methods

  public override void _Ready()
  {
    // Set speed
    _speed = GetParent<VariableSpeedPath>().Speed;
  }

  public override void _PhysicsProcess(double delta)
  {
    Progress = Progress + ((_direction * _speed * (float)delta));
    var progressRatio = GetProgressRatio();

    // Case A: Moving
    if (progressRatio is > 0.0f and < 1.0f)
    {
      return;
    }

    // This is reached only at either end, where the ratio is 0 or 1, so motion and facing reverse
    // together.
    _direction *= -1;
    _flipped = !_flipped;
    // The turn clip is chosen from the new facing. OnAnimationFinished then swaps it for the
    // matching steady clip.
    _currentAnimationName = _flipped ? _rightToLeftAnimationName : _leftToRightAnimationName;
    _animatedSprite?.Play(_currentAnimationName, 1, false);
  }

  #endregion

  #region Event Handlers

  /// <summary>
  /// Signal event callback.
  /// </summary>
  private void OnAnimationFinished()
  {
    if (_currentAnimationName == _leftToRightAnimationName)
    {
      _currentAnimationName = _rightAnimationName;
      _animatedSprite?.Play(_currentAnimationName, 1, false);
    }
    else if (_currentAnimationName == _rightToLeftAnimationName)
    {
      _currentAnimationName = _leftAnimationName;
      _animatedSprite?.Play(_currentAnimationName, 1, false);
    }
  }

  #endregion
}
