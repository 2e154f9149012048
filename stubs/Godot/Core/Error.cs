// Stand-in for the Godot engine: error codes.
namespace Godot;

public enum Error : long
{
    Ok = 0,
    Failed = 1,
    Unconfigured = 3,
    FileNotFound = 7,
    CantConnect = 25,
}
