/*
 * Draws a portal on the portal layer. InitializeSprite then loads the region's frames, sets the
 * mirroring and plays the animation only for active portals.
 */
using Godot;
using Godot.Collections;

public partial class PortalSprite : AnimatedSprite2D
{
    public override void _Ready()
    {
        ZIndex = (int)EntityZIndex.Portals;
    }
    
    public void InitializeSprite(RegionIdentifier regionIdentifier, bool flip, bool active)
    {
        SetSpriteFrames(MapDisplayHandler.GetPortalSpriteFrames(regionIdentifier));
        SetFlipH(flip);

        if (active) 
            Play();
    }
}
