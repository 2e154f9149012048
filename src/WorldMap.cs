using Godot;

public partial class WorldMap : TextureRect;
