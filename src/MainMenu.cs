using Godot;

/// <summary>
/// The root node for the main menu.
/// </summary>
public partial class MainMenu : Control
{
    #region Constants

    /// <summary>
    /// The message shown when the client is outdated.
    /// </summary>
    private const string NewVersionAvailableMessage = "A new version is available, please update to continue.";

    /// <summary>
    /// The duration in seconds to tween a tab position.
    /// </summary>
    private const float TabPositionTweenDuration = 0.1f;

    /// <summary>
    /// The message shown when the server cannot be verified.
    /// </summary>
    private const string ServerOfflineMessage = "Server is offline, please try again later.";

    /// <summary>
    /// The message displayed when the session token is expired or invalid.
    /// </summary>
    private const string SessionTimeoutMessage = "Your session has expired, please sign in again.";

    /// <summary>
    /// The message shown when the main menu is attempting to verify client version with the API.
    /// </summary>
    private const string VerifyingClientVersionMessage = "Attempting server connection…";

    #endregion

    #region Backing Fields

    /// <summary>
    /// A message that is displayed to the player about the result of the client version verification.
    /// When in an outdated client, this is the text displayed prior to updating.
    /// </summary>
    [Export] private Label _clientVerificationMessage;

    /// <summary>
    /// The label that contains the current version of the client.
    /// </summary>
    [Export] private Label _clientVersion;

    /// <summary>
    /// The collection of nodes that make up the registration menu.
    /// </summary>
    [Export] private RegistrationMenu _registrationMenu;

    /// <summary>
    /// The collection of nodes that make up the settings menu.
    /// </summary>
    [Export] private SettingsMenu _settingsMenu;

    /// <summary>
    /// The collection of nodes that make up the sign in menu.
    /// </summary>
    [Export] private SignInMenu _signInMenu;

    /// <summary>
    /// A collection of nodes for the terms of service (shown to the user during registration).
    /// </summary>
    [Export] private VBoxContainer _termsOfService;

    /// <summary>
    /// The timer used to retry verifying the client version with the API
    /// until the client version has been verified as up to date.
    /// </summary>
    [Export] private Timer _verifyClientVersionTimer;

    /// <summary>
    /// This button is displayed when the currently used client version is detected as outdated
    /// based on what the backend returns for "VerifyClientVersion".
    /// </summary>
    [Export] private LinkButton _downloadLinkButton;

    /// <summary>
    /// The sidebar tab that directs the player to the DorveDor website.
    /// </summary>
    [Export] private TextureButton _websiteTab;

    /// <summary>
    /// The original position of the website tab prior to sliding it.
    /// </summary>
    private Vector2 _websiteTabInitialPosition;

    /// <summary>
    /// The sidebar tab that directs the player to DorveDor's community server (Discord).
    /// </summary>
    [Export] private TextureButton _communityTab;

    /// <summary>
    /// The original position of the community tab prior to sliding it.
    /// </summary>
    private Vector2 _communityTabInitialPosition;

    /// <summary>
    /// The horizontal distance a tab slides out while hovered: 10 pixels right, none vertically.
    /// </summary>
    private static readonly Vector2 _tabPositionTweenOffset = new Vector2(10, 0);
    /// <summary>
    /// Control's "position" property is the one tweened. It is built once rather than on each
    /// hover.
    /// </summary>
    private static readonly NodePath _positionNodePath = new NodePath("position");

    private static SoundEffectPlayer _soundEffectPlayer;

    private Tween _websiteTabTween;
    private Tween _communityTabTween;

    #endregion

    #region Godot Lifecycle Methods

