/*
 * Shows this control only while the linked book panel's Stats tab is active, following the panel's
 * tab-change event from ready until it leaves the tree.
 */
using Godot;

public partial class StatsPage : Control
{
    [Export]
    public required BookPanel bookPanel;

    public override void _Ready()
	{
        if (bookPanel != null)
        {
            bookPanel.ActiveTabSet += OnActiveTabSet;
        }

	}

    public override void _ExitTree()
    {
        if (bookPanel != null)
        {
            bookPanel.ActiveTabSet -= OnActiveTabSet;
        }
    }

    private void OnActiveTabSet(BookPanel.Tab activeTab)
    {
        // Visibility keeps its scene setting until the first tab change arrives.
        Visible = (activeTab == BookPanel.Tab.Stats);
    }
}
