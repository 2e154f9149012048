/*
 * Drives a party panel: on ready it subscribes to party and player events, fills a row with one
 * clickable swatch per banner color, and hides the leave button. Party events fill two label
 * lists, active and inactive members, and move labels between them by node name as players connect
 * or disconnect. Labels are freed when players leave or the party is withdrawn. Banner color and
 * icon are cached in nullable fields that stay unset until the player-initialized event loads them
 * from game-world settings. Later swatch or arrow presses change them and save through Global. The
 * create and leave buttons hide themselves when their request is sent and are shown again by the
 * party withdrawn and created handlers.
 */
using Godot;

public partial class PartyPanel : MarginContainer
{
    [Export] private VBoxContainer _activeMembersContainer;
    [Export] private Button _createPartyButton;
    [Export] private VBoxContainer _inactiveMembersContainer;
    [Export] private Button _leavePartyButton;
    [Export] private HBoxContainer _partyBannerColorPreviewContainer;
    [Export] private PartyBanner _partyBanner;

    /// <summary>
    /// The icon arrows wrap modulo this count, so they treat icons as the integers 0 to count minus
    /// one.
    /// </summary>
    private readonly int _bannerIconsCount = System.Enum.GetNames<PartyBanner.BannerIcon>().Length;

    /// <summary>
    /// Static, so the scene is loaded once for the type and shared by every panel instance; Reuse
    /// returns an already cached resource.
    /// </summary>
    private static readonly PackedScene _partyMemberDisplayScene = ResourceLoader.Load<PackedScene>("res://user_interface/book_panel/social_page/party_panel/party_member_display/party_member_display.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);
    private static readonly PackedScene _colorPreviewScene = ResourceLoader.Load<PackedScene>("res://user_interface/color_preview/color_preview.tscn", cacheMode: ResourceLoader.CacheMode.Reuse);

    /// <summary>
    /// Null means not loaded yet, so the first Set call always applies, and the icon arrows do
    /// nothing until then.
    /// </summary>
    private PartyBanner.BannerColor? _partyBannerColor;
    private PartyBanner.BannerIcon? _partyBannerIcon;

    public override void _Ready()
    {
        Events.PartyCreated += OnPartyCreated;
        Events.PartyMemberChanged += OnPartyMemberChanged;
        Events.PartyWithdrawn += OnPartyWithdrawn;
        Events.PlayerInitialized += OnPlayerInitialized;

        _leavePartyButton?.Hide();

        // Initialize party banner color preview container and populate it.
        var bannerColors = System.Enum.GetValues<PartyBanner.BannerColor>();

        // Each foreach iteration has its own color variable, so each swatch's lambda sets the
        // color that swatch shows.
        foreach (var color in bannerColors)
        {
            var colorPreviewInstance = _colorPreviewScene.Instantiate<ColorPreview>();

            colorPreviewInstance.SetSelfModulate(PartyBanner.GetBannerColor(color));
            // The int value is what DisplayPressed is later compared against.
            colorPreviewInstance.Value = (int)color;
            colorPreviewInstance.Pressed += () => SetPartyBannerColor(color, save: true);

            _partyBannerColorPreviewContainer?.AddChild(colorPreviewInstance);
        }
    }

    /// <summary>
    /// Removes the four handlers added in _Ready so the event sources stop calling into a node that
    /// has left the tree.
    /// </summary>
    public override void _ExitTree()
    {
        Events.PartyCreated -= OnPartyCreated;
        Events.PartyMemberChanged -= OnPartyMemberChanged;
        Events.PartyWithdrawn -= OnPartyWithdrawn;
        Events.PlayerInitialized -= OnPlayerInitialized;
    }

    private void SetPartyBannerColor(PartyBanner.BannerColor color, bool save)
    {
        // An unchanged color returns here, skipping the banner update, the swatch refresh and the
        // Global call.
        if (_partyBannerColor == color)
        {
            return;
        }

        _partyBannerColor = color;
        _partyBanner?.SetBannerColor(color);

        if (_partyBannerColorPreviewContainer == null)
        {
            return;
        }

        int colorPreviewCount = _partyBannerColorPreviewContainer.GetChildCount();

        // Every child is cast to ColorPreview, and each one receives the newly selected value.
        for (int i = 0; i < colorPreviewCount; i++)
        {
            var colorPreview = _partyBannerColorPreviewContainer.GetChild<ColorPreview>(i);

            colorPreview.DisplayPressed((int)color);
        }

        // Runs only when the swatch container is set, because of the early return above.
        Global.SetPartyBannerColor(color, save);
    }

    private void SetPartyBannerIcon(PartyBanner.BannerIcon icon, bool save)
    {
        if (_partyBannerIcon == icon)
        {
            return;
        }

        _partyBannerIcon = icon;
        _partyBanner?.SetIcon(icon);

        Global.SetPartyBannerIcon(icon, save);
    }

    private void OnIconDecrementPressed()
    {
        if (!_partyBannerIcon.HasValue)
        {
            return;
        }

        var icon = (int)_partyBannerIcon;

        // Adding the count first keeps the operand non-negative, since C# % keeps the sign of the
        // dividend; with 8 icons, icon 0 gives (0 + 8 - 1) % 8 = 7.
        icon = ((icon + _bannerIconsCount) - 1) % _bannerIconsCount;

        SetPartyBannerIcon((PartyBanner.BannerIcon)icon, save: true);
    }

    private void OnIconIncrementPressed()
    {
        if (!_partyBannerIcon.HasValue)
        {
            return;
        }

        var icon = (int)_partyBannerIcon;

        // With 8 icons, icon 7 gives (7 + 1) % 8 = 0.
        icon = (icon + 1) % _bannerIconsCount;

        SetPartyBannerIcon((PartyBanner.BannerIcon)icon, save: true);
    }

    private void OnPartyCreated(PartyState partyState)
    {
        // Only the values of ActivePlayers are used, which are character names.
        foreach (var characterName in partyState.ActivePlayers.Values)
        {
            CreateActiveMember(characterName);
        }

        foreach (var characterName in partyState.InactivePlayers)
        {
            CreateInactiveMember(characterName);
        }

        // Swap buttons for future management during active party.
        _createPartyButton?.Hide();
        _activeMembersContainer?.Show();
        _inactiveMembersContainer?.Show();
        _leavePartyButton?.Show();
    }

    private void CreateActiveMember(string characterName)
    {
        var partyMemberDisplay = _partyMemberDisplayScene.Instantiate<Label>();

        partyMemberDisplay.SetText(characterName);
        // The node name matches the character name so OnPartyMemberChanged can find this label
        // with GetNodeOrNull; a sibling with the same name would cause Godot to rename it, and
        // then lookups would miss it.
        partyMemberDisplay.SetName(characterName);

        _activeMembersContainer?.AddChild(partyMemberDisplay, forceReadableName: true);
    }

    private void CreateInactiveMember(string characterName)
    {
        var partyMemberDisplay = _partyMemberDisplayScene.Instantiate<Label>();

        partyMemberDisplay.SetText(characterName);
        // Inactive members get the same Global.Transparent tint applied on disconnect; reconnect
        // resets it to white.
        partyMemberDisplay.SetSelfModulate(Global.Transparent);
        partyMemberDisplay.SetName(characterName);

        _inactiveMembersContainer?.AddChild(partyMemberDisplay, forceReadableName: true);
    }

    private void OnPartyMemberChanged(PartyChangeType partyChangeType, long partyMemberId, string characterName)
    {
        switch (partyChangeType)
        {
            case PartyChangeType.PlayerConnected:
                // A reconnecting player is looked up among the inactive labels; if none exists, a
                // new active label is created instead.
                var activePartyMemberForReconnect = _inactiveMembersContainer?.GetNodeOrNull<Label>(characterName);

                if (activePartyMemberForReconnect == null)
                {
                    CreateActiveMember(characterName);
                }
                else
                {
                    activePartyMemberForReconnect.SetSelfModulate(Colors.White);
                    activePartyMemberForReconnect.Reparent(_activeMembersContainer, keepGlobalTransform: true);
                }

                break;
            case PartyChangeType.PlayerDisconnected:
                var activePartyMemberForDisconnect = _activeMembersContainer?.GetNodeOrNull<Label>(characterName);

                if (activePartyMemberForDisconnect != null)
                {
                    activePartyMemberForDisconnect.SetSelfModulate(Global.Transparent);
                    activePartyMemberForDisconnect.Reparent(_inactiveMembersContainer, keepGlobalTransform: true);
                }

                break;
            case PartyChangeType.PlayerJoined:
                CreateActiveMember(characterName);
                break;
            case PartyChangeType.PlayerLeft:
                // The active list is searched first, then the inactive list; if neither holds the
                // name, nothing is freed.
                var partyMemberToLeave = _activeMembersContainer?.GetNodeOrNull<Label>(characterName) ?? _inactiveMembersContainer?.GetNodeOrNull<Label>(characterName);

                partyMemberToLeave?.QueueFree();
                break;
        }
    }

    private void OnPartyWithdrawn()
    {
        ClearPartyMembers();

        _createPartyButton?.Show();
        _activeMembersContainer?.Hide();
        _inactiveMembersContainer?.Hide();
        _leavePartyButton?.Hide();
    }

    private void ClearPartyMembers()
    {
        // QueueFree defers deletion, so the children stay in place and indices stay valid for the
        // whole loop.
        var activeMemberCount = _activeMembersContainer?.GetChildCount() ?? 0;

        for (int i = 0; i < activeMemberCount; i++)
        {
            var partyMember = _activeMembersContainer?.GetChild<Label>(i);

            partyMember?.QueueFree();
        }

        var inactiveMemberCount = _inactiveMembersContainer?.GetChildCount() ?? 0;

        for (int i = 0; i < inactiveMemberCount; i++)
        {
            var partyMember = _inactiveMembersContainer?.GetChild<Label>(i);

            partyMember?.QueueFree();
        }
    }

    private void OnCreatePartyButtonPressed()
    {
        // Remove button to prevent multiple requests until listener responds.
        _createPartyButton?.Hide();
        // If RpcHandler is null, no request is sent.
        Nodes.RpcHandler?.SendPlayerPartyCreationInitiated();
    }

    private void OnLeavePartyButtonPressed()
    {
        _leavePartyButton?.Hide();
        Nodes.RpcHandler?.SendPlayerPartyWithdrawalInitiated();
    }

    private void OnPlayerInitialized(Player player)
    {
        var partyBannerColor = Settings.GetGameWorldSetting<PartyBanner.BannerColor>("party_banner_color", 0);
        var partyBannerIcon = Settings.GetGameWorldSetting<PartyBanner.BannerIcon>("party_banner_icon", 6);

        // Passing save false applies the loaded values without writing them back through Global.
        SetPartyBannerColor(partyBannerColor, save: false);
        SetPartyBannerIcon(partyBannerIcon, save: false);
    }
}
