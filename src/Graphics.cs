/*
 * Loads saved graphics settings into this panel's sliders and check boxes without firing their
 * signals, then passes the user's later changes to `Global`. Each set of exclusive choices
 * (resolution, window mode, VSync, cursor size) has a `Set...Button` helper that presses exactly
 * the matching button; each press handler calls that helper and then the matching `Global` setter.
 * Window mode and resolution are read from the real window, not from saved settings. The
 * `SizeChanged` handler subscribed in `_Ready` keeps the resolution buttons in step with the
 * window until `_ExitTree` removes it.
 */
using Godot;

public partial class Graphics : VBoxContainer
{
	/// <summary>
	/// Static, so every instance shares one cached `Global` node; handlers that use it go through
	/// `?.` and do nothing while it is null.
	/// </summary>
	private static Global _global;
	[Export] private AudibleHSlider _cameraSmoothingSlider;
	[Export] private AudibleCheckBox _censorChatButton;
	[Export] private AudibleCheckBox _customResolutionButton;
	[Export] private AudibleCheckBox _fullscreenButton;
	[Export] private AudibleHSlider _interfaceMarginSlider;
	[Export] private AudibleCheckBox _invertPlayerBarsButton;
	[Export] private AudibleCheckBox _largeResolutionButton;
	[Export] private AudibleHSlider _maxFpsSlider;
	[Export] private Label _maxFpsValueLabel;
	[Export] private AudibleCheckBox _mediumResolutionButton;
	[Export] private AudibleCheckBox _smallResolutionButton;
	[Export] private AudibleCheckBox _vSyncAdaptiveButton;
	[Export] private AudibleCheckBox _vSyncDisabledButton;
	[Export] private AudibleCheckBox _vSyncEnabledButton;
	[Export] private AudibleCheckBox _windowedButton;
	[Export] private AudibleCheckBox _xsmallResolutionButton;
	[Export] private AudibleCheckBox _smallCursorSizeButton;
	[Export] private AudibleCheckBox _mediumCursorSizeButton;
	[Export] private AudibleCheckBox _largeCursorSizeButton;
	[Export] private AudibleCheckBox _showEnemyLifeButton;
	[Export] private AudibleCheckBox _showEnemyNamesButton;

	public override void _Ready()
	{
		// `??=` fetches the node only on the first `_Ready` of any instance.
		_global ??= GetNode<Global>(NodePaths.Global);
		var maxFps = Settings.GetGraphicsSetting<int>("max_fps", Settings.DefaultMaxFps);
		// Setting the value without a signal skips `OnMaxFpsSliderValueChanged`, so the label is
		// filled by hand on the lines below, with 0 shown as "Unlimited".
		_maxFpsSlider?.SetValueNoSignal(maxFps);
		_maxFpsSlider?.SetStep(Settings.MaxFpsStep);
		_maxFpsValueLabel?.SetText(maxFps == 0 ? "Unlimited" : maxFps.ToString());
		_interfaceMarginSlider?.SetValueNoSignal(Settings.GetGraphicsSetting<int>("interface_margin", Settings.DefaultInterfaceMargin));
		_cameraSmoothingSlider?.SetValueNoSignal(Settings.GetGraphicsSetting<float>("camera_smoothing", Settings.DefaultCameraSmoothing));
		_cameraSmoothingSlider?.SetMax(Settings.MaxCameraSmoothing);
		_invertPlayerBarsButton?.SetPressedNoSignal(Settings.GetGraphicsSetting<bool>("player_bars_inverted", false));
		_censorChatButton?.SetPressedNoSignal(Settings.GetGraphicsSetting<bool>("censor_chat", true));
		// The current window size picks the resolution button, so a size matching no preset shows
		// as custom.
		SetActiveResolutionButton(DisplayServer.WindowGetSize());
		var windowMode = DisplayServer.WindowGetMode();
		// Both fullscreen variants count as fullscreen; any other mode, such as maximized, presses
		// the windowed button.
		var isFullscreen = windowMode is DisplayServer.WindowMode.Fullscreen or DisplayServer.WindowMode.ExclusiveFullscreen;
		SetActiveWindowModeButton(isFullscreen);
		SetVSyncModeButton(Settings.GetGraphicsSetting<DisplayServer.VSyncMode>("vsync_mode", (long)DisplayServer.VSyncMode.Adaptive));
		SetCursorSizeButton(Settings.GetGraphicsSetting<Settings.MouseCursorSize>("mouse_cursor_size", (int)Settings.MouseCursorSize.Medium));
		SetEnemyLifeVisible(Settings.GetGraphicsSetting<bool>("enemy_life_visible", true));
		SetEnemyNamesVisible(Settings.GetGraphicsSetting<bool>("enemy_names_visible", false));
		// Removed again in `_ExitTree`, so a freed panel is not called on later resizes.
		GetTree().Root.GetViewport().SizeChanged += OnViewportSizeChanged;
	}

