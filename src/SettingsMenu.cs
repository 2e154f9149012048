/*
 * Settings panel whose back handler asks the linked main menu to show sign-in.
 */
using Godot;

public partial class SettingsMenu : VBoxContainer {
    [Export]
    private MainMenu _mainMenu;

    private void OnBackButtonPressed() {
        // Does nothing if no main menu was assigned.
        _mainMenu?.DisplaySignInMenu();
    }
}
