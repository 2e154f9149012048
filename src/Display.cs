/*
 * Shows one icon with a tooltip and an optional countdown, which runs in physics frames until the
 * node hides or frees itself.
 */
using Godot;
using System;
using System.Globalization;

public partial class Display : CenterContainer {
	private const float UpdateInterval = 0.5f;

	[Export] private Label _durationLabel;
	private float _elapsedTime;
	private float? _remainingDuration; // when `null`, the status effect is of indefinite length.

	[Export] private TextureRect _symbol;

	[Export] private bool _preserveOnCompletion;

	public override void _EnterTree() {
		SetPhysicsProcess(false);
		Hide();
	}

	/// <summary>
	/// Time is batched, so at 60 frames per second about 30 frames pass before 0.5 seconds is
	/// subtracted in one step.
	/// </summary>
	public override void _PhysicsProcess(double delta) {
		_elapsedTime += (float)delta;

		if (_elapsedTime < UpdateInterval)
			return;

		_remainingDuration -= _elapsedTime;
		
		// With _preserveOnCompletion set, the node is only hidden, so Configure can show it again.
		if (_remainingDuration <= 0f) {
			if (_preserveOnCompletion)
				Hide();
			else
				QueueFree();
		}

		RefreshDurationDisplay();
		_elapsedTime = 0f;
	}

	public void Configure(Texture2D symbol, float? duration, string tooltipText) {
		_symbol?.SetTexture(symbol);
		SetTooltipText(tooltipText);
		Show();

		_remainingDuration = duration;

		if (!duration.HasValue) {
			SetPhysicsProcess(false);
			return;
		}

		RefreshDurationDisplay();
		SetPhysicsProcess(true);
	}

	public void Disable() {
		SetPhysicsProcess(false);
		Hide();
	}

	public void UpdateDuration(float? duration) {
		_remainingDuration = duration;

		if (!duration.HasValue) {
			_durationLabel?.Hide();
			SetPhysicsProcess(false);
		}
	}

	private void RefreshDurationDisplay() {
		if (!_remainingDuration.HasValue)
			return;

		// Rounding up keeps the label from showing 0 while time remains, so 3.2 seconds shows "4".
		_durationLabel?.SetText(Math.Ceiling(_remainingDuration.Value).ToString(CultureInfo.CurrentCulture));
	}

}
