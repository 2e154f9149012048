/*
 * Godot registration form that checks the email format, the password length, the password
 * confirmation and the terms checkbox, in that order, and shows the first failure's message in a
 * label. When every check passes, it disables the create button and asks the API handler to
 * register. Results arrive as global Events, subscribed in _Ready and removed in _ExitTree.
 * Failure shows an error, and success plays a sound and clears the form; both re-enable the
 * button.
 */
using Godot;

public partial class RegistrationMenu : Control {
  [Export] private AudibleButton? _createAccountButton;
  [Export] private LineEdit? _emailInput;
  [Export] private MainMenu? _mainMenu;
  [Export] private Label? _message;
  [Export] private LineEdit? _passwordConfirmationInput;
  [Export] private LineEdit? _passwordInput;
  [Export] private AudibleCheckBox? _termsOfServiceAcknowledgement;

  private const string EnsureEmailValidMessage = "Please ensure your email is valid";
  /// <summary>
  /// Interpolated once when the type initializes, so the text follows
  /// AccountValidator.MinimumPasswordLength.
  /// </summary>
  private static readonly string _ensurePasswordMinimumLengthMessage =
    $"Please ensure your password is at least {AccountValidator.MinimumPasswordLength} characters long";
  private const string EnsurePasswordsMatchMessage = "Please ensure your password and confirmation match";
  private const string AcceptTermsOfServiceMessage = "Please accept the Terms of Service before proceeding";
  private const string CreatingAccountMessage = "Creating your account…";
  private const string SomethingWentWrongMessage = "Something went wrong, please try again";

  /// <summary>
  /// Static and filled with ??=, so only the first instance to become ready looks the node up, and
  /// later instances share it.
  /// </summary>
  private static SoundEffectPlayer? _soundEffectPlayer;

  public override void _Ready() {
    _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);

    // Unsubscribed in _ExitTree so that later events don't reach a menu that has left the tree.
    Events.RegistrationFailed += OnRegistrationFailed;
    Events.RegistrationSucceeded += OnRegistrationSucceeded;
  }

  public override void _ExitTree() {
    Events.RegistrationFailed -= OnRegistrationFailed;
    Events.RegistrationSucceeded -= OnRegistrationSucceeded;
  }

  private void OnCreateAccountButtonPressed() {
    if (_emailInput?.Text is null || !AccountValidator.IsValidEmailFormat(_emailInput.Text)) {
      DisplayMessage(EnsureEmailValidMessage);
    } else if (_passwordInput?.Text.Length < AccountValidator.MinimumPasswordLength) {
      DisplayMessage(_ensurePasswordMinimumLengthMessage);
    } else if (_passwordInput?.Text != _passwordConfirmationInput?.Text) {
      DisplayMessage(EnsurePasswordsMatchMessage);
    } else if (_termsOfServiceAcknowledgement?.IsPressed() == false) {
      DisplayMessage(AcceptTermsOfServiceMessage);
    } else {
      // Disabled before the request so repeated presses can't send duplicate registrations. Its
      // result re-enables it.
      if (_createAccountButton is not null) _createAccountButton.Disabled = true;
      DisplayMessage(CreatingAccountMessage);

      if (_emailInput is not null && _passwordInput is not null) {
        Nodes.ApiHandler?.RegisterAccount(_emailInput.Text, _passwordInput.Text);
      }
    }
  }

  #region Event Handlers

  /// <summary>
  /// Any edit to an input clears a stale validation message.
  /// </summary>
  private void OnEmailInputTextChanged(string newText) => DisplayMessage(string.Empty);

  private void OnPasswordInputTextChanged(string newText) => DisplayMessage(string.Empty);

  private void OnPasswordConfirmationInputTextChanged(string newText) => DisplayMessage(string.Empty);

  private void OnTermsOfServiceAcknowledgementPressed() => DisplayMessage(string.Empty);

  /// <summary>
  /// Resets the form first, so the menu is blank when it is shown again.
  /// </summary>
  private void OnBackButtonPressed() {
    ClearInputs();
    _mainMenu?.DisplaySignInMenu();
  }

  private void OnRegistrationFailed() {
    DisplayMessage(SomethingWentWrongMessage);
    _createAccountButton?.SetDisabled(false);
  }

  private void OnRegistrationSucceeded(string email) {
    _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.Success);
    ClearInputs();
    _createAccountButton?.SetDisabled(false);
  }

  #endregion

  private void DisplayMessage(string text) {
    _message?.SetText(text);
  }

  private void ClearInputs() {
    _emailInput?.SetText(string.Empty);
    _passwordInput?.SetText(string.Empty);
    _passwordConfirmationInput?.SetText(string.Empty);
    _message?.SetText(string.Empty);
    // Unchecks without emitting the pressed signal, so OnTermsOfServiceAcknowledgementPressed
    // doesn't run during the reset.
    _termsOfServiceAcknowledgement?.SetPressedNoSignal(false);
  }
}
