using Godot;

public partial class Spell1 : Node2D
{

}
