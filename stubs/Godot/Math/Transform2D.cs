// Stand-in for the Godot engine: Transform2D, reduced to what the stand-in's nodes keep of it:
// the origin (bodies are placed, not rotated or scaled, through a transform here).
namespace Godot;

public struct Transform2D
{
    public Vector2 Origin;

    public Transform2D(float rotation, Vector2 origin) => Origin = origin;
}
