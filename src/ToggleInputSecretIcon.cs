using Godot;

public partial class ToggleInputSecretIcon : TextureButton
{
    [Export] private LineEdit _lineEdit;

    private void OnToggled(bool toggled)
    {
        // When the button is toggled on, the text is shown; when it is off, the text is masked.
        _lineEdit?.SetSecret(!toggled);
    }
}
