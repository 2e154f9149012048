/*
 * Fades the panel in from transparent over 1.5 seconds. On a respawn press it asks the scene
 * controller to respawn, stops any running fade, and hides at zero alpha.
 */
using Godot;

public partial class RespawnPanel : Control {
	private static readonly NodePath _alphaNodePath = new("modulate:a");
	private static readonly Color _hiddenColor = new(1, 1, 1, 0);

	private Tween _tween;

	public void FadeIn() {
		SetModulate(_hiddenColor);

		_tween = CreateTween();
		_tween.TweenProperty(this, _alphaNodePath, 1.0f, 1.5f)
			.SetEase(Tween.EaseType.In);

		Show();
	}

    public void OnRespawnButtonPressed() {
        Nodes.SceneController?.ProcessPlayerRespawnRequest();
		_tween?.Kill();
        SetModulate(_hiddenColor);
        Hide();
    }
}
