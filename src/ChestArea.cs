/*
 * Passes an interaction on to the parent chest sprite, which opens it.
 */
using Godot;

public partial class ChestArea : Area2D, IInteractable
{
    private ChestSprite _chestSprite;

    public void Interact() => _chestSprite?.Open();
    public override void _Ready() => _chestSprite = GetParent<ChestSprite>();
}
