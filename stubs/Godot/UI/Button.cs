// Stand-in for the Godot engine: buttons. A left click on an enabled button toggles it where it
// is a toggle button (raising Toggled), then raises Pressed, as Godot does on release.
using System;

namespace Godot;

public class BaseButton : Control
{
    public event Action Pressed;
    public event ToggledEventHandler Toggled;

    public delegate void ToggledEventHandler(bool toggledOn);

    public BaseButton() => FocusMode = FocusModeEnum.All;

    public bool Disabled { get; set; }

    /// <summary>Whether a click toggles the button. Buttons with a Toggled handler in the game are toggle buttons.</summary>
    public bool ToggleMode { get; set; }

    public bool ButtonPressed { get; set; }

    public bool IsDisabled() => Disabled;

    public void SetDisabled(bool disabled) => Disabled = disabled;

    public bool IsPressed() => ButtonPressed;

    public void SetPressedNoSignal(bool pressed) => ButtonPressed = pressed;

    private protected override void OnGuiInputInternal(InputEvent inputEvent)
    {
        if (Disabled || inputEvent is not InputEventMouseButton { ButtonIndex: MouseButton.Left, Pressed: false }) return;

        if (ToggleMode || Toggled != null)
        {
            ButtonPressed = !ButtonPressed;
            Toggled?.Invoke(ButtonPressed);
        }

        Pressed?.Invoke();
    }
}

public class Button : BaseButton
{
    public string Text { get; set; } = string.Empty;

    public Texture2D Icon { get; set; }

    public void SetText(string text) => Text = text;

    public void SetButtonIcon(Texture2D texture) => Icon = texture;
}

public class CheckBox : Button
{
    public CheckBox() => ToggleMode = true;
}

public class TextureButton : BaseButton
{
}

public class LinkButton : BaseButton
{
}