	public override void _ExitTree() => GetTree().Root.GetViewport().SizeChanged -= OnViewportSizeChanged;

	/// <summary>
	/// Presses at most one preset, by exact equality, and presses custom only when none match. For
	/// example, a window one pixel off a preset size selects custom.
	/// </summary>
	private void SetActiveResolutionButton(Vector2I resolution)
	{
		var xsmallResolutionPressed = resolution == Settings.XSmallResolution;
		var smallResolutionPressed = resolution == Settings.SmallResolution;
		var mediumResolutionPressed = resolution == Settings.MediumResolution;
		var largeResolutionPressed = resolution == Settings.LargeResolution;
		_xsmallResolutionButton?.SetPressedNoSignal(xsmallResolutionPressed);
		_smallResolutionButton?.SetPressedNoSignal(smallResolutionPressed);
		_mediumResolutionButton?.SetPressedNoSignal(mediumResolutionPressed);
		_largeResolutionButton?.SetPressedNoSignal(largeResolutionPressed);
		_customResolutionButton?.SetPressedNoSignal(!xsmallResolutionPressed && !smallResolutionPressed && !mediumResolutionPressed && !largeResolutionPressed);
	}

	private void SetActiveWindowModeButton(bool isFullscreen)
	{
		_fullscreenButton?.SetPressedNoSignal(isFullscreen);
		_windowedButton?.SetPressedNoSignal(!isFullscreen);
	}

	private void SetVSyncModeButton(DisplayServer.VSyncMode vSyncMode)
	{
		_vSyncAdaptiveButton?.SetPressedNoSignal(vSyncMode == DisplayServer.VSyncMode.Adaptive);
		_vSyncEnabledButton?.SetPressedNoSignal(vSyncMode == DisplayServer.VSyncMode.Enabled);
		_vSyncDisabledButton?.SetPressedNoSignal(vSyncMode == DisplayServer.VSyncMode.Disabled);
	}

	private void SetCursorSizeButton(Settings.MouseCursorSize size)
	{
		_smallCursorSizeButton?.SetPressedNoSignal(size == Settings.MouseCursorSize.Small);
		_mediumCursorSizeButton?.SetPressedNoSignal(size == Settings.MouseCursorSize.Medium);
		_largeCursorSizeButton?.SetPressedNoSignal(size == Settings.MouseCursorSize.Large);
	}

	private void SetEnemyLifeVisible(bool visible) => _showEnemyLifeButton?.SetPressedNoSignal(visible);
	private void SetEnemyNamesVisible(bool visible) => _showEnemyNamesButton?.SetPressedNoSignal(visible);

	/// <summary>
	/// The buttons are pressed before the resize is requested; if the window size then changes,
	/// `OnViewportSizeChanged` derives the buttons again from the real size.
	/// </summary>
	private void OnXSmallResolutionButtonPressed()
	{
		SetActiveResolutionButton(Settings.XSmallResolution);
		Global.SetResolution(Settings.XSmallResolution);
	}

	private void OnSmallResolutionButtonPressed()
	{
		SetActiveResolutionButton(Settings.SmallResolution);
		Global.SetResolution(Settings.SmallResolution);
	}

	private void OnMediumResolutionButtonPressed()
	{
		SetActiveResolutionButton(Settings.MediumResolution);
		Global.SetResolution(Settings.MediumResolution);
	}

	private void OnLargeResolutionButtonPressed()
	{
		SetActiveResolutionButton(Settings.LargeResolution);
		Global.SetResolution(Settings.LargeResolution);
	}

