/*
 * Animates a progress bar toward the player's current experience whenever the experience-changed
 * event fires, and refreshes its maximum and a percentage tooltip.
 */
using Godot;

public partial class ExperienceBar : ProgressBar
{
  // Private Fields

  private static readonly NodePath _valueNodePath = new NodePath("value");

  // Constructors

  private ExperienceBar()
  {
    // Subscribes on construction and unsubscribes on leaving the tree.
    Events.PlayerExperienceChanged += OnPlayerExperienceChanged;
  }

  // Public Methods

  public override void _ExitTree()
  {
    Events.PlayerExperienceChanged -= OnPlayerExperienceChanged;
  }

  // Private Methods

  private void OnPlayerExperienceChanged(int addedExperience, int updatedLevel, int updatedMaxExperience, int updatedExperience)
  {
    // The maximum is set before tweening so the target is not clamped to the old maximum.
    SetMax(updatedMaxExperience);

    var tween = CreateTween();

    tween
      .TweenProperty(this, _valueNodePath, updatedExperience, 0.2f)
      .SetEase(Tween.EaseType.Out);

    // Example: 50 of 300 gives 16.666…, rounded to "50 / 300 (16.7%)"; a zero maximum yields a
    // non-numeric percentage instead of throwing.
    SetTooltipText($"{updatedExperience} / {updatedMaxExperience} ({System.Math.Round(System.Convert.ToDouble(updatedExperience) / System.Convert.ToDouble(updatedMaxExperience) * 100, 1)}%)");
  }
}