    /// <summary>
    /// Called when the node enters the scene tree for the first time.
    /// </summary>
    public override void _Ready()
    {
        // The field is static, so the node is looked up once by the first menu instance and reused
        // by later ones.
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
        // Record the resting positions before any hover tween moves the tabs, because every slide
        // is measured from them. An unassigned tab falls back to zero.
        _websiteTabInitialPosition = _websiteTab?.GetPosition() ?? Vector2.Zero;
        _communityTabInitialPosition = _communityTab?.GetPosition() ?? Vector2.Zero;
        GetNode<BackgroundMusic>(NodePaths.BackgroundMusic).PlayTrack(BackgroundMusic.TrackName.MainMenuTheme, 0, 2);

        _downloadLinkButton?.Hide();
        _registrationMenu?.Hide();
        _signInMenu?.Hide();
        _termsOfService?.Hide();
        // The displayed version is fixed text. The server decides whether it is current.
        _clientVersion?.SetText("Beta v15");

        // These handlers are removed in _ExitTree. Keep the two lists in step so a menu that has
        // left the tree is not called.
        Events.ClientVersionVerificationCompleted += OnClientVersionVerificationCompleted;
        Events.RegistrationSucceeded += OnRegistrationSucceeded;

        VerifyClientVersion();
        // Retries run until the server confirms the client is current (see
        // OnClientVersionVerificationCompleted).
        _verifyClientVersionTimer?.Start();

        // This has to run after VerifyClientVersion, which writes the "Attempting server
        // connection" text. The timeout text then replaces it and survives an UpToDate response.
        if (Global.SessionExpired)
        {
            DisplaySessionTimeoutMessage();
            // Clear the flag so the timeout message appears only once per expiry, not each time
            // the menu loads.
            Global.SessionExpired = false;
        }
    }

    /// <summary>
    /// Called when the node exits the scene tree.
    /// Unregisters events.
    /// </summary>
    public override void _ExitTree()
    {
        // These match the subscriptions made in _Ready.
        Events.ClientVersionVerificationCompleted -= OnClientVersionVerificationCompleted;
        Events.RegistrationSucceeded -= OnRegistrationSucceeded;
    }

    #endregion

    #region Custom Methods

    /// <summary>
    /// Displays the settings menu.
    /// </summary>
    public void DisplaySettingsMenu()
    {
        _signInMenu?.Hide();
        _registrationMenu?.Hide();
        _settingsMenu?.Show();
    }

    /// <summary>
    /// Displays the registration menu.
    /// </summary>
    public void DisplayRegistrationMenu()
    {
        _signInMenu?.Hide();
        _registrationMenu?.Show();
    }

    /// <summary>
    /// Displays the sign in menu.
    /// </summary>
    public void DisplaySignInMenu()
    {
        _registrationMenu?.Hide();
        _settingsMenu?.Hide();
        _signInMenu?.Show();
    }

    /// <summary>
    /// Displays the session timeout message.
    /// </summary>
    private void DisplaySessionTimeoutMessage()
    {
        _clientVerificationMessage?.SetText(SessionTimeoutMessage);
    }

    /// <summary>
    /// Invoked when a response to the version verification check is received
    /// from the DorveDor API.
    /// </summary>
    /// <param name="response">
    /// The response received from the DorveDor API that contains the
    /// result of the VerifyClientVersion check.
    /// </param>
    private void OnClientVersionVerificationCompleted(Global.ClientVersionCheckResponse response)
    {
        switch (response)
        {
            case Global.ClientVersionCheckResponse.OutdatedClient:
                _clientVerificationMessage?.SetText(NewVersionAvailableMessage);
                // The download button is shown here and is hidden only in _Ready.
                _downloadLinkButton?.Show();
                break;
            case Global.ClientVersionCheckResponse.ServerOffline:
                _clientVerificationMessage?.SetText(ServerOfflineMessage);
                break;
            case Global.ClientVersionCheckResponse.UpToDate:
                // Keep the session timeout text through a successful check. Otherwise the player
                // would never see why they were returned to the menu, because this branch clears
                // the label.
                if (_clientVerificationMessage?.GetText() != SessionTimeoutMessage)
                {
                    _clientVerificationMessage?.SetText(string.Empty);
                }
                // The sign-in menu appears only after the server confirms the client is current.
                DisplaySignInMenu();
                // The timer stops only on UpToDate. OutdatedClient and ServerOffline leave it
                // running, so checks keep repeating on each timeout.
                _verifyClientVersionTimer?.Stop();
                break;
        }
    }

    /// <summary>
    /// Invoked when the view terms of service button is pressed during registration.
    /// </summary>
    private void OnViewTermsOfServiceButtonPressed()
    {
        // The terms panel takes the registration panel's place, and its back button swaps them
        // back.
        _registrationMenu?.Hide();
        _termsOfService?.Show();
    }

    /// <summary>
    /// Invoked when the back button is pressed while the terms of service document is being displayed.
    /// Exits the document
    /// </summary>
    private void OnTermsOfServiceBackButtonPressed()
    {
        _registrationMenu?.Show();
        _termsOfService?.Hide();
    }

