// Stand-in for the Godot engine: the host program.
namespace Godot;

public static class Host
{
    public static int Main(string[] args) => 0;
}
