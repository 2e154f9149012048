/// <summary>
/// Gamepad buttons for GUI.
/// </summary>
public enum GamepadButton
{
	/// <summary>
	/// Up button on the gamepad
	/// </summary>
	Up,
	/// <summary>
	/// Down button on the gamepad
	/// </summary>
	Down,
	/// <summary>
	/// Left button on the gamepad
	/// </summary>
	Left,
	/// <summary>
	/// Right button on the gamepad
	/// </summary>
	Right,
	/// <summary>
	/// A button on the gamepad
	/// </summary>
	A,
	/// <summary>
	/// B button on the gamepad
	/// </summary>
	B,
	/// <summary>
	/// X button on the gamepad
	/// </summary>
	X,
	/// <summary>
	/// Y button on the gamepad
	/// </summary>
	Y,
	/// <summary>
	/// Left stick on the gamepad
	/// </summary>
	LS,
	/// <summary>
	/// Right stick on the gamepad
	/// </summary>
	RS,
	/// <summary>
	/// Start/Select/Menu button on the gamepad
	/// </summary>
	Start,
	/// <summary>
	/// Back/Map button on the gamepad
	/// </summary>
	Map,
	/// <summary>
	/// L1 button on the gamepad
	/// </summary>
	L1,
	/// <summary>
	/// R1 button on the gamepad
	/// </summary>
	R1,
	/// <summary>
	/// L2 button on the gamepad
	/// </summary>
	L2,
	/// <summary>
	/// R2 button on the gamepad
	/// </summary>
	R2
}

/// <summary>
/// Keyboard keys for GUI.
/// </summary>
public enum KeyboardKey
{
	/// <summary>
	/// Alt key
	/// </summary>
	Alt,
	/// <summary>
	/// Alt key
	/// </summary>
	AltLeft,
	/// <summary>
	/// Alt key
	/// </summary>
	AltRight,
	/// <summary>
	/// F key
	/// </summary>
	F,
	/// <summary>
	/// Number one key
	/// </summary>
	Number1,
	/// <summary>
	/// Number two key
	/// </summary>
	Number2,
	/// <summary>
	/// Number three key
	/// </summary>
	Number3,
	/// <summary>
	/// Number four key
	/// </summary>
	Number4,
	/// <summary>
	/// Number five key
	/// </summary>
	Number5,
	/// <summary>
	/// Number six key
	/// </summary>
	Number6,
	/// <summary>
	/// Space key
	/// </summary>
	Space,
	/// <summary>
	/// Up arrow key
	/// </summary>
	Up,
	/// <summary>
	/// Down arrow key
	/// </summary>
	Down,
	/// <summary>
	/// Left arrow key
	/// </summary>
	Left,
	/// <summary>
	/// Right arrow key
	/// </summary>
	Right,
	/// <summary>
	/// R key
	/// </summary>
	R
}

/// <summary>
/// Mouse buttons for GUI.
/// </summary>
public enum MouseControl
{
	/// <summary>
	/// Left mouse click
	/// </summary>
	LMB,
	/// <summary>
	/// Middle mouse click
	/// </summary>
	MMB,
	/// <summary>
	/// Right mouse click
	/// </summary>
	RMB
}
