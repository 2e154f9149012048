/*
 * Passes an interaction on to the parent NPC sprite's Interact method.
 */
using Godot;

public partial class NpcArea : Area2D, IInteractable
{
    private NpcSprite _npcSprite;

    public void Interact() => _npcSprite?.Interact();
    public override void _Ready() => _npcSprite = GetParent<NpcSprite>();
}