	/// <summary>
	/// The fullscreen button is shown pressed before `Global` switches the mode, and nothing here
	/// reads the mode back afterward.
	/// </summary>
	private void OnFullscreenButtonPressed()
	{
		SetActiveWindowModeButton(true);
		Global.SetFullscreen();
	}

	private void OnWindowedButtonPressed()
	{
		SetActiveWindowModeButton(false);
		Global.SetFullscreen(false);
	}

	/// <summary>
	/// Applied on every value change, unlike max FPS and camera smoothing, which only apply when a
	/// drag ends.
	/// </summary>
	private void OnInterfaceMarginSliderValueChanged(double value) => _global?.SetDisplayMargin((int)value);

	/// <summary>
	/// Only a drag that ended with a changed value reaches `Global`; a missing slider also returns
	/// early.
	/// </summary>
	private void OnCameraSmoothingSliderDragEnded(bool valueChanged)
	{
		if (!valueChanged || _cameraSmoothingSlider == null) return;
		Global.SetCameraSmoothing((float)_cameraSmoothingSlider.Value);
	}

	/// <summary>
	/// Reads the window size rather than the viewport size, matching how `_Ready` picks the button.
	/// </summary>
	private void OnViewportSizeChanged() => SetActiveResolutionButton(DisplayServer.WindowGetSize());

	private void OnVSyncAdaptiveButtonPressed()
	{
		SetVSyncModeButton(DisplayServer.VSyncMode.Adaptive);
		Global.SetVSyncMode(DisplayServer.VSyncMode.Adaptive);
	}

	private void OnVSyncEnabledButtonPressed()
	{
		SetVSyncModeButton(DisplayServer.VSyncMode.Enabled);
		Global.SetVSyncMode(DisplayServer.VSyncMode.Enabled);
	}

	private void OnVSyncDisabledButtonPressed()
	{
		SetVSyncModeButton(DisplayServer.VSyncMode.Disabled);
		Global.SetVSyncMode(DisplayServer.VSyncMode.Disabled);
	}

	/// <summary>
	/// Updates the label live while dragging, although the FPS cap is only applied in
	/// `OnMaxFpsSliderDragEnded`. Invariant culture keeps the number's format independent of
	/// locale, and 0 reads "Unlimited" as in `_Ready`.
	/// </summary>
	private void OnMaxFpsSliderValueChanged(double value) => _maxFpsValueLabel?.SetText(value == 0 ? "Unlimited" : value.ToString(System.Globalization.CultureInfo.InvariantCulture));

	/// <summary>
	/// Cursor size follows the same order as the other exclusive groups: redraw the buttons, then
	/// apply through `Global`.
	/// </summary>
	private void OnCursorSizeSmallButtonPressed()
	{
		SetCursorSizeButton(Settings.MouseCursorSize.Small);
		Global.SetMouseCursorSize(Settings.MouseCursorSize.Small);
	}

	private void OnCursorSizeMediumButtonPressed()
	{
		SetCursorSizeButton(Settings.MouseCursorSize.Medium);
		Global.SetMouseCursorSize(Settings.MouseCursorSize.Medium);
	}

	private void OnCursorSizeLargeButtonPressed()
	{
		SetCursorSizeButton(Settings.MouseCursorSize.Large);
		Global.SetMouseCursorSize(Settings.MouseCursorSize.Large);
	}

	/// <summary>
	/// The cast truncates the slider's double value, so a value of 144.0 becomes 144.
	/// </summary>
	private void OnMaxFpsSliderDragEnded(bool valueChanged)
	{
		if (!valueChanged || _maxFpsSlider == null) return;
		Global.SetMaxFps((int)_maxFpsSlider.Value);
	}

	/// <summary>
	/// These check boxes already show their own toggled state, so the handlers only forward the
	/// value to the cached `_global` node.
	/// </summary>
	private void OnInvertPlayerBarsButtonToggled(bool toggledOn) => _global?.InvertPlayerBars(toggledOn);
	private void OnCensorChatButtonToggled(bool toggledOn) => _global?.SetChatCensored(toggledOn);
	private void OnShowEnemyLifeToggled(bool toggledOn) => _global?.SetEnemyLifeVisible(toggledOn);
	private void OnShowEnemyNamesToggled(bool toggledOn) => _global?.SetEnemyNamesVisible(toggledOn);
}
