using Godot;

public partial class SettingsMenu : VBoxContainer {
    [Export]
    private MainMenu _mainMenu;
    [Export]
    private Audio _audio;
    [Export]
    private Graphics _graphics;

    private void OnBackButtonPressed() {
        // Null-conditional call: with no menu assigned, pressing back does nothing.
        _mainMenu?.DisplaySignInMenu();
    }
}
