using Godot;
using System.Collections.Generic;


/// <summary>
/// Area effects node class.
/// </summary>
public partial class AreaEffects : Node2D
{
    // The property path used to fade out removed Area Effects.
    private static readonly NodePath _alphaNodePath = new("modulate:a");

    public override void _EnterTree()
    {
        ZIndex = 0;
    }

    /// <summary>
    /// Processes the provided Area Effect to be added to the tree.
    /// </summary>
    public void ProcessAreaEffectAdded(AreaEffectProperties areaEffectProperties)
    {
        var areaEffect = GetAreaEffect(areaEffectProperties.Identifier);

        // Identifiers without a scene are dropped silently.
        if (areaEffect is null) return;

        // The node name is the unique id so ProcessAreaEffectRemoved can find it by name;
        // forceReadableName keeps that name when adding.
        areaEffect.Name = areaEffectProperties.UniqueIdentifier.ToString();
        // GlobalPosition is set before AddChild so the effect never appears at the origin first.
        areaEffect.GlobalPosition = GetAdjustedPosition(areaEffect, new Vector2(areaEffectProperties.GlobalPositionX, areaEffectProperties.GlobalPositionY));

        AddChild(areaEffect, forceReadableName: true);
    }

    /// <summary>
    /// Removes an Area Effect using the provided identifier.
    /// </summary>
    /// <param name="uniqueIdentifier">The unique identifier of the Area Effect.</param>
    public void ProcessAreaEffectRemoved(ulong uniqueIdentifier)
    {
        // An unknown id, for example one already freed, is ignored.
        var areaEffect = GetNodeOrNull<Node2D>(uniqueIdentifier.ToString());

        if (areaEffect is null)
            return;

        // Fades alpha to 0 over 1 second; the node stays named and findable until the tween
        // finishes.
        var tween = CreateTween().TweenProperty(areaEffect, _alphaNodePath, 0, 1d);
        tween.SetEase(Tween.EaseType.In);
        // Freed only after the fade, so it remains visible while fading.
        tween.Finished += areaEffect.QueueFree;
    }

    /// <summary>
    /// Replaces the Area Effects in the tree with the entities in <paramref name="areaEffects"/>.
    /// This typically happens when a new map is loaded.
    /// </summary>
    /// <param name="areaEffects">Area effects to keep in tree.</param>
    public void ProcessNewMap(List<AreaEffectProperties> areaEffects)
    {
        // Children are detached before QueueFree so their names are free for the new effects;
        // the loop runs backwards so removal does not shift the remaining indices.
        var childCount = GetChildCount();
        for (var c = childCount - 1; c >= 0; c--)
        {
            var child = GetChild<Node2D>(c);
            RemoveChild(child);
            child.QueueFree();
        }

        foreach (var areaEffect in areaEffects)
            ProcessAreaEffectAdded(areaEffect);
    }

    /// <summary>
    /// Returns an instance of the Area Effect node based on the identifier.
    /// </summary>
    private static Node2D GetAreaEffect(AreaEffectIdentifier identifier)
    {
        return identifier switch
        {
            AreaEffectIdentifier.PortableCampFire => ResourceLoader.Load<PackedScene>("res://entities/area_effects/portable_camp_fire/portable_camp_fire.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<PortableCampFire>(),
            AreaEffectIdentifier.GasCloud => ResourceLoader.Load<PackedScene>("res://entities/area_effects/gas_cloud/gas_cloud.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<AnimatedSprite2D>(),
            AreaEffectIdentifier.PoisonBomb => ResourceLoader.Load<PackedScene>("res://entities/area_effects/poison_bomb/poison_bomb.tscn", cacheMode: ResourceLoader.CacheMode.Reuse).Instantiate<Node2D>(),
            _ => null,
        };
    }

    /// <summary>
    /// For Area Effect nodes with a offset property, this function returns the globalPosition adjusted
    /// by the offset.
    /// </summary>
    private static Vector2 GetAdjustedPosition(Node2D areaEffect, Vector2 globalPosition)
    {
        if (areaEffect is not GasCloud gasCloud)
            return globalPosition;

        // Example: position (100, 50) with offset (16, 8) places the node at (84, 42).
        return globalPosition - gasCloud.GetOffset();
    }
}
