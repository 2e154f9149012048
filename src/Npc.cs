using Godot;

public partial class Npc : Node2D
{
    [Export(PropertyHint.None, "")]
    public NpcIdentifier Identifier;
    [Export(PropertyHint.None, "")]
    public MapIdentifier MapIdentifier;

    /// <summary>
    /// Gives the node a name such as Npc_CaveHideoutGuide, built from Identifier, and sets its
    /// sprite up as that NPC.
    /// </summary>
    public override void _Ready()
    {
        // Change node name to NpcIdentifier
        Name = NpcData.GetNpcNodeName(Identifier);
        GetNode<NpcSprite>("NpcSprite").Initialize(Identifier);
    }
}
