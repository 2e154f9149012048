using Godot;

public partial class AdminPanel : PanelContainer
{

}
