/*
 * Handles the buttons of an exit-confirmation overlay: settings opens the book panel's settings
 * tab and hides the overlay, while menu and exit raise the game-exited event.
 */
using Godot;

public partial class ExitGameConfirmation : ColorRect
{
  // Private Fields

  [Export] private AudibleButton _exitButton;
  [Export] private AudibleButton _menuButton;
  [Export] private AudibleButton _settingsButton;
  [Export] private UserInterface _userInterface;

  // Private Methods

  private void OnSettingsButtonPressed()
  {
    _userInterface?.ToggleBookTab(BookPanel.Tab.Settings);
    
    Hide();
  }

  private void OnMenuButtonPressed()
  {
    // All three buttons are disabled first, so repeated presses cannot raise the event again; the
    // exit handler differs only in the flag passed.
    _menuButton?.SetDisabled(true);
    _exitButton?.SetDisabled(true);
    _settingsButton?.SetDisabled(true);
    Events.InvokeGameExited(false);
  }

  private void OnExitButtonPressed()
  {
    _menuButton?.SetDisabled(true);
    _exitButton?.SetDisabled(true);
    _settingsButton?.SetDisabled(true);
    Events.InvokeGameExited(true);
  }

  private void OnExitTabPressed() => Hide();
}