    /// <summary>
    /// Invoked when account creation completes successfully.
    /// </summary>
    /// <param name="email">The email associated with this account.</param>
    private void OnRegistrationSucceeded(string email)
    {
        DisplaySignInMenu();
        _signInMenu?.HandleRegistrationSuccess(email);
    }

    /// <summary>
    /// Exits the game when the quit button is pressed.
    /// </summary>
    private void OnQuitButtonPressed()
    {
        // Quits immediately without further prompts.
        GetTree().Quit();
    }

    /// <summary>
    /// Opens the DorveDor store page when the premium shop icon is pressed.
    /// </summary>
    private void OnPremiumShopIconPressed()
    {
        OS.ShellOpen("https://store.example/premium");
    }

    /// <summary>
    /// Opens the DorveDor website when the website icon is pressed.
    /// </summary>
    private void OnWebsiteIconPressed()
    {
        OS.ShellOpen("https://www.game.example");
    }

    /// <summary>
    /// Opens the DorveDor community (Discord) server when the community server icon is pressed.
    /// </summary>
    private void OnCommunityServerIconPressed()
    {
        OS.ShellOpen("https://community.example/invite");
    }

    /// <summary>
    /// Attempts to verify the client version by comparing the result of our server
    /// to the client's current product version number to inform the user of an outdated client.
    /// </summary>
    private void VerifyClientVersion()
    {
        // Each attempt, including timer retries, resets the label to the connecting text until a
        // response arrives.
        _clientVerificationMessage?.SetText(VerifyingClientVersionMessage);
        Nodes.ApiHandler?.VerifyClientVersion();
    }

    /// <summary>
    /// When the verify client version timer runs out.
    /// Try to verify the client version again.
    /// </summary>
    private void OnVerifyClientVersionTimerTimeout()
    {
        VerifyClientVersion();
    }

    /// <summary>
    /// Closes the game when the download link button is pressed.
    /// </summary>
    private void OnDownloadLinkButtonPressed()
    {
        GetTree().Quit();
    }

    /// <summary>
    /// Tweens the website tab to the right by 10px while hovering over the tab.
    /// </summary>
    private void OnWebsiteTabMouseEntered()
    {
        if (_websiteTab == null)
        {
            return;
        }

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);

        // Stop any slide still running so an enter and an exit never drive the position together.
        _websiteTabTween?.Kill();
        _websiteTabTween = CreateTween();
        // FromCurrent starts from wherever the tab is mid-slide. With a rest position of (0, 200),
        // the target is (10, 200), reached in 0.1 seconds.
        _websiteTabTween.TweenProperty(_websiteTab, _positionNodePath, _websiteTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
    }

    /// <summary>
    /// Tweens the website tab back to the original position when the mouse is no
    /// longer hovering over it.
    /// </summary>
    private void OnWebsiteTabMouseExited()
    {
        if (_websiteTab == null)
        {
            return;
        }

        // Leaving the tab plays no sound, unlike entering it.
        _websiteTabTween?.Kill();
        _websiteTabTween = CreateTween();
        // The return slide goes to the recorded rest position, not the current position minus the
        // offset, so repeated hovers cannot drift.
        _websiteTabTween.TweenProperty(_websiteTab, _positionNodePath, _websiteTabInitialPosition, TabPositionTweenDuration).FromCurrent();
    }

    /// <summary>
    /// Tweens the community tab to the right by 10px while hovering over the tab.
    /// </summary>
    private void OnCommunityTabMouseEntered()
    {
        if (_communityTab == null)
        {
            return;
        }

        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.TabSlide);

        // This uses the same kill-then-recreate pattern as the website tab. Each tab owns its own
        // tween.
        _communityTabTween?.Kill();
        _communityTabTween = CreateTween();
        _communityTabTween.TweenProperty(_communityTab, _positionNodePath, _communityTabInitialPosition + _tabPositionTweenOffset, TabPositionTweenDuration).FromCurrent();
    }

    /// <summary>
    /// Tweens the community tab back to the original position when the mouse is no
    /// longer hovering over it.
    /// </summary>
    private void OnCommunityTabMouseExited()
    {
        if (_communityTab == null)
        {
            return;
        }

        _communityTabTween?.Kill();
        _communityTabTween = CreateTween();
        _communityTabTween.TweenProperty(_communityTab, _positionNodePath, _communityTabInitialPosition, TabPositionTweenDuration).FromCurrent();
    }

    #endregion
}
