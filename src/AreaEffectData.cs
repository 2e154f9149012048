/*
 * Maps items to the area effects they create and gives each effect a fixed duration and frequency
 * value; AreaEffectProperties is the MemoryPack-serializable record of one effect instance with
 * its world position.
 */
using MemoryPack;

[MemoryPackable]
public partial struct AreaEffectProperties
{
    public AreaEffectIdentifier Identifier;
    public ulong UniqueIdentifier;
    public float GlobalPositionX;
    public float GlobalPositionY;
}

public static class AreaEffectData
{
    /// <summary>
    /// Returns null for any item that creates no area effect, so callers must check for a value.
    /// </summary>
    public static AreaEffectIdentifier? GetAreaEffectFromItemIdentifier(ItemIdentifier identifier)
    {
        switch (identifier)
        {
            case ItemIdentifier.PortableCampfire: return AreaEffectIdentifier.PortableCampFire;
            case ItemIdentifier.StinkBomb: return AreaEffectIdentifier.GasCloud;
            case ItemIdentifier.PoisonBomb: return AreaEffectIdentifier.PoisonBomb;
        }

        return null;
    }

    public static float GetDuration(AreaEffectIdentifier identifier)
    {
        return identifier switch
        {
            AreaEffectIdentifier.PortableCampFire => 30,
            AreaEffectIdentifier.GasCloud => 10,
            AreaEffectIdentifier.PoisonBomb => 5,
            _ => 0,
        };
    }

    /// <summary>
    /// Effects with no case here, PoisonBomb among them, get 0, just as GetDuration does for
    /// unknown effects.
    /// </summary>
    public static float GetFrequency(AreaEffectIdentifier identifier)
    {
        switch (identifier)
        {
            case AreaEffectIdentifier.PortableCampFire: return 3f;
            case AreaEffectIdentifier.GasCloud: return 1.5f;
        }

        return 0;
    }
}
