using Godot;

/// <summary>
/// A short announcement across the screen, such as a newly accepted quest. It shows for a few
/// seconds, then fades out.
/// </summary>
public partial class Announcement : Label
{
	private const double DisplayDuration = 3d;
	private const double FadeDuration = 1d;

	private static readonly NodePath _alphaNodePath = new("modulate:a");

	private Tween _tween;

	public void DisplayQuestInitiated(QuestIdentifier questIdentifier)
	{
		QuestTemplate questTemplate = QuestData.GetQuestTemplate(questIdentifier);
		if (questTemplate == null) return;

		Display($"New quest: {questTemplate.DisplayName}");
	}

	private void Display(string text)
	{
		SetText(text);

		// A new announcement replaces the one still showing.
		_tween?.Kill();
		SetModulate(Colors.White);
		Show();

		_tween = CreateTween();
		_tween.TweenInterval(DisplayDuration);
		_tween.TweenProperty(this, _alphaNodePath, 0, FadeDuration);
		_tween.Finished += Hide;
	}
}
