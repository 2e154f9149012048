// Stand-in for the Godot engine: the tests drive the host as its stdin commands do, and the
// backend stand-in runs its game server on the same tree and multiplayer.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Server")]
