/*
 * Shows this page only while the exported book panel's active tab is Social, subscribing to its
 * tab-change event on ready and unsubscribing on exit.
 */
using Godot;

public partial class SocialPage : Control
{
    [Export] private BookPanel _bookPanel;

    #region SIGNAL METHODS ###################################################

    public override void _Ready()
    {
        if (_bookPanel != null) _bookPanel.ActiveTabSet += OnActiveTabSet;
    }

    public override void _ExitTree()
    {
        // Unsubscribing stops the panel from calling this handler after the page leaves the tree.
        if (_bookPanel != null) _bookPanel.ActiveTabSet -= OnActiveTabSet;
    }

    void OnActiveTabSet(BookPanel.Tab activeTab)
    {
        this.Visible = activeTab == BookPanel.Tab.Social;
    }
    
    #endregion
}
