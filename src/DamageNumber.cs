using Godot;

public partial class DamageNumber : Node2D
{
	private static readonly NodePath _alphaNodePath = new NodePath("self_modulate:a"); // @final: There will never be an alpha value that's less that 0 or more than 1
	private static readonly string _positionPropertyName = Node2D.PropertyName.Position.ToString();
	private static readonly string _scalePropertyName = Node2D.PropertyName.Scale.ToString();
	private static readonly Vector2 _initialScale = new Vector2(0.8f, 0.8f); // @final: This will never change as the initial scale is always going to be the same
	
	private const int Height = -40;
	
	[Export]
	private Label _label;
	
	public override void _EnterTree()
	{
		// Draws above siblings with a lower z index.
		ZIndex = (int)EntityZIndex.DamageNumbers;
	}
	
	public void SetValueAndAnimate(string value, Color initialColor, Vector2 initialPosition, int spread, float delay)
	{
		SetGlobalPosition(initialPosition);
		
		_label?.SetText(value);
		_label?.SetSelfModulate(initialColor);
		
		// Negative y is up: start (100, 200) with spread 10 ends at (110, 160).
		var position = new Vector2(spread, Height) + initialPosition;
		
		CreateTween()
			.TweenProperty(this, _positionPropertyName, position, 1.3 + delay)
			.FromCurrent()
			.SetEase(Tween.EaseType.Out)
			.SetDelay(delay);
		
		CreateTween()
			.TweenProperty(_label, _alphaNodePath, 1, 0.2)
			.SetDelay(delay);
		
		CreateTween()
			.TweenProperty(_label, _scalePropertyName, Vector2.One, 0.2)
			.SetDelay(delay);
		
		// Fade-out runs from 1.0 + delay to 1.3 + delay. The node is freed when it ends, so a
		// delay of 0.5 frees it at 1.8 seconds.
		var alphaTween = CreateTween()
			.TweenProperty(_label, _alphaNodePath, 0, 0.3)
			.SetDelay(1.0f + delay);
		
		CreateTween()
			.TweenProperty(_label, _scalePropertyName, _initialScale, 0.3)
			.SetDelay(1.0f + delay);
		
		alphaTween.Finished += QueueFree;
	}
}
