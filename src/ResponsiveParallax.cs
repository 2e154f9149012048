using Godot;

public partial class ResponsiveParallax : Parallax2D {
}
