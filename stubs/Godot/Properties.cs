// Stand-in for the Godot engine: the tests drive the host as its stdin commands do.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
