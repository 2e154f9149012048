/*
 * Shows this page only while the assigned BookPanel reports the Settings tab as active.
 */
using Godot;

public partial class SettingsPage : HBoxContainer
{
    [Export] public BookPanel BookPanel;
    
    public override void _Ready()
    {
        if (BookPanel is not null)
            BookPanel.ActiveTabSet += OnActiveTabSet;
    }
    
    private void OnActiveTabSet(BookPanel.Tab tab) => SetVisible(tab == BookPanel.Tab.Settings);
}
