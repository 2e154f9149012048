/*
 * Sign-in screen: pressing sign in with both fields filled disables the button and asks the API
 * handler to sign in. The outcome arrives through global Events, which are subscribed in _Ready
 * and removed in _ExitTree. Success starts the transition to character selection, while failure
 * shows a generic message and re-enables the button. The remember-me box saves or clears the email
 * in Settings, and _Ready reads it back to prefill the form.
 */
using Godot;

public partial class SignInMenu : Control
{
    private const string SomethingWentWrongMessage = "Something went wrong, please try again";

    [Export]
    private AudibleLineEdit _emailInput;
    [Export]
    private MainMenu _mainMenu;
    [Export]
    private Label _message;
    [Export]
    private AudibleLineEdit _passwordInput;
    [Export]
    private CheckBox _rememberMeCheckBox;
    [Export]
    private AudibleButton _signInButton;

    public override void _Ready()
    {
        Events.AuthenticationCompleted += OnAuthenticationCompleted;
        Events.GameServerVerificationFailed += OnGameServerVerificationFailed;

        var savedEmail = Settings.GetSavedAccountEmail();

        // With no saved email, the box stays unchecked and nothing is prefilled, including the
        // development password.
        if (string.IsNullOrEmpty(savedEmail))
            return;

        // SetPressedNoSignal ticks the box without emitting its toggled signal.
        _rememberMeCheckBox?.SetPressedNoSignal(true);
        _emailInput?.SetText(savedEmail);

        if (General.IsDevelopment)
            _passwordInput?.SetText("abcdefabcdef");
    }

    public override void _ExitTree()
    {
        Events.AuthenticationCompleted -= OnAuthenticationCompleted;
        Events.GameServerVerificationFailed -= OnGameServerVerificationFailed;
    }

    /// <summary>
    /// Puts the newly registered email in the field, so only the password needs typing.
    /// </summary>
    public void HandleRegistrationSuccess(string email)
    {
        if (_emailInput != null)
            _emailInput.Text = email;

        DisplayMessage("Account created, please sign in!");
    }

    private void OnSignInButtonPressed()
    {
        var email = _emailInput?.Text ?? "";
        var password = _passwordInput?.Text ?? "";

        // An empty email or password, such as "a@b" with no password, only shows the prompt and
        // sends nothing.
        if (email.Length > 0 && password.Length > 0)
        {
            // Stays disabled until a failure event re-enables it, blocking duplicate requests.
            _signInButton?.SetDisabled(true);

            DisplayMessage("Signing in…");

            // The remember-me choice is saved before the sign-in result is known.
            if (_rememberMeCheckBox?.IsPressed() == true)
                Settings.SaveAccountEmail(email);
            else
                Settings.ClearSavedAccountEmail();

            Nodes.ApiHandler?.SignIn(email, password);
        }
        else
        {
            DisplayMessage("Please enter your email and password");
        }
    }

    private void OnSettingsButtonPressed()
    {
        _mainMenu?.DisplaySettingsMenu();
    }

    private void OnRegistrationButtonPressed()
    {
        _mainMenu?.DisplayRegistrationMenu();
    }

    /// <summary>
    /// Editing either field clears any earlier status message.
    /// </summary>
    private void OnEmailInputTextChanged(string newText) => DisplayMessage("");

    private void OnPasswordInputTextChanged(string newText) => DisplayMessage("");

    private void OnAuthenticationCompleted(bool success)
    {
        if (success)
        {
            Nodes.SceneController?.StartTransitionToCharacterSelection();
        }
        else
        {
            DisplayMessage(SomethingWentWrongMessage);
            _signInButton?.SetDisabled(false);
        }
    }

    private void OnGameServerVerificationFailed()
    {
        DisplayMessage(SomethingWentWrongMessage);
        _signInButton?.SetDisabled(false);
    }

    private void DisplayMessage(string message)
    {
        _message?.SetText(message);
    }
}
