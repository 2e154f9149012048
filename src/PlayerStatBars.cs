/*
 * Mirrors the player's life and mana into labels and two bars per stat: a value bar that animates
 * to the new amount and a projected-value bar set directly. Handlers are attached to the static
 * Events on entering the tree and detached on exit. The viewport size sets the width of the
 * projected bars.
 */
using Godot;
using System;
using static Godot.Tween;

public partial class PlayerStatBars : MarginContainer
{
	/// <summary>
	/// Path of the Range "value" property, animated by the tweens on the value bars.
	/// </summary>
	private static readonly NodePath _valueNodePath = new("value");

	[Export]
	private Label _lifeLabel;
	[Export]
	private Label _maxLifeLabel;
	[Export]
	private ProgressBar _lifeProjectedValueBar;
	[Export]
	private ProgressBar _lifeValueBar;
	[Export]
	private Label _manaLabel;
	[Export]
	private Label _maxManaLabel;
	[Export]
	private ProgressBar _manaProjectedValueBar;
	[Export]
	private ProgressBar _manaValueBar;

	private Viewport _viewport;

	private const int BarHeight = 24;

	public override void _EnterTree()
	{
		Events.PlayerLifeChanged += OnPlayerLifeChanged;
		Events.PlayerManaChanged += OnPlayerManaChanged;
		Events.PlayerMaxLifeChanged += OnPlayerMaxLifeChanged;
		Events.PlayerMaxManaChanged += OnPlayerMaxManaChanged;
		Events.PlayerProjectedLifeValueChanged += OnPlayerProjectedLifeValueChanged;
		Events.PlayerProjectedManaValueChanged += OnPlayerProjectedManaValueChanged;

		_viewport = GetViewport();
		_viewport.SizeChanged += OnViewportSizeChanged;
		// Called once here so the bars get a width before any resize happens.
		OnViewportSizeChanged();
	}

	public override void _ExitTree()
	{
		Events.PlayerLifeChanged -= OnPlayerLifeChanged;
		Events.PlayerManaChanged -= OnPlayerManaChanged;
		Events.PlayerMaxLifeChanged -= OnPlayerMaxLifeChanged;
		Events.PlayerMaxManaChanged -= OnPlayerMaxManaChanged;
		Events.PlayerProjectedLifeValueChanged -= OnPlayerProjectedLifeValueChanged;
		Events.PlayerProjectedManaValueChanged -= OnPlayerProjectedManaValueChanged;
	}

	public void DisplayProjectedLifeReplenishment(int amount)
	{
		// Projected value is the current bar value plus the amount, e.g. 40 + 15 gives 55. A
		// fractional value read mid-tween is rounded by Convert.ToInt32, and a missing value bar
		// counts as 0.
		_lifeProjectedValueBar?.SetValueNoSignal(Convert.ToInt32(_lifeValueBar?.Value) + amount);
	}

	public void DisplayProjectedManaReplenishment(int amount)
	{
		_manaProjectedValueBar?.SetValueNoSignal(Convert.ToInt32(_manaValueBar?.Value) + amount);
	}

	private void OnPlayerLifeChanged(int life, int projectedLifeReplenishment)
	{
		if (_lifeValueBar is null) return;

		// The bar eases toward the new life over 0.2 seconds while the label shows the final
		// number at once.
		var lifeValueTween = CreateTween();
		lifeValueTween.TweenProperty(_lifeValueBar, _valueNodePath, life, .2f)
			.SetEase(EaseType.Out);

		_lifeLabel?.SetText(life.ToString());
	}

	private void OnPlayerMaxLifeChanged(int maxLife)
	{
		// Both bars share the same maximum so their fill lengths stay comparable.
		_lifeProjectedValueBar?.SetMax(maxLife);
		_lifeValueBar?.SetMax(maxLife);

		_maxLifeLabel?.SetText(maxLife.ToString());
	}

	private void OnPlayerManaChanged(int mana)
	{
		if (_manaValueBar is null) return;

		var manaValueTween = CreateTween();
		manaValueTween.TweenProperty(_manaValueBar, _valueNodePath, mana, .2f)
			.SetEase(EaseType.Out);

		_manaLabel?.SetText(mana.ToString());
	}

	private void OnPlayerMaxManaChanged(int maxMana)
	{
		_manaProjectedValueBar?.SetMax(maxMana);
		_manaValueBar?.SetMax(maxMana);

		_maxManaLabel?.SetText(maxMana.ToString());
	}

	private void OnPlayerProjectedLifeValueChanged(int projectedLifeValue)
	{
		// SetValueNoSignal updates the bar without emitting its value-changed signal.
		_lifeProjectedValueBar?.SetValueNoSignal(projectedLifeValue);
	}

	private void OnPlayerProjectedManaValueChanged(int projectedManaValue)
	{
		_manaProjectedValueBar?.SetValueNoSignal(projectedManaValue);
	}

	private void OnViewportSizeChanged()
	{
		if (_viewport is null) return;

		var viewportWidth = _viewport.GetVisibleRect().Size.X;
		// Bar width is 35% of the visible width, e.g. 1280 gives 448, with a fixed height of 24.
		var barWidth = Convert.ToInt32(viewportWidth * .35f);

		_lifeProjectedValueBar?.SetCustomMinimumSize(new Vector2(barWidth, BarHeight));
		_manaProjectedValueBar?.SetCustomMinimumSize(new Vector2(barWidth, BarHeight));
	}
}
